/*
 * Clicking turns gravity on: it saves "on" and sets the shared flag. It keeps this button at its
 * remembered spot and moves the linked button 3000 units left of its own.
 */
using UnityEngine;

public class pause_gravityoffbtn : MonoBehaviour {
	public GameObject gravityon;
	void OnClick(){
		PlayerPrefs.SetString ("RollerBall_gravity","on");
		loading_Script.GravityOn=true;
		transform.localPosition = GameSceneRemberPosition.pause_gravityoffbtn_pos;
		gravityon.transform.localPosition = GameSceneRemberPosition.pause_gravityonbtn_pos-new Vector3(3000,0,0);
	}
}
