/*
 * Destroys any object tagged Blocks or Coins as soon as it leaves this object's trigger volume;
 * other tags are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DestroyByBoundary : MonoBehaviour {
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Blocks" || other.gameObject.tag == "Coins") 
		{	
			Destroy(other.gameObject);
		}
	}

}
