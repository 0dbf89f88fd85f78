/*
 * Builds one AudioSource per clip on this object in Start and publishes each through a static
 * field, so other scripts can call, for example, SoundsManager.HitSound.Play(). These fields stay
 * null until this Start has run. Only the background source starts playing at once, and the
 * background and fight sources loop. Every source is then added to
 * PanelManegerDlg.AllSourseSounds.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public AudioClip HitS;
    public AudioClip ShotS;
    public AudioClip ReloadS;
    public AudioClip fonS;
    public AudioClip fightS;

    public AudioClip RanenieS;
    public AudioClip deadS;

    public static AudioSource FonSound;
    public static AudioSource HitSound;
    public static AudioSource ShotSound;
    public static AudioSource ReloadSound;
    public static AudioSource FightSound;
    public static AudioSource RanenieSound;
    public static AudioSource deadsound;

    void Start()
    {

        deadsound = gameObject.AddComponent<AudioSource>();
        deadsound.clip = deadS;

        RanenieSound = gameObject.AddComponent<AudioSource>();
        RanenieSound.clip = RanenieS;

        HitSound = gameObject.AddComponent<AudioSource>();
        HitSound.clip = HitS;

        ShotSound = gameObject.AddComponent<AudioSource>();
        ShotSound.clip = ShotS;

        ReloadSound = gameObject.AddComponent<AudioSource>();
        ReloadSound.clip = ReloadS;

        FonSound = gameObject.AddComponent<AudioSource>();
        FonSound.clip = fonS;
        FonSound.loop = true;
        FonSound.Play();

        // Fight music is set to loop here but is not started.
        FightSound = gameObject.AddComponent<AudioSource>();
        FightSound.loop = true;
        FightSound.clip = fightS;


        // All seven sources go into the shared list, including those that are not playing yet.
        PanelManegerDlg.AllSourseSounds.Add(FonSound);

        PanelManegerDlg.AllSourseSounds.Add(FightSound);

        PanelManegerDlg.AllSourseSounds.Add(HitSound);

        PanelManegerDlg.AllSourseSounds.Add(ShotSound);

        PanelManegerDlg.AllSourseSounds.Add(ReloadSound);
        PanelManegerDlg.AllSourseSounds.Add(RanenieSound);
        PanelManegerDlg.AllSourseSounds.Add(deadsound);
    }
    void Update()
    {
    }
}
