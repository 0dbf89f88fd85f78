/*
 * Handles the menu buttons and the finish flow. Play moves the start panel far away and opens the
 * map; Menu and Restart destroy trail objects and reset TargetController's stopTimer and
 * playerLose flags, and Restart also reloads the current level's stats and reruns the fire panel
 * countdown. Plus and Minus step TargetController.GameDifficulty and scale a target object. When
 * TargetController raises IsGameFinishedEvent the finish panel and clip are shown. Panels are
 * shown and hidden either by SetActive or by moving them 100000 units away and back to
 * StartPanelDlg.pos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PanelManegerDlg : MonoBehaviour
{
    public GameObject regpnldlg;
    public GameObject maps;
    public GameObject[] g_items;
    public static PanelManegerDlg I;
    /// <summary>
    /// Static list that SoundEffect mutes or unmutes; nothing in this class adds to it.
    /// </summary>
    public static List<AudioSource> AllSourseSounds = new List<AudioSource>();
    RegistrationDlg Mng;
    public Text Difficulty;
    public GameObject cliplayer;
    public GameObject DiffTarget;
    public GameObject StartPanel;
    public GameObject FirePanel;
    public GameObject Target;
    public GameObject FinishPanel;
    public FirePanelDlg FP;
    TargetController tg;
    public GameObject Im;
    public GameObject[] g_AnimationTrail;
    /// <summary>
    /// Counts SoundEffect presses; an even count mutes, an odd count unmutes.
    /// </summary>
    int clickCount;
    public Image OnOffMusic;
    GameObject[] button;
    Vector2 startpossbutton;
    public GameObject vibor;
    void Start()
    {
        // Found once in Start, so MoveButton slides only the objects tagged Botton at that moment.
        button = GameObject.FindGameObjectsWithTag("Botton");
        I = this;
        Mng = Target.GetComponent<RegistrationDlg>();
        // Paired with the unsubscribe in OnDisable, so a disabled manager stops reacting to game
        // end.
        TargetController.IsGameFinishedEvent += HandleIsGameFinishedEvent;
        tg = Target.GetComponent<TargetController>();
    }

    private void HandleIsGameFinishedEvent()
    {
        FinishPanel.SetActive(true);//ставит в позицию заранее созданый в канвасе экран финиша игры
        cliplayer.SetActive(true);
    }

    private void OnDisable()
    {
        TargetController.IsGameFinishedEvent -= HandleIsGameFinishedEvent;
    }

    void Update()
    {
        // Buttons slide toward the centre only while the registration panel is hidden.
        if (regpnldlg.activeSelf == false)
        {
            MoveButton();
        }
        // Re-read every frame so OnMenu and OnRestart destroy the trails that exist now.
        g_AnimationTrail = GameObject.FindGameObjectsWithTag("Trail");
        Difficulty.text = TargetController.GameDifficulty.ToString();
    }

    //созданные кнопки
    public void Onplay() //кнопка Игратъ
    {
        Playershotactive.I.gameObject.SetActive(false);
        vibor.SetActive(true);
        maps.SetActive(true);
        // Hides the start panel by moving it 100000 units up; OnMenu and MapController.Exit put it
        // back at StartPanelDlg.pos.
        StartPanel.transform.position = new Vector2(transform.position.x, transform.position.y + 100000);
        // Any exception from reaching TargetController.I, such as when it is not yet set, is
        // swallowed, leaving Play's earlier steps in effect.
        try
        {
            TargetController.I.gameObject.transform.position = new Vector2(0, 0);//получает объект с тегом Target на сцене и ставит в начальную позицию
        }
        catch { }
        
    }

    public void OnMenu()//кнопка Меню
    {
        foreach (GameObject g_Anim_trail in g_AnimationTrail)
        {
            // A trail may be destroyed since the last Update; Unity's null check skips it.
            if (g_Anim_trail != null)
            {
                Destroy(g_Anim_trail);
            }
        }

        SoundsManager.FonSound.Play();
        SoundsManager.FightSound.Stop();
        TargetController.playerLose = false;
        TargetController.stopTimer = false;
        StartPanel.transform.position = StartPanelDlg.pos;// ставит в позицию заранее созданый в канвасе экран начальнего меню
        FinishPanel.SetActive(false);
        TargetController.stopTimer = false;
    }
    public void OnRestart()//кнопка Рестарт
    {
        TargetController.stopTimer = false;
        // Reloads the level MapController last recorded, so levelNumber 3 reloads
        // LevelManager.I.Level[3] and Life and Gammetimer start over.
        PlayerManager.I.GetLvlModel(LevelManager.I.Level[Convert.ToInt32(MapController.levelNumber)]);
        foreach (GameObject g_Anim_trail in g_AnimationTrail)
        {
            if (g_Anim_trail != null)
            {
                Destroy(g_Anim_trail);
            }
        }
        TargetController.playerLose = false;
       
        FirePanel.SetActive(true);// активирует объект с тегом Fire на страте игры
        FP.StartCoroutine(FP.ShowTime());
        FinishPanel.SetActive(false);// убирает заранее созданый в канвасе  экран финиша игры
        TargetController.I.gameObject.transform.position = new Vector2(0, 0);//получает объект с тегом Target на сцене и ставит в начальную позицию
        
    }

    public void OnPlus()
    {
        // A value of 9 passes and becomes 10, and 10 is refused, so difficulty tops out at 10.
        if (TargetController.GameDifficulty <= 9)
        {
            TargetController.GameDifficulty++;
            // Each step multiplies the size by 1.1, so two steps give 1.21; a step down by 0.9
            // does not undo it exactly, since 1.1 × 0.9 = 0.99.
            DiffTarget.transform.localScale  = DiffTarget.transform.localScale * 1.1f;
        }
       
    }

    public void OnMinus()
    {
        // From 4 a press gives 3, and at 3 the press is refused.
        if (TargetController.GameDifficulty != 3)
        {
            TargetController.GameDifficulty--;
            DiffTarget.transform.localScale = DiffTarget.transform.localScale * 0.9f;
        }
      
    }

    public void InventoryOn()
    {
        // Moves Im's transform to StartPanelDlg.pos; InventoryExit moves it 100000 units left of
        // this object.
        Im.transform.position = StartPanelDlg.pos;
    }

    public void InventoryExit()
    {
        Im.transform.position = new Vector2(transform.position.x - 100000, transform.position.y);
    }


    public void SoundEffect()//звуковое сопровождениее
    {
        // The first press (count 0) mutes every source and shows OnOffMusic, the second unmutes
        // and hides it, and so on.
        if (clickCount % 2 == 0)
        {
            foreach (AudioSource source in AllSourseSounds)
            {
                source.mute = true;
                OnOffMusic.gameObject.SetActive(true);
            }

        }
        else
        {
            foreach (AudioSource source in AllSourseSounds)
            {
                source.mute = false;
                OnOffMusic.gameObject.SetActive(false);
            }
        }
        clickCount++;
    }

    public void GameQuit()// закрыть игру
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

    public void MoveButton()
    {
        foreach(GameObject b in button)
        {
            startpossbutton = b.transform.position;
             // Each call covers 10% of the remaining x distance to the screen centre, so buttons
             // ease in over several frames.
             b.transform.position = Vector3.Lerp(startpossbutton, new Vector2(Screen.width / 2, b.transform.position.y), 0.1f);
        }
    }
}
