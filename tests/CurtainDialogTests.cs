/*
 * Checks the curtain dialog's timed interlude, its black curtain that is opaque at once, and the
 * order in which hiding and the hide callback run, stepping time through GameTest's 0.1-second
 * frames.
 */
using Xunit;

public class CurtainDialogTests : GameTest
{
    [Fact]
    public void CompleteInterludeCallsBlackAtHalfAndEndAtOneThenHides()
    {
        var calls = new System.Collections.Generic.List<string>();
        CurtainDialog.Instance.PlayCompleteInterlude(() => calls.Add("black"), () => calls.Add("end"));
        // Four frames reach 0.4 s, still short of the half-second point, so neither callback has
        // fired yet.
        Tick(0.4f);
        Assert.Empty(calls);
        // The fifth frame reaches 0.5 s and fires only the black callback; the end callback waits
        // for 1.0 s.
        Tick(0.1f);
        Assert.Equal(new[] { "black" }, calls);
        Tick(0.5f);
        Assert.Equal(new[] { "black", "end" }, calls);
        Assert.False(CurtainDialog.Instance.IsVisble);
    }

    [Fact]
    public void BlackCurtainIsOpaqueAtOnce()
    {
        CurtainDialog.Instance.ShowBlackCurtain();
        var group = CurtainDialog.Instance.PanelTran.GetComponent<UnityEngine.CanvasGroup>();
        Assert.Equal(1f, group.alpha);
        Assert.True(group.blocksRaycasts);
    }

    [Fact]
    public void HideCurtainHidesBeforeItsCallbackSoTheCallbackCanShowItAgain()
    {
        CurtainDialog.Instance.PlayShowCurtain();
        bool visibleInCallback = true;
        CurtainDialog.Instance.PlayHideCurtain(() =>
        {
            visibleInCallback = CurtainDialog.Instance.IsVisble;
            CurtainDialog.Instance.ShowBlackCurtain();
        });
        Tick(1f);
        // The callback saw the curtain already hidden, and its own ShowBlackCurtain left it
        // visible afterwards.
        Assert.False(visibleInCallback);
        Assert.True(CurtainDialog.Instance.IsVisble);
    }
}
