/*
 * When any collider leaves this trigger, it writes 4 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerCenter_40_Script : MonoBehaviour {
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 4;
	}
}
