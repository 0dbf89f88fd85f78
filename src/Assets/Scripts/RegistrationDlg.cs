/*
 * Keeps an inspector reference to a Registrationfield object; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;
public class RegistrationDlg : MonoBehaviour
{
    public GameObject Registrationfield;
    void Start()
    {
    
    }

    void Update()
    {
        
    }
}
