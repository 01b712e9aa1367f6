/*
 * Clicking turns gravity off: it saves "off" and sets the shared flag. It keeps this button at its
 * remembered spot and moves the linked button 3000 units left of its own.
 */
using UnityEngine;

public class pause_gravityonbtn : MonoBehaviour {
	public GameObject gravityoff;
	void OnClick(){
		PlayerPrefs.SetString ("RollerBall_gravity","off");
		loading_Script.GravityOn=false;
		transform.localPosition = GameSceneRemberPosition.pause_gravityonbtn_pos;
		gravityoff.transform.localPosition = GameSceneRemberPosition.pause_gravityoffbtn_pos-new Vector3(3000,0,0);
	}
}
