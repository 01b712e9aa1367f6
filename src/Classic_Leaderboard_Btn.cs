/*
 * Click handler that only logs "Show Leaderboard0", since 0 is appended to the text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Classic_Leaderboard_Btn : MonoBehaviour
{
    void OnClick()
    {
        Debug.Log("Show Leaderboard" + 0);
    }
}
