/*
 * Holds four GameObject references set in the inspector; Start and Update are empty.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    public GameObject iteam1;
    public GameObject iteam2;
    public GameObject team3;
    public GameObject iteam4;
  
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
