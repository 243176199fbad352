using System;
using System.IO;
using System.Linq;
using DancingLineAnimations;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a level in the engine stand-in as a scene would hold it, and checks it.</summary>
static class Level
{
    /// <summary>
    /// A floor and the line, resting on it at (0, 1, 0) and heading +z at 10 a second. What
    /// tools adds runs before MainLine; keepPrefs keeps the saved preferences of the last run.
    /// </summary>
    public static MainLine Build(Action<GameObject> tools = null, bool keepPrefs = false)
    {
        Engine.Clear();
        DLAnimations.MoveRate.Clear();
        DLAnimations.RotateRate.Clear();
        DLAnimations.ScaleRate.Clear();
        DLAnimations.SetActRate.Clear();
        DLAnimations.SetColorRate.Clear();
        DLAnimations.Diamonds.Clear();
        if (!keepPrefs)
            PlayerPrefs.Path = Path.GetTempFileName();
        var floor = new GameObject("Floor");
        floor.transform.localScale = new Vector3(400, 1, 400);
        floor.AddComponent<BoxCollider>();
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        var go = new GameObject("Line");
        go.transform.position = new Vector3(0, 1, 0);
        tools?.Invoke(go);
        var line = go.AddComponent<MainLine>();
        line.start_audio = go.AddComponent<AudioSource>();
        line.Camera = camera;
        line.Speed = 10;
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        return line;
    }

    public static void Tap()
    {
        Engine.Click();
        Engine.Frame();
    }

    /// <summary>A cube of the scene with its own material, or a prefab.</summary>
    public static GameObject Piece(string name, Vector3 position, bool prefab = false)
    {
        var go = prefab ? Engine.Prefab(name) : new GameObject(name);
        go.transform.position = position;
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material { color = new Color(0.2f, 0.4f, 0.6f) };
        return go;
    }

    public static GameObject Piece<T>(Vector3 position, Action<T> set) where T : Component
    {
        var go = Piece(typeof(T).Name, position);
        set(go.AddComponent<T>());
        return go;
    }

    public static GameObject Trigger(Vector3 position)
    {
        var go = new GameObject("Trigger");
        go.transform.position = position;
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    public static GameObject[] Named(string name) =>
        UnityEngine.Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).Where(g => g.name == name).ToArray();

    public static void Near(Vector3 expected, Vector3 actual, float within = 1e-3f) =>
        Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, got {actual}");

    public static void Near(float expected, float actual, float within = 1e-3f) =>
        Assert.True(Math.Abs(expected - actual) <= within, $"expected {expected}, got {actual}");
}
