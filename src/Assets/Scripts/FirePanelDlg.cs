/*
 * Runs the countdown before a round and records this panel's position in the static posFire each
 * time it is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirePanelDlg : MonoBehaviour
{
    public GameObject clipplayer;
    public Text counter;
    public GameObject TargetObject;
    public static Vector2 posFire;
    public GameObject EC;
    public PlayerManager Pl;

    private void OnEnable()
    {
        posFire = transform.position;
    }


    void Update()
    {
        
    }
    /// <summary>
    /// Started by MapController.LevelChose and PanelManegerDlg.OnRestart; shows READY then GO for
    /// one second each, then hides this panel and enables the target, clip and third linked object.
    /// </summary>
    public IEnumerator ShowTime()
    {

        counter.text = "READY";
        yield return new WaitForSeconds(1f);
        counter.text = "GO";
        yield return new WaitForSeconds(1f);
        counter.text = string.Empty;
        gameObject.SetActive(false);
        TargetObject.SetActive(true);
       clipplayer.SetActive(true);
        EC.SetActive(true);
        yield break;
    }
}
