/*
 * Clicking turns the trail on: it saves "on" and sets the shared flag. It keeps this button at its
 * handling spot and moves the linked button 3000 units left of its own.
 */
using UnityEngine;

public class pause_trailoffbtn : MonoBehaviour {
	public GameObject trailon;
	void OnClick(){
		PlayerPrefs.SetString ("RollerBall_trail","on");
		loading_Script.ShowTrailOn=true;
		transform.localPosition =GameSceneRemberPosition.pause_handlingoffbtn_pos;
		trailon.transform.localPosition = GameSceneRemberPosition.pause_handlingonbtn_pos-new Vector3(3000,0,0);
	}
}
