/*
 * Builds the item catalogue in Awake and publishes it through I: two Hats and two Guns, each with
 * its saved active flag from PlayerPrefs keys Item1 to Item4.
 */
using System.Collections.Generic;
using UnityEngine;
public class IteamManager : MonoBehaviour
{
    public static IteamManager I;
    public List<Iteams.mdlItems> Iteams = new List<Iteams.mdlItems>();
    void Awake()
    {
        I = this;
        // Order matters: Items.OnEnable gives Iteams[i] to the i-th tagged slot, and PlayerManager
        // looks items up as Iteams[obj - 1].
        Iteams.Add(new Iteams.mdlItems("Hat", 1, 0, -1, 0, PlayerPrefs.GetInt("Item1")));
        Iteams.Add(new Iteams.mdlItems("Hat", 2, 0, -2, 0, PlayerPrefs.GetInt("Item2")));
        Iteams.Add(new Iteams.mdlItems("Gun", 3, 0, 0, 5, PlayerPrefs.GetInt("Item3")));
        Iteams.Add(new Iteams.mdlItems("Gun", 4, 0, 0, 3, PlayerPrefs.GetInt("Item4")));
    }

    void Update()
    {
        
    }
}
