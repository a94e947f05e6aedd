// The one shared helper: loads a scene that the example lays out, steps frames, places pieces.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static GameObject Player => GameObject.Find("chr_gesso");
    public static Vector3 At => Player.transform.position;

    /// <summary>Loads the scene by build index and runs its first frame, so every Start has run.</summary>
    public static void Load(int scene)
    {
        Time.timeScale = 1;
        Engine.layout = Scenes.Layout;
        Engine.Load(scene);
        Engine.Frame();
    }

    public static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    public static T Find<T>() => Engine.objects.SelectMany(o => o.components).OfType<T>().First();

    public static bool Bool(string name) => Player.GetComponent<Animator>().GetBool(name);

    public static void Put(GameObject thing, float x, float y) => thing.transform.position = new Vector3(x, y, 0);

    /// <summary>An object at (x, y) with the given parent, or with a trigger box of that size if w > 0.</summary>
    public static GameObject Make(string name, float x, float y, float w = 0, float h = 0, GameObject parent = null)
    {
        GameObject made = w > 0 ? Scenes.Box(name, x, y, w, h) : Scenes.Object(name, x, y);
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>How many times the sources started playing over these frames.</summary>
    public static int Plays(int frames, params AudioSource[] sources)
    {
        int plays = 0;
        for (int i = 0; i < frames; i++)
        {
            bool[] before = Array.ConvertAll(sources, s => s.isPlaying);
            Engine.Frame();
            plays += sources.Where((s, j) => !before[j] && s.isPlaying).Count();
        }
        return plays;
    }
}
