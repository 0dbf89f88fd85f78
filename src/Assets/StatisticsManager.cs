/*
 * Labels the text field with the saved nickname and a colon, and records the panel position in
 * PosStatistic. The panel shows or hides itself through OnStatistic and OffStatistic.
 */
using UnityEngine;
using UnityEngine.UI;


public class StatisticsManager : MonoBehaviour
{
    public Text TextField;
    string s;

    public static Vector2 PosStatistic;
    void Start()
    {


        TextField.text = PlayerPrefs.GetString("NickName") + ":";

        PosStatistic = transform.position;


    }

    void Update()
    {

    }
    public void OnStatistic()
    {
        gameObject.SetActive(true);
    }
    public void OffStatistic()
    {
        gameObject.SetActive(false);
    }
}
