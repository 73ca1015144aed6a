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
        Scenes.Install();
    }

    protected static GameData Data => GameDataManager.instance.gameData;

    // The save as written to disk.
    protected static GameData Saved()
    {
        XmlSaver xs = new XmlSaver();
        return (GameData)xs.DeserializeObject(xs.LoadXML(Path.Combine(Application.persistentDataPath, "game.dat")), typeof(GameData));
    }

    // The menu with a save prepared by `save`, once its bottom bar has appeared (a second after start).
    protected static void Menu(Action<GameData> save = null)
    {
        Engine.LoadScene("Menu");
        if (save != null)
        {
            save(Data);
            GameDataManager.instance.Save();
            Engine.LoadScene("Menu");
        }
        Engine.Run(1.1f);
    }

    protected static void Click(string name)
    {
        Assert.True(Engine.Click(name), name);
        Engine.Frame();
    }

    // A bullet of that type laid on the board, heading at that angle.
    protected static Bullet Shoot(BulletType type, float x, float y, float angle) =>
        UnityEngine.Object.Instantiate(GunController.instance.bulletType[(int)type], new Vector3(x, y, 0), Quaternion.Euler(0, 0, angle)).GetComponent<Bullet>();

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
