using UnityEngine;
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

    /// <summary>Runs frames of 0.1 s for the given seconds.</summary>
    protected static void Tick(float seconds)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds * 10); i++)
        {
            Host.Frame(0.1f);
        }
    }
}
