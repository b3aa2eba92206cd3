using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene through the host's own builders, holds keys and steps frames, as the host does.
/// </summary>
public static class Play
{
    public static void Load(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
    }

    /// <summary>
    /// Holds the keys, pressed on the first frame, for the given frames.
    /// </summary>
    public static void Keys(int frames, params KeyCode[] keys)
    {
        Engine.Hold(keys);
        Engine.Step(frames);
    }

    /// <summary>
    /// Runs with no key held.
    /// </summary>
    public static void Seconds(double seconds)
    {
        Keys((int)Math.Round(seconds * 60));
    }

    /// <summary>
    /// Moves the ship to (6.5, -4.5), out of the way of the stage's enemies and their shots.
    /// </summary>
    public static void ToCorner()
    {
        Keys(78, KeyCode.RightArrow);
        Keys(12, KeyCode.DownArrow);
        Keys(1);
    }

    /// <summary>
    /// Runs frames with no key held until the condition holds, for ten seconds at most.
    /// </summary>
    public static void Until(Func<bool> condition)
    {
        for (int frame = 0; frame < 600 && !condition(); frame++)
        {
            Keys(1);
        }
    }

    /// <summary>
    /// Makes a copy of a template just above the ship, as the scripts instantiate their templates.
    /// </summary>
    public static GameObject AboveShip(GameObject template, float distance)
    {
        Transform ship = GameObject.Find("Player").transform;
        return UnityEngine.Object.Instantiate(template, ship.position + new Vector3(0, distance, 0), ship.rotation);
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static int Count(string name)
    {
        return Engine.Objects.Count(obj => obj.name == name);
    }
}
