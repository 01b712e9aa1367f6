/*
 * When any collider leaves this trigger, it writes 5 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerCenter_30_Script : MonoBehaviour {
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 5;
	}
}
