/*
 * Stores "on" as the saved sound setting and sets SoundOn. It returns this button to its stored
 * spot and moves the sound-on button 3000 units left of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Sound_offbtn : MonoBehaviour {
	public GameObject soundon;
	private void OnClick()
	{
		Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "sound-off", "0", "setView"));
		PlayerPrefs.SetString ("RollerBall_sound", "on");
		loading_Script.SoundOn = true;
		transform.localPosition = RemberPosition.SettingScene_soundoffbtn_pos;
		soundon.transform.localPosition = RemberPosition.SettingScene_soundonbtn_pos-new Vector3(3000,0,0);
	}
}
