/*
 * Click handler with an empty body; clicking it does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class RateBtn_Script : MonoBehaviour {

    void OnClick()
    {
    }

	   

}
