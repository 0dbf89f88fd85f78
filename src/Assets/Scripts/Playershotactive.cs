using UnityEngine;

public class Playershotactive : MonoBehaviour
{
    public static Playershotactive I;
    void Start()
    {
        I = this;
    }

    void Update()
    {
        
    }
}
