/*
 * Mirror of the gravity-off button. Clicking it stores "off", clears loading_Script.GravityOn,
 * hides itself and shifts the gravity-off button 3000 units left into view.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Gravity_onbtn : MonoBehaviour
{
    public GameObject gravityoff;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "gravity-off", "0", "setView"));

        PlayerPrefs.SetString("RollerBall_gravity", "off");
        loading_Script.GravityOn = false;

        transform.localPosition = RemberPosition.SettingScene_gravityonbtn_pos;
        gravityoff.transform.localPosition = RemberPosition.SettingScene_gravityoffbtn_pos - new Vector3(3000, 0, 0);


    }

}
