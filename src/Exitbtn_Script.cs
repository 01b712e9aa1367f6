/*
 * On click, reports an analytics event, resets the shared level counter to 0 and loads MainScene
 * with the main interface flagged to show.
 */
using UnityEngine;
using DG.Tweening;

public class Exitbtn_Script : MonoBehaviour {
	
	void OnClick(){
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "backmain", "0", "gameView"));
        Global_Script.Progressive_CurrentLevel = 0;
		loading_Script.ShowMainInterface=true;
		Application.LoadLevel("MainScene");
	}
}
