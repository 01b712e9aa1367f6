/*
 * Holds references to the revive panel, its countdown image and its text, reachable through the
 * static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveUIController : MonoBehaviour
{

public static ReviveUIController instance;

    public Image revivePnl;

    public Image cdImg;
    public Text cdTxt;

    void Awake()
    {
        instance = this;
    }
}
