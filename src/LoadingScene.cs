/*
 * Initialises the native bridge, then loads the main scene in the background and lets it activate
 * only after a fixed 2.5 second wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadingScene : MonoBehaviour {

    #region 加载进度条
    /// <summary>
    /// 加载进度条
    /// </summary>
    public Text loadingProcessTxt;
    #endregion

    #region 异步对象
    /// <summary>
    /// 异步对象
    /// </summary>
    private AsyncOperation _async;
    #endregion

    #region 绑定场景
    /// <summary>
    /// 绑定场景
    /// </summary>
    private const string SCENE_NAME = "MainScene";
    #endregion

    #region 默认加载时间
    /// <summary>
    /// 默认加载时间
    /// </summary>
    private const float defaultLoadingTime = 2.5f;
    #endregion

    #region 延迟时间
    /// <summary>
    /// 延迟时间
    /// </summary>
    private WaitForSeconds waitDuration;
    #endregion

    void Start()
    {
        Nativebridge.Instance.Init();
        // Built once, so the coroutine reuses the same wait object.
        waitDuration = new WaitForSeconds(defaultLoadingTime);
        StartCoroutine(delayLoadScene(SCENE_NAME));
    }

    IEnumerator delayLoadScene(string sceneName)
    {
        _async = SceneManager.LoadSceneAsync(sceneName);
        // With activation held, the load stops short of switching scenes. The wait starts
        // alongside loading, so the screen shows for at least 2.5 s even when loading finishes
        // sooner.
        _async.allowSceneActivation = false;
        yield return waitDuration;
        _async.allowSceneActivation = true;
    }

    void Update()
    {

    }

    #region 控制Text加载的进度值
    /// <summary>
    /// 控制Text加载的进度值
    /// </summary>
    void ShowProcess()
    {

    }
    #endregion

}
