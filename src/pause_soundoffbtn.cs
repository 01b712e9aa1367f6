/*
 * Clicking turns sound on: it saves "on" and sets the shared flag. It keeps this button in place
 * and moves the linked button 3000 units left of its own spot.
 */
using UnityEngine;

public class pause_soundoffbtn : MonoBehaviour {
	public GameObject soundonbtn;
	void OnClick(){
		PlayerPrefs.SetString ("RollerBall_sound","on");
		loading_Script.SoundOn=true;
		transform.localPosition = GameSceneRemberPosition.pause_soundoffbtn_pos;
		soundonbtn.transform.localPosition = GameSceneRemberPosition.pause_soundonbtn_pos-new Vector3(3000,0,0);
	}
}
