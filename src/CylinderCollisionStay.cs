/*
 * Pushes any object tagged Player sideways when it first touches one of two cylinders. The push is
 * along negative x for the cylinder named Cylinder_left and positive x otherwise.
 */
using UnityEngine;

public class CylinderCollisionStay : MonoBehaviour {
	/// <summary>
	/// Remains false, so the object pushes right, when the name matches neither cylinder.
	/// </summary>
	private bool left;
	private void Awake(){
		if (transform.name.CompareTo ("Cylinder_left") == 0) {
			left = true;
			return;
		}
		if (transform.name.CompareTo ("Cylinder_right") == 0) {
			left = false;
			return;
		} 
	}
	void OnCollisionEnter(Collision collision){
		if (collision.transform.tag.CompareTo ("Player") == 0) {
			if (left) {
				collision.transform.GetComponent<Rigidbody> ().AddForce (-2, 0, 0);
			} else {
				collision.transform.GetComponent<Rigidbody> ().AddForce (2, 0, 0);
			}
		}
	}
}
