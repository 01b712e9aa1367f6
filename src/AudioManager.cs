/*
 * Mutes or unmutes every listed audio source from the saved "RollerBall_sound" preference and
 * plays clips by index on the first two sources. Awake publishes the static instance that other
 * components such as GameData use to call PlayAudio. Start then applies the saved mute state and
 * asks the UI controller to show the sound icon. Scoring sounds step through clips 2 to 9 in turn,
 * one per call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class AudioManager : MonoBehaviour {

    #region 主场景声音控制
    /// <summary>
    /// 主场景声音控制
    /// </summary>
    public static AudioManager instance;
    #endregion

    #region 声音控制表
    /// <summary>
    /// 声音控制表
    /// </summary>
    public AudioSource[] audioSources;
    #endregion

    #region 放置声音组
    /// <summary>
    /// 放置声音组
    /// </summary>
    public AudioClip[] audioClips;
    #endregion

    #region 声音渐变实现
    /// <summary>
    /// 声音渐变实现
    /// </summary>
    int tempPitch = 2;
    #endregion

    #region 声音处理,单例
    /// <summary>
    /// 声音处理,单例
    /// </summary>
    void Awake()
    {
        // Each Awake overwrites the static reference, so it points at the most recently woken
        // AudioManager.
        instance = this;
    }
    #endregion

    #region 初始化
    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        AudioMute();
        UIController.instance.ShowSoundImage();       
    }
    #endregion

    #region 清除数据
    /// <summary>
    /// 清除数据
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            // Pressing M erases every saved preference, including the sound setting, best score
            // and coins.
            PlayerPrefs.DeleteAll();
        }
    }
    #endregion

    #region 声音播放
    /// <summary>
    /// 声音播放
    /// </summary>
    public void AudioMute()
    {
        // Only the exact value "off" mutes. The default "on" for a missing key, or any other
        // string, unmutes all sources.
        string tempSoundOn = PlayerPrefs.GetString("RollerBall_sound", "on");
        for (int i = 0; i < audioSources.Length; i++)
        {
            if (tempSoundOn == "off")
            {
                audioSources[i].mute = true;
            }
            else
            {
                audioSources[i].mute = false;
            }
        }
    }
    #endregion

    #region 按钮声音
    /// <summary>
    /// 按钮声音
    /// </summary>
    public void ButtonAudio()
    {
        // Reuses source 0, so a click cuts off a coin sound still playing there. audioClips needs
        // at least 11 entries.
        audioSources[0].clip = audioClips[10];
        audioSources[0].Play();
    }
    #endregion

    #region 播放声音
    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="audioIndex">Audio index.</param>
    public void PlayAudio(int audioIndex)
    {
        // Indices other than 0, 1 and 2 fall through and play nothing.
        switch (audioIndex)
        {
            case 0:
                audioSources[0].clip = audioClips[0];
                // The 0.2 volume stays on source 0 afterwards, so later button sounds also play at
                // that level.
                audioSources[0].volume = 0.2f;
                audioSources[0].Play();
                break;
            case 1:
                audioSources[1].clip = audioClips[1];
                audioSources[1].Play();
                break;
            case 2:
                // Example: tempPitch starts at 2. The eighth call plays clip 9, bumps the counter
                // to 10 and wraps it back to 2.
                audioSources[1].clip = audioClips[tempPitch];
                audioSources[1].Play();
                tempPitch = tempPitch + 1;
                if (tempPitch == 10) tempPitch = 2;
                break;
        }
    }
    #endregion
}
