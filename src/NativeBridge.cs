/*
 * Defines the analytics payload, a platform enum and a lazily created singleton that forwards ads,
 * toasts, a language query and analytics to methods on the Android activity through
 * AndroidJavaObject. Init must run before any other Android call, because it fills
 * currentActivity; until then, Call on the null field throws NullReferenceException. The iOS
 * branches do nothing, and IsEnglish returns false off Android. A rewarded ad works by setting
 * rewardCallback first and then calling ShowRewardedVideoAd; Callback_RewardAd fires that delegate
 * once and clears it.
 */
using UnityEngine;


/// <summary>
/// The fields are public so that JsonUtility.ToJson in ReportAnalytics serializes all four under
/// these exact names.
/// </summary>
public struct EventParams
{
    public string event_type;
    public string target_name;
    public string target_type;
    public string target_suoshu;

    public EventParams(string _event_type, string _target_name, string _target_type, string _target_suoshu)
    {
        event_type = _event_type;
        target_name = _target_name;
        target_type = _target_type;
        target_suoshu = _target_suoshu;
    }
}

public enum Platforms { ANDROID, IOS }

/// <summary>
/// 原生SDK的Unity调用桥
/// </summary>
public class Nativebridge : MonoBehaviour
{
    ////////// ============  可调用原生SDK的属性和方法=============//////

    #region 全局变量，成员变量，字段，属性
    // ============== 单例属性 ================//
    private static Nativebridge nativebridge;

    /// <summary>
    /// The lock guards the creation below, so that two threads seeing null cannot both build an
    /// instance.
    /// </summary>
    private static readonly object syncObject = new object();

    public static Nativebridge Instance
    {
        get
        {
            // This is a double-checked null test. Unity's overloaded equality also treats a
            // destroyed component as null, so a destroyed bridge is recreated on next access. The
            // static field is only ever assigned here.
            if (nativebridge == null)
            {
                lock (syncObject)
                {
                    if (nativebridge == null)
                    {
                        GameObject go = new GameObject("Nativebridge");
                        nativebridge = go.AddComponent<Nativebridge>();
                        // DontDestroyOnLoad keeps the bridge, and the Java references Init stores
                        // on it, alive across the scene loads done elsewhere.
                        DontDestroyOnLoad(go);
                    }
                }
            }
            return nativebridge;
        }
    }


    // ============= Unity C# 于原生平台Native交互的公开字段 ==========//
    public AndroidJavaClass ajc;            // 用于通信的Java 类 -- UnityPlayer
    public AndroidJavaObject currentActivity;  // 调用的主活动类--主Activity
    public Platforms  platform = Platforms.ANDROID;

    // ============= Unity C# 于原生平台Native交互的公开回调 ==========//

    public rewardCallback_Delegate  rewardCallback;

    /// <summary>
    /// The private constructor stops other classes from writing new Nativebridge(); the instance
    /// comes from AddComponent in Instance.
    /// </summary>
    private Nativebridge() { }

    #endregion
    #region 公开方法

    /**初始化SDK* 
    // Android : 启动Android的 主Java Activity活动类 UnityPlayerActivity ，使用 AndroidJavaClass 和 AndroidJavaObject 操作属性
    */
    public void Init()
    {
        Debug.Log("-------nativebridge--------->>init nativebridge");
        if (platform == Platforms.ANDROID)
        {
            // UnityPlayer's static currentActivity field is the running Android activity that all
            // later Call invocations target.
            ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        else if(platform == Platforms.IOS)
        {
            Debug.Log("IOS not support");
            
        }
        else
        {
            Debug.Log("*********Editor*********");
        }

    }

    /// <summary>
    /// 展示/关闭 横幅广告
    /// </summary>
    /// <param name="show"></param>
    public void ShowBanner( bool show ) {
        Debug.Log("-------nativebridge--------->>ShowBanner:" + show);

        if (platform == Platforms.ANDROID)
        {
            // The Java method name and its single boolean argument must match a public method on
            // the activity, or the call fails at runtime on the Java side.
            currentActivity.Call("showBannerAd_JALBEVIA", show) ;
        }
        else if(platform == Platforms.IOS)
        {
        }
        else
        {
        }

    }

    /// <summary>
    /// 展示/关闭 插画广告
    /// </summary>
    /// <param name="show"></param>
    public void ShowRectAd(bool show ) {
        Debug.Log("-------nativebridge--------->>ShowRectAd:" + show);
        if (platform == Platforms.ANDROID)
        {
            currentActivity.Call("showRectAd_JALBEVIA", show);
        }
        else if(platform == Platforms.IOS)
        {
        }
        else
        {
        }

    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public void ShowInterstitialAd() {
        Debug.Log("-------nativebridge--------->>ShowInterstitialAd");
        if (platform == Platforms.ANDROID)
        {
            currentActivity.Call("showInterstitialAd_JALBEVIA");
        }
        else if(platform == Platforms.IOS)
        {
        }
        else
        {
        }

    }

    /// <summary>
    /// 展示视频广告，
    /// </summary>
    public void ShowRewardedVideoAd() {
        Debug.Log("-------nativebridge--------->>ShowRewardedVideoAd");
        if (platform == Platforms.ANDROID)
        {
            currentActivity.Call("showRewardedVideoAd_JALBEVIA");
        }
        else if(platform == Platforms.IOS)
        {
        }
        else
        {
            // This branch is reached only for a platform value outside the two enum members, and
            // it grants the reward at once without showing an ad.
            Callback_RewardAd();  //web测试
        }

    }

    /// <summary>
    /// Invokes the delegate only when one is set, then clears it, so a repeated callback from the
    /// native side grants nothing a second time.
    /// </summary>
    public void Callback_RewardAd() {
        Debug.Log("-------nativebridge--------->>Callback_RewardAd");
        // 广告成功播放完的回调，由Java触发调用，需要传入到原生平台的回调
        if ( rewardCallback != null)
            rewardCallback();

        rewardCallback = null;
    }



    /// <summary>
    /// 发送吐司
    /// </summary>
    public void ShowTips(string msg) {
        Debug.Log("-------nativebridge--------->>ShowTips");
        if (platform == Platforms.ANDROID)
        {
            currentActivity.Call("showTips_JALBEVIA",msg);
        }
        else
        {
        }

    }


    public bool IsEnglish() {

        Debug.Log("-------nativebridge--------->>IsEnglish");
        if (platform == Platforms.ANDROID)
        {
            // Call<bool> maps the Java boolean return value directly to a C# bool.
            return currentActivity.Call<bool>("isEnglish_JALBEVIA");
        }
        else
        {
            return false;
        }

    }

    public void ReportAnalytics(string eventName, EventParams obj)
    {
        Debug.Log("-------nativebridge--------->>ReportAnalytics");
        if (platform == Platforms.ANDROID)
        {
            // The payload is sent as a JSON string of the four EventParams fields, alongside the
            // event name.
            currentActivity.Call("postMessage_JALBEVIA", eventName, JsonUtility.ToJson(obj));
        }
        else
        {
        }
    }
    #endregion

    /// <summary>
    /// A parameterless delegate type for the reward callback that UIController assigns before
    /// showing a rewarded video.
    /// </summary>
    public delegate void rewardCallback_Delegate();



}
