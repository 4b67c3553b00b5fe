// Stand-in for the rewarded video and interstitial ad SDK. Ad services are not rebuilt: a video is
// always ready and plays to its end at once; every call writes a line saying what it would show.
using System;
using UnityEngine;

public static class AlneNorSdk
{
    public const string PAGE_MAIN = "main";
    public const string PAGE_DOUBLE = "double";
    public const string PAGE_CLUBINFO = "clubinfo";
}

public class AlneNorAdManager
{
    public static AlneNorAdManager Instance { get; } = new AlneNorAdManager();

    public bool HaveVideo(string page) { return true; }

    public void PlayVideo(int count, string page, Action<bool> onFinish)
    {
        Debug.Log("[ad] video x" + count + " on " + page + ", watched to the end");
        onFinish(true);
    }

    public void ShowInterstitial(string page) { Debug.Log("[ad] interstitial on " + page); }

    public void ShowGoogleEvaluatePage() { Debug.Log("[ad] store rating page"); }
}
