/*
 * Tracks a six-round clip for the player's shots: each left click hides one of six bullet icons
 * and counts it in kolvo_patronov, and once all six are spent a reload image is shown for half a
 * second before every icon is restored and the count reset. Enabling the object resets the count,
 * builds the Bullet array and subscribes to TargetController.IsGameFinishedEvent, which also
 * restores every icon; disabling unsubscribes. Update starts the Reload coroutine each frame, and
 * GetKeyDown is true only in the frame of the click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ClipPlayerDlg : MonoBehaviour
{
    /// <summary>
    /// Set in Start; FinishPanelDlg reaches reloadfoto through it.
    /// </summary>
    public static ClipPlayerDlg I;
    public GameObject targetcontroll;
    public GameObject[] Bullet;
    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject bullet3;
    public GameObject bullet4;
    public GameObject bullet5;
    public GameObject bullet6;
    TargetController tc;
    /// <summary>
    /// Shots fired from the current clip, from 0 to 6; static, so one count is shared by every
    /// instance, and reset on each OnEnable.
    /// </summary>
    public static int kolvo_patronov;
    public PlayerManager Pl;
    public GameObject reloadfoto;

    void Start()
    {
        I = this;
    }

    void Massive()
    {
       tc = targetcontroll.GetComponent<TargetController>();

        // The order matters: Reload hides Bullet[kolvo_patronov], so the first shot hides bullet1
        // and the sixth hides bullet6.
        Bullet =new GameObject[]{ bullet1,bullet2,bullet3,bullet4,bullet5,bullet6};

        foreach (GameObject Go in Bullet)
        {
            Go.SetActive(true);
        }
    }

    private void OnEnable()
    {
        kolvo_patronov = 0;

        Massive();

        TargetController.IsGameFinishedEvent += HandleIsGameFinishedEvent;
    }

    private void HandleIsGameFinishedEvent()
    {
        foreach (GameObject Go in Bullet)
        {
            Go.SetActive(true);
        }
    }

    private void OnDisable()
    {
        TargetController.IsGameFinishedEvent -= HandleIsGameFinishedEvent;
    }

    void Update()
    {
         StartCoroutine( Reload());
        
    }

   public System.Collections.IEnumerator Reload()
    {
        if (kolvo_patronov < 6)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0 ))
            {
                if (kolvo_patronov < 6)
                {
                    // The flash and shot sound play only while the game timer is positive; the
                    // bullet is spent either way.
                    if (PlayerManager.Gammetimer > 0)
                    {
                        Playershotactive.I.gameObject.SetActive(true);
                        // While the flash is shown the count is unchanged, so the bullet below is
                        // hidden 0.1 s after the click.
                        yield return new WaitForSeconds(0.1f);
                        Playershotactive.I.gameObject.SetActive(false);
                        SoundsManager.ShotSound.Play();
                    }
                    
                    Bullet[kolvo_patronov].SetActive(false);
                    kolvo_patronov = kolvo_patronov + 1;
                    
                }
                else
                {

                    foreach (GameObject Go in Bullet)
                    {

                        Go.SetActive(true);
                        kolvo_patronov = 0;
                        SoundsManager.ReloadSound.Play();
                    }
                }
            }
        }
        else if (!reloadfoto.activeSelf)
        { 
            // With the clip empty the reload runs once, because the active reload image keeps
            // later frames out of this branch until it is hidden after 0.5 s.
            reloadfoto.SetActive(true);
            SoundsManager.ReloadSound.Play();
            yield return new WaitForSeconds(0.5f);
            kolvo_patronov = 0;

            foreach(GameObject Go in Bullet)
            {
                Go.SetActive(true);
            }
            reloadfoto.SetActive(false);
            
        }
    }
}
