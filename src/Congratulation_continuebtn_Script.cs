/*
 * On click, advances the shared level counter by one and sets game state to 1.
 */
using UnityEngine;
using DG.Tweening;

public class Congratulation_continuebtn_Script : MonoBehaviour {
	void OnClick(){
		Global_Script.Progressive_CurrentLevel ++;
		Global_Script.GameState = 1;
	}
}
