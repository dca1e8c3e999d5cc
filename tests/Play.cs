using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs a scene as play/ does: its builder, then frames of held keys through Scenes.Play.
static class Play
{
    public static readonly List<string> Lines = new List<string>();

    // Loads the scene with a fixed seed; the objects named in off are made inactive.
    public static void Load(string scene, params string[] off)
    {
        Scenes.Register();
        Random.InitState(1);
        Lines.Clear();
        Engine.output = Lines.Add;
        Engine.quit = false;
        Engine.Load(scene);
        foreach (var name in off) Find(name).SetActive(false);
    }

    public static void Frames(int count, params string[] keys)
    {
        for (int i = 0; i < count; i++) Scenes.Play(keys);
    }

    public static GameObject Find(string path) => Engine.Live.First(g => g.ToString() == path);
    public static T Get<T>(string path) => Find(path).GetComponent<T>();
    public static int Count(string text) => Lines.Count(l => l.Contains(text));
    public static void Put(string path, float x, float y) => Find(path).transform.position = new Vector3(x, y, 0);
}
