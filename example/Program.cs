using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part for one small level: a floor, the line with its song and camera, and a
/// ClickRecorder. Taps at each time in seconds given on the command line and prints the line after
/// each tap; the first tap starts the line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var floor = new GameObject("Floor");
        floor.transform.localScale = new Vector3(400, 1, 400);
        floor.AddComponent<BoxCollider>();

        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();

        var lineObject = new GameObject("Line");
        lineObject.transform.position = new Vector3(0, 1, 0);
        var recorder = lineObject.AddComponent<ClickRecorder>();
        recorder.SaveClicking = true;
        recorder.SaveFile = "ClickRecord.txt";
        var line = lineObject.AddComponent<MainLine>();
        line.start_audio = lineObject.AddComponent<AudioSource>();
        line.Camera = camera;
        lineObject.AddComponent<Rigidbody>();
        lineObject.AddComponent<BoxCollider>();

        foreach (var arg in args)
        {
            Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture) - Time.time);
            Engine.Click();
            Engine.Frame();
            Console.WriteLine($"{Time.time:F2}s: line at {line.transform.position}, heading {line.transform.eulerAngles.y:F0}");
        }
        Engine.Run(1);
        Engine.Quit();
    }
}
