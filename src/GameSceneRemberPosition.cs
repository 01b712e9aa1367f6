/*
 * On Awake, copies the local position of each assigned game-over, congratulation, score board and
 * pause-menu object into a matching static field. Because the fields are static, the values
 * outlive this component and can be read by type name without a reference to it. Each Awake
 * overwrites them, so a reloaded scene stores fresh values. Awake runs before any Start in the
 * same scene, so scripts that read these in their Start see this scene's positions.
 */
using UnityEngine;

public class GameSceneRemberPosition : MonoBehaviour
{
    public GameObject ScoreBoardoffset;
    public static Vector3 ScoreBoardoffset_pos;

    public GameObject congratulationoffset;
    public static Vector3 congratulationoffset_pos;

    public GameObject gameoveroffset;
    public static Vector3 gameoveroffset_pos;

    public GameObject pause_bg;
    public static Vector3 pause_bg_pos;

    public GameObject pause_blackbg;
    public static Vector3 pause_blackbg_pos;

    public GameObject pause_sound;
    public static Vector3 pause_sound_pos;

    public GameObject pause_soundoffbtn;
    public static Vector3 pause_soundoffbtn_pos;

    public GameObject pause_soundonbtn;
    public static Vector3 pause_soundonbtn_pos;

    public GameObject pause_gravity;
    public static Vector3 pause_gravity_pos;

    public GameObject pause_gravityoffbtn;
    public static Vector3 pause_gravityoffbtn_pos;

    public GameObject pause_gravityonbtn;
    public static Vector3 pause_gravityonbtn_pos;

    public GameObject pause_handling;
    public static Vector3 pause_handling_pos;

    public GameObject pause_handlingoffbtn;
    public static Vector3 pause_handlingoffbtn_pos;

    public GameObject pause_handlingonbtn;
    public static Vector3 pause_handlingonbtn_pos;

    public GameObject pause_continuebtn;
    public static Vector3 pause_continuebtn_pos;

    public GameObject pause_menubtn;
    public static Vector3 pause_menubtn_pos;

    void Awake()
    {
        // Every object field must be assigned in the inspector: a null one throws here, and the
        // fields after it keep their old values.
        ScoreBoardoffset_pos = this.ScoreBoardoffset.transform.localPosition;
        congratulationoffset_pos = this.congratulationoffset.transform.localPosition;
        gameoveroffset_pos = this.gameoveroffset.transform.localPosition;

        pause_bg_pos = this.pause_bg.transform.localPosition;
        pause_blackbg_pos = this.pause_blackbg.transform.localPosition;
        pause_sound_pos = this.pause_sound.transform.localPosition;
        pause_soundoffbtn_pos = this.pause_soundoffbtn.transform.localPosition;
        pause_soundonbtn_pos = this.pause_soundonbtn.transform.localPosition;
        pause_gravity_pos = this.pause_gravity.transform.localPosition;
        pause_gravityoffbtn_pos = this.pause_gravityoffbtn.transform.localPosition;
        pause_gravityonbtn_pos = this.pause_gravityonbtn.transform.localPosition;
        pause_handling_pos = this.pause_handling.transform.localPosition;
        pause_handlingoffbtn_pos = this.pause_handlingoffbtn.transform.localPosition;
        pause_handlingonbtn_pos = this.pause_handlingonbtn.transform.localPosition;
        pause_continuebtn_pos = this.pause_continuebtn.transform.localPosition;
        pause_menubtn_pos = this.pause_menubtn.transform.localPosition;
    }
}
