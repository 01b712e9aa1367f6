/*
 * Stores "off" under the trail key and clears ShowTrailOn. It returns this button to the
 * handling-on position and moves the trail-off button 3000 units left of the handling-off
 * position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Trail_onbtn : MonoBehaviour {
	public GameObject trailoff;
	private void OnClick()
	{
		Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "trail-off", "0", "setView"));
		PlayerPrefs.SetString ("RollerBall_trail", "off");
		loading_Script.ShowTrailOn = false;
		transform.localPosition = RemberPosition.SettingScene_handlingonbtn_pos;
		trailoff.transform.localPosition = RemberPosition.SettingScene_handlingoffbtn_pos-new Vector3(3000,0,0);
	}
}
