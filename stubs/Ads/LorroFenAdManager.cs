// Stand-in for the analytics and remote-switch SDK. Not rebuilt: events are written as a line and
// every remote switch is on.
using UnityEngine;

public class LorroFenAdManager
{
    public static LorroFenAdManager Instance { get; } = new LorroFenAdManager();

    public void OnEvent(string eventName) { Debug.Log("[analytics] " + eventName); }

    public bool CanShowSwich(string switchName) { return true; }
}
