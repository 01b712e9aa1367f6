using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PaimingBtn_Script : MonoBehaviour
{
    public UILabel[] score_label, date_label;
    public GameObject Paiming_offset1, Paiming_offset2;
    /// <summary>
    /// Opens the leaderboard in place of the main menu: both panels move 3000 left into view and
    /// each row shows a saved score and its date, highest first, or nothing.
    /// </summary>
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "Leaderboard", "0", "mianView"));
        Debug.Log("Show Leaderboard");

        loading_Script.CurrentScene_mainscene = false;
        loading_Script.CurrentScene_paimingscene = true;

        Paiming_offset1.transform.localPosition = RemberPosition.Paiming_offset1_pos - new Vector3(3000, 0, 0);
        Paiming_offset2.transform.localPosition = RemberPosition.Paiming_offset2_pos - new Vector3(3000, 0, 0);
        for (int i = 0; i < score_label.Length; i++)
        {
            score_label[i].text = i < GameDate.scoreHistroy.Count ? GameDate.scoreHistroy[i].Score.ToString() : "";
            date_label[i].text = i < GameDate.scoreHistroy.Count ? GameDate.scoreHistroy[i].Date : "";
        }
    }




}
