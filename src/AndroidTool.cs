/*
 * Bridges Unity to the Android activity through one lazily created GameObject, calling Java
 * methods by name on UnityPlayer.currentActivity for rewarded video, interstitial, customer
 * service, more-games, privacy and quit actions. For rewarded video, CallAdEvent stores a callback
 * under the enum's int and sends that int as text. AdSuccessCallBack parses such text back and
 * runs the stored callback. Awake, which runs inside AddComponent, builds the dictionary and Java
 * object, so both exist before single returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidToolEnum { None, CheckPoints_x2, Stage1, Stage2, Stage3, DoubleEconomy, Skip, Car, Shotgun, FuHuo, AddTime, AddHP, LockAll }
public class AndroidTool : MonoBehaviour
{
    public delegate void AdCallBack();
    private static string
        objName = "AndroidObj",//实例化对象名字
    videoAd = "GameVideo1",//视频广告方法名
    interstitialAd = "ChaPing",//插屏广告方法名
    customerService = "KeFu",//客服方法名
    moreGames = "MoreGame",//更多游戏方法名
    quitAd = "Quit",//退出广告方法名
    timerAd = "TimerAD",//定时广告方法名
    bannerAd = "banner",//banner广告方法名
    privacyPolicy = "YinSi";//隐私政策方法名
    private static AndroidTool _single;
    public static AndroidTool single
    {
        get
        {
            if (_single == null)
            {
                // Created on first access, and DontDestroyOnLoad keeps this one instance across
                // scene loads.
                GameObject go = new GameObject(objName);
                _single = go.AddComponent<AndroidTool>();
                DontDestroyOnLoad(go);
            }
            return _single;
        }
    }
    /// <summary>
    /// 安卓调用获取
    /// </summary>
    AndroidJavaClass jc;
    /// <summary>
    /// 安卓类名，获取对应方法调用
    /// </summary>
    AndroidJavaObject jo;
    Dictionary<int, Delegate> actions;
    private string evaluating = "EVALUATING";

    void Awake()
    {
        // Every AndroidToolEnum value (0 to 12) gets a null entry, so indexing by any enum value
        // never misses.
        actions = new Dictionary<int, Delegate>();
        foreach (int action in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add(action, null);
        }
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Assignment replaces any callback already stored for this type rather than combining with
        // it.
        actions[(int)type] = callBack;
        ShowVideoAd(type);
    }
    private void ShowVideoAd(AndroidToolEnum i = AndroidToolEnum.None)
    {
        int index = (int)i;
        Debug.Log(string.Format("视频广告{0}", i));
        // The enum is sent as its integer text, e.g. Car becomes "7".
        jo.Call(videoAd, index.ToString());
    }
    public void ShowInterstitialAd()
    {
        Debug.Log(string.Format("插屏广告"));
        jo.Call(interstitialAd);
    }
    public void KeFu()
    {
       
        Debug.Log("客服");
        jo.Call(customerService);
    }
    public void MoreGame()
    {
        
        Debug.Log("更多精彩");
        jo.Call(moreGames);
    }
    public void YinSiButton()
    {
       
        Debug.Log("隐私政策");
        jo.Call(privacyPolicy);
    }
    public void ExitCallBack()
    {
        Debug.Log(string.Format("退出广告"));
        jo.Call(quitAd);
    }
    private void AdSuccessCallBack(string iStr = "0")
    {
        // int.Parse throws on non-numeric text, and a number outside 0 to 12 has no key; e.g. "3"
        // runs the Stage2 callback.
        int i = int.Parse(iStr);//注意，int默认为0，所以第一个行为不会回调
        if (actions[i] == null)
        {
            throw new Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)i));
        }
        ((AdCallBack)actions[i])();
    }
    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Delegate.Remove returns null when the stored delegate is null or is callBack alone, and
        // a null entry makes the next AdSuccessCallBack for this type throw.
        actions[(int)type] = Delegate.Remove(actions[(int)type], callBack);
    }
}
