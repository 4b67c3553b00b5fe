// Stand-in for the banner and interstitial ad SDK. Ad services are not rebuilt: every call writes a
// line saying what it would show.
using UnityEngine;

public static class QiXunSdk
{
    public const string TOP = "top";
    public const string PAGE_MAIN = "main";
    public const string PAGE_PAUSE = "pause";
}

public class QiXunAdManager
{
    public static QiXunAdManager Instance { get; } = new QiXunAdManager();

    public void ShowBanner(string pos, string page) { Debug.Log("[ad] banner at " + pos + " on " + page); }

    public void HideBanner() { Debug.Log("[ad] banner hidden"); }

    public void ShowInterstitial(string page) { Debug.Log("[ad] interstitial on " + page); }
}
