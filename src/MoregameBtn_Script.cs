/*
 * Reports a click and puts the loading panel at its saved, visible position. It then loads the
 * scene named Spiral Game, which must be in the build's scene list.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MoregameBtn_Script : MonoBehaviour {
    public GameObject loading_bg, loading_label;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "rolling", "0", "mianView"));
        loading_bg.transform.localPosition = RemberPosition.loading_bg_pos;
		loading_label.transform.localPosition = RemberPosition.loading_label_pos;


		SceneManager.LoadScene("Spiral Game");

	}


}
