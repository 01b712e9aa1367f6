/*
 * Main UI hub for the game scene. It opens and closes the sphere and cylinder shops through
 * animator triggers and a delayed deactivate, and hides the banner while a shop is open. It
 * reports button analytics and toggles sound through the RollerBall_sound PlayerPrefs key. It
 * redraws the selection and lock icons from the keys the selection panels write, grants 50 coins
 * through the rewarded-video callback, and maps Escape to closing a shop, leaving the scene or
 * restarting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public static UIController instance;

    public Image cylinderSelectionImage;
    public Image sphereSelectionImage;

    private Animator animCylinderSelection;
    private Animator animSphereSelection;

    public GameObject gameManager;

    ColorController colorController;

    public Button soundButton;

    public Sprite[] soundSprites;

    public Image[] sphereSelectedImages;
    public Image[] sphereLockImages;


    public Image[] cylinderSelectedImages;
    public Image[] cylinderLockImages;

    public Text rewardCoinsText;

    private int rewardCountTimes = 0;

    private void Awake()
    {
        // The key is seeded before instance is set, so other objects that later run their Start
        // find it present.
        if (!PlayerPrefs.HasKey("RewardCountTimes"))
        {
            PlayerPrefs.SetInt("RewardCountTimes", 0);
        }
        instance = this;
    }
    void Start()
    {
        // The Animators are cached in Start, so SelectCylinder or SelectSphere called before Start
        // would hit null references.
        animCylinderSelection = cylinderSelectionImage.gameObject.GetComponent<Animator>();
        animSphereSelection = sphereSelectionImage.gameObject.GetComponent<Animator>();


        colorController = gameManager.GetComponent<ColorController>();

        // Draws the saved selection and ownership state before any shop is opened.
        CheckOnSelectedSphere();
        SphereLockManage();

        CheckOnSelectedCylinder();
        CylinderLockManage();
    }
    // Update is called once per frame
    void Update()
    {
        CheckInputClick();
    }

    #region 重新开始游戏
    public void OnRestartButtonClick()
    {
        // LoadScene looks the scene up by name, so Spiral Game must be in the build settings.
        SceneManager.LoadScene("Spiral Game");
    }
    #endregion

    #region 进入滚珠自定义界面
    public void SelectCylinder()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "Cylinder_view_on", "0", "rollingView"));//添加打点数据统计

        cylinderSelectionImage.gameObject.SetActive(true);  //进入滚珠编辑界面
        // The trigger name must match a parameter on the panel's Animator; an unknown name only
        // logs a warning.
        animCylinderSelection.SetTrigger("CylinderSelection");  //滚珠编辑界面进入动画


        Nativebridge.Instance.ShowBanner(false);  //不展示横幅广告-避免进入子界面后影响对积木的编辑
    }
    private void SetOffCylinderSelectionImage()     //设置Cylinder自定义界面的关闭
    {
        cylinderSelectionImage.gameObject.SetActive(false);
    }
    #endregion
    #region 退出滚珠自定义界面
    public void OnCylinderBackClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "Cylinder_view_off", "0", "rollingView"));//添加打点数据统计

        //延迟退出滚珠编辑界面
        Invoke("SetOffCylinderSelectionImage", 1f);

        // The exit animation plays while the panel is still active, and the Invoke above turns the
        // panel off 1 s later. The delay must cover the clip length, and renaming
        // SetOffCylinderSelectionImage breaks the string-based Invoke.
        animCylinderSelection.SetTrigger("CylinderSelectionBack");


        Nativebridge.Instance.ShowBanner(true); //退出滚珠选择界面时，展示横幅广告
    }
    #endregion

    #region 进入黄连木小球自定义界面
    public void SelectSphere()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "sphere_view_on", "0", "rollingView"));//添加打点数据统计

        sphereSelectionImage.gameObject.SetActive(true);        //进入球型编辑界面
        animSphereSelection.SetTrigger("SphereSelection");      //球型编辑界面进入动画

        Nativebridge.Instance.ShowBanner(false); //不展示横幅广告-避免进入子界面后影响对积木的编辑
    }
    private void SetOffSphereSelectonImage()    //设置球型自定义界面的关闭
    {
        sphereSelectionImage.gameObject.SetActive(false);
    }
    #endregion
    #region 退出滚珠自定义界面
    public void OnSphereBackClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "sphere_view_off", "0", "rollingView"));//添加打点数据统计

        
        // As with the cylinder panel, the panel stays active for the 1 s Invoke below, so that the
        // exit animation can finish.
        animSphereSelection.SetTrigger("SphereSelectionBack");      //退出球型编辑界面动画


        Nativebridge.Instance.ShowBanner(true);  //退出滚珠选择界面时，展示横幅广告
        //延迟退出滚珠编辑界面
        Invoke("SetOffSphereSelectonImage", 1f);
    }

    #endregion



    #region 音乐静音和播放
    /// <summary>
    /// A missing key counts as "on", so the first press on a fresh install turns sound off.
    /// </summary>
    public void OnSoundButtonClick()
    {
        //关掉静音
        if (PlayerPrefs.GetString("RollerBall_sound", "on") == "on")
        {
            Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton","sound_off", "0", "rollingView"));//添加打点数据统计

            PlayerPrefs.SetString("RollerBall_sound", "off");//静音
            loading_Script.SoundOn = false; //用于回到主界面时判断静音变量
        }
        //打开静音
        else
        {
            Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "sound_on", "0", "rollingView"));//添加打点数据统计

            PlayerPrefs.SetString("RollerBall_sound", "on");//声音打开
            loading_Script.SoundOn = true;//用于回到主界面时判断静音变量
        }
        ShowSoundImage();    //显示sound按钮为默认状态
        AudioManager.instance.AudioMute();
    }

    /// <summary>
    /// 显示当前声音打开的状态
    /// </summary>
    public void ShowSoundImage()
    {

        if(PlayerPrefs.GetString("RollerBall_sound", "on") == "on")
        {
            // soundSprites needs at least two entries: index 1 shows sound on and index 0 shows
            // sound off.
            soundButton.image.sprite = soundSprites[1];
        }
        else
        {
            soundButton.image.sprite = soundSprites[0];
        }
    }

    #endregion


    public void CheckOnSelectedSphere()
    {
        // Activates only the image at the saved index. An index at or beyond the array length
        // leaves every image hidden.
        for (int i = 0; i < sphereSelectedImages.Length; i++)
        {
            var index = PlayerPrefs.GetInt("SelectedSphereIndex");
            if (i != index)
            {
                sphereSelectedImages[i].gameObject.SetActive(false);
            }
            else
            {
                sphereSelectedImages[i].gameObject.SetActive(true);
            }
        }
    }

    public void CheckOnSelectedCylinder()
    {
        for (int i = 0; i < cylinderSelectedImages.Length; i++)
        {
            var index = PlayerPrefs.GetInt("SelectedCylinderIndex");
            if (i != index)
            {
                cylinderSelectedImages[i].gameObject.SetActive(false);
            }
            else
            {
                cylinderSelectedImages[i].gameObject.SetActive(true);
            }
        }
    }

    public void SphereLockManage()
    {
        for (int i = 0; i < sphereLockImages.Length; i++)
        {
            // Index 0 always hides its lock icon, even if its flag was never written.
            if (PlayerPrefs.GetInt("isLockedSphere" + i) == 1 || i == 0)
            {
                sphereLockImages[i].gameObject.SetActive(false);
            }
            else
            {
                sphereLockImages[i].gameObject.SetActive(true);
            }
        }
    }

    public void CylinderLockManage()
    {
        for (int i = 0; i < cylinderLockImages.Length; i++)
        {
            if (PlayerPrefs.GetInt("isLockedCylinder" + i) == 1 || i == 0)
            {
                cylinderLockImages[i].gameObject.SetActive(false);
            }
            else
            {
                cylinderLockImages[i].gameObject.SetActive(true);
            }
        }
    }

    #region 看视频播放激励奖励
    public void OnSeeVideoClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "vedio", "1", "rollingView"));//添加打点数据统计

        // Assigning replaces any callback still pending. Nativebridge clears it after firing, so
        // each video grants one reward.
        Nativebridge.Instance.rewardCallback = _getMoney; //在成功回调中，获得金币奖励
        Nativebridge.Instance.ShowRewardedVideoAd(); //播放激励视频广告
    }


    void _getMoney() {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "vedio_success", "5","rollingView"));//添加打点数据统计
        int money = 0;
        // The literal always parses, so the reward is 50 coins; for example, 120 coins become 170.
        if (int.TryParse("50", out money))
        {   //将字符串解析为int类型
            int CurrentNumber = PlayerPrefs.GetInt("CoinsNumber");    //获取当前节点保险柜中剩余的金币
            CurrentNumber += money;
            PlayerPrefs.SetInt("CoinsNumber", CurrentNumber);    //更新节点保险柜中剩余的金币

            // The coins are saved before ShowCurrentCoins is called, so the display reflects the
            // new total.
            GameData.instance.ShowCurrentCoins();       //界面上的金币数量及时更新
        }
        else
        {
            Debug.Log("广告信息有误！");
        }
    }
    #endregion





    //返回到Rollerball游戏的主界面

    public void GoToRollerBall()
    {
        // The static flag is set before the scene load, so it survives into MainScene.
        loading_Script.ShowMainInterface = true; //判断加载完成后展示主界面
        Application.LoadLevel("MainScene");
    }


    #region 用于与PC端一致的input键盘输入检查

    private void CheckInputClick()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // A shop counts as open when its anchoredPosition.y is below 1, meaning it has slid
            // into view. The sphere shop is checked first, so Escape closes one shop per press.
            if (sphereSelectionImage.rectTransform.anchoredPosition.y < 1)
            {
                OnSphereBackClick();
            }
            else if (cylinderSelectionImage.rectTransform.anchoredPosition.y < 1)
            {
                OnCylinderBackClick();
            }
            //如果游戏未开始则点击Esc退出游戏
            else if (GameController.playingState == GameController.PlayingState.Ready)
            {

                //退出游戏
                Physics.gravity = new Vector3(0, -9.81f, 0);
                // Gravity is reset to Unity's default of -9.81 first, because SphereMovement
                // changes the global Physics.gravity.
                loading_Script.ShowMainInterface = true; //--加载完全后展示主界面
                Application.LoadLevel("MainScene");
            }
            else
            {
                // Once play has started or ended, Escape reloads the game scene instead of leaving
                // it.
                OnRestartButtonClick();
            }


        }
    }
    #endregion





    public void ShowLeaderboardUI()
    {
    }




}
