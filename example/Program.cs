// The start: registers the four scenes, starts at "Loading" and passes a player's input in as
// typed commands, one a line, from standard input. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        // With invariant culture on this thread and as the default for new ones, float parsing and
        // printing use "." as the decimal separator whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The ball script name is the word after "--ball". If the flag is missing or is the last
        // word, Register gets "Ball_ControleNew".
        int ball = Array.IndexOf(args, "--ball");
        Scenes.Register(ball >= 0 && ball + 1 < args.Length ? args[ball + 1] : "Ball_ControleNew");
        Engine.LoadScene("Loading");
        string line;
        // Reads commands until standard input ends or the game asks to quit. Blank lines and lines
        // starting with # are skipped; every other line is echoed after "> " before it runs.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            // Splitting drops empty entries, so extra spaces between words do no harm. A bad
            // number, a missing argument or an unknown key name prints "bad command" and the loop
            // goes on; other exceptions are not caught here.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + e.Message);
            }
        }
        if (Engine.QuitRequested) Console.WriteLine("quit");
    }

    /// <summary>
    /// Stops early once the game asks to quit.
    /// </summary>
    static void Frames(int count) { for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame(); }
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Run(string[] c)
    {
        switch (c[0])
        {
            case "frames": Frames(int.Parse(c[1])); break;
            // Seconds become frames at 50 per second, so "wait 0.2" runs 10 frames and "wait 1.5"
            // runs 75.
            case "wait": Frames((int)Math.Round(F(c[1]) * 50)); break;
            case "click":
                {
                    // click finds only active objects. An active widget that is out of view is
                    // refused; any other active object, widget or not, is sent OnClick, or the
                    // method named by a third word. One frame runs in every case.
                    GameObject target = GameObject.Find(c[1]);
                    string method = c.Length > 2 ? c[2] : "OnClick";
                    if (target == null) Console.WriteLine("no active object " + c[1]);
                    else if (IsWidget(target) && !InView(target)) Console.WriteLine("out of view: " + c[1]);
                    else target.SendMessage(method);
                    Frames(1);
                    break;
                }
            case "key":
                {
                    // The key is held for exactly one frame and released for one more, so scripts
                    // see the press and the release on separate frames.
                    var key = (KeyCode)Enum.Parse(typeof(KeyCode), c[1]);
                    Engine.SetKey(key, true);
                    Frames(1);
                    Engine.SetKey(key, false);
                    Frames(1);
                    break;
                }
            case "swipe":
                {
                    var from = new Vector2(F(c[1]), F(c[2]));
                    var to = new Vector2(F(c[3]), F(c[4]));
                    // The swipe lasts the given seconds (0.1 by default) at 50 frames per second,
                    // with at least one step. With 5 steps, touches go at t = 0, 0.2, ..., 1:
                    // Began first, Ended last, Moved between. The touch is then cleared with null.
                    int steps = Math.Max(1, (int)Math.Round((c.Length > 5 ? F(c[5]) : 0.1f) * 50));
                    for (int i = 0; i <= steps; i++)
                    {
                        float t = (float)i / steps;
                        Engine.SetTouch(new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t),
                            i == 0 ? TouchPhase.Began : i == steps ? TouchPhase.Ended : TouchPhase.Moved);
                        Frames(1);
                    }
                    Engine.SetTouch(null, TouchPhase.Ended);
                    Frames(1);
                    break;
                }
            // Sets the tilt without running a frame.
            case "tilt": Engine.SetTilt(F(c[1])); break;
            case "trigger":
            case "collide":
                {
                    // Both objects may be inactive. collide sends OnCollisionEnter. trigger needs
                    // a fourth word: "exit" selects OnTriggerExit, and any other word selects
                    // OnTriggerEnter.
                    GameObject a = Find(c[1]), b = Find(c[2]);
                    if (a == null || b == null) { Console.WriteLine("no object " + (a == null ? c[1] : c[2])); break; }
                    Engine.Contact(a, b, c[0] == "collide" ? "OnCollisionEnter" : c[3] == "exit" ? "OnTriggerExit" : "OnTriggerEnter");
                    Frames(1);
                    break;
                }
            case "move":
                {
                    GameObject target = Find(c[1]);
                    if (target == null) Console.WriteLine("no object " + c[1]);
                    else target.transform.localPosition = new Vector3(F(c[2]), F(c[3]), F(c[4]));
                    break;
                }
            case "reward":
                // Callback_RewardAd is sent only when an active object named Nativebridge exists;
                // a frame runs either way.
                GameObject.Find("Nativebridge")?.SendMessage("Callback_RewardAd");
                Frames(1);
                break;
            case "show":
                {
                    GameObject target = Find(c[1]);
                    Console.WriteLine(target == null ? "no object " + c[1] : Show(target));
                    break;
                }
            case "screen":
                // Lists every widget that InView accepts, with its label or text in quotes when it
                // has one.
                foreach (GameObject o in Engine.Objects().Where(InView))
                    Console.WriteLine("  " + o.name + (Words(o) == null ? "" : " \"" + Words(o) + "\""));
                break;
            case "prefs":
                foreach (var p in Engine.SavedPrefs()) Console.WriteLine("  " + p.Key + " = " + p.Value);
                break;
            // Reseeding UnityEngine.Random makes later random draws repeat from run to run.
            case "seed": UnityEngine.Random.InitState(int.Parse(c[1])); break;
            // Environment.Exit ends the process at once with code 0, so the "quit" line after the
            // loop is not printed for this command.
            case "quit": Environment.Exit(0); break;
            default: Console.WriteLine("unknown command " + c[0]); break;
        }
    }

    /// <summary>Active objects first, then any of that name.</summary>
    static GameObject Find(string name)
    {
        // The fallback searches all objects, inactive ones too, by exact name.
        return GameObject.Find(name) ?? Engine.Objects().FirstOrDefault(o => o.name == name);
    }

    /// <summary>
    /// A widget is anything carrying an NGUI UIWidget or a uGUI Graphic.
    /// </summary>
    static bool IsWidget(GameObject o) { return o.GetComponent<UIWidget>() != null || o.GetComponent<Graphic>() != null; }

    /// <summary>A widget is in view when it is active and lies within 1500 of the screen's centre.</summary>
    static bool InView(GameObject o)
    {
        if (!IsWidget(o) || !o.activeInHierarchy) return false;
        Vector3 at = Vector3.zero;
        // The position is the sum of local positions up the parent chain, ignoring rotation and
        // scale. pause_bg at Off under a root at 0 gives x = 3000, which is out of view; a child
        // at x = 150 under an offset at 3000 gives 3150.
        for (Transform t = o.transform; t != null; t = t.parent) at = at + t.localPosition;
        return Math.Abs(at.x) <= 1500 && Math.Abs(at.y) <= 1500;
    }

    static string Words(GameObject o)
    {
        // Takes the UILabel text first, then the uGUI Text, and null when the object has neither.
        return o.GetComponent<UILabel>()?.text ?? o.GetComponent<Text>()?.text;
    }

    static string Show(GameObject o)
    {
        var parts = new System.Collections.Generic.List<string> { "active " + o.activeSelf, "at " + o.transform.localPosition };
        if (o.transform.parent != null) parts.Add("under " + o.transform.parent.name);
        // A turn is reported only when w is below 0.99999, which leaves out the identity rotation
        // and near-zero turns.
        if (o.transform.localRotation.w < 0.99999f) parts.Add("turned " + o.transform.localRotation.eulerAngles);
        if (IsWidget(o)) parts.Add(InView(o) ? "in view" : "out of view");
        if (o.transform.localScale != Vector3.one) parts.Add("scale " + o.transform.localScale);
        if (Words(o) != null) parts.Add("text \"" + Words(o) + "\"");
        // The texture name is printed only when a UITexture has a mainTexture.
        if (o.GetComponent<UITexture>()?.mainTexture != null) parts.Add("texture " + o.GetComponent<UITexture>().mainTexture.name);
        Image image = o.GetComponent<Image>();
        if (image != null) parts.Add("sprite " + (image.sprite == null ? "none" : image.sprite.name) + ", fill " + image.fillAmount + ", colour " + image.color);
        UnityEngine.Renderer renderer = o.GetComponent<UnityEngine.Renderer>();
        if (renderer != null)
            parts.Add("materials [" + string.Join("; ", renderer.materials.Select(m => m == null ? "none" : m.name + " " +
                (m.mainTexture == null ? "" : m.mainTexture.name + " ") + m.color)) + "]" + (renderer.enabled ? "" : " disabled"));
        if (o.GetComponent<Rigidbody>() != null) parts.Add("velocity " + o.GetComponent<Rigidbody>().velocity);
        Animation animation = o.GetComponent<Animation>();
        if (animation != null) parts.Add("animation " + (animation.clipName ?? "none") + (animation.isPlaying ? " playing" : " stopped"));
        if (o.GetComponent<Animator>() != null) parts.Add("triggers [" + string.Join(", ", o.GetComponent<Animator>().triggers) + "]");
        if (o.GetComponent<Camera>() != null) parts.Add("depth " + o.GetComponent<Camera>().depthTextureMode);
        foreach (AudioSource source in o.GetComponents<AudioSource>())
            parts.Add("sound " + (source.clip == null ? "none" : source.clip.name) + (source.isPlaying ? " playing" : " stopped") + (source.mute ? " muted" : ""));
        SmokePlume plume = o.GetComponent<SmokePlume>();
        if (plume != null) parts.Add("trail " + plume.TrailData.TrailMaterial?.name + " force " + plume.ConstantForce + " random " + plume.RandomForceScale);
        return o.name + ": " + string.Join("; ", parts);
    }
}
