/*
 * Stores "on" under the trail key and sets ShowTrailOn. It returns this button to the handling-off
 * position and moves the trail-on button 3000 units left of the handling-on position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Trail_offbtn : MonoBehaviour {
	public GameObject trailon;
	private void OnClick()
	{
		Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "trail-on", "0", "setView"));
		PlayerPrefs.SetString ("RollerBall_trail", "on");
		loading_Script.ShowTrailOn = true;
		transform.localPosition = RemberPosition.SettingScene_handlingoffbtn_pos;
		trailon.transform.localPosition = RemberPosition.SettingScene_handlingonbtn_pos-new Vector3(3000,0,0);
	}
}
