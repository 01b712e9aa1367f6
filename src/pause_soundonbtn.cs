/*
 * Clicking turns sound off: it saves "off" and sets the shared flag. It keeps this button at its
 * remembered spot and moves the linked button 3000 units left of its own.
 */
using UnityEngine;

public class pause_soundonbtn : MonoBehaviour {
	public GameObject soundoffbtn;
	void OnClick(){
		PlayerPrefs.SetString ("RollerBall_sound","off");
		loading_Script.SoundOn=false;
		transform.localPosition = GameSceneRemberPosition.pause_soundonbtn_pos;
		soundoffbtn.transform.localPosition = GameSceneRemberPosition.pause_soundoffbtn_pos-new Vector3(3000,0,0);
	}
}
