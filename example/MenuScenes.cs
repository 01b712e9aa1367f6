// The scenes "Loading" and "MainScene", built from the project's own components and laid out as
// the editor would have them: the loading panel on screen, every other NGUI panel at x = 3000.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// Holds the ball behaviour type that GameScene puts on the RollerBall prefab. It is null until
    /// Register runs.
    /// </summary>
    static Type ballScript;

    public static void Register(string ball)
    {
        // The name is looked up in the assembly that holds Global_Script. For an unknown name
        // GetType returns null and the ?? falls back, so "--ball Foo" builds the ball with
        // Ball_ControleNew.
        ballScript = typeof(Global_Script).Assembly.GetType(ball) ?? typeof(Ball_ControleNew);
        // Each builder is registered under its scene name; Program loads "Loading" first.
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene("MainScene", MainScene);
        Engine.RegisterScene("GameScene", GameScene);
        Engine.RegisterScene("Spiral Game", SpiralGame);
    }

    static void Loading()
    {
        Text("loadingProcessTxt", Ui("Canvas", null, 0, 0), 0, -300, "Loading...");
        Obj("LoadingScene", null, 0, 0, 0, typeof(LoadingScene));
        Wire();
    }

    static void MainScene()
    {
        // The loading background and label sit at the centre of the NGUI root. The menu, setting,
        // choose and leaderboard widgets are placed around x = Off, beyond InView's 1500 limit.
        GameObject root = Obj("UI Root", null, 0, 0, 0, typeof(RemberPosition), typeof(loading_Script));
        Widget("loading_bg", root, 0, 0);
        Label("loading_label", root, 0, -300, "Loading...");

        Widget("MainScene_bg", root, Off, 0);
        Widget("MainScene_title", root, Off, 250);
        Widget("MainScene_classicbtn", root, Off, 100, typeof(Classicbtn_Script));
        Widget("MainScene_progressivebtn", root, Off, 0, typeof(Progressivebtn_Script));
        Widget("MainScene_settingbtn", root, Off - 150, -150, typeof(SettingBtn_Script));
        Widget("MainScene_paimingbtn", root, Off - 50, -150, typeof(PaimingBtn_Script));
        Widget("MainScene_ratebtn", root, Off + 50, -150, typeof(RateBtn_Script));
        Widget("MainScene_moregamebtn", root, Off + 150, -150, typeof(MoregameBtn_Script));

        Widget("SettingScene_bg", root, Off, 0);
        Widget("SettingScene_blackbg", root, Off, 0);
        Widget("SettingScene_backbtn", root, Off - 180, 330, typeof(SettingScene_backbtn));
        Toggles(root, "SettingScene_", new[] { typeof(Sound_onbtn), typeof(Gravity_onbtn), typeof(Trail_onbtn) },
            new[] { typeof(Sound_offbtn), typeof(Gravity_offbtn), typeof(Trail_offbtn) });

        Widget("ChooseScene_bg", root, Off, 0);
        Widget("ChooseScene_playbtn", root, Off, -250, typeof(ChooseScene_playbtn_Script));
        Widget("ChooseScene_backbtn", root, Off - 180, 330, typeof(ChooseScene_backbtn_Script));
        // The level picker's camera, off until a mode is chosen, with the carousel it drags over.
        GameObject chooser = Inactive(Obj("Camera_choose", null, 0, 0, 0, typeof(Camera)));
        Obj("Cam_draggable", chooser, 0, 0, 0, typeof(Camera), typeof(UIDraggableCamera));
        // Items 1 to 5 sit at x = -600, -300, 0, 300 and 600 under the inactive chooser camera.
        // Each holds a SceneN widget with an ItemClick_Script.
        for (int i = 1; i <= 5; i++) Widget("Scene" + i, Obj("Item" + i, chooser, 300 * (i - 3), 0, 0), 0, 0, typeof(ItemClick_Script));

        GameObject board = Widget("Paiming_offset1", root, Off, 50);
        for (int i = 0; i < 8; i++)
        {
            // Eight rows, 60 apart from y = 210 down to -210, are named score_label0..7 and
            // date_label0..7 so that All can read them back in row order.
            Label("score_label" + i, board, -80, 210 - 60 * i);
            Label("date_label" + i, board, 80, 210 - 60 * i);
        }
        GameObject bar = Widget("Paiming_offset2", root, Off, -330);
        Widget("Paiming_backbtn", bar, -150, 0, typeof(Paiming_back));
        Widget("Paiming_classicbtn", bar, 0, 0, typeof(Classic_Leaderboard_Btn));
        Widget("Paiming_progressivebtn", bar, 150, 0, typeof(Progressive_Leaderboard_Btn));

        // The quit panel is uGUI; its Yes and No buttons call QuitPnl's handlers on QuitCanvas.
        GameObject quit = Ui("QuitCanvas", null, 0, 0, typeof(QuitPnl));
        GameObject panel = Inactive(Ui("quitPnl", quit, 0, 0, typeof(Image)));
        Ui("quitYesBtn", panel, -100, -100, typeof(Image), typeof(Button));
        Ui("quitNoBtn", panel, 100, -100, typeof(Image), typeof(Button));
        // quitPnlBlock is a child of QuitCanvas, not of the inactive quitPnl. It sits at x =
        // -1600, just past the 1500 in-view limit.
        Ui("quitPnlBlock", quit, -1600, 0, typeof(Image));

        // BackMusic becomes a prefab tagged BackMusic, with a clip named backmusic on its
        // AudioSource; loading_Script receives this object below.
        GameObject music = Engine.Prefab(Obj("BackMusic", null, 0, 0, 0, typeof(AudioSource), typeof(SoundPlay_Control)));
        music.tag = "BackMusic";
        music.GetComponent<AudioSource>().clip = new AudioClip("backmusic");

        // Wire runs before the references set by hand below, which override anything it placed in
        // those fields. The chooser camera and the back button go to the play button and to all
        // five item scripts.
        Wire();
        GameObject backbtn = Named("ChooseScene_backbtn");
        root.GetComponent<loading_Script>().backmusic_Obj = music;
        root.GetComponent<loading_Script>().choose_cam = chooser;
        Get<ChooseScene_playbtn_Script>("ChooseScene_playbtn").cam_choose = chooser;
        Get<ChooseScene_playbtn_Script>("ChooseScene_playbtn").ChooseScene_backbtn_pos = backbtn;
        for (int i = 1; i <= 5; i++)
        {
            Get<ItemClick_Script>("Scene" + i).cam_choose = chooser;
            Get<ItemClick_Script>("Scene" + i).ChooseScene_backbtn_pos = backbtn;
        }
        Get<PaimingBtn_Script>("MainScene_paimingbtn").score_label = All<UILabel>("score_label", 8);
        Get<PaimingBtn_Script>("MainScene_paimingbtn").date_label = All<UILabel>("date_label", 8);
    }
}
