/*
 * Runs one shooting round against a moving target. On enable it lays out the player's and enemy's
 * life icons and resets round state. Each frame it drifts the target toward target02, counts the
 * shared PlayerManager.Gammetimer down, and tilts Player and EnamyCont by the target's x position.
 * Clicks go through Shoot, which rolls against Pl.Accuracy; the final hit sets stopTimer, which
 * Update turns into a win, while reaching timeLimit is a loss. Either outcome runs PlayAgain once,
 * which raises IsGameFinishedEvent and deactivates this object and clippanel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TargetController : MonoBehaviour
{

    public static TargetController I;
    public GameObject clippanel;
    public int NumberOfMatches;
    public static event System.Action IsGameFinishedEvent;
    public Animator anim1;

    public static int GameDifficulty = 10;
    public static bool stopTimer;
    public static bool playerLose;
    public bool stopAct;
    public bool Stopwin;

    public int kolvopopadaniii;
    int timerInt;
    int ChanceToHit;
    public float masadge;
    public static float timer;
    public Text TimeText;
    public GameObject FinishPanel;
    public GameObject Player;
    public GameObject EnamyCont;
    public PlayerManager Pl;
    public GameObject MissShot;
    Vector2 startposs;
    public static GameObject gameo;
    Vector2 targetposition;
    public static int jizneiostalos;
    public Text EnamyHp;
    Vector2 ObjectPosition;

    public Transform target01;
    public Transform target02;
    public float fract;
    float timeLimit;

    public Text Reload;


    public GameObject[] LifeAnimation;
    public GameObject[] LifeEmanyAnimation;
    public List<Vector2> lifeanim = new List<Vector2>();
    public List<Vector2> LifeEmanyAnim = new List<Vector2>();
    Vector2 startposslife;
    private int wholelife;
    public GameObject HitAnimation;
    public GameObject enumblood;

    void Start()
    {
        I = this;
        fract = 0.009f;
        anim1 = GetComponent<Animator>();
        ObjectPosition = transform.position;
    }

    void OnEnable()
    {
        // Truncating the timer means life icons follow the whole seconds remaining.
        wholelife = (int)PlayerManager.Gammetimer;

        LifeAnimation = GameObject.FindGameObjectsWithTag("LifeAnimation");

        foreach (GameObject lifeIcon in LifeAnimation)
        {

            // Positions are appended rather than replaced, so on a later enable the indexes still
            // read the first recorded entries.
            lifeanim.Add(lifeIcon.transform.localPosition);
        }

        // Indexing from 9 down needs at least ten tagged icons; the loop that follows sets the
        // final position of every icon.
        for (int i = 9; i > wholelife - 1; i--)
        {
            LifeAnimation[i].transform.localPosition = lifeanim[i];
        }    

        // With Gammetimer 6.8, wholelife is 6, so icons 0 to 5 go back to their recorded places
        // and icons 6 and up are parked at x 1000, out of view.
        for (int i = 0; i < LifeAnimation.Length; i++)
        {
            if (i < wholelife)
            {
                LifeAnimation[i].transform.localPosition = lifeanim[i];
            }
            else
            {
                LifeAnimation[i].transform.localPosition = new Vector2(1000, 0);
            }

        }



        LifeEmanyAnimation = GameObject.FindGameObjectsWithTag("LifeEnamyAnimation");

        foreach (GameObject lifeIcon in LifeEmanyAnimation)
        {
            LifeEmanyAnim.Add(lifeIcon.transform.localPosition);
        }

        for (int i = 9; i > wholelife - 1; i--)
        {
            LifeEmanyAnimation[i].transform.localPosition = LifeEmanyAnim[i];
        }

        for (int i = 0; i < LifeEmanyAnimation.Length; i++)
        {
            // Enemy icons show one per point of Pl.Life rather than one per second.
            if (i < Pl.Life)
            {
                LifeEmanyAnimation[i].transform.localPosition = LifeEmanyAnim[i];
            }
            else
            {
                LifeEmanyAnimation[i].transform.localPosition = new Vector2(1000, 0);
            }
        }








        // timeLimit fixes the round length from the timer value at enable, while Gammetimer itself
        // keeps counting down in Update.
        timeLimit = PlayerManager.Gammetimer;
        fract = 0.009f;
        EnamyHp.gameObject.SetActive(true);

        playerLose = false;
        jizneiostalos = Pl.Life;
        stopTimer = false;
        timer = 0;
        kolvopopadaniii = 0;
        stopAct = false;
        TimeText.gameObject.SetActive(true);
        Stopwin = false;

        // Counts rounds played across sessions by raising the NumberOfMatches preference on each
        // enable.
        NumberOfMatches = PlayerPrefs.GetInt("NumberOfMatches");
        NumberOfMatches = NumberOfMatches + 1;
        PlayerPrefs.SetInt("NumberOfMatches", NumberOfMatches);


    }

    void Update()
    {
        // While hits stay below Life minus one, a new LifeOff starts every frame, and each one
        // parks the icon for the whole second current when it fires.
        if (kolvopopadaniii + 1 < Pl.Life)
        {
            StartCoroutine(LifeOff());
        }

        // With fract 0.009 the target moves 0.9% of the remaining distance per frame, so it slows
        // as it nears target02; fract 0 freezes it.
        transform.position = Vector3.Lerp(transform.position, target02.position, fract);
        EnamyHp.text = "ENAMY HP: " + jizneiostalos;
        targetposition = new Vector2(transform.position.x, transform.position.y);
        PlayerManager.Gammetimer -= Time.deltaTime;
        timerInt = (int)timer;
        TimeText.text = "Time: " + (int)PlayerManager.Gammetimer;
        // stopTimer is false while the round is live or lost on time, and true once Shoot has
        // landed the final hit.
        if (!stopTimer)
        {
            if (timer < timeLimit)
            {
                timer += Time.deltaTime;
            }
            else
            {
                // On a timeout loss the target moves out of view to (0, 100) and stops, and
                // Gammetimer is zeroed. Stopwin limits the coroutine and the 1-point Exp award to
                // a single frame.
                gameObject.transform.position = new Vector2(0, 100);
                fract = 0;
                playerLose = true;


                PlayerManager.Gammetimer = 0;


                if (!Stopwin)
                {
                    StartCoroutine(PlayAgain());
                    animatorblood.blood.SetBool("isHit", true);
                    Pl.Exp = Pl.Exp + 1;
                    Stopwin = true;
                }

            }
        }
        else
        {
            if (timeLimit > timer)
            {
                fract = 0;
            }
            TimeText.text = timer.ToString();
            // A win gives 5 Exp and sets the proideni preference for this map level to 1, once per
            // round through Stopwin.
            if (!Stopwin)
            {
                StartCoroutine(PlayAgain());
                Pl.Exp = Pl.Exp + 5;
                PlayerPrefs.SetInt("proideni" + MapController.levelNumber, 1);
                Stopwin = true;
            }

        }

        // Tilt bands by target x: below -2 gives ±50, -2 to 0 gives ±25, 0 to 2 gives ∓15, above 2
        // gives ∓30, and exactly 0 resets. An x of exactly -2 or 2 matches no band and keeps the
        // previous angles.
        if (transform.position.x < -2)
        {
            Player.transform.eulerAngles = new Vector3(0, 0, 50);
            EnamyCont.transform.eulerAngles = new Vector3(0, 0, -50);
        }
        if (transform.position.x > -2)
        {

            if (transform.position.x < 0)
            {
                Player.transform.eulerAngles = new Vector3(0, 0, 25);
                EnamyCont.transform.eulerAngles = new Vector3(0, 0, -25);
            }
        }


        if (transform.position.x > 0)
        {
            if (transform.position.x < 2)
            {
                Player.transform.eulerAngles = new Vector3(0, 0, -15);
                EnamyCont.transform.eulerAngles = new Vector3(0, 0, 15);
            }
        }


        if (transform.position.x > 2)
        {
            Player.transform.eulerAngles = new Vector3(0, 0, -30);
            EnamyCont.transform.eulerAngles = new Vector3(0, 0, 30);
        }

        if (transform.position.x == 0)
        {
            Player.transform.eulerAngles = Vector3.zero;
            EnamyCont.transform.eulerAngles = Vector3.zero;
        }
    }

    void OnMouseDown()
    {
        StartCoroutine(Shoot());
        SoundsManager.HitSound.Play();
    }

    /// <summary>
    /// stopAct lets the body run only once. After a 2.5 s pause it hides the HUD and notifies
    /// subscribers of IsGameFinishedEvent. It then deactivates this object, which also stops its
    /// running coroutines.
    /// </summary>
    IEnumerator PlayAgain()
    {
        if (!stopAct)
        {

            ClipPlayerDlg.I.reloadfoto.SetActive(false);
            yield return new WaitForSeconds(2.5f);
            ClipPlayerDlg.I.reloadfoto.SetActive(false);
            EnamyHp.gameObject.SetActive(false);
            TimeText.gameObject.SetActive(false);
            if (IsGameFinishedEvent != null)
            {
                IsGameFinishedEvent();
            }
            stopAct = true;
            gameObject.SetActive(false);
            clippanel.SetActive(false);


        }

    }

    IEnumerator Shoot()
    {
        // Shots count only while ClipPlayerDlg.kolvo_patronov is below 6.
        if (ClipPlayerDlg.kolvo_patronov < 6)
        {

            // Random.Range(0, 100) yields 0 to 99, so an Accuracy of 70 hits on 70 of the 100
            // values.
            ChanceToHit = Random.Range(0, 100);
            if (ChanceToHit < Pl.Accuracy)
            {
                // With Life 3, the first hit leaves 2 and parks enemy icon 2, and the second
                // leaves 1 and parks icon 1. The third hit fails this test and sets stopTimer,
                // which Update treats as the win.
                if (kolvopopadaniii < Pl.Life - 1)
                {
                    kolvopopadaniii++;
                    jizneiostalos = Pl.Life - kolvopopadaniii;
                    enumblood.SetActive(true);
                    HitAnimation.SetActive(true);
                    EnamyController.I.EnamyBlood.SetActive(true);
                    yield return new WaitForSeconds(0.3f);
                    EnamyController.I.EnamyBlood.SetActive(false);
                    HitAnimation.SetActive(false);

                    // The Trail prefab is loaded from Resources and placed at the target's
                    // last-frame position. The target then jumps to a random point within x ±1.5
                    // and y ±2.5.
                    GameObject go = (GameObject)Resources.Load("Trail", typeof(GameObject));




                    gameo = Instantiate(go);
                    gameo.transform.position = targetposition;
                    transform.position = new Vector2(Random.Range(-1.5f, 1.5f), Random.Range(-2.5f, 2.5f));

                    LifeEmanyAnimation[jizneiostalos].transform.localPosition = new Vector2(1000, 0);
                    enumblood.SetActive(false);
                }
                else
                {
                  
                    stopTimer = true;
                }
            }
            else
            {
                // A miss shows MissShot for 0.3 s and changes no counters.
                MissShot.SetActive(true);
                yield return new WaitForSeconds(0.3f);
                MissShot.SetActive(false);
            }



        }

    }
    /// <summary>
    /// Waits 0.12 s, then parks the life icon indexed by the whole seconds left; for example, 5.4 s
    /// hides icon 5.
    /// </summary>
    IEnumerator LifeOff()      //  сделать жизни немного медленнее исчезающими
    {
          yield return new WaitForSeconds(0.12f);
          LifeAnimation[(int)PlayerManager.Gammetimer].transform.localPosition = new Vector2(1000f, 0);
          yield return new WaitForSeconds(1);
    }

}
