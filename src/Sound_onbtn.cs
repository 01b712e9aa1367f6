/*
 * Stores "off" as the saved sound setting, which AudioManager reads to mute, and clears SoundOn.
 * It resets this button and moves the sound-off button 3000 units left of its stored spot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Sound_onbtn : MonoBehaviour {
	public GameObject soundoff;
	private void OnClick()
	{
		Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "sound-on", "0", "setView"));
		PlayerPrefs.SetString ("RollerBall_sound", "off");
		loading_Script.SoundOn = false;
		transform.localPosition = RemberPosition.SettingScene_soundonbtn_pos;
		soundoff.transform.localPosition = RemberPosition.SettingScene_soundoffbtn_pos-new Vector3(3000,0,0);
	}
}
