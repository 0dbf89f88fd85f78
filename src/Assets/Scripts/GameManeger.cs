/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class GameManeger : MonoBehaviour
{
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
