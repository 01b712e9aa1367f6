/*
 * Button shown while gravity is off. Clicking it saves "on" under RollerBall_gravity and sets
 * loading_Script.GravityOn. It then hides itself and brings the gravity-on button into view.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Gravity_offbtn : MonoBehaviour
{
    public GameObject gravityon;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "gravity-on", "0", "setView"));

        PlayerPrefs.SetString("RollerBall_gravity", "on");

        loading_Script.GravityOn = true;


        transform.localPosition = RemberPosition.SettingScene_gravityoffbtn_pos;
        gravityon.transform.localPosition = RemberPosition.SettingScene_gravityonbtn_pos - new Vector3(3000,0,0);



       
    }



}
