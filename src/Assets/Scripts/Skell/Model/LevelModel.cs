/*
 * Holds a level's starting id, life, speed, accuracy and game timer. The constructor takes speed
 * before accuracy, which is the reverse of the field order.
 */
using UnityEngine;

namespace Level
{
    public class mdlLevel
    {
        public int startLife;
        public float startAccuracy;
        public float startspeed;

        public int startlevelid;
        public float Gametimer;

        public mdlLevel(int levelid,int life, float speed, float accuracy,float gametimer)
        {
            startlevelid = levelid;
            startLife = life;
            startAccuracy = accuracy;
            startspeed = speed;

            Gametimer = gametimer;
        }
        
    }
}
