using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads example/'s scenes, or one that a test builds, on the stand-in, and runs its frames.
static class Play
{
    static Play() => Scenes.Register();

    public static void Load(int index)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(index);
        Host.Run(Host.FrameTime);
        Host.Clips.Clear();
    }

    public static void Load(Action build)
    {
        Host.Scenes[99] = build;
        Load(99);
    }

    // Level 1 past its countdown, with the player on the field.
    public static GameObject Level()
    {
        Load(1);
        Host.Run(4.1f);
        Host.Clips.Clear();
        return Find("Player");
    }

    public static GameObject Find(string name) => Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.name == name)?.gameObject;

    public static int Count(string clip) => Host.Clips.Count(c => c == clip);
}
