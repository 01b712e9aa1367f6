/*
 * Holds the round state in a static field that GameData and others read: Ready after Awake,
 * Playing after the start button, End on game over. A trigger contact with a block object, here or
 * through GameData, calls GameOver. GameOver spawns an explosion, hides this object, clears the
 * live score, plays the game-over animation and schedules two ad calls. The banner ad is shown at
 * start, hidden when play begins and shown again after death, and an interstitial follows every
 * third death.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PigeonCoopToolkit.Effects.Trails;
public class GameController : MonoBehaviour {

    #region 游戏控制
    /// <summary>
    /// 游戏控制
    /// </summary>
    public static GameController instance;
    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum PlayingState { Ready, Playing, End };
    /// <summary>
    /// 当前游戏状态
    /// </summary>
    public static PlayingState playingState;
    #endregion

		#region 场景控制
		/// <summary>
		/// 分数显示面板
		/// </summary>
		public Text spiralText;
    /// <summary>
    /// 游戏结束表示
    /// </summary>
    public Image gameOverImage;
    /// <summary>
    /// 缥缈体效果
    /// </summary>
    public Image fogImage;
    /// <summary>
    /// 开始面板
    /// </summary>
    public Image startPnl;
    #endregion

		#region 游戏过程记录
		/// <summary>
		/// 游戏表达面板动画
		/// </summary>
		Animator animGameOver;
    /// <summary>
    /// 破碎小球效果
    /// </summary>
    public GameObject sphereExplosion;
    #endregion

    #region 初始化分数
    /// <summary>
    /// 初始化分数
    /// </summary>
    void Awake()
    {
        // Static fields outlive a scene load, so time speed and state are reset here on every
        // load. Awake also requires gameOverImage to carry an Animator.
        Time.timeScale = 1;
        instance = this;
				animGameOver = gameOverImage.gameObject.GetComponent<Animator>();
				playingState = PlayingState.Ready;
    }
    #endregion

    #region 开始
    void Start()
    {
        Nativebridge.Instance.ShowBanner(true);
    }
    #endregion

    #region 清除
    /// <summary>
    /// 清除
    /// </summary>
    void Update()
    {
        // Pressing C erases all saved preferences, including the death counter used for ads.
        if (Input.GetKeyDown(KeyCode.C))
        {
            PlayerPrefs.DeleteAll();
        }
    }
    #endregion


    #region 游戏体验结束清除
    /// <summary>
    /// 游戏体验结束清除
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerEnter(Collider other)
    {
        // Checks the object name, covering both the placed block and instantiated copies, which
        // Unity names with a "(Clone)" suffix.
        if (other.gameObject.name == "Blocks" || other.gameObject.name == "Blocks(Clone)")
        {
            Debug.Log("游戏结束？？？？？？？？？？？？？？？？？？？" + other.gameObject.name);
            GameOver();
        }
    }
    #endregion

    #region 游戏开始控制
    /// <summary>
    /// 游戏开始控制
    /// </summary>
    void StartGame()
		{
			spiralText.gameObject.SetActive(false);
			startPnl.gameObject.SetActive(false);
		}
    #endregion

    #region 游戏结束控制
    /// <summary>
    /// 游戏结束控制
    /// </summary>
    public void GameOver()
    {
        playingState = PlayingState.End;
                Instantiate(sphereExplosion, transform.position, transform.rotation);
		gameObject.SetActive(false);
		GameData.instance.currentNewScoreText.text = "";
		animGameOver.SetTrigger("GameOver");
		Invoke("ShowAds",1.2f);
        Invoke("ShowDeathAds", 1.4f);
    }
    #endregion

    #region 默认点击开始事件
    /// <summary>
    /// 默认点击开始事件
    /// </summary>
    public void OnStartButtonClick()
    {
        StartGame();
        playingState = PlayingState.Playing;
        Nativebridge.Instance.ShowBanner(false);
    }
    #endregion

    #region 记录更新
    /// <summary>
    /// 记录更新
    /// </summary>
    public void GetNewRecord()
		{
			// Called by GameData when a run beats the saved best; GameData calls it before
			// GameOver.
			animGameOver.SetTrigger("NewBestScore");
		}
    #endregion

		#region 触发广告展示
		/// <summary>
		/// 触发广告展示
		/// </summary>
		void ShowAds()
		{
			Nativebridge.Instance.ShowBanner(true);
		}
    void ShowDeathAds()
    {
        int DeathCount = PlayerPrefs.GetInt("DeathCount");
        DeathCount++;
        PlayerPrefs.SetInt("DeathCount", DeathCount);
        // A missing key reads as 0, so deaths 3, 6, 9 and so on show an interstitial. The count
        // survives restarts because it is saved each time.
        if (DeathCount%3 == 0) {
            Nativebridge.Instance.ShowInterstitialAd();
        }
    }
		#endregion
}
