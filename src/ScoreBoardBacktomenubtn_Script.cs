/*
 * When clicked, sets the shared flag that tells the main interface to show, then loads MainScene.
 */
using UnityEngine;

public class ScoreBoardBacktomenubtn_Script : MonoBehaviour {

    void OnClick()
    {
        loading_Script.ShowMainInterface = true;
        Application.LoadLevel("MainScene");
    }
}
