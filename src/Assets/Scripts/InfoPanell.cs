/*
 * Fills the finish screen each frame with the registered player name, a win or lose line chosen by
 * TargetController.stopTimer and the TargetController.timer value, and slides every object tagged
 * finish toward the horizontal screen centre.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
public class InfoPanell : MonoBehaviour
{
    public Text Winlose;
    public Text Timer;
    public Text Congrac;
    public static bool winikone;
    Vector2 startpossinfopanell;
    public GameObject[] infa;
    void Start()
    {
        startpossinfopanell = transform.position;
        // Found once in Start, so objects tagged finish that appear later are not moved.
        infa = GameObject.FindGameObjectsWithTag("finish");
        
    }


    void Update()
    {
        Moveinfa();
        if (!TargetController.stopTimer)
        {
            Congrac.text = RegistrationPanelDlg.playerregname;
            Winlose.text = "YOU LOSE";
            Timer.text = "Time:" + (TargetController.timer).ToString();
        }
        else
        {
            Congrac.text = RegistrationPanelDlg.playerregname;
            Winlose.text = "YOU WIN";
            Timer.text = "Time:" + (TargetController.timer).ToString();
        }
        
    }
    public void Moveinfa()
    {
        foreach(GameObject go1 in infa)
        {
            startpossinfopanell = go1.transform.position;
            // Covers a tenth of the remaining x distance each frame and keeps y; with a screen
            // width of 1080, x 0 goes to 54, then 102.6, easing toward 540.
            go1.transform.position = Vector3.Lerp(startpossinfopanell, new Vector2(Screen.width / 2, go1.transform.position.y), 0.1f);
        }
    }
}
