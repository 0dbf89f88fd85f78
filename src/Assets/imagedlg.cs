using UnityEngine;

public class imagedlg : MonoBehaviour
{
    public static imagedlg I;

    void Start()
    {
        // The static instance stays null until this object's Start has run.
        I = this;
    }


    void Update()
    {

    }
}
