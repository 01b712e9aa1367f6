/*
 * Closes the leaderboard and returns to the main screen, either from a click or from Escape
 * pressed while the leaderboard is open. Both paths move the two leaderboard panels back to their
 * saved positions and swap the shared screen flags.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Paiming_back : MonoBehaviour {

    public GameObject Paiming_offset1, Paiming_offset2;
    void OnClick()
    {
        Nativebridge.Instance.ReportAnalytics("Button", new EventParams("buttton", "paiming-back", "0", "paimingView"));
        loading_Script.CurrentScene_paimingscene = false;
        loading_Script.CurrentScene_mainscene = true;

        Paiming_offset1.transform.localPosition = RemberPosition.Paiming_offset1_pos;
        Paiming_offset2.transform.localPosition = RemberPosition.Paiming_offset2_pos;
    }

	
	void Update()
	{
        if (Input.GetKeyUp(KeyCode.Escape))
		{
            // This flag check means Escape does nothing in this script unless the leaderboard is
            // the current screen.
            if(loading_Script.CurrentScene_paimingscene){
               
                Debug.Log("1");
                Paiming_offset1.transform.localPosition = RemberPosition.Paiming_offset1_pos;
                Paiming_offset2.transform.localPosition = RemberPosition.Paiming_offset2_pos;

                loading_Script.CurrentScene_paimingscene = false;
                loading_Script.CurrentScene_mainscene = true;
                
            }

		}
	
	}

}
