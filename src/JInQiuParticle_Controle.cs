/*
 * Update starts a new 0.7-second coroutine every frame, and the first one to finish destroys this
 * game object.
 */
using UnityEngine;
using System.Collections;

public class JInQiuParticle_Controle : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		StartCoroutine(Stop(0.7f));
	}

	IEnumerator Stop(float time){
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
}
