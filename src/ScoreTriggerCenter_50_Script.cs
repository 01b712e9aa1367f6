/*
 * When any collider leaves this trigger, it writes 3 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerCenter_50_Script : MonoBehaviour {
	
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 3;
	}
}
