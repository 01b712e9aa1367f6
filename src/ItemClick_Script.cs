/*
 * Starts a game when a scene item in the choose view is clicked, provided the static delta is near
 * zero. The scene index comes from the parent object's name, Item1 to Item5, and is stored the
 * same way as by the play button before GameScene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class ItemClick_Script : MonoBehaviour {

	Touch touch;
	bool Click_true;
	Vector2 finger_begin, finger_end;
	public static float delta;

	public GameObject loading_bg;
	public GameObject loading_label;
	public GameObject cam_choose;
	public GameObject ChooseScene_backbtn_pos;

	private void OnClick () {
		Nativebridge.Instance.ReportAnalytics ("Button", new EventParams ("buttton", "scene", "0", "chooseView"));
		// A delta of 0.5 or more in either direction cancels the load.
		if (Mathf.Abs (delta) < 0.5f) {
			loadChosenScene ();
		}
	}
	private void loadChosenScene()
	{
		Nativebridge.Instance.ShowBanner (false);
		ChooseScene_backbtn_pos.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos;
		cam_choose.active = false;
		loading_bg.transform.localPosition = RemberPosition.loading_bg_pos;
		loading_label.transform.localPosition = RemberPosition.loading_label_pos;

		// With any other parent name, SceneTexture keeps its previous value, and that value is
		// what gets copied into the per-mode key below.
		if (transform.parent.name.CompareTo ("Item1") == 0) {
			PlayerPrefs.SetInt ("SceneTexture", 1);
		} else if (transform.parent.name.CompareTo ("Item2") == 0) {
			PlayerPrefs.SetInt ("SceneTexture", 2);
		} else if (transform.parent.name.CompareTo ("Item3") == 0) {
			PlayerPrefs.SetInt ("SceneTexture", 3);
		} else if (transform.parent.name.CompareTo ("Item4") == 0) {
			PlayerPrefs.SetInt ("SceneTexture", 4);
		} else if (transform.parent.name.CompareTo ("Item5") == 0) {
			PlayerPrefs.SetInt ("SceneTexture", 5);
		}
		if (Global_Script.ClassicMode) {
			PlayerPrefs.SetInt ("ClassicChooseSceneIndex", PlayerPrefs.GetInt ("SceneTexture", 0));
		} else {
			PlayerPrefs.SetInt ("ProgressiveChooseSceneIndex", PlayerPrefs.GetInt ("SceneTexture", 0));
		}
		Global_Script.GameState = 1;
		Application.LoadLevel ("GameScene");
	}
}
