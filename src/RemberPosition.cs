/*
 * Records the authored local position of each menu object when the scene loads, into static
 * Vector3 fields that the menu scripts read. Awake copies each referenced object's localPosition
 * into the matching static. Most panels are then shown 3000 units left of that value and hidden at
 * it. The loading panel works the other way: it is shown at its saved value and hidden 3000 to the
 * right. Unity runs Awake on a scene's active objects before their Start, so loading_Script.Start
 * can read these values. The fields are static, so they outlive the component and are overwritten
 * each time a scene containing it loads.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class RemberPosition : MonoBehaviour {
    /// <summary>
    /// Each reference must be assigned in the inspector, since Awake dereferences every one. An
    /// empty reference throws there and leaves the positions after it unset.
    /// </summary>
    public GameObject loading_bg, loading_label;
    public static Vector3 loading_bg_pos, loading_label_pos;
     public GameObject MainScene_bg, MainScene_title, MainScene_classicbtn, MainScene_progressivebtn, MainScene_settingbtn, MainScene_moregamebtn, MainScene_paimingbtn, MainScene_ratebtn;
    public static Vector3 MainScene_bg_pos, MainScene_title_pos, MainScene_classicbtn_pos, MainScene_progressivebtn_pos, MainScene_settingbtn_pos, MainScene_moregamebtn_pos, MainScene_paimingbtn_pos, MainScene_ratebtn_pos;

    public GameObject SettingScene_bg, SettingScene_blackbg, SettingScene_backbtn, SettingScene_sound, SettingScene_soundonbtn, SettingScene_soundoffbtn,SettingScene_gravity,SettingScene_gravityonbtn,SettingScene_gravityoffbtn,SettingScene_handling,SettingScene_handlingoffbtn,SettingScene_handlingonbtn;
    public static Vector3 SettingScene_bg_pos, SettingScene_blackbg_pos, SettingScene_backbtn_pos, SettingScene_sound_pos, SettingScene_soundonbtn_pos, SettingScene_soundoffbtn_pos
    ,SettingScene_gravity_pos,SettingScene_gravityonbtn_pos,SettingScene_gravityoffbtn_pos,SettingScene_handling_pos,SettingScene_handlingoffbtn_pos,SettingScene_handlingonbtn_pos;

    public GameObject ChooseScene_bg, ChooseScene_playbtn, ChooseScene_backbtn;
    public static Vector3 ChooseScene_bg_pos, ChooseScene_playbtn_pos, ChooseScene_backbtn_pos;

    public GameObject Paiming_offset1, Paiming_offset2;
    public static Vector3 Paiming_offset1_pos, Paiming_offset2_pos;

    /// <summary>
    /// Only localPosition is saved, so every value is relative to the object's parent.
    /// </summary>
    void Awake()
    {
        //Loading scene
        loading_bg_pos = loading_bg.transform.localPosition;
		loading_label_pos = loading_label.transform.localPosition;
        //MainScene
        MainScene_bg_pos = MainScene_bg.transform.localPosition;
		MainScene_title_pos = MainScene_title.transform.localPosition;
		MainScene_classicbtn_pos = MainScene_classicbtn.transform.localPosition;
		MainScene_progressivebtn_pos = MainScene_progressivebtn.transform.localPosition;
		MainScene_settingbtn_pos = MainScene_settingbtn.transform.localPosition;
		MainScene_moregamebtn_pos = MainScene_moregamebtn.transform.localPosition;
		MainScene_paimingbtn_pos = MainScene_paimingbtn.transform.localPosition;
		MainScene_ratebtn_pos = MainScene_ratebtn.transform.localPosition;

        //settingScene
        SettingScene_bg_pos = SettingScene_bg.transform.localPosition;

		SettingScene_blackbg_pos = SettingScene_blackbg.transform.localPosition;

		SettingScene_backbtn_pos = SettingScene_backbtn.transform.localPosition;

		SettingScene_sound_pos = SettingScene_sound.transform.localPosition;

		SettingScene_soundonbtn_pos = SettingScene_soundonbtn.transform.localPosition;
		SettingScene_soundoffbtn_pos = SettingScene_soundoffbtn.transform.localPosition;


		SettingScene_gravity_pos = SettingScene_gravity.transform.localPosition;

		SettingScene_gravityonbtn_pos = SettingScene_gravityonbtn.transform.localPosition;
		SettingScene_gravityoffbtn_pos = SettingScene_gravityoffbtn.transform.localPosition;


		SettingScene_handling_pos = SettingScene_handling.transform.localPosition;

		SettingScene_handlingoffbtn_pos = SettingScene_handlingoffbtn.transform.localPosition;
		SettingScene_handlingonbtn_pos = SettingScene_handlingonbtn.transform.localPosition;

        //choose_scene
        ChooseScene_bg_pos = ChooseScene_bg.transform.localPosition;
		ChooseScene_backbtn_pos = ChooseScene_backbtn.transform.localPosition;
		ChooseScene_playbtn_pos = ChooseScene_playbtn.transform.localPosition;

        //paiming
        Paiming_offset1_pos = Paiming_offset1.transform.localPosition;
		Paiming_offset2_pos = Paiming_offset2.transform.localPosition;
	}
}
