/*
 * Switches the menu from the main screen to the mode-choose screen with progressive mode selected.
 * OnClick reports a "challenge" analytics event and flips the shared mode and screen flags. It
 * then returns every main-menu object to its saved position, out of view, enables the choose
 * camera and brings the choose-screen objects 3000 units left into view. It matches the classic
 * button except for the event label and which mode flag ends up true, and it also depends on
 * RemberPosition.Awake having run first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Progressivebtn_Script : MonoBehaviour
{
    //MainScene ui
    public GameObject MainScene_bg, MainScene_title, MainScene_classicbtn, MainScene_progressivebtn, MainScene_settingbtn, MainScene_moregamebtn, MainScene_paimingbtn, MainScene_ratebtn;
    public GameObject Camera_choose;

    //chooseScene ui
    public GameObject ChooseScene_bg, ChooseScene_playbtn, ChooseScene_backbtn;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "challenge", "0", "mianView"));

        // Clearing ClassicMode here means the two mode flags never stay true together.
        Global_Script.ClassicMode = false;
        Global_Script.ProgressiveMode = true;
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

        // The choose camera must be active for the choose screen to be rendered; neither handler
        // turns it off again.
        Camera_choose.active = true;

        ChooseScene_bg.transform.localPosition = RemberPosition.ChooseScene_bg_pos - new Vector3(3000, 0, 0);
		ChooseScene_playbtn.transform.localPosition = RemberPosition.ChooseScene_playbtn_pos - new Vector3(3000, 0, 0);
		ChooseScene_backbtn.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos - new Vector3(3000, 0, 0);
	}


}
