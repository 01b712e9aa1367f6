/*
 * Runs the menu scene's startup. It restores settings from PlayerPrefs, makes sure a background
 * music object exists and picks the first screen from static flags that survive scene loads. Awake
 * clears the current-screen flags and loads the score history. Start reads the preferences and
 * lays out the loading, main or choose screen. Update, while the loading screen is up, switches to
 * the main screen and shows the banner. The static settings and CurrentScene_ fields are the
 * shared state the menu buttons read and write.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading_Script : MonoBehaviour
{
    public static bool IsPause = false;
    /// <summary>
    /// ShowLoadingInterface starts true and Update sets it false. A later load of this scene
    /// therefore skips the loading screen unless it is set again.
    /// </summary>
    public static bool ShowLoadingInterface = true;
    public static bool ShowMainInterface = false;
    public static bool ShowChooseInterface = false;


    private float loading_time;
    public static bool SoundOn;
    public static bool GravityOn;
    public static bool ShowTrailOn;

    public GameObject loading_bg, loading_label;

    public GameObject MainScene_bg, MainScene_title, MainScene_classicbtn, MainScene_progressivebtn, MainScene_settingbtn, MainScene_moregamebtn, MainScene_paimingbtn, MainScene_ratebtn;

    public GameObject choose_cam;
    public GameObject ChooseScene_bg, ChooseScene_playbtn, ChooseScene_backbtn;

    /// <summary>
    /// Screen-changing buttons clear one of these flags and set another, and Paiming_back's Escape
    /// check reads the leaderboard flag.
    /// </summary>
    public static bool CurrentScene_mainscene, CurrentScene_settingscene, CurrentScene_paimingscene, CurrentScene_ratescene, CurrentScene_choosescene,CurrentScene_quitscene;

    public GameObject backmusic_Obj;
    private GameObject backMusic;

   /// <summary>
   /// Limits the banner call in Update to once per instance; Awake sets it true again.
   /// </summary>
   private bool AdsCallOnce;
    void Awake()
    {
        loading_time = 0;
        // Statics keep their values across scene loads, so the screen flags are cleared here
        // before Start or Update sets the one for the shown screen.
        CurrentScene_mainscene = false;
        CurrentScene_settingscene = false;
        CurrentScene_paimingscene = false;
        CurrentScene_ratescene = false;
        CurrentScene_choosescene = false;
        CurrentScene_quitscene = false;
        AdsCallOnce = true;

        // Loads the saved score history that the leaderboard button later reads from
        // GameDate.scoreHistroy.
        GameDate.readHistoryScore();
    }

    // Use this for initialization
    void Start()
    {
        loading_Script.IsPause = false;
        // An existing object tagged BackMusic is reused, so a new one is instantiated from
        // backmusic_Obj only when none is found.
        backMusic = GameObject.FindWithTag("BackMusic");
        if (backMusic == null)
        {
            backMusic = Instantiate(backmusic_Obj);
        }

        // Sound is on unless the stored string is exactly "off", so a missing key means on.
        if (PlayerPrefs.GetString("RollerBall_sound", "") == "off")
        {
            SoundOn = false;
        }
        else
        {
            SoundOn = true;
        }

        // Gravity and trail default the other way: only an exact "on" enables them, so a missing
        // key means off.
        if (PlayerPrefs.GetString("RollerBall_gravity", "") == "on")
        {
            GravityOn = true;
        }
        else
        {
            GravityOn = false;
        }

        if (PlayerPrefs.GetString("RollerBall_trail", "") == "on")
        {
            ShowTrailOn = true;
        }
        else
        {
            ShowTrailOn = false;
        }

        // Only the first true flag in this chain is used. If none is set, no panel is moved and no
        // screen flag is set.
        if (ShowLoadingInterface) {

            loading_bg.transform.localPosition = RemberPosition.loading_bg_pos;
            loading_label.transform.localPosition = RemberPosition.loading_label_pos;
            // The banner stays hidden during loading; Update shows it once the main screen
            // appears.
            Nativebridge.Instance.ShowBanner(false);

        } else if (ShowMainInterface)
        {

            // The loading panel moves 3000 right of its visible position while the main-menu items
            // move 3000 left into view.
            loading_bg.transform.localPosition = RemberPosition.loading_bg_pos + new Vector3(3000, 0, 0);
            loading_label.transform.localPosition = RemberPosition.loading_label_pos + new Vector3(3000, 0, 0);

            MainScene_bg.transform.localPosition = RemberPosition.MainScene_bg_pos - new Vector3(3000, 0, 0);
            MainScene_title.transform.localPosition = RemberPosition.MainScene_title_pos - new Vector3(3000, 0, 0);
            MainScene_classicbtn.transform.localPosition = RemberPosition.MainScene_classicbtn_pos - new Vector3(3000, 0, 0);
            MainScene_progressivebtn.transform.localPosition = RemberPosition.MainScene_progressivebtn_pos - new Vector3(3000, 0, 0);
            MainScene_settingbtn.transform.localPosition = RemberPosition.MainScene_settingbtn_pos - new Vector3(3000, 0, 0);
            MainScene_moregamebtn.transform.localPosition = RemberPosition.MainScene_moregamebtn_pos - new Vector3(3000, 0, 0);
            MainScene_paimingbtn.transform.localPosition = RemberPosition.MainScene_paimingbtn_pos - new Vector3(3000, 0, 0);
            MainScene_ratebtn.transform.localPosition = RemberPosition.MainScene_ratebtn_pos - new Vector3(3000, 0, 0);
            CurrentScene_mainscene = true;
            Nativebridge.Instance.ShowBanner(true);

        } else if (ShowChooseInterface)
        {
            // Opens the choose screen directly: the main menu stays at its saved, out-of-view
            // positions and the choose camera is enabled.
            loading_bg.transform.localPosition = RemberPosition.loading_bg_pos + new Vector3(3000, 0, 0);
            loading_label.transform.localPosition = RemberPosition.loading_label_pos + new Vector3(3000, 0, 0);
            MainScene_bg.transform.localPosition = RemberPosition.MainScene_bg_pos;
            MainScene_title.transform.localPosition = RemberPosition.MainScene_title_pos;
            MainScene_classicbtn.transform.localPosition = RemberPosition.MainScene_classicbtn_pos;
            MainScene_progressivebtn.transform.localPosition = RemberPosition.MainScene_progressivebtn_pos;
            MainScene_settingbtn.transform.localPosition = RemberPosition.MainScene_settingbtn_pos;
            MainScene_moregamebtn.transform.localPosition = RemberPosition.MainScene_moregamebtn_pos;
            MainScene_paimingbtn.transform.localPosition = RemberPosition.MainScene_paimingbtn_pos;
            MainScene_ratebtn.transform.localPosition = RemberPosition.MainScene_ratebtn_pos;

            choose_cam.active = true;

            ChooseScene_bg.transform.localPosition = RemberPosition.ChooseScene_bg_pos - new Vector3(3000, 0, 0);
            ChooseScene_playbtn.transform.localPosition = RemberPosition.ChooseScene_playbtn_pos - new Vector3(3000, 0, 0);
            ChooseScene_backbtn.transform.localPosition = RemberPosition.ChooseScene_backbtn_pos - new Vector3(3000, 0, 0);

            CurrentScene_choosescene = true;
            Nativebridge.Instance.ShowBanner(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (ShowLoadingInterface)
        {
            loading_time += Time.deltaTime;
            // loading_time starts at 0 and deltaTime is never negative, so this holds on the first
            // Update and the switch happens in that frame.
            if (loading_time >= 0)
            {
                loading_bg.transform.localPosition = RemberPosition.loading_bg_pos + new Vector3(3000, 0, 0);
                loading_label.transform.localPosition = RemberPosition.loading_label_pos + new Vector3(3000, 0, 0);


                MainScene_bg.transform.localPosition = RemberPosition.MainScene_bg_pos - new Vector3(3000, 0, 0);
                MainScene_title.transform.localPosition = RemberPosition.MainScene_title_pos - new Vector3(3000, 0, 0);
                MainScene_classicbtn.transform.localPosition = RemberPosition.MainScene_classicbtn_pos - new Vector3(3000, 0, 0);
                MainScene_progressivebtn.transform.localPosition = RemberPosition.MainScene_progressivebtn_pos - new Vector3(3000, 0, 0);
                MainScene_settingbtn.transform.localPosition = RemberPosition.MainScene_settingbtn_pos - new Vector3(3000, 0, 0);
                MainScene_moregamebtn.transform.localPosition = RemberPosition.MainScene_moregamebtn_pos - new Vector3(3000, 0, 0);
                MainScene_paimingbtn.transform.localPosition = RemberPosition.MainScene_paimingbtn_pos - new Vector3(3000, 0, 0);
                MainScene_ratebtn.transform.localPosition = RemberPosition.MainScene_ratebtn_pos - new Vector3(3000, 0, 0);



                // Clearing the flag stops this block from running again, and the main screen is
                // marked as current.
                ShowLoadingInterface = false;
                CurrentScene_mainscene = true;
              if(AdsCallOnce)
                {
                  
                  Nativebridge.Instance.ShowBanner(true);
                   AdsCallOnce = false;
                }
            }
        }
    }
}
