/*
 * Pulses the renderer's material colour between its original colour and clear. Only one fade flag
 * is true at a time: fading in ends once red exceeds 0.95, fading out ends once red drops below
 * 0.5, and each then swaps to the other. Because the swaps test red alone, a start colour with red
 * at or below 0.95 never leaves the fade-in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Twinkle_Script : MonoBehaviour {

	private Color StartColor;

	private bool flag_FadeToNoColor;
	private bool flag_FadeToColor;

	// Use this for initialization
	void Start () {
		StartColor = transform.GetComponent<Renderer> ().material.color;
		flag_FadeToNoColor = false;
		flag_FadeToColor = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (flag_FadeToNoColor) {		
			FadeToNoColor ();		
		}

		if (flag_FadeToColor) {		
			FadeToColor ();		
		}
	}

	void FadeToNoColor(){	
		// Lerp by deltaTime times a rate covers that fraction of the remaining gap each frame: at
		// 60 fps, 0.0167 * 1.2 ≈ 0.02, so 2% per frame.
		transform.GetComponent<Renderer> ().material.color = Color.Lerp (transform.GetComponent<Renderer> ().material.color, Color.clear, Time.deltaTime * 1.2f);
		if (transform.GetComponent<Renderer> ().material.color.r < 0.5f) {			
			flag_FadeToNoColor = false;
			flag_FadeToColor = true;
		}
		 Debug.Log ("1");
	}
	void FadeToColor(){		
		transform.GetComponent<Renderer> ().material.color = Color.Lerp (transform.GetComponent<Renderer> ().material.color, StartColor, Time.deltaTime * 2.5f);
		if (transform.GetComponent<Renderer> ().material.color.r > 0.95f) {			
			flag_FadeToColor = false;
			flag_FadeToNoColor = true;
		}
		 Debug.Log ("2");
	}


}
