using UnityEngine;

public class mapdlg : MonoBehaviour
{
    public static mapdlg I;
    public GameObject startpanel;
	// Use this for initialization
	void Start () 
    {
        I = this;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void BackMapcontroller()
    {
        // This returns the start panel to the position StartPanelDlg saved, then hides the map.
        startpanel.transform.position = StartPanelDlg.pos;
        gameObject.SetActive(false);
    }
}
