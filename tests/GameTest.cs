using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game is made of singletons, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine: every object gone, an empty save, time and scene reset.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
    }

    /// <summary>Starts the game as its first scene does, and runs its first frame.</summary>
    protected static void StartGame()
    {
        new GameObject("MainMenuStartIn").AddComponent<MainMenuStartIn>();
        Host.Frame(0);
    }

    /// <summary>Runs frames of 0.1 s for the given seconds.</summary>
    protected static void Tick(float seconds)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds * 10); i++)
        {
            Host.Frame(0.1f);
        }
    }

    /// <summary>Clicks the button at path under the dialog as a pointer would; false when it can't be clicked.</summary>
    protected static bool Click(BaseDialog dialog, string path)
    {
        return Host.Click(dialog.PanelTran.Find(path).GetComponent<Button>());
    }

    protected static string TextOf(BaseDialog dialog, string path)
    {
        return dialog.PanelTran.Find(path).GetComponent<Text>().text;
    }

    protected static bool IsActive(BaseDialog dialog, string path)
    {
        return dialog.PanelTran.Find(path).gameObject.activeInHierarchy;
    }
}
