/*
 * Closes the settings view by moving the back button and each settings element back to the
 * positions stored in RemberPosition. It then marks the main scene as current in loading_Script.
 * Escape release and OnClick run the same moves, and OnClick also reports an analytics event
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class SettingScene_backbtn : MonoBehaviour {

	/// <summary>
	/// Each of these eleven objects is restored to the RemberPosition field with the matching name
	/// plus "_pos".
	/// </summary>
	public GameObject SettingScene_bg;
	public GameObject SettingScene_blackbg;
	public GameObject SettingScene_sound;
	public GameObject SettingScene_soundonbtn;
	public GameObject SettingScene_soundoffbtn;
	public GameObject SettingScene_gravity;
	public GameObject SettingScene_gravityonbtn;
	public GameObject SettingScene_gravityoffbtn;
	public GameObject SettingScene_handling;
	public GameObject SettingScene_handlingoffbtn;
	public GameObject SettingScene_handlingonbtn;

	void Update ()
	{
		// GetKeyUp is true only on the release frame. The settings flag limits Escape to while
		// settings are open, and clearing it below stops repeat closes.
		if (Input.GetKeyUp (KeyCode.Escape) && loading_Script.CurrentScene_settingscene) {
			transform.localPosition=RemberPosition.SettingScene_backbtn_pos;
			SettingScene_bg.transform.localPosition=RemberPosition.SettingScene_bg_pos;
			SettingScene_blackbg.transform.localPosition=RemberPosition.SettingScene_blackbg_pos;
			SettingScene_sound.transform.localPosition=RemberPosition.SettingScene_sound_pos;
			SettingScene_soundonbtn.transform.localPosition=RemberPosition.SettingScene_soundonbtn_pos;
			SettingScene_soundoffbtn.transform.localPosition=RemberPosition.SettingScene_soundoffbtn_pos;
			SettingScene_gravity.transform.localPosition=RemberPosition.SettingScene_gravity_pos;
			SettingScene_gravityonbtn.transform.localPosition=RemberPosition.SettingScene_gravityonbtn_pos;
			SettingScene_gravityoffbtn.transform.localPosition=RemberPosition.SettingScene_gravityoffbtn_pos;
			SettingScene_handling.transform.localPosition=RemberPosition.SettingScene_handling_pos; 
			SettingScene_handlingonbtn.transform.localPosition=RemberPosition.SettingScene_handlingonbtn_pos;
			SettingScene_handlingoffbtn.transform.localPosition=RemberPosition.SettingScene_handlingoffbtn_pos;

			// Both flags change together, so the main scene becomes the current one.
			loading_Script.CurrentScene_settingscene = false;
			loading_Script.CurrentScene_mainscene = true;
		}
	}
	/// <summary>
	/// This private handler repeats the Escape path's moves in the same order, so a change to one
	/// path needs the same change in the other.
	/// </summary>
	private void OnClick()
	{
		// Reports a button event tagged for the settings view before moving anything.
		Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "set-back", "0", "setView"));
		transform.localPosition=RemberPosition.SettingScene_backbtn_pos;
		SettingScene_bg.transform.localPosition=RemberPosition.SettingScene_bg_pos;
		SettingScene_blackbg.transform.localPosition=RemberPosition.SettingScene_blackbg_pos;
		SettingScene_sound.transform.localPosition=RemberPosition.SettingScene_sound_pos;
		SettingScene_soundonbtn.transform.localPosition=RemberPosition.SettingScene_soundonbtn_pos;
		SettingScene_soundoffbtn.transform.localPosition=RemberPosition.SettingScene_soundoffbtn_pos;
		SettingScene_gravity.transform.localPosition=RemberPosition.SettingScene_gravity_pos;
		SettingScene_gravityonbtn.transform.localPosition=RemberPosition.SettingScene_gravityonbtn_pos;
		SettingScene_gravityoffbtn.transform.localPosition=RemberPosition.SettingScene_gravityoffbtn_pos;
		SettingScene_handling.transform.localPosition=RemberPosition.SettingScene_handling_pos; 
		SettingScene_handlingonbtn.transform.localPosition=RemberPosition.SettingScene_handlingonbtn_pos;
		SettingScene_handlingoffbtn.transform.localPosition=RemberPosition.SettingScene_handlingoffbtn_pos;
		loading_Script.CurrentScene_settingscene = false;
		loading_Script.CurrentScene_mainscene = true;
	}
}
