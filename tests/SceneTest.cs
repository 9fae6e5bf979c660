/*
 * Each test class derives from this base, and tests call Play first. Play clears prefs, writes the
 * remote settings, builds the scene and steps one frame. ClearField and Run are then used to
 * isolate objects and advance time, and Dispose resets the engine and the remote settings for the
 * next test.
 */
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
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own temp file, which
    /// Dispose deletes.
    /// </summary>
    private readonly string _remote = Path.GetTempFileName();

    protected static Player player { get { return GameManager.Link.player; } }

    protected void Play(GameMode.eGameMode mode, params string[] remoteSettings)
    {
        // Prefs are wiped and the settings written before Build, so the scene starts from empty
        // saves with this test's settings.
        PlayerPrefs.DeleteAll();
        SetRemote(remoteSettings);
        GameScene.Build(mode);
        Engine.Step(FRAME);
    }

    protected void SetRemote(params string[] remoteSettings)
    {
        File.WriteAllLines(_remote, remoteSettings);
        Environment.SetEnvironmentVariable("REMOTE_SETTINGS", _remote);
        // ForceUpdate makes the new file be read again, which lets a test change settings after
        // Play.
        RemoteSettings.ForceUpdate();
    }

    /// <summary>
    /// Hides the bots, the food and the traps that hurt or heal.
    /// </summary>
    protected static void ClearField()
    {
        foreach (Food food in FoodManager.Link.poolFood) food.gameObject.SetActive(false);
        foreach (string tag in new[] { "Enemy", "RunnersContainer", "BeetlesContainer", "Trap_Worm", "Trap_DebuffDamage", "Trap_MonsterHeal" })
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tag)) obj.SetActive(false);
        }
    }

    protected static void Run(float seconds)
    {
        // Time builds up in float steps of 0.05, so rounding can add one frame; one second is
        // about 20 frames.
        for (float t = 0; t < seconds; t += FRAME)
        {
            Engine.Step(FRAME);
        }
    }

    public void Dispose()
    {
        Engine.Clear();
        // Unsetting the variable and reloading keeps this test's settings out of the next test.
        Environment.SetEnvironmentVariable("REMOTE_SETTINGS", null);
        RemoteSettings.ForceUpdate();
        File.Delete(_remote);
    }
}
