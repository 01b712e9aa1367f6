// The scene "GameScene": the roller-ball table (the objects the ball scripts find by name, the
// hole triggers, walls and bumpers), the NGUI panels at x = 3000, the uGUI revive panel and the
// prefabs that Global_Script spawns.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// GameScene builds in a fixed order: the table objects, the Global holder, the NGUI and uGUI
    /// panels, and the ball prefab, then Wire, and only after Wire the arrays and references set by
    /// hand. Wire skips fields that already hold a value, and the assignments after it replace
    /// whatever it put in the same fields.
    /// </summary>
    static void GameScene()
    {
        GameObject camera = Obj("MainCamera", null, 0, 1.8f, -4.1f, typeof(Camera), typeof(Animation), typeof(EnableCameraDepthInForward));
        camera.tag = "MainCamera";
        // The camera is tagged "MainCamera" and pitched 25 degrees about x, looking along the
        // board from z = -4.1.
        camera.transform.localRotation = Quaternion.Euler(25, 0, 0);
        Obj("BackGround", null, 0, 2, 6, typeof(BeijingScale_Change));

        // The six SceneMat materials go on the Board renderer and later into judge.SceneMat, so
        // the board and the judge script hold the same material instances.
        Material[] sceneMats = Materials("SceneMat", 6);
        Material star = new Material("star");
        Build.Renderer<Renderer>(Obj("Board", null, 0, 0.9f, 0, typeof(Collider)), sceneMats);
        Build.Renderer<Renderer>(Obj("Star", null, 0, 1, 2.5f), star);
        Obj("Plane", null, 0, 0, 0, typeof(Collider));
        Obj("xiepo", null, 0, 0.9f, -0.2f, typeof(Collider)).transform.localRotation = Quaternion.Euler(-20, 0, 0);
        Obj("passbox", null, 0, 1, -0.5f);
        Obj("InitPoint_Zero", null, 0, 1, -3);
        Obj("InitPoint_Left", null, -0.3f, 1, -3);
        Obj("InitPoint_Right", null, 0.3f, 1, -3);
        Obj("left", null, -0.6f, 1, -1.5f, typeof(Collider));
        Obj("right", null, 0.6f, 1, -1.5f, typeof(Collider));
        Obj("Cylinder_left", null, -0.4f, 1, 1, typeof(Collider), typeof(CylinderCollisionStay));
        Obj("Cylinder_right", null, 0.4f, 1, 1, typeof(Collider), typeof(CylinderCollisionStay));
        Obj("RoadTrigger_left", null, -0.5f, 1, 0.5f, typeof(Collider), typeof(RoadTrigger));
        Obj("RoadTrigger_right", null, 0.5f, 1, 0.5f, typeof(Collider), typeof(RoadTrigger));
        // The eight hole scripts, in order. Each hole object is named after its script type with
        // "_Script" removed, so ScoreTriggerLeft_100_Script gives ScoreTriggerLeft_100, and a
        // script field of that name can be filled by Wire.
        Type[] holes = { typeof(ScoreTriggerLeft_100_Script), typeof(ScoreTriggerRight_100_Script), typeof(ScoreTriggerCenter_50_Script),
            typeof(ScoreTriggerCenter_40_Script), typeof(ScoreTriggerCenter_30_Script), typeof(ScoreTriggerCenter_20_Script),
            typeof(ScoreTriggerCenter_10_Script), typeof(ScoreTriggerCenter_guaijiao_Script) };
        // Positions traced: i = 0 gives x = -0.45, z = 2.2; i = 1 gives x = 0.45, z = 2.2; i = 2
        // to 6 give x = 0 and z from 2.4 down to 0.8 in steps of 0.4; i = 7 gives x = 0.45, z =
        // 0.4.
        for (int i = 0; i < holes.Length; i++)
            Obj(holes[i].Name.Replace("_Script", ""), null, i < 2 ? 0.9f * i - 0.45f : i == 7 ? 0.45f : 0, 1, i < 2 ? 2.2f : 3.2f - 0.4f * i, typeof(Collider), holes[i]);
        // The score board's digit meshes: score, ball count and multiplier.
        Material[] titleMats = Materials("title_mat", 8);
        // Eight titles, 0.2 apart from x = -0.7 to 0.7, each with its own title_mat material. The
        // same array goes to game.title_mat, so Global_Script holds the instances these renderers
        // use.
        for (int i = 0; i < 8; i++) Build.Renderer<Renderer>(Obj("Title" + i, null, -0.7f + 0.2f * i, 1.6f, 3.5f), titleMats[i]);

        // Global_Script and SceneTextureJudge_Script are read back from this object after Wire to
        // receive their arrays.
        GameObject global = Obj("Global", null, 0, 0, 0, typeof(AudioSource), typeof(GameSceneRemberPosition), typeof(SceneTextureJudge_Script), typeof(Global_Script));

        GameObject root = Obj("UI Root", null, 0, 0, 0);
        // pause_btn is the only pause widget placed inside the screen. The rest of the pause panel
        // sits at x = Off, past the 1500 limit of Program.InView, so it counts as out of view
        // there.
        Widget("pause_btn", root, 200, 350, typeof(pausebtn_Script));
        Widget("pause_bg", root, Off, 0);
        Widget("pause_blackbg", root, Off, 0);
        // Each row's on and off buttons share one spot, and each button's GameObject fields point
        // at its partner. The trail scripts go in the row that Toggles names "handling".
        Toggles(root, "pause_", new[] { typeof(pause_soundonbtn), typeof(pause_gravityonbtn), typeof(pause_trailonbtn) },
            new[] { typeof(pause_soundoffbtn), typeof(pause_gravityoffbtn), typeof(pause_trailoffbtn) });
        Widget("pause_continuebtn", root, Off, -220, typeof(pause_continuebtn));
        Widget("pause_menubtn", root, Off, -320, typeof(pause_menubtn));

        // The score board, next-goal and game-over panels each hang their labels and buttons under
        // one offset widget at x = Off. Moving that offset alone moves the whole panel, since
        // children are placed relative to it.
        GameObject board = Widget("scoreboardoffset", root, Off, 0);
        Label("ScoreBoard_yourscore", board, 0, 100);
        Label("ScoreBoard_alltimehighscore", board, 0, 0);
        Widget("scoreBoard_newHighScore", board, 150, 0, typeof(Animation));
        Widget("ScoreBoard_continuebtn", board, -100, -200, typeof(ScoreBoardContinuebtn_Script));
        Widget("ScoreBoard_backtomenubtn", board, 100, -200, typeof(ScoreBoardBacktomenubtn_Script));
        GameObject next = Widget("congratulationoffset", root, Off, 0);
        Label("nextgoal_label", next, 0, 50);
        Widget("Progressive_nextGoal_highScore", next, 150, 50, typeof(Animation));
        Widget("Congratulation_continuebtn", next, 0, -200, typeof(Congratulation_continuebtn_Script));
        GameObject over = Widget("gameoveroffset", root, Off, 0);
        Label("yourscore_label", over, 0, 100);
        Label("progressive_alltimehighscore_label", over, 0, 0);
        Widget("Progressive_gameover_highScore", over, 150, 0, typeof(Animation));
        Widget("GameOver_newgamebtn", over, -100, -200, typeof(GameOver_newgamebtn_Script));
        Widget("GameOver_exitbtn", over, 100, -200, typeof(Exitbtn_Script));

        // The challenge target flies in from Move_p1 to Move_p2, then out to Move_p3.
        Obj("Move_p1", root, -2000, 150, 0);
        Obj("Move_p2", root, 0, 150, 0);
        Obj("Move_p3", root, 2000, 150, 0);
        // Animation_goal and both score groups start at x = -2000, the same spot as Move_p1.
        Widget("Animation_goal", root, -2000, 150);
        GameObject three = Obj("Animation_score_three", root, -2000, 150, 0);
        // GoalThree0 to GoalThree2 sit at x = -60, 0 and 60, and GoalFour0 to GoalFour3 at -90,
        // -30, 30 and 90, so each digit row is centred on its group. All reads them back by these
        // names.
        for (int i = 0; i < 3; i++) Widget("GoalThree" + i, three, 60 * i - 60, -80);
        GameObject four = Obj("Animation_score_four", root, -2000, 150, 0);
        for (int i = 0; i < 4; i++) Widget("GoalFour" + i, four, 60 * i - 90, -80);

        // The revive panel is uGUI; its buttons call Global_Script's handlers on Global.
        GameObject revive = Inactive(Ui("revivePnl", Ui("ReviveCanvas", null, 0, 0, typeof(ReviveUIController)), 0, 0, typeof(Image)));
        Ui("cdImg", revive, 0, 50, typeof(Image));
        // cdTxt starts with "5". cdImg, cdTxt and both buttons are children of the inactive
        // revivePnl, so they are not active in hierarchy until that panel is activated.
        Text("cdTxt", revive, 0, 50, "5");
        Ui("reviveVideoBtn", revive, 0, -100, typeof(Image), typeof(Button));
        Ui("reviveGiveUpBtn", revive, 0, -200, typeof(Image), typeof(Button));

        // ballScript is the type chosen in Register from the --ball argument, so the prefab's ball
        // behaviour depends on the command line.
        GameObject ball = Engine.Prefab(Obj("RollerBall", null, 0, 0, 0, typeof(Rigidbody), typeof(TrailRenderer), typeof(Collider), ballScript));
        ball.tag = "Player";

        Wire();
        Global_Script game = global.GetComponent<Global_Script>();
        game.RollerBall = ball;
        game.trailmats = Materials("trailmats", 5);
        // Art names the prefabs TwinkleParticle0 to TwinkleParticle4, each at (0, 1, 2). Each then
        // gets its own material of colour (1, 0.85, 0.2), named after the prefab.
        game.TwinkleParticle = Art("TwinkleParticle", 5, n => Engine.Prefab(Obj(n, null, 0, 1, 2, typeof(Twinkle_Script))));
        foreach (GameObject flash in game.TwinkleParticle) Build.Renderer<Renderer>(flash, Colored(flash.name, 1, 0.85f, 0.2f));
        game.JinqiuParticle = Art("JinqiuParticle", 5, n => Engine.Prefab(Obj(n, null, 0, 1, 2, typeof(JInQiuParticle_Controle))));
        game.title_mat = titleMats;
        game.title_tex = Textures("title_tex", 11);
        game.Goal_scoretex = Textures("Goal_scoretex", 10);
        // All finds GoalThree0 to GoalThree2 through Named and takes each one's UITexture, so
        // these names must match the widgets made above.
        game.GoalThree_scoretexs = All<UITexture>("GoalThree", 3);
        game.GoalFour_scoretexs = All<UITexture>("GoalFour", 4);
        game.clips = Clips("clips", 14);
        SceneTextureJudge_Script judge = global.GetComponent<SceneTextureJudge_Script>();
        judge.SceneTexs_01 = Textures("SceneTexs_01_", 6);
        judge.SceneTexs_02 = Textures("SceneTexs_02_", 6);
        judge.SceneTexs_03 = Textures("SceneTexs_03_", 6);
        judge.SceneTexs_04 = Textures("SceneTexs_04_", 6);
        judge.SceneTexs_05 = Textures("SceneTexs_05_", 6);
        judge.SceneMat = sceneMats;
        judge.star = star;
        // judge.pausebtn is the UITexture on the pause_btn widget made above.
        judge.pausebtn = Get<UITexture>("pause_btn");
        judge.pausebtn_tex = Textures("pausebtn_tex", 5);
    }
}
