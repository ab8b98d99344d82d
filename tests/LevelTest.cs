using UnityEngine;
using Xunit;

// The stand-in holds one running scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, unpaused, with the example's level built and started.
/// </summary>
public abstract class LevelTest
{
    protected const float FrameTime = 0.02f;
    protected readonly Level level;

    protected LevelTest()
    {
        Engine.Clear();
        GameManager.paused = false;
        level = new Level(2);
        Engine.Frame(FrameTime);
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds / FrameTime); i++)
        {
            Engine.Frame(FrameTime);
        }
    }
}
