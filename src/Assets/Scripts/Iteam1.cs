/*
 * Toggles an item icon between its resting place and a spot 50 units up and right, and keeps the
 * choice across sessions in the PlayerPrefs key Iteam1on.
 */
using UnityEngine;
public class Iteam1 : MonoBehaviour
{
    int position;
    Vector2 startPos;
    public Transform endPos;
   

    void Start()
    {
        startPos = transform.position;
        // A missing key reads as 0, so the icon starts in place; a stored 1 moves it by 50 on both
        // axes.
        position = PlayerPrefs.GetInt("Iteam1on");
        if (position == 1)
        {
            transform.position = new Vector2(transform.position.x + 50, transform.position.y + 50);
            position = 1;
        }
        else
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
            position = 0;
        }
    }

    void Update()
    {

    }
    public void  IteamOn()
    {
        if (position == 1)
        {
            transform.position = new Vector2(transform.position.x - 50, transform.position.y - 50);
            position = 0;
        }
        else
        {
            transform.position = new Vector2(transform.position.x + 50, transform.position.y + 50);
            position = 1;
        }
        // Saved after every toggle, so the next Start restores the same offset.
        PlayerPrefs.SetInt("Iteam1on", position);
    }
   


}
