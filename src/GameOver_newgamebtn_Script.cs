/*
 * On click, sets the shared game state to 1, then reports an analytics button event.
 */
using UnityEngine;
using DG.Tweening;

public class GameOver_newgamebtn_Script : MonoBehaviour {
	void OnClick(){
		Global_Script.GameState = 1;
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "playagain", "0", "gameView"));
    }
}
