/*
 * Holds the player's stats and shows them. Awake subscribes to the Items slot events and takes
 * starting Life, Speed and Accuracy from level entry 0; GetLvlModel resets them from a chosen
 * level plus the bonuses of equipped items, tracked in iteamlife and iteamAccuracy. Slot events
 * add or subtract a catalogue item's bonuses, found by ID minus one. Each frame it refreshes the
 * labels, saves Exp to PlayerPrefs, checks for a level up and starts Blood, which shows the hit
 * effect and enemy shot on even whole seconds of Gammetimer and hides them on odd ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    public Text Lvl;
    public Text PlayerLife;
    public Text PlayerAccuracy;
    public Text PlayerSpeed;
    public Text NumberOfMatches;


    public bool StopCount;
    public int j;
    public static int ID_Item_1;
    public static int ID_Item_2;
    public string Name;
    public int PlayerId;
    public float Exp;
    /// <summary>
    /// Exp needed for the next level; it doubles after each level up: 1000, 2000, 4000.
    /// </summary>
    float Expup = 1000;
    public static PlayerManager I;
    public float Speed;
    public int Life;
    public float Accuracy;
    Animator anim1;
    /// <summary>
    /// Static round timer set from the level in GetLvlModel; read by ClipPlayerDlg, MapController
    /// and Blood.
    /// </summary>
    public static float Gammetimer;
    public GameObject PlayerBlood;
    public int pllf;
    /// <summary>
    /// Running totals of equipped item bonuses, kept so GetLvlModel can reapply them on top of a
    /// new level's base stats.
    /// </summary>
    int iteamlife;
    float iteamAccuracy;
    public GameObject krov;
    public GameObject blood1;
    public GameObject blood2;
    public GameObject blood3;
    public GameObject blood4;
    public GameObject blood5;
    public GameObject blood6;
    void Awake()
    {
        // Subscribing in Awake lets items restored as equipped in Items.Start reach these
        // handlers; OnDisable removes both.
        Items.SlotPassiveEvent += HandleSlotPassiveEvent;
        Items.SlotActiveEvent += HandleSlotActiveEvent;
        I = this;
        Exp = PlayerPrefs.GetFloat("PlayerExp");
        Life = LevelManager.I.Level[0].startLife;
        Speed = LevelManager.I.Level[0].startspeed;
        Accuracy = LevelManager.I.Level[0].startAccuracy;
        anim1 = GetComponent<Animator>();
        anim1.SetBool("IsHit", false);
    }

    public void GetLvlModel(Level.mdlLevel lvl)
    {

        // A startLife of 5 with iteamlife 1, for example, gives Life 6.
        Life = lvl.startLife + iteamlife;
        Speed = lvl.startspeed ;
        Accuracy = lvl.startAccuracy + iteamAccuracy;
        Gammetimer = lvl.Gametimer;
      
    }

    private void HandleSlotPassiveEvent(int obj)
    {
       
        // obj is an item ID; ID 1 is the first catalogue entry, and an ID of 0 or above the
        // catalogue size throws.
        Life = Life - IteamManager.I.Iteams[obj - 1].LifeBonus;
        iteamlife = iteamlife - IteamManager.I.Iteams[obj - 1].LifeBonus;
        Speed = Speed - IteamManager.I.Iteams[obj - 1].SpeedBonus;
        Accuracy = Accuracy - IteamManager.I.Iteams[obj - 1].Accuracy;
    }

    private void HandleSlotActiveEvent(int obj)
    {
        Life = Life + IteamManager.I.Iteams[obj - 1].LifeBonus;
        iteamlife= iteamlife + IteamManager.I.Iteams[obj - 1].LifeBonus;
        Speed = Speed + IteamManager.I.Iteams[obj - 1].SpeedBonus;
        Accuracy = Accuracy + IteamManager.I.Iteams[obj - 1].Accuracy;
        // Only a Gun sets iteamAccuracy, and it replaces rather than adds, so it holds the last
        // equipped gun's bonus.
        if (IteamManager.I.Iteams[obj - 1].Name == "Gun")
            iteamAccuracy= IteamManager.I.Iteams[obj - 1].Accuracy;
    }

    void Update()
    {

        // Blood is started again every frame, so the effects follow Gammetimer frame by frame.
        StartCoroutine(Blood());
        
        anim1.SetBool("Isdead",TargetController.playerLose);
        NumberOfMatches.text = "NUmberOfMatches:" + PlayerPrefs.GetInt("NumberOfMatches").ToString();
        Lvl.text = "Level:" + j.ToString();
        PlayerLife.text = "Life:" + Life.ToString();
        // Shows the item accuracy bonus, not the Accuracy total.
        PlayerAccuracy.text = "Accuracy:" + iteamAccuracy.ToString()+"%";
        PlayerSpeed.text = "Speed:" + Speed.ToString();
        // Exp is written and saved every frame, so Awake loads the last value shown.
        PlayerPrefs.SetFloat("PlayerExp", Exp);
        PlayerPrefs.Save();
        LevelUp();
    }

    void LevelUp()
    {
        // At most one level per frame: Exp 2500 passes 1000 and raises Expup to 2000, then the
        // next frame passes 2000 too.
        if (Exp > Expup)
        {
            j = j + 1;
            // Adds entry j's base stats on top of the current ones; the table has 11 entries, so j
            // can reach at most 10.
            Life = Life + LevelManager.I.Level[j].startLife;
            Speed = Speed + LevelManager.I.Level[j].startspeed;
            Accuracy = Accuracy + LevelManager.I.Level[j].startAccuracy;
            Expup = Expup + Expup;
        }
    }

  
    private void OnDisable()
    {
        Items.SlotPassiveEvent -= HandleSlotPassiveEvent;
        Items.SlotActiveEvent -= HandleSlotActiveEvent;
    }

    public void AddItemStats()
    {
      
    }

    public System.Collections.IEnumerator Blood()
    {
        // When the timer is exactly 0 both effects are hidden and nothing else runs.
        if (PlayerManager.Gammetimer == 0)
        {
            krov.SetActive(false);
            EnamyController.I.EnemyShot.SetActive(false);
            yield break;
        }
        // The cast truncates: 5.7 becomes 5 (odd, effects hidden) and 4.2 becomes 4 (even, effects
        // shown), so they flash on alternate seconds.
        if ((int)Gammetimer % 2 == 0)
        {
            try
            {
                // Hits show only while TargetController.I.kolvopopadaniii plus one is below Life;
                // the empty catch ignores any exception here, for example before
                // TargetController.I is set.
                if (TargetController.I.kolvopopadaniii + 1 < Life)
                {
                    krov.SetActive(true);
                    anim1.SetBool("IsHit", true);
                    EnamyController.I.EnemyShot.SetActive(true);
                }
            }
            catch { }

            yield return new WaitForSeconds(0.5f);
            yield break;
        }
        krov.SetActive(false);
        EnamyController.I.EnemyShot.SetActive(false);
        yield break;
    }
}
