// Plain stand-in for the ad SDK (AdmobInterface, Example) and Unity Ads: prints the ad it would show.
using System;
using UnityEngine;

public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;
    public Example example;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitialIE()
    {
        print("ad: interstitial");
    }

    // A finished video: the reward is given.
    public void ShowRewardVideo(Action mBack)
    {
        print("ad: reward video");
        mBack?.Invoke();
    }
}

public class Example : MonoBehaviour
{
}

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Has no members here, unlike Unity Ads.
    /// </summary>
    public static class Advertisement
    {
    }
}
