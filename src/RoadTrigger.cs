/*
 * When a Player-tagged collider enters, its Rigidbody's x velocity is reversed and scaled by 0.75.
 * For example, x 8 becomes -6, while y and z are unchanged.
 */
using UnityEngine;

public class RoadTrigger : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.CompareTo("Player") == 0)
        {
		other.transform.GetComponent<Rigidbody>().velocity = new Vector3(-other.transform.GetComponent<Rigidbody>().velocity.x * 0.75f, other.transform.GetComponent<Rigidbody>().velocity.y, other.transform.GetComponent<Rigidbody>().velocity.z);
        }
    }

}
