/*
 * Shows a nickname entry panel while a timed three-step shot animation plays. If a nickname is
 * already saved, Start hides the panel, and hiding it also stops that animation coroutine. The
 * panel's starting position is published in RegPos.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RegistrationPanelDlg : MonoBehaviour
{
    private float f;
    public static string playerregname;
    public Text field;
    public static Vector2 RegPos;
    public Image vistrel1;
    public Image vistrel2;
    public Image vistrel3;


    void Start()
    {
        StartCoroutine(Loadshot());
        f = PlayerPrefs.GetFloat("PlayerExp");

        playerregname = PlayerPrefs.GetString("NickName");
        if (playerregname != string.Empty)
        {
            gameObject.SetActive(false);
        }
        RegPos = transform.position;
    }


    void Update()
    {
        // Each frame the field text is written to the NickName preference and to playerregname,
        // without calling Save.
        PlayerPrefs.SetString("NickName", field.text);
        playerregname = PlayerPrefs.GetString("NickName");
    }

    public void JoinButton()
    {
        if (field.text != string.Empty)
        {
            PlayerPrefs.SetString("NickName", field.text);
            PlayerPrefs.Save();
            gameObject.SetActive(false);
        }
    }

    public IEnumerator Loadshot()
    {
        // The first icon appears at 0.5 s, the second at 1.0 s, and the third with the shot sound
        // at 1.7 s. SoundsManager's sources must exist by then.
        yield return new WaitForSeconds(0.5f);

        SoundsManager.HitSound.Play();
        vistrel1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        SoundsManager.HitSound.Play();
        vistrel2.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);

        SoundsManager.ShotSound.Play();
        vistrel3.gameObject.SetActive(true);
    }
}
