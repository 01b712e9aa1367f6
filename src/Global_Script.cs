/*
 * Runs one ball-rolling game scene as a state machine on the static GameState. Reset clears the
 * round and starts a camera move, and MoveCamera waits for that move; in Progressive mode it also
 * plays the goal banner. InGame spawns balls, scores the hole each ball enters, moves the flashing
 * bonus hole and handles pause, and Revive offers one extra set of balls through a rewarded video.
 * GameOver destroys the balls and shows the mode's result screen, saves and ads once. Public
 * static fields such as HoleGetIn_Index, RollerBallCount and the Play_* sound flags carry events
 * into Update, which reads them and clears the event ones; every frame the score, ball count and
 * multiplier are redrawn as digit textures, and FixedUpdate tilts and shakes the camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs an AudioSource on the same GameObject, which Start fetches into MyAudio for every clip
/// this class plays.
/// </summary>
public class Global_Script : MonoBehaviour
{
    /// <summary>
    /// Revive comes after the four states listed on GameState. In this class it is entered only
    /// from InGame, when the balls run out in Progressive mode below the goal.
    /// </summary>
    const int gamestate_Revive = 5;
    /// <summary>
    /// Blocks the revive offer for the rest of the game. It is cleared, together with notYetRevive,
    /// on the InGame path to game over.
    /// </summary>
    bool sureToDie = false;
    /// <summary>
    /// Seconds the revive panel counts down before the game ends. The countdown adds
    /// Time.deltaTime, which is scaled, so it stops while Time.timeScale is 0.
    /// </summary>
    float reviveTime = 5f;
    int reviveBallsNum = 3;//reborn with 3 balls

    /// <summary>
    /// Seconds elapsed in the current revive countdown. Every way out of the Revive state sets it
    /// back to 0, so the next offer starts a full countdown.
    /// </summary>
    float timeSinceRevive = 0f;
    /// <summary>
    /// True until the player starts a rewarded video, so a later run-out in the same game is not
    /// offered another revive. It returns to true only on the InGame path to game over.
    /// </summary>
    bool notYetRevive = true;
    /// <summary>
    /// Mode flags. MoveCamera and GameOver test Classic first and Progressive only when Classic is
    /// false; the revive offer and UpdateBestScore look at Progressive alone.
    /// </summary>
    public static bool ClassicMode;
    public static bool ProgressiveMode;

    /// <summary>
    /// Last accelerometer x read during unpaused play; FixedUpdate eases the camera toward a fifth
    /// of it. While paused or out of play it keeps its last value until Start or Reset zero it.
    /// </summary>
    private float Input_acceleration;

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start does not set it. In this class only
    /// the Reset state moves it on to MoveCamera.
    /// </summary>
    public static int GameState = 1; //1-reset 2-MoveCamera 3-InGame 4-GameOver

    const int gamestate_Reset = 1;
    const int gamestate_MoveCamera = 2;
    const int gamestate_InGame = 3;
    const int gamestate_GameOver = 4;
 

    /// <summary>
    /// Running score. Every change made by this class adds a base value times ScoreBonus, so every
    /// total it reaches is a multiple of 10.
    /// </summary>
    public static int Score_Current = 0;
    /// <summary>
    /// Score multiplier, starting at 1 and raised by one each time a ball enters the flashing hole.
    /// The HUD shows one digit and falls back to the 0 texture from 10 up.
    /// </summary>
    public static int ScoreBonus = 1;
    /// <summary>
    /// Pause toggle counter. Each Escape press during play adds one, and an odd value means paused;
    /// Start and Reset return it to 0.
    /// </summary>
    public static int EscapeCount = 0;

    public GameObject RollerBall;
    /// <summary>
    /// Every ball spawned this round, in spawn order. GameOverJudge scans it, and the GameOver
    /// state destroys and empties it before showing results.
    /// </summary>
    private ArrayList AllRollerBall = new ArrayList();
    /// <summary>
    /// Balls left to launch: 9 at the start of each round and reviveBallsNum after a revive. Update
    /// spawns only while it is non-zero and uses it as an index into title_tex, so it must stay
    /// within that array's range.
    /// </summary>
    public static int RollerBallCount = 9;
    /// <summary>
    /// Ball spawned most recently. Once its local z passes -1, the next ball may be spawned.
    /// </summary>
    private GameObject Latest_rollerball;
    Material rollerball_trailmat;
    public Material[] trailmats;
    /// <summary>
    /// Spawn gate. It is cleared after each spawn and set again when Latest_rollerball moves past z
    /// -1; Start and Reset leave it open, so the first ball appears as soon as play starts.
    /// </summary>
    public static bool Can_Initball = true;
    private float shake = 0.3f;
    private GameObject ball9;
    /// <summary>
    /// Roll from Random.Range(1, 101), an integer from 1 to 100 inclusive, which is split into
    /// equal bands to pick a flashing hole.
    /// </summary>
    private int Random_twinkle;
    public GameObject[] TwinkleParticle;
    /// <summary>
    /// Current flashing-hole particle instance. It is static, so Start can destroy one still
    /// referenced from an earlier scene.
    /// </summary>
    public static GameObject TwinkleParticle_intobj;
    /// <summary>
    /// Hole, 1 to 5, that is currently flashing, or 0 for none. It is set together with the
    /// matching particle.
    /// </summary>
    private int TwinkleIndex;
    public GameObject[] JinqiuParticle;
    /// <summary>
    /// Particle spawned when the flashing hole is hit. After such a hit, no new flashing hole is
    /// chosen while this instance exists.
    /// </summary>
    private GameObject JinqiuParticle_intobj;
    private float Particle_time;
    /// <summary>
    /// Set when the flashing hole is hit. A new flashing hole is chosen once both particle
    /// instances are gone, and the flag clears with that choice.
    /// </summary>
    private bool AfterJinQiuParticle_flag;
    /// <summary>
    /// Hole a ball has just entered. Nothing in this class sets it to a non-zero value, and Update
    /// clears it after scoring. 1 to 5 are the holes that can flash, 6, 7 and 8 are worth 20, 10
    /// and 0 base points, and 0 means nothing is pending.
    /// </summary>
    public static int HoleGetIn_Index = 0;
    public Material[] title_mat;
    public Texture[] title_tex;
    public GameObject scoreboardoffset;

    public UILabel ScoreBoard_yourscore;
    public UILabel ScoreBoard_alltimehighscore;
    public GameObject scoreBoard_newHighScore;
    /// <summary>
    /// Progressive level; the goal is 300 plus 100 per level. Start and GameOverInterface set it to
    /// 0, and Reset reads it without changing it.
    /// </summary>
    public static int Progressive_CurrentLevel = 0;
    public GameObject Animation_goal;
    public GameObject Animation_score_three;
    public GameObject Animation_score_four;
    public UITexture[] GoalThree_scoretexs;
    public UITexture[] GoalFour_scoretexs;
    private bool Progressive_nextGoal_bool = false;
    public GameObject Progressive_nextGoal_highScore;
    private bool Progressive_gameover_bool = false;
    public GameObject Progressive_gameover_highScore;

    /// <summary>
    /// Step of the goal banner animation: 0 to start, 1 while the first move runs, 2 for the second
    /// move. Start and Reset return it to 0.
    /// </summary>
    private int goalMoveStep = 0;
    public Transform Move_p1;
    public Transform Move_p2;
    public Transform Move_p3;
    public Texture[] Goal_scoretex;

    /// <summary>
    /// Set by the goal banner animation when its second move ends; MoveCamera then starts play.
    /// </summary>
    private bool Animation_Over = false;
    /// <summary>
    /// Score needed to pass the Progressive level, computed as 300 + 100 × level in Start and
    /// Reset; level 2 gives 500. It stays fixed through the round, including after
    /// GameOverInterface resets the level.
    /// </summary>
    private int Progressive_CurrentLevel_NeedScore;
    public GameObject congratulationoffset;
    public UILabel nextgoal_label;
    public GameObject gameoveroffset;
    public UILabel yourscore_label;
    public UILabel progressive_alltimehighscore_label;
    public GameObject pause_btn;

    public GameObject pause_bg;
    public GameObject pause_blackbg;
    public GameObject pause_sound;
    public GameObject pause_soundoffbtn;
    public GameObject pause_soundonbtn;
    public GameObject pause_gravity;
    public GameObject pause_gravityoffbtn;
    public GameObject pause_gravityonbtn;
    public GameObject pause_handling;
    public GameObject pause_handlingoffbtn;
    public GameObject pause_handlingonbtn;
    public GameObject pause_continuebtn;
    public GameObject pause_menubtn;

    /// <summary>
    /// Set when the flashing hole is hit. FixedUpdate plays one shake and clears it, and every
    /// GameOver frame clears it too.
    /// </summary>
    public static bool shakeSwitch = false; 
    /// <summary>
    /// Hole behind the pending shake: hole 1 shakes the camera left, any other hole shakes it
    /// right.
    /// </summary>
    private int shakeHole_Index;
    /// <summary>
    /// 0 until this game over's result screen has been shown, then 1, so that screen, its sounds,
    /// saves and ads run once per game over. Reset sets it back to 0.
    /// </summary>
    int Advertisement_call = 0;


    private AudioSource MyAudio;
    public AudioClip[] clips;
    /// <summary>
    /// Sound request flags for three clips. Update plays and clears them only during unpaused play
    /// with sound on; otherwise they stay set.
    /// </summary>
    public static bool Play_Gundong = false;
    /// <summary>
    /// Gate for one-shot clips: a flagged clip plays only while this is false, and most plays set
    /// it true. Reset and each hole or high-score sound set it false first, so those clips are not
    /// held back.
    /// </summary>
    public static bool Play_Once = false;
    public static bool Play_Jindong = false;
    public static bool Play_DiaoLuo = false;
    public static bool Play_Zhuangji = false;
    /// <summary>
    /// Copy of the stored ModeFirst counter after a Classic game over, used to space interstitial
    /// ads.
    /// </summary>
    int modeFirstCount = 0;
    public static Vector2 Start_pos;
    public static Vector2 End_pos;
    Vector3 test_acce;
    GameObject test_whichballkazhu;
    bool zhixing;
    int continueTwinkleCount;
    /// <summary>
    /// Picks the ball trail material from the stored SceneTexture choice before Start runs. Values
    /// 0 and 3 both use trailmats[2], and values outside 0 to 5 leave the material unassigned. The
    /// banner is hidden on entry.
    /// </summary>
    void Awake()
    {
        int sceneTexture = PlayerPrefs.GetInt("SceneTexture", 0);
        switch (sceneTexture)
        {
            case 0: rollerball_trailmat = trailmats[2]; break;
            case 1: rollerball_trailmat = trailmats[0]; break;
            case 2: rollerball_trailmat = trailmats[1]; break;
            case 3: rollerball_trailmat = trailmats[2]; break;
            case 4: rollerball_trailmat = trailmats[3]; break;
            case 5: rollerball_trailmat = trailmats[4]; break;
            default: break;
        }
        Nativebridge.Instance.ShowBanner(false);
    }

    /// <summary>
    /// Resets every per-round value, including the statics, which keep their values across scene
    /// loads. The Reset state repeats the same resets and also stops animations, plays the start
    /// sound and begins the camera move.
    /// </summary>
    void Start()
    {
        // Physics.gravity applies to the whole scene, so every rigidbody falls at 8.5 rather than
        // the default.
        Physics.gravity=new Vector3(0f,-8.5f,0f);
        UIDraggableCamera.itemClick = false;
        // The result panels start at their remembered positions; ShowScoreBoard,
        // CongratulationsInterface and GameOverInterface shift them 3000 units along -x to show
        // them.
        scoreboardoffset.transform.localPosition = GameSceneRemberPosition.ScoreBoardoffset_pos;
        congratulationoffset.transform.localPosition = GameSceneRemberPosition.congratulationoffset_pos;
        gameoveroffset.transform.localPosition = GameSceneRemberPosition.gameoveroffset_pos;
        // A twinkle particle from an earlier scene is still referenced through the static field,
        // so it is destroyed before the field is set to null below.
        if (TwinkleParticle_intobj != null)
        {
            TwinkleIndex = 0;
            Destroy(TwinkleParticle_intobj);
        }
        if (JinqiuParticle_intobj != null)
        { Destroy(JinqiuParticle_intobj); }
        Input_acceleration = 0;
        EscapeCount = 0;//GameOver escape flag
        Time.timeScale = 1;//time
        Score_Current = 0;//score
        ScoreBonus = 1;//times
        RollerBallCount = 9;
        Can_Initball = true;
        Latest_rollerball = null;//TemphasGotInHole
        ball9 = null;
        TwinkleParticle_intobj = null;
        TwinkleIndex = 0;
        HoleGetIn_Index = 0;
        JinqiuParticle_intobj = null;
        Particle_time = 0;
        goalMoveStep = 0;
        Animation_Over = false;
        Progressive_CurrentLevel = 0;
        // At level 0 this gives a goal of 300.
        Progressive_CurrentLevel_NeedScore = 300 + Progressive_CurrentLevel * 100;
        yourscore_label.text = "";
        nextgoal_label.text = "";

        Advertisement_call = 0;
        // Every PlayOneShot in Update depends on MyAudio being fetched here first.
        MyAudio = this.gameObject.GetComponent<AudioSource>();
        Progressive_nextGoal_bool = false;
        Progressive_gameover_bool = false;
        modeFirstCount = 0;
    }

    /// <summary>
    /// Button handler that ends the game from the revive panel. It hides the panel, clears the
    /// countdown and switches to GameOver, which waits for any running camera animation before
    /// showing results. notYetRevive and sureToDie are left as they are.
    /// </summary>
    public void OnSuisideClick(){
        ReviveUIController.instance.revivePnl.gameObject.SetActive(false);
        timeSinceRevive = 0f;
        GameState = gamestate_GameOver;
    }

    /// <summary>
    /// Starts the rewarded video for a revive. Setting timeScale to 0 halts the Revive countdown,
    /// because Time.deltaTime is 0 then, and clearing notYetRevive stops a later run-out from
    /// offering another revive. The callback is registered before the ad is shown, so the reward
    /// can reach it.
    /// </summary>
    public void OnVideoContinueClick(){

        Time.timeScale = 0f;
        notYetRevive = false;
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "continueVedio", "1", "gameView"));
        Nativebridge.Instance.rewardCallback = CallBackRewardRevive;
        Nativebridge.Instance.ShowRewardedVideoAd();
    }

    /// <summary>
    /// Reward handler. It restores time, hides the panel, plays the camera back, grants
    /// reviveBallsNum balls and resumes play, where the spawn gate launches the next ball.
    /// </summary>
    public void CallBackRewardRevive(){
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "continueVedio-Success", "5", "gameView"));
        Time.timeScale = 1;
        timeSinceRevive = 0f;
        ReviveUIController.instance.revivePnl.gameObject.SetActive(false);
        Camera.main.GetComponent<Animation>().Play("MoveBack");
        RollerBallCount = reviveBallsNum; 
        GameState = gamestate_InGame;
    }

    // Update is called once per frame
    void Update()
    {
        // One state runs per frame. After the switch, the HUD digits are redrawn in every state,
        // and in GameOver Escape returns to the main scene.
        switch (GameState)
        {
            // Revive: shows the panel and runs the countdown, and the game ends when time runs
            // out; Q only writes a log line.
            case gamestate_Revive:
                if(Input.GetKeyDown(KeyCode.Q)){
                    Debug.Log("You press a Q, Sir!");
                }
                // R declines the revive. Its panel and countdown are cleared as the other button
                // clears them, and play resumes with sureToDie set, so the next empty ball count
                // goes straight to game over.
                if(Input.GetKeyDown(KeyCode.R)){
                    GameState = gamestate_InGame;
                    sureToDie = true;
                    timeSinceRevive = 0f;
                    ReviveUIController.instance.revivePnl.gameObject.SetActive(false);
                    break;
                }

                // The panel is switched on in the first Revive frame; later frames find it active
                // and leave it alone.
                if(!ReviveUIController.instance.revivePnl.gameObject.activeSelf){
                    ReviveUIController.instance.revivePnl.gameObject.SetActive(true);
                }

                timeSinceRevive += Time.deltaTime;
                // The fill drops from 1 to 0 over reviveTime, and the text counts down 5, 4 … 1.
                ReviveUIController.instance.cdImg.fillAmount = (reviveTime - timeSinceRevive) / reviveTime;
                ReviveUIController.instance.cdTxt.text = Mathf.Ceil(reviveTime - timeSinceRevive).ToString(); 

                // When time runs out, the panel is hidden and the state jumps to GameOver without
                // playing the GameOverMoveBack camera animation used on the normal path.
                if(timeSinceRevive >= reviveTime){
                    timeSinceRevive = 0f;
                    ReviveUIController.instance.revivePnl.gameObject.SetActive(false);
                    GameState = gamestate_GameOver;
                }
                
                break;
            // Reset: restores every per-round value and sends the result panels and high-score
            // markers back. It then plays the camera's MoveBack animation and the start clip, and
            // hands over to MoveCamera on the next frame.
            case gamestate_Reset:
                {
                    pause_btn.SetActive(true);
                    Nativebridge.Instance.ShowBanner(false);
                    Camera.main.GetComponent<Animation>().Stop();
                    
                    scoreboardoffset.transform.localPosition = GameSceneRemberPosition.ScoreBoardoffset_pos;
                    congratulationoffset.transform.localPosition = GameSceneRemberPosition.congratulationoffset_pos;
                    gameoveroffset.transform.localPosition = GameSceneRemberPosition.gameoveroffset_pos;
                    if (TwinkleParticle_intobj != null)
                    {
                        Destroy(TwinkleParticle_intobj);
                    }
                    if (JinqiuParticle_intobj != null)
                    { Destroy(JinqiuParticle_intobj); }
                    Input_acceleration = 0;
                    EscapeCount = 0;//GameOver escape flag
                    Score_Current = 0;//score
                    ScoreBonus = 1;//times
                    RollerBallCount = 9;
                    Can_Initball = true;
                    Latest_rollerball = null;//TemphasGotInHole
                    // Only the references are dropped here; the ball objects are destroyed in the
                    // GameOver state.
                    AllRollerBall.Clear();
                    ball9 = null;
                    TwinkleParticle_intobj = null;
                    TwinkleIndex = 0;
                    JinqiuParticle_intobj = null;
                    HoleGetIn_Index = 0;
                    Particle_time = 0;
                    AfterJinQiuParticle_flag= false;
                    goalMoveStep = 0;
                    Animation_Over = false;
                    // Progressive_CurrentLevel is not changed here, so the goal follows the
                    // current level; level 1 gives 400.
                    Progressive_CurrentLevel_NeedScore = 300 + Progressive_CurrentLevel * 100;
                    yourscore_label.text = "";
                    nextgoal_label.text = "";
                    Advertisement_call = 0;
                    modeFirstCount = 0;
                    Camera.main.GetComponent<Animation>().Play("MoveBack");
                    // Play_Once is cleared just before the check, so the start clip plays whenever
                    // sound is on.
                    Play_Once = false;
                    if (loading_Script.SoundOn)
                    {
                        if (!Play_Once)
                        {
                            MyAudio.PlayOneShot(clips[0]);
                            Play_Once = true;
                        }
                    }
                    Progressive_nextGoal_bool = false;
                    Progressive_gameover_bool = false;
                    scoreBoard_newHighScore.GetComponent<Animation>().Stop();
                    Progressive_gameover_highScore.GetComponent<Animation>().Stop();
                    Progressive_nextGoal_highScore.GetComponent<Animation>().Stop();
                    // The three high-score markers are parked at (1,1,1) after their animations
                    // are stopped, ready for the next game over.
                    scoreBoard_newHighScore.transform.localPosition = new Vector3(1,1,1);
                    Progressive_gameover_highScore.transform.localPosition = new Vector3(1,1,1);
                    Progressive_nextGoal_highScore.transform.localPosition = new Vector3(1,1,1);
                    GameState = gamestate_MoveCamera;

                    break;
                }

            // MoveCamera: waits for the camera animation started by Reset. Classic mode starts
            // play at once. Progressive mode runs the goal banner and draws the goal digits each
            // frame, and starts play only once Animation_Over is set.
            case gamestate_MoveCamera:
                {
                    // isPlaying turns false once the MoveBack animation started in Reset has
                    // ended.
                    if (!Camera.main.GetComponent<Animation>().isPlaying)
                    {


                        if (ClassicMode)
                        {
                            GameState = gamestate_InGame;
                        }
                        else if (ProgressiveMode)
                        {
                            // Goals up to 900 have three digits and use the three-slot banner;
                            // larger goals use the four-slot one. Digits are cut from the decimal
                            // string: for 1200, Remove(1) keeps "1", Remove(0,1).Remove(1) keeps
                            // "2", and the last two give "0" and "0", each parsed as an index into
                            // Goal_scoretex.
                            if (Progressive_CurrentLevel_NeedScore <= 900)
                            {
                                AnimationGoalThree();
                                GoalThree_scoretexs[0].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(1))];
                                GoalThree_scoretexs[1].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(0, 1).Remove(1))];
                                GoalThree_scoretexs[2].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(0, 2))];
                            } 
                            else
                            {
                                AnimationGoalFour();
                                GoalFour_scoretexs[0].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(1))];
                                GoalFour_scoretexs[1].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(0, 1).Remove(1))];
                                GoalFour_scoretexs[2].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(0, 2).Remove(1))];
                                GoalFour_scoretexs[3].mainTexture = Goal_scoretex[int.Parse(Progressive_CurrentLevel_NeedScore.ToString().Remove(0, 3))];
                            }
                            // Until the banner finishes, this branch runs each frame, moving the
                            // step machine on and setting the digit textures again.
                            if (Animation_Over == true)
                            {
                                GameState = gamestate_InGame;
                            }
                        }
                    }
                    break;
                }
            // InGame: handles the Escape pause toggle. Only while unpaused, it then plays flagged
            // sounds, reads the tilt, spawns balls, checks whether all balls are gone, scores the
            // entered hole and manages the flashing hole.
            case gamestate_InGame:
                {
                    // An odd EscapeCount after this press means paused, and the banner is shown
                    // along with the pause panel.
                    if (Input.GetKeyUp(KeyCode.Escape))
                    {
                        EscapeCount++;
                        if (EscapeCount % 2 == 0)
                        {
                            Nativebridge.Instance.ShowBanner(false);
                        }
                        else
                        {
                            Nativebridge.Instance.ShowBanner(true);
                        }
                    }
                    // This runs every frame, so timeScale and the pause panel follow the parity of
                    // EscapeCount even when no key was pressed.
                    if (EscapeCount % 2 == 0)
                    {
                        Time.timeScale = 1;
                        HidePause();
                        loading_Script.IsPause = false;
                    }
                    else
                    {
                        // A timeScale of 0 freezes physics and scaled time, so balls, tweens and
                        // the revive countdown all hold still.
                        Time.timeScale = 0;
                        ShowPause();

                        loading_Script.IsPause = true;
                        // Stopping MyAudio cuts off any one-shot clip still playing when the game
                        // pauses.
                        MyAudio.Stop();
                    }
                    if (EscapeCount % 2 == 0)
                    {
                        if (loading_Script.SoundOn)
                        {
                            // Each flag is cleared whether its clip played or was held back by
                            // Play_Once. The collision clip does not set Play_Once, so it never
                            // blocks the clips after it.
                            if (Play_Gundong)
                            {
                                if (!Play_Once) { MyAudio.PlayOneShot(clips[3]); Play_Once = true; }
                                Play_Gundong = false;
                            }
                            if (Play_DiaoLuo)
                            {
                                if (!Play_Once) { MyAudio.PlayOneShot(clips[1]); Play_Once = true; }
                                Play_DiaoLuo = false;
                            }
                            if (Play_Zhuangji)
                            {
                                if (!Play_Once) { MyAudio.PlayOneShot(clips[13]); }

                                Play_Zhuangji = false;
                            }
                        }
                        Input_acceleration = Input.acceleration.x;


                        // Balls spawn at z -3.5, so the gate opens once the last one passes z -1.
                        // A destroyed ball compares equal to null in Unity and does not open it.
                        if (Latest_rollerball != null && Latest_rollerball.transform.localPosition.z > -1)
                        {
                            Can_Initball = true;
                        }

                        // With no balls left to launch, the game waits while any tracked ball is
                        // still above y 0.5. Once none is, Progressive mode below the goal offers
                        // a revive unless it was declined or already used; otherwise the camera
                        // plays GameOverMoveBack and the state becomes GameOver.
                        if (RollerBallCount == 0)
                        {// all ball are fall down
                            if (!GameOverJudge())
                            {
                                // Example: goal 300, score 250, first run-out and no R press, so
                                // the state becomes Revive and both flags keep their values.
                                if(!sureToDie && ProgressiveMode && Score_Current < Progressive_CurrentLevel_NeedScore && notYetRevive){
                                    GameState = gamestate_Revive;
                                    break;
                                }
                                // Both revive flags are restored here so the next game can offer a
                                // revive again.
                                notYetRevive = true;
                                sureToDie = false;
                                Camera.main.GetComponent<Animation>().Play("GameOverMoveBack");
                                GameState = gamestate_GameOver;
                            }
                        }
                        else
                        {
                            // Spawning and closing the gate in the same step gives exactly one
                            // ball each time the gate opens.
                            if (Can_Initball == true)
                            {
                                Init_ball();
                                Can_Initball = false;

                            }
                        }


                        // Hole scoring. Holes 6, 7 and 8 are worth 20, 10 and 0 base points and
                        // remove any flashing particle without choosing a new one; holes 1 to 5
                        // are handled in the last branch.
                        if (HoleGetIn_Index != 0)
                        {
                            if (HoleGetIn_Index == 6)
                            {
                                if (loading_Script.SoundOn)
                                {
                                    Play_Once = false;
                                    if (!Play_Once)
                                    {
                                        MyAudio.PlayOneShot(clips[5]);
                                        Play_Once = true;
                                    }
                                }
                                // Example: with ScoreBonus 3 this adds 60.
                                Score_Current = Score_Current + 20 * ScoreBonus;
                                if (TwinkleParticle_intobj != null)
                                {
                                    TwinkleIndex = 0;
                                    Destroy(TwinkleParticle_intobj);
                                }
                                HoleGetIn_Index = 0;
                            }
                            else if (HoleGetIn_Index == 7)
                            {
                                if (loading_Script.SoundOn)
                                {
                                    Play_Once = false;
                                    if (!Play_Once)
                                    {
                                        MyAudio.PlayOneShot(clips[4]);
                                        Play_Once = true;
                                    }
                                }
                                // Example: with ScoreBonus 2 this adds 20.
                                Score_Current = Score_Current + 10 * ScoreBonus;
                                if (TwinkleParticle_intobj != null)
                                {
                                    TwinkleIndex = 0;
                                    Destroy(TwinkleParticle_intobj);
                                }
                                HoleGetIn_Index = 0;
                            }
                            else if (HoleGetIn_Index == 8)
                            {
                                // Hole 8 adds nothing but still removes the flashing particle and
                                // clears the pending index.
                                Score_Current = Score_Current + 0 * ScoreBonus;
                                if (TwinkleParticle_intobj != null)
                                {
                                    TwinkleIndex = 0;
                                    Destroy(TwinkleParticle_intobj);
                                }
                                HoleGetIn_Index = 0;
                            }
                            else
                            {
                                // A hole is flashing. Hitting it raises the multiplier, shakes the
                                // camera and spawns the matching Jinqiu particle; hitting any
                                // other hole from 1 to 5 moves the flash to a different hole
                                // through ContinueTwinkle.
                                if (TwinkleIndex != 0)
                                {
                                    if (HoleGetIn_Index == TwinkleIndex)//After display, get in.
                                    {
                                        shakeSwitch = true;
                                        shakeHole_Index = HoleGetIn_Index;
                                        if (TwinkleParticle_intobj != null)
                                        {
                                            TwinkleIndex = 0;
                                            Destroy(TwinkleParticle_intobj);
                                        }
                                        // Play_Jindong is raised and used up in this same block,
                                        // so the hit clip plays right away if sound is on.
                                        Play_Jindong = true;
                                        Play_Once = false;
                                        if (loading_Script.SoundOn)
                                        {
                                            if (Play_Jindong)
                                            {
                                                if (!Play_Once)
                                                {
                                                    MyAudio.PlayOneShot(clips[2]);
                                                    Play_Once = true;
                                                }
                                                Play_Jindong = false;
                                            }
                                        }
                                        // Hole n uses Jinqiu particle index 3, 4, 2, 1, 0 for n =
                                        // 1 to 5, the same mapping as the twinkle particles. The
                                        // bonus is raised before the base points below are added,
                                        // so this ball already scores with it: from bonus 1, hole
                                        // 1 gives 2 × 100 = 200.
                                        if (HoleGetIn_Index == 1)
                                        {
                                            ScoreBonus++;
                                            InitJinqiuParticle(3);
                                            AfterJinQiuParticle_flag = true;

                                        }
                                        else if (HoleGetIn_Index == 2)
                                        {
                                            ScoreBonus++;
                                            InitJinqiuParticle(4);
                                            AfterJinQiuParticle_flag = true;
                                        }
                                        else if (HoleGetIn_Index == 3)
                                        {
                                            ScoreBonus++;
                                            InitJinqiuParticle(2);
                                            AfterJinQiuParticle_flag = true;

                                        }
                                        else if (HoleGetIn_Index == 4)
                                        {
                                            ScoreBonus++;
                                            InitJinqiuParticle(1);
                                            AfterJinQiuParticle_flag = true;

                                        }
                                        else if (HoleGetIn_Index == 5)
                                        {
                                            ScoreBonus++;
                                            InitJinqiuParticle(0);
                                            AfterJinQiuParticle_flag = true;

                                        }

                                    }
                                    else
                                    {

                                        // The flashing hole was missed. Each hole plays its own
                                        // clip, with 1 and 2 sharing one, then the old flash is
                                        // removed and a new one is chosen among the other four
                                        // holes.
                                        if (HoleGetIn_Index == 1 || HoleGetIn_Index == 2)
                                        {
                                            if (loading_Script.SoundOn)
                                            {
                                                Play_Once = false;
                                                if (!Play_Once)
                                                {
                                                    MyAudio.PlayOneShot(clips[9]);
                                                    Play_Once = true;
                                                }
                                            }
                                        }
                                        else if (HoleGetIn_Index == 3)
                                        {
                                            if (loading_Script.SoundOn)
                                            {
                                                Play_Once = false;
                                                if (!Play_Once)
                                                {
                                                    MyAudio.PlayOneShot(clips[8]);
                                                    Play_Once = true;
                                                }
                                            }
                                        }
                                        else if (HoleGetIn_Index == 4)
                                        {
                                            if (loading_Script.SoundOn)
                                            {
                                                Play_Once = false;
                                                if (!Play_Once)
                                                {
                                                    MyAudio.PlayOneShot(clips[7]);
                                                    Play_Once = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (loading_Script.SoundOn)
                                            {
                                                Play_Once = false;
                                                if (!Play_Once)
                                                {
                                                    MyAudio.PlayOneShot(clips[6]);
                                                    Play_Once = true;
                                                }
                                            }
                                        }
                                        if (TwinkleParticle_intobj != null)
                                        {
                                            TwinkleIndex = 0;
                                            Destroy(TwinkleParticle_intobj);
                                        }
                                        // ContinueTwinkle sets TwinkleIndex and spawns the new
                                        // particle, so the flash moves on in the same frame.
                                        ContinueTwinkle(HoleGetIn_Index);
                                        zhixing = true;
                                        continueTwinkleCount++;
                                    }
                                }
                                else
                                {
                                    // No hole is flashing. The hole's clip plays and, if no
                                    // twinkle particle exists, a flashing hole is picked with 20%
                                    // chance each.
                                    if (HoleGetIn_Index == 1 || HoleGetIn_Index == 2)
                                    {
                                        if (loading_Script.SoundOn)
                                        {
                                            Play_Once = false;
                                            if (!Play_Once)
                                            {
                                                MyAudio.PlayOneShot(clips[9]);
                                                Play_Once = true;
                                            }
                                        }
                                    }
                                    else if (HoleGetIn_Index == 3)
                                    {
                                        if (loading_Script.SoundOn)
                                        {
                                            Play_Once = false;
                                            if (!Play_Once)
                                            {
                                                MyAudio.PlayOneShot(clips[8]);
                                                Play_Once = true;
                                            }
                                        }
                                    }
                                    else if (HoleGetIn_Index == 4)
                                    {
                                        if (loading_Script.SoundOn)
                                        {
                                            Play_Once = false;
                                            if (!Play_Once)
                                            {
                                                MyAudio.PlayOneShot(clips[7]);
                                                Play_Once = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (loading_Script.SoundOn)
                                        {
                                            Play_Once = false;
                                            if (!Play_Once)
                                            {
                                                MyAudio.PlayOneShot(clips[6]);
                                                Play_Once = true;
                                            }
                                        }
                                    }


                                if (TwinkleParticle_intobj == null)
                                {
                                    // Bands of 20 give each of holes 1 to 5 a 20% chance; a roll
                                    // of 47 falls in 41 to 60 and makes hole 3 flash with particle
                                    // 2.
                                    Random_twinkle = UnityEngine.Random.Range(1, 101);//[,)
                                    if (Random_twinkle >= 1 && Random_twinkle <= 20)
                                    {
                                        InitTwinkleParticle(3);
                                        TwinkleIndex = 1;
                                    }
                                    else if (Random_twinkle >= 21 && Random_twinkle <= 40)
                                    {
                                        InitTwinkleParticle(4);
                                        TwinkleIndex = 2;
                                    }
                                    else if (Random_twinkle >= 41 && Random_twinkle <= 60)
                                    {
                                        InitTwinkleParticle(2);
                                        TwinkleIndex = 3;
                                    }
                                    else if (Random_twinkle >= 61 && Random_twinkle <= 80)
                                    {
                                        InitTwinkleParticle(1);
                                        TwinkleIndex = 4;
                                    }
                                    else if (Random_twinkle >= 81 && Random_twinkle <= 100)
                                    {
                                        InitTwinkleParticle(0);
                                        TwinkleIndex = 5;
                                    }

                                }

                                }
                                // Base points: holes 1 and 2 give 100, 3 gives 50, 4 gives 40 and
                                // the last branch, which takes hole 5, gives 30, each times
                                // ScoreBonus. Example: hole 3 with bonus 2 adds 100.
                                if (HoleGetIn_Index == 1)
                                {
                                    Score_Current = Score_Current + 100 * ScoreBonus;
                                }
                                else if (HoleGetIn_Index == 2)
                                {
                                    Score_Current = Score_Current + 100 * ScoreBonus;
                                }
                                else if (HoleGetIn_Index == 3)
                                {
                                    Score_Current = Score_Current + 50 * ScoreBonus;
                                }
                                else if (HoleGetIn_Index == 4)
                                {
                                    Score_Current = Score_Current + 40 * ScoreBonus;
                                }
                                else
                                {
                                    Score_Current = Score_Current + 30 * ScoreBonus;
                                }

                                // Clearing the index means each entry is scored once.
                                HoleGetIn_Index = 0;
                            }
                        }
                        // After a flashing-hole hit, a new flash is chosen only when the Jinqiu
                        // particle is gone and no twinkle particle exists. A destroyed object
                        // compares equal to null, so this waits until the Jinqiu particle has been
                        // removed; the 20% bands match those above.
                        if (AfterJinQiuParticle_flag && JinqiuParticle_intobj == null && TwinkleParticle_intobj == null)
                        {
                            Random_twinkle = UnityEngine.Random.Range(1, 101);
                            if (Random_twinkle >= 1 && Random_twinkle <= 20)
                            {
                                InitTwinkleParticle(3);
                                TwinkleIndex = 1;
                                AfterJinQiuParticle_flag = false;
                            }
                            else if (Random_twinkle >= 21 && Random_twinkle <= 40)
                            {
                                InitTwinkleParticle(4);
                                TwinkleIndex = 2;
                                AfterJinQiuParticle_flag = false;
                            }
                            else if (Random_twinkle >= 41 && Random_twinkle <= 60)
                            {
                                InitTwinkleParticle(2);
                                TwinkleIndex = 3;
                                AfterJinQiuParticle_flag = false;
                            }
                            else if (Random_twinkle >= 61 && Random_twinkle <= 80)
                            {
                                InitTwinkleParticle(1);
                                TwinkleIndex = 4;
                                AfterJinQiuParticle_flag = false;
                            }
                            else if (Random_twinkle >= 81 && Random_twinkle <= 100)
                            {
                                InitTwinkleParticle(0);
                                TwinkleIndex = 5;
                                AfterJinQiuParticle_flag = false;
                            }
                        }

                    }
                    break;
                }

            // GameOver: waits for the camera animation, destroys the balls, then shows the mode's
            // result screen once.
            case gamestate_GameOver:
                {
                    // Cleared on every GameOver frame, so no shake plays over the result screens.
                    shakeSwitch = false;
                    if (!Camera.main.GetComponent<Animation>().isPlaying)
                    {
                        // Each pass destroys balls and removes them from the list; the results
                        // branch runs only in a later frame that finds the list empty.
                        if (AllRollerBall.Count > 0)
                        {
                            for (int i = 0; i < AllRollerBall.Count; i++)
                            {
                                GameObject ball = AllRollerBall[i] as GameObject;
                                Destroy(ball);
                                AllRollerBall.Remove(ball);
                            }
                        }
                        else
                        {

                            if (ClassicMode)
                            {
                                if (Advertisement_call == 0)
                                {
                                    Nativebridge.Instance.ShowBanner(true);
                                    ShowScoreBoard();
                                    if (loading_Script.SoundOn)
                                    {
                                        MyAudio.PlayOneShot(clips[10]);
                                    }
                                    saveDate();
                                    UpdateBestScore();
                                    // The stored ModeFirst counter counts Classic game overs
                                    // across sessions. An interstitial plays at counts 3, 5 and so
                                    // on up to 19, and at every count above 19: a count of 4 gives
                                    // (4-1) % 2 = 1 and no ad, while a count of 5 shows one.
                                    PlayerPrefs.SetInt("ModeFirst", PlayerPrefs.GetInt("ModeFirst", 0) + 1);
                                    modeFirstCount = PlayerPrefs.GetInt("ModeFirst", 0);
                                    if (modeFirstCount >= 3 && modeFirstCount <= 19)
                                    {
                                        if ((modeFirstCount - 1) % 2 == 0)
                                        {
                                            Nativebridge.Instance.ShowInterstitialAd();
                                        }
                                    }
                                    else if (modeFirstCount > 19)
                                    {
                                        Nativebridge.Instance.ShowInterstitialAd();
                                    }

                                    Advertisement_call = 1;
                                }
                            }
                            else if (ProgressiveMode)
                            {
                                // Reaching the goal shows the congratulations panel with the next
                                // goal. Falling short shows the game-over panel and plays an
                                // interstitial each time.
                                if (Score_Current >= Progressive_CurrentLevel_NeedScore)
                                {
                                    Progressive_nextGoal_bool = true;
                                    if (Advertisement_call == 0)
                                    {
                                        Nativebridge.Instance.ShowBanner(true);
                                        CongratulationsInterface();
                                        if (loading_Script.SoundOn)
                                        {
                                            MyAudio.PlayOneShot(clips[11]);
                                        }

                                        saveDate();
                                        UpdateBestScore();
                                        Advertisement_call = 1;
                                    }

                                }
                                else
                                {
                                    Progressive_gameover_bool = true;
                                    if (Advertisement_call == 0)
                                    {
                                        Nativebridge.Instance.ShowBanner(true);
                                        GameOverInterface();
                                        if (loading_Script.SoundOn)
                                        {
                                            MyAudio.PlayOneShot(clips[10]);
                                        }
                                        saveDate();
                                        // GameOverInterface has already reset the level to 0, but
                                        // Progressive_CurrentLevel_NeedScore keeps the failed goal
                                        // until Reset, so UpdateBestScore records that goal.
                                        UpdateBestScore();
                                        Nativebridge.Instance.ShowInterstitialAd();
                                        Advertisement_call = 1;
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
        }

        // The HUD score uses four digit slots cut from the decimal string: 345 puts 0, 3, 4, 5 in
        // slots 0 to 3, and 1234 fills all four. Scores below 10 show the 0 texture in every slot.
        if (Score_Current < 10)
        {
            title_mat[0].mainTexture = title_tex[0];
            title_mat[1].mainTexture = title_tex[0];
            title_mat[2].mainTexture = title_tex[0];
            title_mat[3].mainTexture = title_tex[0];
        }
        else if (Score_Current >= 10 && Score_Current < 100)
        {
            title_mat[0].mainTexture = title_tex[0];
            title_mat[1].mainTexture = title_tex[0];
            title_mat[2].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(1))];
            title_mat[3].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(0, 1))];
        }
        else if (Score_Current >= 100 && Score_Current < 1000)
        {
            title_mat[0].mainTexture = title_tex[0];
            title_mat[1].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(1))];
            title_mat[2].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(0, 1).Remove(1))];
            title_mat[3].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(0, 2))];
        }
        else
        {
            title_mat[0].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(1))];
            title_mat[1].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(0, 1).Remove(1))];
            title_mat[2].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(0, 2).Remove(1))];
            title_mat[3].mainTexture = title_tex[int.Parse(Score_Current.ToString().Remove(0, 3))];
        }

        //ball
        title_mat[4].mainTexture = title_tex[0];
        // Slot 4 is fixed at the 0 texture, and slot 5 shows the balls left by indexing title_tex
        // directly.
        title_mat[5].mainTexture = title_tex[RollerBallCount];


        //times
        title_mat[6].mainTexture = title_tex[10];
        // Slot 6 always shows entry 10 of title_tex, which is past the ten digit textures. Slot 7
        // shows the multiplier while it is a single digit.
        if (ScoreBonus < 10)
        {
            title_mat[7].mainTexture = title_tex[ScoreBonus];
        }
        else { title_mat[7].mainTexture = title_tex[0]; }
        // During GameOver, Escape loads MainScene only after the camera animation has ended, with
        // ShowMainInterface set before loading.
        if (GameState == gamestate_GameOver)
        {
            if (Input.GetKeyDown(KeyCode.Escape) && !Camera.main.GetComponent<Animation>().isPlaying)
            {
                loading_Script.ShowMainInterface = true;
                Application.LoadLevel("MainScene");
            }
        }

    }
    /// <summary>
    /// With tilt on, the camera's x eases toward a fifth of the last accelerometer x, and y and z
    /// are pinned to 1.8 and -4.1. A reading of 0.5 targets 0.1 and moves a Time.deltaTime fraction
    /// of the way each physics step, while an exact 0 leaves the camera as it is. With tilt off, x
    /// eases back to 0 at 1.5 times that rate.
    /// </summary>
    void FixedUpdate()
    {
        if (loading_Script.GravityOn)
        {
            if (Input_acceleration > 0)
            {
                Camera.main.transform.localPosition = new Vector3(Mathf.Lerp(Camera.main.transform.localPosition.x, (Input_acceleration / 5) , Time.deltaTime), 1.8f, -4.1f);
               
            }
            else if (Input_acceleration < 0)
            {
                Camera.main.transform.localPosition = new Vector3(Mathf.Lerp(Camera.main.transform.localPosition.x, (Input_acceleration / 5), Time.deltaTime), 1.8f, -4.1f);
            }

        }
        else
        {
            Camera.main.transform.localPosition = new Vector3(Mathf.Lerp(Camera.main.transform.localPosition.x, 0, Time.deltaTime * 1.5f), Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);

        }
        // Plays one pending shake and clears the flag, but only while balls remain to launch.
        if (shakeSwitch && RollerBallCount != 0)
        {
            if (shakeHole_Index == 1)
            {
                Camera.main.GetComponent<Animation>().Play("CamShake_left");
                shakeSwitch = false;
            }
            else
            {
                Camera.main.GetComponent<Animation>().Play("CamShake_right");
                shakeSwitch = false;
            }


        }

    }
    #region Game Gelete
    /// <summary>
    /// Spawns a ball at the launch point with the trail chosen in Awake and records it both in
    /// AllRollerBall and as Latest_rollerball. It does not change RollerBallCount.
    /// </summary>
    private void Init_ball()
    {
        GameObject InitBall = Instantiate(RollerBall, new Vector3(0.01f, 1.2f, -3.5f), Quaternion.Euler(0, 0, 0));
        // Names run from ball1 when 9 balls remain to ball9 when 1 remains.
        InitBall.name = "ball" + (10 - RollerBallCount);
        InitBall.GetComponent<TrailRenderer>().material = rollerball_trailmat;
        AllRollerBall.Add(InitBall);
        Latest_rollerball = InitBall;

        if (RollerBallCount == 0)
        { ball9 = InitBall; }
    }
    /// <summary>
    /// Spawns the flashing-hole particle at prefab index i and keeps it as the current twinkle.
    /// Each caller either destroys the previous one first or calls only when none exists.
    /// </summary>
    private void InitTwinkleParticle(int i)
    {
        TwinkleParticle_intobj = Instantiate(TwinkleParticle[i]);
    }
    /// <summary>
    /// Spawns the Jinqiu particle for a hit flashing hole and keeps its reference, so the next
    /// flash waits until it is gone.
    /// </summary>
    private void InitJinqiuParticle(int index)
    {
        JinqiuParticle_intobj = Instantiate(JinqiuParticle[index]);
    }
    /// <summary>
    /// This chooses the next flashing hole with 25% each among the four holes other than enteredHole. It
    /// sets TwinkleIndex to the hole and spawns the matching particle.
    /// </summary>
    private void ContinueTwinkle(int enteredHole)
    {
        // Each branch leaves out the entered hole and splits 1 to 100 into four 25-point bands
        // over the other holes, keeping the usual hole-to-particle mapping. Example: entered 3 and
        // a roll of 60 make hole 4 flash with particle 1.
        if (enteredHole == 1)
        {
            Random_twinkle = UnityEngine.Random.Range(1, 101);//[,)
            if (Random_twinkle >= 1 && Random_twinkle <= 25)
            {
                TwinkleIndex = 2;
                InitTwinkleParticle(4);
            }
            else if (Random_twinkle >= 26 && Random_twinkle <= 50)
            {
                TwinkleIndex = 3;
                InitTwinkleParticle(2);
            }
            else if (Random_twinkle >= 51 && Random_twinkle <= 75)
            {
                TwinkleIndex = 4;
                InitTwinkleParticle(1);
            }
            else if (Random_twinkle >= 76 && Random_twinkle <= 100)
            {
                TwinkleIndex = 5;
                InitTwinkleParticle(0);
            }
        }
        else if (enteredHole == 2)
        {
            Random_twinkle = UnityEngine.Random.Range(1, 101);//[,)
            if (Random_twinkle >= 1 && Random_twinkle <= 25)
            {
                TwinkleIndex = 1;
                InitTwinkleParticle(3);
            }
            else if (Random_twinkle >= 26 && Random_twinkle <= 50)
            {
                TwinkleIndex = 3;
                InitTwinkleParticle(2);
            }
            else if (Random_twinkle >= 51 && Random_twinkle <= 75)
            {
                TwinkleIndex = 4;
                InitTwinkleParticle(1);
            }
            else if (Random_twinkle >= 76 && Random_twinkle <= 100)
            {
                TwinkleIndex = 5;
                InitTwinkleParticle(0);
            }
        }
        else if (enteredHole == 3)
        {
            Random_twinkle = UnityEngine.Random.Range(1, 101);//[,)
            if (Random_twinkle >= 1 && Random_twinkle <= 25)
            {
                TwinkleIndex = 1;
                InitTwinkleParticle(3);
            }
            else if (Random_twinkle >= 26 && Random_twinkle <= 50)
            {
                TwinkleIndex = 2;
                InitTwinkleParticle(4);
            }
            else if (Random_twinkle >= 51 && Random_twinkle <= 75)
            {
                TwinkleIndex = 4;
                InitTwinkleParticle(1);
            }
            else if (Random_twinkle >= 76 && Random_twinkle <= 100)
            {
                TwinkleIndex = 5;
                InitTwinkleParticle(0);
            }
        }
        else if (enteredHole == 4)
        {
            Random_twinkle = UnityEngine.Random.Range(1, 101);//[,)
            if (Random_twinkle >= 1 && Random_twinkle <= 25)
            {
                TwinkleIndex = 1;
                InitTwinkleParticle(3);
            }
            else if (Random_twinkle >= 26 && Random_twinkle <= 50)
            {
                TwinkleIndex = 2;
                InitTwinkleParticle(4);
            }
            else if (Random_twinkle >= 51 && Random_twinkle <= 75)
            {
                TwinkleIndex = 3;
                InitTwinkleParticle(2);
            }
            else if (Random_twinkle >= 76 && Random_twinkle <= 100)
            {
                TwinkleIndex = 5;
                InitTwinkleParticle(0);
            }
        }
        else
        {
            Random_twinkle = UnityEngine.Random.Range(1, 101);//[,)
            if (Random_twinkle >= 1 && Random_twinkle <= 25)
            {
                TwinkleIndex = 1;
                InitTwinkleParticle(3);
            }
            else if (Random_twinkle >= 26 && Random_twinkle <= 50)
            {
                TwinkleIndex = 2;
                InitTwinkleParticle(4);
            }
            else if (Random_twinkle >= 51 && Random_twinkle <= 75)
            {
                TwinkleIndex = 3;
                InitTwinkleParticle(2);
            }
            else if (Random_twinkle >= 76 && Random_twinkle <= 100)
            {
                TwinkleIndex = 4;
                InitTwinkleParticle(1);
            }
        }
    }
    /// <summary>
    /// This is a per-frame step machine driven by goalMoveStep. At 0 it replaces any old tween with a
    /// 0.8 s move from Move_p1 to Move_p2. At 1 it waits for that tween to disable itself and then
    /// removes it. At 2 it adds a 1.3 s move from Move_p2 to Move_p3 and reports the end through
    /// Animation_Over. goalMoveStep and Animation_Over must be reset to 0 and false before each new
    /// goal display.
    /// </summary>
    private void AnimationGoalThree()
    {
        // Paused frames skip every step, so the banner holds still while Time.timeScale is 0.
        if (Time.timeScale != 0)
        {
            // Destroy takes effect at the end of the frame, so the check below still finds the old
            // tween and the new one is added on a later call.
            if (Animation_goal.GetComponent<TweenTransform>() != null && goalMoveStep == 0)
            {
                Destroy(Animation_goal.GetComponent<TweenTransform>());
                Destroy(Animation_score_three.GetComponent<TweenTransform>());
            }
            if (Animation_goal.GetComponent<TweenTransform>() == null && goalMoveStep == 0)
            {
                Animation_goal.AddComponent<TweenTransform>();
                Animation_score_three.AddComponent<TweenTransform>();
                Animation_goal.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                Animation_score_three.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                Animation_goal.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                Animation_score_three.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                Animation_goal.GetComponent<TweenTransform>().duration = 0.8f;
                Animation_score_three.GetComponent<TweenTransform>().duration = 0.8f;
                Animation_goal.GetComponent<TweenTransform>().from = Move_p1;
                Animation_score_three.GetComponent<TweenTransform>().from = Move_p1;
                Animation_goal.GetComponent<TweenTransform>().to = Move_p2;
                Animation_score_three.GetComponent<TweenTransform>().to = Move_p2;
                goalMoveStep = 1;
            }
            // The destroyed first tween remains attached until the end of this frame, so in step 2
            // the null check fails now and the second tween is added on the next call.
            if (Animation_goal.GetComponent<TweenTransform>() != null && Animation_goal.GetComponent<TweenTransform>().enabled == false && goalMoveStep == 1)
            {
                Destroy(Animation_goal.GetComponent<TweenTransform>());
                Destroy(Animation_score_three.GetComponent<TweenTransform>());
                goalMoveStep = 2;
            }
            if (goalMoveStep == 2)
            {
                if (Animation_goal.GetComponent<TweenTransform>() == null)
                {
                    Animation_goal.AddComponent<TweenTransform>();
                    Animation_score_three.AddComponent<TweenTransform>();
                    Animation_goal.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                    Animation_score_three.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                    Animation_goal.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                    Animation_score_three.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                    Animation_goal.GetComponent<TweenTransform>().duration = 1.3f;
                    Animation_score_three.GetComponent<TweenTransform>().duration = 1.3f;
                    Animation_goal.GetComponent<TweenTransform>().from = Move_p2;
                    Animation_score_three.GetComponent<TweenTransform>().from = Move_p2;
                    Animation_goal.GetComponent<TweenTransform>().to = Move_p3;
                    Animation_score_three.GetComponent<TweenTransform>().to = Move_p3;
                }
                // Checking for to == Move_p3 tells the second tween apart from the first, which
                // can still be attached in the frame it was destroyed.
                if (Animation_goal.GetComponent<TweenTransform>() != null && Animation_goal.GetComponent<TweenTransform>().enabled == false && Animation_goal.GetComponent<TweenTransform>().to == Move_p3)
                {
                    Animation_Over = true;
                }
            }
        }
    }
    /// <summary>
    /// Same step machine as AnimationGoalThree, moving Animation_score_four with the goal banner.
    /// goalMoveStep and Animation_Over are shared, and MoveCamera calls only one of the two per
    /// display, chosen by the size of the goal.
    /// </summary>
    private void AnimationGoalFour()
    {
        if (Time.timeScale != 0)
        {
            if (Animation_goal.GetComponent<TweenTransform>() != null && goalMoveStep == 0)
            {
                Destroy(Animation_goal.GetComponent<TweenTransform>());
                Destroy(Animation_score_four.GetComponent<TweenTransform>());
            }
            if (Animation_goal.GetComponent<TweenTransform>() == null && goalMoveStep == 0)
            {
                Animation_goal.AddComponent<TweenTransform>();
                Animation_score_four.AddComponent<TweenTransform>();
                Animation_goal.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                Animation_score_four.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                Animation_goal.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                Animation_score_four.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                Animation_goal.GetComponent<TweenTransform>().duration = 0.8f;
                Animation_score_four.GetComponent<TweenTransform>().duration = 0.8f;
                Animation_goal.GetComponent<TweenTransform>().from = Move_p1;
                Animation_score_four.GetComponent<TweenTransform>().from = Move_p1;
                Animation_goal.GetComponent<TweenTransform>().to = Move_p2;
                Animation_score_four.GetComponent<TweenTransform>().to = Move_p2;
                goalMoveStep = 1;
            }
            if (Animation_goal.GetComponent<TweenTransform>() != null && Animation_goal.GetComponent<TweenTransform>().enabled == false && goalMoveStep == 1)
            {
                Destroy(Animation_goal.GetComponent<TweenTransform>());
                Destroy(Animation_score_four.GetComponent<TweenTransform>());
                goalMoveStep = 2;
            }
            if (goalMoveStep == 2)
            {
                if (Animation_goal.GetComponent<TweenTransform>() == null)
                {
                    Animation_goal.AddComponent<TweenTransform>();
                    Animation_score_four.AddComponent<TweenTransform>();
                    Animation_goal.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                    Animation_score_four.GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
                    Animation_goal.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                    Animation_score_four.GetComponent<TweenTransform>().style = UITweener.Style.Once;
                    Animation_goal.GetComponent<TweenTransform>().duration = 1.3f;
                    Animation_score_four.GetComponent<TweenTransform>().duration = 1.3f;
                    Animation_goal.GetComponent<TweenTransform>().from = Move_p2;
                    Animation_score_four.GetComponent<TweenTransform>().from = Move_p2;
                    Animation_goal.GetComponent<TweenTransform>().to = Move_p3;
                    Animation_score_four.GetComponent<TweenTransform>().to = Move_p3;
                }
                if (Animation_goal.GetComponent<TweenTransform>() != null && Animation_goal.GetComponent<TweenTransform>().enabled == false && Animation_goal.GetComponent<TweenTransform>().to == Move_p3)
                {
                    Animation_Over = true;
                }
            }
        }
    }
    /// <summary>
    /// Returns true while any tracked ball is still above local y 0.5, and records the first such
    /// ball in test_whichballkazhu. An empty list gives false. Update calls it only once
    /// RollerBallCount is 0.
    /// </summary>
    private bool GameOverJudge()
    {
        bool ballOnBoard = false;
        foreach (GameObject ball in AllRollerBall)
        {
            if (ball.transform.localPosition.y > 0.5)
            {
                test_whichballkazhu = ball;
                ballOnBoard = true;
                break;
            }

        }
        return ballOnBoard;
    }
    /// <summary>
    /// Shows the pause panel by shifting each piece 3000 units along -x from its remembered
    /// position. In each on/off pair, only the button matching the current setting is shifted:
    /// SoundOn, GravityOn, or ShowTrailOn for the handling pair. The other button stays at its
    /// remembered position.
    /// </summary>
    private void ShowPause()
    {
        pause_bg.transform.localPosition = GameSceneRemberPosition.pause_bg_pos - new Vector3(3000, 0, 0);
        pause_blackbg.transform.localPosition = GameSceneRemberPosition.pause_blackbg_pos - new Vector3(3000, 0, 0);
        pause_sound.transform.localPosition = GameSceneRemberPosition.pause_sound_pos - new Vector3(3000, 0, 0);
        if (loading_Script.SoundOn)
        {
            pause_soundonbtn.transform.localPosition = GameSceneRemberPosition.pause_soundonbtn_pos - new Vector3(3000, 0, 0);
            pause_soundoffbtn.transform.localPosition = GameSceneRemberPosition.pause_soundoffbtn_pos;
        }
        else
        {
            pause_soundoffbtn.transform.localPosition = GameSceneRemberPosition.pause_soundoffbtn_pos - new Vector3(3000, 0, 0);
            pause_soundonbtn.transform.localPosition = GameSceneRemberPosition.pause_soundonbtn_pos;
        }

        pause_gravity.transform.localPosition = GameSceneRemberPosition.pause_gravity_pos - new Vector3(3000, 0, 0);
        if (loading_Script.GravityOn)
        {
            pause_gravityonbtn.transform.localPosition = GameSceneRemberPosition.pause_gravityonbtn_pos - new Vector3(3000, 0, 0);
            pause_gravityoffbtn.transform.localPosition = GameSceneRemberPosition.pause_gravityoffbtn_pos;
        }
        else
        {
            pause_gravityoffbtn.transform.localPosition = GameSceneRemberPosition.pause_gravityoffbtn_pos - new Vector3(3000, 0, 0);
            pause_gravityonbtn.transform.localPosition = GameSceneRemberPosition.pause_gravityonbtn_pos;
        }

        pause_handling.transform.localPosition = GameSceneRemberPosition.pause_handling_pos - new Vector3(3000, 0, 0);
        if (loading_Script.ShowTrailOn)
        {
            pause_handlingonbtn.transform.localPosition = GameSceneRemberPosition.pause_handlingonbtn_pos - new Vector3(3000, 0, 0);
            pause_handlingoffbtn.transform.localPosition = GameSceneRemberPosition.pause_handlingoffbtn_pos;
        }
        else
        {
            pause_handlingoffbtn.transform.localPosition = GameSceneRemberPosition.pause_handlingoffbtn_pos - new Vector3(3000, 0, 0);
            pause_handlingonbtn.transform.localPosition = GameSceneRemberPosition.pause_handlingonbtn_pos;
        }

        pause_continuebtn.transform.localPosition = GameSceneRemberPosition.pause_continuebtn_pos - new Vector3(3000, 0, 0);
        pause_menubtn.transform.localPosition = GameSceneRemberPosition.pause_menubtn_pos - new Vector3(3000, 0, 0);
    }

    /// <summary>
    /// Returns every pause piece to its remembered position. Update calls it on each unpaused
    /// InGame frame.
    /// </summary>
    private void HidePause()
    {
        pause_bg.transform.localPosition = GameSceneRemberPosition.pause_bg_pos;
        pause_blackbg.transform.localPosition = GameSceneRemberPosition.pause_blackbg_pos;
        pause_sound.transform.localPosition = GameSceneRemberPosition.pause_sound_pos;
        pause_soundoffbtn.transform.localPosition = GameSceneRemberPosition.pause_soundoffbtn_pos;
        pause_soundonbtn.transform.localPosition = GameSceneRemberPosition.pause_soundonbtn_pos;
 
        pause_gravity.transform.localPosition = GameSceneRemberPosition.pause_gravity_pos;
        pause_gravityoffbtn.transform.localPosition = GameSceneRemberPosition.pause_gravityoffbtn_pos;
        pause_gravityonbtn.transform.localPosition = GameSceneRemberPosition.pause_gravityonbtn_pos;

        pause_handling.transform.localPosition = GameSceneRemberPosition.pause_handling_pos;
        pause_handlingoffbtn.transform.localPosition = GameSceneRemberPosition.pause_handlingoffbtn_pos;
        pause_handlingonbtn.transform.localPosition = GameSceneRemberPosition.pause_handlingonbtn_pos;

        pause_continuebtn.transform.localPosition = GameSceneRemberPosition.pause_continuebtn_pos;
        pause_menubtn.transform.localPosition = GameSceneRemberPosition.pause_menubtn_pos;
    }

    /// <summary>
    /// Classic result screen. It hides the pause button, shifts the scoreboard into view and fills
    /// in the score, then highScoreJudge fills in the best score.
    /// </summary>
    private void ShowScoreBoard()
    {
        pause_btn.SetActive(false);
        scoreboardoffset.transform.localPosition = GameSceneRemberPosition.ScoreBoardoffset_pos - new Vector3(3000, 0, 0);
        ScoreBoard_yourscore.text = Score_Current.ToString();
        highScoreJudge();
    }
    /// <summary>
    /// Progressive failure screen. The best-goal label shows the larger of the stored
    /// RollerBestScore (300 if none) and the failed goal; with 400 stored and a goal of 500 it
    /// shows 500. The level is reset to 0 here, so the next Reset sets the goal back to 300.
    /// </summary>
    private void GameOverInterface()
    {
        pause_btn.SetActive(false);
        Progressive_CurrentLevel = 0;
        gameoveroffset.transform.localPosition = GameSceneRemberPosition.gameoveroffset_pos - new Vector3(3000, 0, 0);
        yourscore_label.text = Score_Current.ToString();
        int alltimehighscore = PlayerPrefs.GetInt("RollerBestScore", 300) > Progressive_CurrentLevel_NeedScore ? PlayerPrefs.GetInt("RollerBestScore", 300) : Progressive_CurrentLevel_NeedScore;
        progressive_alltimehighscore_label.text = alltimehighscore.ToString();
        highScoreJudge();
    }
    /// <summary>
    /// Progressive success screen. The next goal shown is the current goal plus 100, which is the
    /// 300 + 100 × level rule one level up; the level itself is not changed here.
    /// </summary>
    private void CongratulationsInterface()
    {
        pause_btn.SetActive(false);
        congratulationoffset.transform.localPosition = GameSceneRemberPosition.congratulationoffset_pos - new Vector3(3000, 0, 0);
        nextgoal_label.text = (Progressive_CurrentLevel_NeedScore + 100).ToString();
        highScoreJudge();
    }
    /// <summary>
    /// Only in Progressive mode, stores the current goal as RollerBestScore when it beats the
    /// stored value (300 if none) and plays the Challenge_nextGoal animation. Example: with 300
    /// stored, a goal of 400 is saved and a goal of 300 changes nothing. Classic calls have no
    /// effect.
    /// </summary>
    private void UpdateBestScore()
    {
        if (ProgressiveMode)
        {
            if (PlayerPrefs.GetInt("RollerBestScore", 300) < Progressive_CurrentLevel_NeedScore)
            {
                PlayerPrefs.SetInt("RollerBestScore", Progressive_CurrentLevel_NeedScore);
                Progressive_gameover_highScore.GetComponent<Animation>().Play("Challenge_nextGoal");

            }
        }
    }
    /// <summary>
    /// Compares the score with the stored HighScore (0 if none). When the score is higher, the
    /// label shows it and clip 12 plays in both modes, but only Classic stores it and plays the
    /// ClassicMode animation. Otherwise the label shows the stored value.
    /// </summary>
    private void highScoreJudge()
    {
        if (PlayerPrefs.GetInt("HighScore", 0) < Score_Current)
        {
            if (ClassicMode)
            {
                 scoreBoard_newHighScore.GetComponent<Animation>().Play("ClassicMode");
            }
            ScoreBoard_alltimehighscore.text = Score_Current.ToString();
            if (ClassicMode)
            {
                PlayerPrefs.SetInt("HighScore", Score_Current);
            }
            
            if (loading_Script.SoundOn)
            {
                Play_Once = false;
                if (!Play_Once)
                {
                    MyAudio.PlayOneShot(clips[12]); Play_Once = true;
                }
            }
        }
        else { ScoreBoard_alltimehighscore.text = PlayerPrefs.GetInt("HighScore", 0).ToString(); }

    }
    /// <summary>
    /// Adds the score to the history with a day/month/year string. Day and month are zero-padded to
    /// two digits, so day 5 becomes 05, and the year keeps only its last two digits because its
    /// first two are removed.
    /// </summary>
    private void saveDate()
    {
        string day;
        if (System.DateTime.Now.Day <= 9)
        {
            day = "0" + System.DateTime.Now.Day.ToString();
        }
        else {
            day = System.DateTime.Now.Day.ToString();
        }
        string month;
        if (System.DateTime.Now.Month <= 9)
        {
            month = "0" + System.DateTime.Now.Month.ToString();
        }
        else { month = System.DateTime.Now.Month.ToString(); }


        string year = System.DateTime.Now.Year.ToString().Remove(0, 2);

        string date = day + "/" + month + "/" + year;
        GameDate.saveHistoryScore(Score_Current, date);
    }
    #endregion
}
