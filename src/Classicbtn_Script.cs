/*
 * Switches the menu from the main screen to the mode-choose screen with classic mode selected.
 * OnClick reports an analytics event and sets the shared mode and screen flags that other scripts
 * read. It then moves every main-menu object back to the position RemberPosition saved for it,
 * taking the menu out of view. Finally it enables the choose camera and shifts the three
 * choose-screen objects 3000 units left of their saved positions into view. RemberPosition.Awake
 * must have filled those positions before any click.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Classicbtn_Script : MonoBehaviour
{
    //MainScene ui
    public GameObject MainScene_bg, MainScene_title, MainScene_classicbtn, MainScene_progressivebtn, MainScene_settingbtn, MainScene_moregamebtn, MainScene_paimingbtn, MainScene_ratebtn;
    public GameObject Camera_choose;

    //chooseScene ui
    public GameObject ChooseScene_bg, ChooseScene_playbtn, ChooseScene_backbtn;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "classic", "0", "mianView"));

        // Both mode flags are written, so exactly one is true whatever was chosen before.
        Global_Script.ProgressiveMode = false;
        Global_Script.ClassicMode = true;
        
        loading_Script.CurrentScene_mainscene = false;
        loading_Script.CurrentScene_choosescene = true;

		MainScene_bg.transform.localPosition = RemberPosition.MainScene_bg_pos;
		MainScene_title.transform.localPosition = RemberPosition.MainScene_title_pos;
		MainScene_classicbtn.transform.localPosition = RemberPosition.MainScene_classicbtn_pos;
		MainScene_progressivebtn.transform.localPosition = RemberPosition.MainScene_progressivebtn_pos;
		MainScene_settingbtn.transform.localPosition = RemberPosition.MainScene_settingbtn_pos;
		MainScene_moregamebtn.transform.localPosition = RemberPosition.MainScene_moregamebtn_pos;
		MainScene_paimingbtn.transform.localPosition = RemberPosition.MainScene_paimingbtn_pos;
		MainScene_ratebtn.transform.localPosition = RemberPosition.MainScene_ratebtn_pos;

        // The choose screen has its own camera, which is switched on before its objects are moved
        // into view.
        Camera_choose.active = true;

        // The same 3000-unit shift is used by loading_Script when it opens the choose screen
        // directly, so both paths give the same layout.
        ChooseScene_bg.transform.localPosition = RemberPosition.ChooseScene_bg_pos - new Vector3(3000, 0, 0);
		ChooseScene_playbtn.transform.localPosition = RemberPosition.ChooseScene_playbtn_pos - new Vector3(3000, 0, 0);
		ChooseScene_backbtn.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos - new Vector3(3000, 0, 0);
	}


}
