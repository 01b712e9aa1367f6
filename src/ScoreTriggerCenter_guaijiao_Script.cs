/*
 * When any collider leaves this trigger, it writes 8 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerCenter_guaijiao_Script : MonoBehaviour {
	
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 8;
	}
}
