/*
 * Reads the saved experience and nickname preferences into private fields when Start runs.
 */
using UnityEngine;

public class Savemanager:MonoBehaviour
{
    string s;
    float f;
    public RegistrationPanelDlg Rgd;
    public PlayerManager Pl;

    void Start()
    {
        f = PlayerPrefs.GetFloat("PlayerExp");
        s = PlayerPrefs.GetString("NickName");

    
    }
    void Update()
    {
    }
}
