/*
 * Builds the level table in Awake and publishes it through I; entries are looked up by index, by
 * MapController from a level button's name and by PlayerManager for starting stats and level ups.
 */
using System.Collections.Generic;
using UnityEngine;
public class LevelManager : MonoBehaviour {
    public static LevelManager I;
    public List<Level.mdlLevel> Level = new List<Level.mdlLevel>();
    void Awake()
    {
        I = this;
        // Entry 0 holds the starting stats PlayerManager.Awake reads, so this table has to be
        // filled before that Awake runs.
        Level.Add(new Level.mdlLevel(0, 0, 0, 90, 10));
        Level.Add(new Level.mdlLevel(1, 4, 0, 90, 10));
        Level.Add(new Level.mdlLevel(2, 5, 0, 90, 10));
        Level.Add(new Level.mdlLevel(3, 6, 0, 90, 10));
        Level.Add(new Level.mdlLevel(4, 5, 0, 85, 9));
        Level.Add(new Level.mdlLevel(5, 6, 0, 85, 9));
        Level.Add(new Level.mdlLevel(6, 7, 0, 85, 9));
        Level.Add(new Level.mdlLevel(7, 5, 0, 80, 8));
        Level.Add(new Level.mdlLevel(8, 6, 0, 80, 8));
        Level.Add(new Level.mdlLevel(9, 7, 0, 80, 8));
        Level.Add(new Level.mdlLevel(9, 7, 0, 75, 7));
    }

    void Update()
    {
        
    }
}
