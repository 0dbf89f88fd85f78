/*
 * An empty MonoBehaviour; Start and Update have no body.
 */
using UnityEngine;
public class LifeController : MonoBehaviour
{
    void Start()
    {
        
    }


    void Update()
    {
    }
}
