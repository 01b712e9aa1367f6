/*
 * Starts a game from the scene-choosing view. It maps the horizontal position of a draggable
 * camera to a scene index from 1 to 5 and saves that index in PlayerPrefs. The index is also
 * copied under a key for the current mode. The method then hides the choose camera, shows the
 * loading background and label, sets the global game state and loads GameScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ChooseScene_playbtn_Script : MonoBehaviour {

	public GameObject loading_bg;
	public GameObject loading_label;
	public GameObject cam_choose;
	public GameObject ChooseScene_backbtn_pos;
	public GameObject Cam_draggable;

	private void OnClick () {
		Nativebridge.Instance.ReportAnalytics ("Button", new EventParams ("buttton", "play", "0", "gameView"));
		Nativebridge.Instance.ShowBanner (false);
		// The range -750 to 750 is cut into five 300-wide bands. For example, x = -300 falls in
		// [-450, -150) and gives 2. Positions past either end clamp to 1 or 5. At exactly 750 no
		// inner band matches, so the stored value stays as it was.
		if (Cam_draggable.transform.localPosition.x >= -750 && Cam_draggable.transform.localPosition.x <= 750) {
			if (Cam_draggable.transform.localPosition.x >= -750 && Cam_draggable.transform.localPosition.x < -450) {
				PlayerPrefs.SetInt ("SceneTexture", 1);
			}
			if (Cam_draggable.transform.localPosition.x >= -450 && Cam_draggable.transform.localPosition.x < -150) {
				PlayerPrefs.SetInt ("SceneTexture", 2);
			}
			if (Cam_draggable.transform.localPosition.x >= -150 && Cam_draggable.transform.localPosition.x < 150) {
				PlayerPrefs.SetInt ("SceneTexture", 3);
			}
			if (Cam_draggable.transform.localPosition.x >= 150 && Cam_draggable.transform.localPosition.x < 450) {
				PlayerPrefs.SetInt ("SceneTexture", 4);
			}
			if (Cam_draggable.transform.localPosition.x >= 450 && Cam_draggable.transform.localPosition.x < 750) {
				PlayerPrefs.SetInt ("SceneTexture", 5);
			}
		} else if (Cam_draggable.transform.localPosition.x < -750) {
			PlayerPrefs.SetInt ("SceneTexture", 1);
		} else {
			PlayerPrefs.SetInt ("SceneTexture", 5);
		}
		// A GetInt default of 0 applies only if SceneTexture has never been stored.
		if (Global_Script.ClassicMode) {
			PlayerPrefs.SetInt ("ClassicChooseSceneIndex", PlayerPrefs.GetInt ("SceneTexture", 0));
		} else {
			PlayerPrefs.SetInt ("ProgressiveChooseSceneIndex", PlayerPrefs.GetInt ("SceneTexture", 0));
		}
		ChooseScene_backbtn_pos.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos;
		cam_choose.active = false;
		loading_bg.transform.localPosition = RemberPosition.loading_bg_pos;
		loading_label.transform.localPosition = RemberPosition.loading_label_pos;
		// GameState is a static value, so it keeps its value across the scene load that follows.
		Global_Script.GameState = 1;
		Debug.Log ("Play");
		SceneManager.LoadScene ("GameScene");
	}
}
