/*
 * When any collider leaves this trigger, it writes 1 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerLeft_100_Script : MonoBehaviour {
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 1;
	}
}
