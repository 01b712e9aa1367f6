/*
 * When clicked, sets the shared game state to 1 and does nothing else.
 */
using UnityEngine;

public class ScoreBoardContinuebtn_Script : MonoBehaviour {

    void OnClick()
    {
        Global_Script.GameState = 1;
    }
}
