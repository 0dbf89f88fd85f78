/*
 * Backs one level button on the map. The level number is the object's name from the fourth
 * character on, so a name such as Lvl3 gives 3, which is also the index into LevelManager.I.Level;
 * the win icon shows when PlayerPrefs holds a nonzero proideni value for it. LevelChose loads that
 * level's stats into PlayerManager, switches to the fight music, opens the fire panel and starts
 * its countdown, hides the map and picks one of three background sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class MapController : MonoBehaviour
{

    public FirePanelDlg FP;
    public GameObject FirePanel;
    public GameObject StartPanel;

    int i;
    public GameObject[] g_lvl;
    /// <summary>
    /// Static and shared by every level button, so it holds the number from whichever button last
    /// ran Start or LevelChose; PanelManegerDlg.OnRestart reuses it.
    /// </summary>
    public static string levelNumber;
    int levelid;
    int life;
    float speed;
    float accuracy;
    Vector2 lvlposition;
    public Image WinIcon;
    public Image StayIcon;
    int j;
    public GameObject[] g_fonwin;
    int g;
    public SpriteRenderer fon;

    void Start()
    {
        levelNumber = name.Substring(3);
        if (PlayerPrefs.GetInt("proideni" + levelNumber) != 0 && name.Substring(3) == levelNumber)
        {
            WinIcon.gameObject.SetActive(true);
        }
        g_lvl = GameObject.FindGameObjectsWithTag("Level");
        lvlposition = transform.position;

    }


    void Update()
    {
        //прокрасить пройденные уровни
        if ((int)PlayerManager.Gammetimer > 0)
        {
            // Because levelNumber is shared, only the button whose name suffix matches it can
            // light its icon here, and only while the game timer is positive.
            if (PlayerPrefs.GetInt("proideni" + levelNumber) == 1 && name.Substring(3) == levelNumber)
            {
                WinIcon.gameObject.SetActive(true);
            }
        }
    }

    //нопка на килпике - выбор уровня 
    public void LevelChose()
    {
        // The int overload excludes the upper bound, so spriteIndex is 0, 1 or 2.
        int spriteIndex=UnityEngine.Random.Range(0, 3);
        levelNumber = name.Substring(3);
        // Convert.ToInt32 throws if the name suffix is not a number.
        PlayerManager.I.GetLvlModel(LevelManager.I.Level[Convert.ToInt32(levelNumber)]);
        SoundsManager.FonSound.Stop();
        SoundsManager.FightSound.Play();
        FirePanel.SetActive(true);
        FP.StartCoroutine(FP.ShowTime());
        transform.parent.gameObject.SetActive(false);
        mapdlg.I.gameObject.SetActive(false);
        fon.sprite = Instantiate(spriteSwipe.I.Sprites[spriteIndex]);

    }

    public void Exit()
    {
        StartPanel.transform.position = StartPanelDlg.pos;
        gameObject.SetActive(false);
    }


    public void GetlvlModel(Level.mdlLevel mdll)
    {

        life = mdll.startLife;
        speed = mdll.startspeed;
        accuracy = mdll.startAccuracy;

    }
}
