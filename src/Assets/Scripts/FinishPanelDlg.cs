/*
 * While enabled, hides the clip's reload image every frame through ClipPlayerDlg.I.
 */
using UnityEngine;
using UnityEngine.UI;
public class FinishPanelDlg : MonoBehaviour
{
    public GameObject StartPanel;
    public GameObject FirePanel;

    void Start()
    {
    }

    void Update()
    {
        ClipPlayerDlg.I.reloadfoto.SetActive(false);
    }
}
