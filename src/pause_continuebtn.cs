/*
 * On click, reports an analytics event, hides the banner and resets the shared escape counter to
 * zero.
 */
using UnityEngine;
using DG.Tweening;

public class pause_continuebtn : MonoBehaviour {
	void OnClick(){
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "jixugame", "0", "gameView"));
        Nativebridge.Instance.ShowBanner(false);
		Global_Script.EscapeCount = 0;
	}
}
