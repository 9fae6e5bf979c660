using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene: fresh prefs, the given remote settings, then frames.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected const float FRAME = 0.05f;
    private readonly string _remote = Path.GetTempFileName();

    protected static Player player { get { return GameManager.Link.player; } }

    protected void Play(GameMode.eGameMode mode, params string[] remoteSettings)
    {
        PlayerPrefs.DeleteAll();
        SetRemote(remoteSettings);
        GameScene.Build(mode);
        Engine.Step(FRAME);
    }

    protected void SetRemote(params string[] remoteSettings)
    {
        File.WriteAllLines(_remote, remoteSettings);
        Environment.SetEnvironmentVariable("REMOTE_SETTINGS", _remote);
        RemoteSettings.ForceUpdate();
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += FRAME)
        {
            Engine.Step(FRAME);
        }
    }

    public void Dispose()
    {
        Engine.Clear();
        Environment.SetEnvironmentVariable("REMOTE_SETTINGS", null);
        RemoteSettings.ForceUpdate();
        File.Delete(_remote);
    }
}
