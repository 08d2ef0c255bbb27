/*
 * Shared helpers that load scenes and advance game time for the tests. The static constructor
 * registers the scenes before any helper runs. Load resets time scale and both input axes, loads,
 * runs one frame and empties the clip list, so clip counts start after a scene's first frame. Find
 * and Text search every loaded object by name, and Explosions counts DestroyByTime objects within
 * 0.7 on each axis of a point.
 */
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
        Host.Hold("Horizontal", 0f);
        Host.Hold("Vertical", 0f);
        SceneManager.LoadScene(index);
        Frame();
        Host.Clips.Clear();
    }

    public static void Load(Action build)
    {
        Host.Scenes[99] = build;
        Load(99);
    }

    // Level 1 past its countdown, with the player on the field.
    public static GameObject Level(int difficulty = 1)
    {
        Data_script.difficulty_level = difficulty;
        Load(1);
        Host.Run(4.1f);
        Host.Clips.Clear();
        return Find("Player");
    }

    public static void Frame(int frames = 1) => Host.Run(frames * Host.FrameTime);

    public static Vector3 At(float x, float y) => new Vector3(x, y, 0f);

    public static string Text(string name) => Find(name).GetComponent<TMPro.TextMeshProUGUI>().text;

    public static GameObject Find(string name) => Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.name == name)?.gameObject;

    public static int Explosions(float x, float y) =>
        Object.FindObjectsOfType<DestroyByTime>().Count(e => Math.Abs(e.transform.position.x - x) < 0.7f && Math.Abs(e.transform.position.y - y) < 0.7f);

    public static int Count(string clip) => Host.Clips.Count(c => c == clip);
}
