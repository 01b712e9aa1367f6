/*
 * Opens the settings screen from the main menu. OnClick sends two analytics events and swaps the
 * main and settings screen flags. It shifts the fixed settings items 3000 units left into view.
 * For each of the three toggles it shows only the button that matches the current loading_Script
 * value and leaves the other at its saved position. Those values must already have been loaded
 * from PlayerPrefs by loading_Script.Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SettingBtn_Script : MonoBehaviour {
     public GameObject SettingScene_bg, SettingScene_backbtn, SettingScene_blackbg, SettingScene_sound,SettingScene_soundonbtn, SettingScene_soundoffbtn,SettingScene_gravity,SettingScene_gravityonbtn,SettingScene_gravityoffbtn,SettingScene_handling,SettingScene_handlingoffbtn,SettingScene_handlingonbtn;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "set", "0", "mianView"));
        Nativebridge.Instance.ReportAnalytics("View", new EventParams("View", "set", "0", "setView"));

        loading_Script.CurrentScene_mainscene = false;
        loading_Script.CurrentScene_settingscene = true;

        // Every item gets the same 3000-unit offset, so the layout between items matches the one
        // authored in the scene.
        SettingScene_bg.transform.localPosition = RemberPosition.SettingScene_bg_pos - new Vector3(3000,0,0);
		SettingScene_backbtn.transform.localPosition = RemberPosition.SettingScene_backbtn_pos - new Vector3(3000, 0, 0);

		SettingScene_blackbg.transform.localPosition = RemberPosition.SettingScene_blackbg_pos - new Vector3(3000, 0, 0);

		SettingScene_sound.transform.localPosition = RemberPosition.SettingScene_sound_pos - new Vector3(3000, 0, 0);


		// Sound pair: when SoundOn is true the on button is shown and the off button parked,
		// otherwise the reverse, so exactly one of the pair is in view.
		if (loading_Script.SoundOn) {
			SettingScene_soundonbtn.transform.localPosition = RemberPosition.SettingScene_soundonbtn_pos - new Vector3(3000, 0, 0);
			SettingScene_soundoffbtn.transform.localPosition = RemberPosition.SettingScene_soundoffbtn_pos;
		} else {
			SettingScene_soundoffbtn.transform.localPosition = RemberPosition.SettingScene_soundoffbtn_pos - new Vector3(3000, 0, 0);
			SettingScene_soundonbtn.transform.localPosition = RemberPosition.SettingScene_soundonbtn_pos;
		}


		SettingScene_gravity.transform.localPosition = RemberPosition.SettingScene_gravity_pos - new Vector3(3000, 0, 0);

		// The gravity pair follows GravityOn. The shown button is the one whose click handler
		// flips the setting; for example, the on button's Gravity_onbtn sets it off.
		if (loading_Script.GravityOn) {
			SettingScene_gravityonbtn.transform.localPosition = RemberPosition.SettingScene_gravityonbtn_pos - new Vector3(3000, 0, 0);
			SettingScene_gravityoffbtn.transform.localPosition = RemberPosition.SettingScene_gravityoffbtn_pos;
		} else {
			SettingScene_gravityoffbtn.transform.localPosition = RemberPosition.SettingScene_gravityoffbtn_pos - new Vector3(3000, 0, 0);
			SettingScene_gravityonbtn.transform.localPosition = RemberPosition.SettingScene_gravityonbtn_pos;
		}

		SettingScene_handling.transform.localPosition = RemberPosition.SettingScene_handling_pos - new Vector3(3000, 0, 0);


		// The handling pair is driven by ShowTrailOn, which loading_Script reads from the
		// RollerBall_trail preference.
		if (loading_Script.ShowTrailOn) {
			SettingScene_handlingonbtn.transform.localPosition = RemberPosition.SettingScene_handlingonbtn_pos - new Vector3(3000, 0, 0);
			SettingScene_handlingoffbtn.transform.localPosition = RemberPosition.SettingScene_handlingoffbtn_pos;
		} else {
			SettingScene_handlingoffbtn.transform.localPosition = RemberPosition.SettingScene_handlingoffbtn_pos - new Vector3(3000, 0, 0);
			SettingScene_handlingonbtn.transform.localPosition = RemberPosition.SettingScene_handlingonbtn_pos;
		}


	}

	   

}
