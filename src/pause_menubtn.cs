/*
 * On click, reports an analytics event and loads MainScene with the main interface flagged to
 * show.
 */
using UnityEngine;

public class pause_menubtn : MonoBehaviour {
	void OnClick(){
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "backMain", "0", "gameView"));
        loading_Script.ShowMainInterface = true;
		Application.LoadLevel ("MainScene");
	}
}
