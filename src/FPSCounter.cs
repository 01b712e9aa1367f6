/*
 * Shows a frame rate reading on a text label. A coroutine started in Start samples the rate, waits
 * 0.7 seconds and then writes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class FPSCounter : MonoBehaviour {

    #region fps的值
    /// <summary>
    /// fps的值
    /// </summary>
    float fps;
    #endregion

    #region fsp显示的类
    /// <summary>
    /// fsp显示的类
    /// </summary>
    public Text fpsCounterTxt;
    #endregion

    #region 初始化
    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        StartCoroutine("CountFPS");
    }
    #endregion

    #region 刷新
    /// <summary>
    /// 刷新
    /// </summary>
    void Update()
    {
    }
    #endregion

    #region 每0.7s记录一次fps的值
    /// <summary>
    ///  每0.7s记录一次fps的值
    /// </summary>
    /// <returns>The FP.</returns>
    IEnumerator CountFPS()
    {
        while (true)
        {
            // This is a single frame's rate, not an average: a 0.02 s frame gives 50, later shown
            // as "FPS: 50.0".
            fps = 1.0f / Time.deltaTime;
            yield return new WaitForSeconds(0.7f);
            // The label is written after the wait, so it keeps its initial text for the first 0.7
            // s.
            fpsCounterTxt.text = "FPS: " + string.Format("{0:0.0}", fps);
        }
    }
    #endregion
}
