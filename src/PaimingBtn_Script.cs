using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PaimingBtn_Script : MonoBehaviour
{
    public UILabel[] score_label, date_label;
    public GameObject Paiming_offset1, Paiming_offset2;
    /// <summary>
    /// Reports the tap and only logs; it does not move any panel or set CurrentScene_paimingscene.
    /// </summary>
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "Leaderboard", "0", "mianView"));
        Debug.Log("Show Leaderboard");
    }




}
