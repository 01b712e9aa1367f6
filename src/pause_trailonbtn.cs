/*
 * Clicking turns the trail off: it saves "off" and sets the shared flag. It keeps this button at
 * its handling spot and moves the linked button 3000 units left of its own.
 */
using UnityEngine;

public class pause_trailonbtn : MonoBehaviour {
	public GameObject trailoff;
	void OnClick(){
		PlayerPrefs.SetString ("RollerBall_trail","off");
		loading_Script.ShowTrailOn=false;
		transform.localPosition =GameSceneRemberPosition.pause_handlingonbtn_pos;
		trailoff.transform.localPosition =GameSceneRemberPosition.pause_handlingoffbtn_pos-new Vector3(3000,0,0);
	}

}
