/*
 * Counts the current run's score and coins, updates their labels, and saves coins and best score
 * to PlayerPrefs. Trigger contacts drive it. A score marker adds a point with sound 2, and a coin
 * adds one coin with sound 0 and is destroyed. A block plays sound 1, saves coins, checks the best
 * score and calls GameController.GameOver. Start creates missing counter keys and loads the saved
 * coin total.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PigeonCoopToolkit.Effects.Trails;
public class GameData : MonoBehaviour {
    public static GameData instance;
    #region 记录游戏分数信息
    /// <summary>
    /// 最高分数记录
    /// </summary>
    private int bestScore;
    /// <summary>
    /// 最新分数记录
    /// </summary>
    private int newScore;
    /// <summary>
    /// 当前游戏体验分数记录
    /// </summary>
    private int currentNewScore;
    /// <summary>
    /// 当前游戏体验金币数量
    /// </summary>
    private int coinsNumber;
    /// <summary>
    /// 展示当前分数
    /// </summary>
    public Text currentNewScoreText;
    /// <summary>
    /// 展示最新分数
    /// </summary>
    public Text newScoreText;
    /// <summary>
    /// 显示最新金币
    /// </summary>
    public Text coinsNumberText;
    /// <summary>
    /// 显示最高分数
    /// </summary>
    public Text bestScoreText;
    /// <summary>
    /// 判断当前分数记录
    /// </summary>
    private bool currentNewScoreSetted;
    #endregion

    #region 初始化
    /// <summary>
    /// 初始化全局变量
    /// </summary>
    void Awake()
    {
        instance = this;
    }
    #endregion

    #region 从本地获得分数和金币数量
    /// <summary>
    /// SCORE
    /// </summary>
    void Start()
    {
        // newScore takes the run score only when a block ends the run.
        currentNewScore = 0;
        newScore = currentNewScore;
        if (!PlayerPrefs.HasKey("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", 0);
        }

        if (!PlayerPrefs.HasKey("CoinsNumber"))
        {
            PlayerPrefs.SetInt("CoinsNumber", 0);
        }
        // The coin counter starts from the saved total, so coins earned in a run add to it, and
        // that total is saved on block contact.
        ShowCurrentCoins();
        // The score label stays empty until play starts.
        currentNewScoreText.text = "";
        if (!PlayerPrefs.HasKey("DeathCount"))
        {
            PlayerPrefs.SetInt("DeathCount", 0);
        }

    }
    #endregion

    #region 获取最新分数
    /// <summary>
    /// 获取最新分数
    /// </summary>
    void FixedUpdate()
    {
        // The flag is never reset, so this shows "0" once per scene, on the first physics step in
        // the Playing state.
        if (GameController.playingState == GameController.PlayingState.Playing && !currentNewScoreSetted)
        {
            currentNewScoreText.text = currentNewScore.ToString();
            currentNewScoreSetted = true;
        }
        if (Input.GetKey(KeyCode.R))
        {
            // Holding R erases all saved preferences on every physics step it is held.
            PlayerPrefs.DeleteAll();
        }
    }
    #endregion

    #region 计算分数
    /// <summary>
    /// 计算分数
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerEnter(Collider other)
    {
        // The three checks are separate ifs and match by object name, including "(Clone)" copies
        // for coins and blocks.
        if (other.gameObject.name == "ScoreGameObject")
        {
            AudioManager.instance.PlayAudio(2);
            currentNewScore++;
            currentNewScoreText.text = currentNewScore.ToString();
        }
        if (other.gameObject.name == "Coins" || other.gameObject.name == "Coins(Clone)")
        {
            AudioManager.instance.PlayAudio(0);
            coinsNumber++;
            coinsNumberText.text = coinsNumber.ToString();
            Destroy(other.gameObject);
        }

        if (other.gameObject.name == "Blocks" || other.gameObject.name == "Blocks(Clone)")
        {
            Debug.Log("游戏结束33333333333333333333333？？？？？？？？？？？？？？？？？？？" + other.gameObject.tag);
            AudioManager.instance.PlayAudio(1);
            // Coins are written to preferences only here, on block contact.
            PlayerPrefs.SetInt("CoinsNumber", coinsNumber);
            newScore = currentNewScore;
            newScoreText.text = newScore.ToString();
            BestScoreRenew();
            GameController.instance.GameOver();
        }
    }
    #endregion

    #region 分数更新
    /// <summary>
    /// 分数更新
    /// </summary>
    private void BestScoreRenew()
    {
        //从本地获取此前游戏最高分
        bestScore = PlayerPrefs.GetInt("BestScore");
        // The comparison is strict. A score equal to the best, say 12 against 12, is not a new
        // record, but the label still reads "BEST  12".
        if (newScore > bestScore)
        {
            bestScore = newScore;
            GameController.instance.GetNewRecord();
            PlayerPrefs.SetInt("BestScore", bestScore);//保存本地数据
        }
        bestScoreText.text = "BEST  " + bestScore.ToString();
    }
    #endregion

    #region 展示金币分数
    /// <summary>
    /// 展示金币分数
    /// </summary>
    public void ShowCurrentCoins()
    {
        // Reloads from preferences, so calling it mid-run replaces the unsaved run total with the
        // saved one.
        coinsNumber = PlayerPrefs.GetInt("CoinsNumber");
        coinsNumberText.text = coinsNumber.ToString();
    }
    #endregion
}
