/*
 * On click, reports an analytics event, shows the banner, adds one to the shared escape counter
 * and logs it; the continue button resets the counter.
 */
using UnityEngine;

public class pausebtn_Script : MonoBehaviour {
	
	void OnClick(){
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "pause", "0", "gameView"));
        Nativebridge.Instance.ShowBanner (true);
        Global_Script.EscapeCount += 1;
        Debug.Log(Global_Script.EscapeCount);
	}
}
