/*
 * Escape toggles a quit-confirm panel, but only while the static
 * loading_Script.CurrentScene_mainscene flag is true. Opening the panel hides the banner, shows
 * the rect ad and moves quitPnlBlock 1500 units right; closing it (by Escape or the No button)
 * reverses all three. Every open must be paired with exactly one close to keep the block's
 * position consistent.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitPnl : MonoBehaviour
{
    public static QuitPnl Instance;

    public Image quitPnl;
    public Transform quitPnlBlock;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("I am quiting");

            OnEscapeClick();
        }
    }

    public void OnEscapeClick()
    {
        if (!loading_Script.CurrentScene_mainscene)
        {
            return;
        }
        if (!quitPnl.gameObject.activeSelf)
        {
            quitPnl.gameObject.SetActive(true);

            Nativebridge.Instance.ShowBanner(false); //不展示横幅广告--避免影响游戏UI交互和界面遮挡
            Nativebridge.Instance.ShowRectAd(true); //展示插画广告

            // For example, a block at x = -1500 lands at 0 when the panel opens and returns to
            // -1500 on close.
            quitPnlBlock.localPosition += new Vector3(1500, 0, 0);
        }
        else
        {
            quitPnl.gameObject.SetActive(false);

            Nativebridge.Instance.ShowBanner(true); 
            Nativebridge.Instance.ShowRectAd(false);
            quitPnlBlock.localPosition += new Vector3(-1500, 0, 0);
        }
    }


    public void OnQuitYesBtnClick()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
    public void OnQuitNoBtnClick()
    {
        quitPnl.gameObject.SetActive(false);

        Nativebridge.Instance.ShowBanner(true);
        Nativebridge.Instance.ShowRectAd(false);

        // This assumes the panel was opened. Calling it while closed would move the block a
        // further 1500 left.
        quitPnlBlock.localPosition += new Vector3(-1500, 0, 0);

    }


}
