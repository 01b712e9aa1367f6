/*
 * When any collider leaves this trigger, it writes 2 to the shared hole index.
 */
using UnityEngine;

public class ScoreTriggerRight_100_Script : MonoBehaviour {
	void OnTriggerExit(Collider other) {
		Global_Script.HoleGetIn_Index = 2;
	}
}
