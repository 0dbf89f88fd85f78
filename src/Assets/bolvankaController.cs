/*
 * Moves an object between seven fixed points. Update eases it each frame toward the chosen point
 * by the fraction speed, and picks a new random point once at the start of each even whole second.
 */
using UnityEngine;
using System.Collections.Generic;

public class bolvankaController : MonoBehaviour
{
    List<Vector2> bolvankaposs = new List<Vector2>();
    float timer;
    bool pointChosen;
    public float speed;
    int number;

    void Awake()
    {
        bolvankaposs.Add(new Vector2(-3, 4));
        bolvankaposs.Add(new Vector2(-3, -4));
        bolvankaposs.Add(new Vector2(3, 4));
        bolvankaposs.Add(new Vector2(3, -4));
        bolvankaposs.Add(new Vector2(0, 0));
        bolvankaposs.Add(new Vector2(-2, 0));
        bolvankaposs.Add(new Vector2(2, 0));



    }


    void Start()
    {


    }
    void Update()
    {
        timer = timer + Time.deltaTime;
     
        transform.position = Vector3.Lerp(transform.position,bolvankaposs[number],speed);
        // pointChosen allows one pick per even second and odd seconds clear it, so timer 2.3
        // picks, 3.x resets and 4.0 picks again.
        if ((int)timer % 2 == 0)
        {
            if (pointChosen == false)
            {
                // The integer Range excludes 7, so any of the points 0 to 6 can be chosen.
                number = Random.Range(0, 7);
                pointChosen = true;
            }
        }
        else
        {
            pointChosen = false;
        }
        
    }
}
