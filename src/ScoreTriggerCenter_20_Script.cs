/*
 * When any collider leaves this trigger, it writes 6 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerCenter_20_Script : MonoBehaviour {
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 6;
	}
}
