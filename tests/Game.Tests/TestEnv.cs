using System;
using System.IO;
using Stubs;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, as in one Unity session: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, a fresh data folder and the example's scenes.</summary>
public abstract class TestEnv : IDisposable
{
    protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "bubbles-test-" + Guid.NewGuid().ToString("N"));

    protected TestEnv()
    {
        Engine.DataPath = dataDir;
        Engine.DeviceId = null;
        Engine.LogWriter = TextWriter.Null;
        Engine.Reset();
        GameServer.Reset();
        Scenes.Install();
    }

    // A world point of a level (camera size 5 at the origin) as a screen point.
    protected static Vector2 S(float x, float y) => new Vector2(540 + 192 * x, 960 + 192 * y);

    // Loads a scene now and runs its first frame; returns its Canvas.
    protected static GameObject Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
        return GameObject.Find("Canvas");
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
    }
}
