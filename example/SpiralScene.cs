// The scene "Spiral Game": the tower of three recycled segments, the ball, the uGUI canvas with
// its shop panels resting at y = 2000, four colour themes and four skins of blank art, and the
// prefabs that the game spawns.
using System;
using UnityEngine;
using UnityEngine.UI;
using PigeonCoopToolkit.Effects.Trails;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// Four theme colours; Themed gives material i the colour at index i.
    /// </summary>
    static readonly Color[] themes = { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.8f, 0.4f), new Color(0.3f, 0.5f, 0.9f), new Color(0.9f, 0.8f, 0.3f) };

    /// <summary>
    /// Makes one material per theme, named prefix0 to prefix3, and colours each one.
    /// Themed("helixMaterials")[1] gets (0.3, 0.8, 0.4).
    /// </summary>
    static Material[] Themed(string prefix)
    {
        Material[] materials = Materials(prefix, themes.Length);
        for (int i = 0; i < themes.Length; i++) materials[i].color = themes[i];
        return materials;
    }

    static void SpiralGame()
    {
        Obj("MainCamera", null, 0, 1, -5, typeof(Camera)).tag = "MainCamera";
        GameObject manager = Obj("GameManager", null, 0, 0, 0, typeof(GameManager), typeof(ColorController));
        // Two AudioSources on one object. AudioManager.audioSources is filled from GetComponents
        // below, so both of them end up there.
        GameObject audio = Obj("AudioManager", null, 0, 0, 0, typeof(AudioSource), typeof(AudioSource), typeof(AudioManager));
        Build.Renderer<Renderer>(Obj("backGround", null, 0, 0, 10), new Material("backGround"));

        GameObject tower = Obj("Spiral", null, 0, 0, 0, typeof(SpiralUp));
        for (int i = 1; i <= 3; i++)
        {
            // Segments cylinder01 to cylinder03 stack downward 4 apart (y = 0, -4, -8), matching
            // objectHeight 4, and objectNumber gives each its index from 1 to 3.
            GameObject segment = Obj("cylinder0" + i, tower, 0, -4 * (i - 1), 0, typeof(SpiralRecycle));
            segment.GetComponent<SpiralRecycle>().objectHeight = 4;
            segment.GetComponent<SpiralRecycle>().objectNumber = i;
            Build.Renderer<Renderer>(segment, Materials("cylinder0" + i + "_", 3));
            // Each segment gets two helix children with renderers but an empty material list, at y
            // = 0 and -2, and a ScoreGameObject collider at y = -1.
            Build.Renderer<Renderer>(Obj("helix" + i, segment, 0, 0, 0));
            Build.Renderer<Renderer>(Obj("helix" + i + "01", segment, 0, -2, 0));
            Obj("ScoreGameObject", segment, 0, -1, 0.3f, typeof(Collider));
        }
        Obj("BounceQuad", null, 0, 0, 0.3f, typeof(Collider));
        Obj("Boundary", null, 0, 0, 0, typeof(Collider), typeof(DestroyByBoundary));
        Obj("blocksTf", null, 0, -1, 0.3f);
        Obj("coinsTf", null, 0, -1.5f, 0.3f);

        // GameData comes before GameController: a block hit saves the coins and best before the
        // game over deactivates the ball.
        GameObject sphere = Obj("Sphere", null, 0, 0.12f, 0.3f, typeof(Rigidbody), typeof(Collider), typeof(SmokePlume),
            typeof(GameData), typeof(GameController), typeof(SphereMovement), typeof(TrailController));
        // The sphere's renderer gets an empty material list.
        Build.Renderer<Renderer>(sphere);
        Obj("ParticleTrail", sphere, 0, 0, 0, typeof(ParticleTrail));
        SphereMovement movement = sphere.GetComponent<SphereMovement>();
        movement.bounceForce = 60;
        movement.jumpForce = 150;
        movement.jumpGravityY = -6;

        // The canvas; its buttons call UIController's handlers on UIController, the start button
        // GameController.OnStartButtonClick on Sphere.
        GameObject canvas = Ui("UIController", null, 0, 0, typeof(UIController), typeof(FPSCounter));
        Text("spiralText", canvas, 0, 250, "SPIRAL");
        Ui("StartButton", Ui("startPnl", canvas, 0, 0, typeof(Image)), 0, -100, typeof(Image), typeof(Button));
        // gameOverImage and, below, both shop panels start at y = 2000 on the canvas. That is past
        // InView's 1500 limit, so they report out of view while they stay there.
        GameObject over = Ui("gameOverImage", canvas, 0, 2000, typeof(Image), typeof(Animator));
        Text("newScoreText", over, 0, 100);
        Text("bestScoreText", over, 0, 0);
        Ui("RestartButton", over, -100, -200, typeof(Image), typeof(Button));
        Ui("RollerBallButton", over, 100, -200, typeof(Image), typeof(Button));
        Ui("fogImage", canvas, 0, -300, typeof(Image));
        Ui("gameFogImage", canvas, 0, 300, typeof(Image));
        Text("currentNewScoreText", canvas, 0, 300);
        Text("coinsNumberText", canvas, 180, 360);
        // rewardCoinsText starts with "+50".
        Text("rewardCoinsText", canvas, 180, 320, "+50");
        Text("fpsCounterTxt", canvas, -180, -360);
        Ui("soundButton", canvas, -180, 360, typeof(Image), typeof(Button));
        foreach (string shop in new[] { "sphere", "cylinder" })
        {
            GameObject panel = Ui(shop + "SelectionImage", canvas, 0, 2000, typeof(Image), typeof(Animator));
            Ui(shop + "BackButton", panel, 0, -300, typeof(Image), typeof(Button));
            for (int i = 0; i < 4; i++)
            {
                // Each shop has four buttons at x = -150, -50, 50 and 150: Sphere0 to Sphere3 with
                // SphereSelectionPanel, or CylinderBtn0 to CylinderBtn3 with
                // CylinderSelectionPanel. Each button holds a Selected image and a Lock image, and
                // All reads these back by name below.
                GameObject button = Ui((shop == "sphere" ? "Sphere" : "CylinderBtn") + i, panel, 100 * i - 150, 0, typeof(Image), typeof(Button),
                    shop == "sphere" ? typeof(SphereSelectionPanel) : typeof(CylinderSelectionPanel));
                Ui(shop + "Selected" + i, button, 0, 40, typeof(Image));
                Ui(shop + "Lock" + i, button, 0, 0, typeof(Image));
            }
        }

        // Blocks and Coins become prefabs tagged with their own names. ColorController and
        // GameManager both receive these same two prefabs below.
        GameObject block = Engine.Prefab(Obj("Blocks", null, 0, 0, 0, typeof(Collider)));
        GameObject coin = Engine.Prefab(Obj("Coins", null, 0, 0, 0, typeof(Collider)));
        block.tag = "Blocks";
        coin.tag = "Coins";
        Build.Renderer<Renderer>(block);
        Build.Renderer<Renderer>(coin);

        // Wire fills fields by name first. The assignments below then set the arrays, prefabs and
        // segment references, overriding anything Wire placed in those fields.
        Wire();
        ColorController colors = manager.GetComponent<ColorController>();
        colors.cylinder1 = Named("cylinder01");
        colors.cylinder2 = Named("cylinder02");
        colors.cylinder3 = Named("cylinder03");
        colors.blocksPref = block;
        colors.coinsPref = coin;
        colors.sphereMaterials = Materials("sphereMaterials", 4);
        colors.trailMaterials = Materials("trailMaterials", 4);
        colors.cylinderTextures = Textures("cylinderTextures", 16);
        colors.helixMaterials = Themed("helixMaterials");
        colors.blocksMaterials = Themed("blocksMaterials");
        colors.coinsMaterials = Themed("coinsMaterials");
        colors.backGroundMaterials = Themed("backGroundMaterials");
        manager.GetComponent<GameManager>().block = block;
        manager.GetComponent<GameManager>().coin = coin;
        sphere.GetComponent<GameController>().sphereExplosion = Engine.Prefab(Obj("SphereExplosion", null, 0, 0, 0));
        // The array holds both AudioSources added to this object above.
        audio.GetComponent<AudioManager>().audioSources = audio.GetComponents<AudioSource>();
        audio.GetComponent<AudioManager>().audioClips = Clips("audioClips", 11);
        UIController ui = canvas.GetComponent<UIController>();
        // Index 0 is the sprite named sound_off and index 1 the one named sound_on.
        ui.soundSprites = new[] { new Sprite("sound_off"), new Sprite("sound_on") };
        // All reads the Image from sphereSelected0 to sphereSelected3; the next three lines do the
        // same for the lock and cylinder images.
        ui.sphereSelectedImages = All<Image>("sphereSelected", 4);
        ui.sphereLockImages = All<Image>("sphereLock", 4);
        ui.cylinderSelectedImages = All<Image>("cylinderSelected", 4);
        ui.cylinderLockImages = All<Image>("cylinderLock", 4);
    }
}
