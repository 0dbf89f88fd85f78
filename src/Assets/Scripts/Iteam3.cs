/*
 * Each IteamOn call alternates between shifting the object by +50 and by -50 on both axes,
 * starting from unshifted; nothing is saved.
 */
using UnityEngine;
public class Iteam3 : MonoBehaviour
{
    bool position;

    void Start()
    {

    }

    void Update()
    {


    }
    public void IteamOn()
    {
        if (position == false)
        {
            transform.position = new Vector2(transform.position.x + 50, transform.position.y + 50);
            position = true;
        }
        else
        {
            transform.position = new Vector2(transform.position.x - 50, transform.position.y - 50);
            position = false;
        }
    }
}
