/*
 * Click handler that only logs "Show Leaderboard1", with 1 appended to the text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Progressive_Leaderboard_Btn : MonoBehaviour
{
    void OnClick()
    {
        Debug.Log("Show Leaderboard" + 1);
    }
}
