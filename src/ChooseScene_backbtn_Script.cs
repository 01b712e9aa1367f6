/*
 * Returns from the scene-choosing view to the main menu, either when Escape is released or when
 * OnClick runs. Both paths turn off the choose camera, place every main-menu element at its
 * RemberPosition value shifted 3000 units along negative x, and put the choose-view background,
 * play button and this back button at their own remembered positions. They finish by switching the
 * static scene flags in loading_Script from choose to main. The two paths repeat the same steps,
 * so a change to one has to be copied to the other to keep them in step.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChooseScene_backbtn_Script : MonoBehaviour {

	public GameObject Camera_choose;

	public GameObject MainScene_bg;
	public GameObject MainScene_title;
	public GameObject MainScene_classicbtn;
	public GameObject MainScene_progressivebtn;
	public GameObject MainScene_settingbtn;
	public GameObject MainScene_moregamebtn;
	public GameObject MainScene_paimingbtn;
	public GameObject MainScene_ratebtn;

	public GameObject ChooseScene_bg;
	public GameObject ChooseScene_playbtn;

	/// <summary>
	/// Pressing T only logs the stored SceneTexture value. It changes no state.
	/// </summary>
	private void Update(){
		if (Input.GetKeyDown (KeyCode.T)) {
			Debug.Log (PlayerPrefs.GetInt ("SceneTexture").ToString());
		}
		// Escape is handled only while loading_Script marks the choose scene as current. This
		// keeps the key from acting in other views. GetKeyUp fires once, on release.
		if (loading_Script.CurrentScene_choosescene) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				Camera_choose.active = false;
				// Each main-menu element gets exactly its remembered local position minus (3000,
				// 0, 0). For example, a remembered (100, 50, 0) becomes (-2900, 50, 0).
				MainScene_bg.transform.localPosition = RemberPosition.MainScene_bg_pos - new Vector3 (3000, 0, 0);
				MainScene_title.transform.localPosition = RemberPosition.MainScene_title_pos - new Vector3 (3000, 0, 0);
				MainScene_classicbtn.transform.localPosition = RemberPosition.MainScene_classicbtn_pos - new Vector3 (3000, 0, 0);
				MainScene_progressivebtn.transform.localPosition = RemberPosition.MainScene_progressivebtn_pos - new Vector3 (3000, 0, 0);
				MainScene_settingbtn.transform.localPosition = RemberPosition.MainScene_settingbtn_pos - new Vector3 (3000, 0, 0);
				MainScene_moregamebtn.transform.localPosition = RemberPosition.MainScene_moregamebtn_pos - new Vector3 (3000, 0, 0);
				MainScene_paimingbtn.transform.localPosition = RemberPosition.MainScene_paimingbtn_pos - new Vector3 (3000, 0, 0);
				MainScene_ratebtn.transform.localPosition = RemberPosition.MainScene_ratebtn_pos - new Vector3 (3000, 0, 0);
				// The choose-view elements go back to their remembered positions without any
				// offset.
				ChooseScene_bg.transform.localPosition = RemberPosition.ChooseScene_bg_pos;
				ChooseScene_playbtn.transform.localPosition = RemberPosition.ChooseScene_playbtn_pos;
				this.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos;
				// Both flags are set so that exactly one scene is marked current. The Escape
				// branch then stops matching on later frames.
				loading_Script.CurrentScene_choosescene = false;
				loading_Script.CurrentScene_mainscene = true;
			}
		}
	}
	/// <summary>
	/// Does the same transition as the Escape branch, after first reporting a back-button analytics
	/// event.
	/// </summary>
	private void OnClick () {
		Nativebridge.Instance.ReportAnalytics ("Button", new EventParams ("buttton", "back", "0", "gameView"));
		Camera_choose.SetActive (false);
		MainScene_bg.transform.localPosition = RemberPosition.MainScene_bg_pos - new Vector3 (3000, 0, 0);
		MainScene_title.transform.localPosition = RemberPosition.MainScene_title_pos - new Vector3 (3000, 0, 0);
		MainScene_classicbtn.transform.localPosition = RemberPosition.MainScene_classicbtn_pos - new Vector3 (3000, 0, 0);
		MainScene_progressivebtn.transform.localPosition = RemberPosition.MainScene_progressivebtn_pos - new Vector3 (3000, 0, 0);
		MainScene_settingbtn.transform.localPosition = RemberPosition.MainScene_settingbtn_pos - new Vector3 (3000, 0, 0);
		MainScene_moregamebtn.transform.localPosition = RemberPosition.MainScene_moregamebtn_pos - new Vector3 (3000, 0, 0);
		MainScene_paimingbtn.transform.localPosition = RemberPosition.MainScene_paimingbtn_pos - new Vector3 (3000, 0, 0);
		MainScene_ratebtn.transform.localPosition = RemberPosition.MainScene_ratebtn_pos - new Vector3 (3000, 0, 0);
		ChooseScene_bg.transform.localPosition = RemberPosition.ChooseScene_bg_pos;
		ChooseScene_playbtn.transform.localPosition = RemberPosition.ChooseScene_playbtn_pos;
		this.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos;
		loading_Script.CurrentScene_choosescene = false;
		loading_Script.CurrentScene_mainscene = true;
	}
}
