/*
 * Saves the panel's starting position in the static pos when Start runs.
 */
using UnityEngine;

public class StartPanelDlg:MonoBehaviour
{
    public GameObject FirePnl;
    public static Vector2 pos;
    void Start()
    {
        pos = transform.position;
    }
	void Update () 
    {
	}

   
}
