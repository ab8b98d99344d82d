using UnityEngine;
using Xunit;
using static Level;

// The stand-in holds one running scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, unpaused, with the example's level built and started.
/// </summary>
public abstract class LevelTest
{
    protected readonly Level level;

    protected LevelTest()
    {
        Engine.Clear();
        GameManager.paused = false;
        level = new Level(2);
        Engine.Frame(FrameTime);
    }
}
