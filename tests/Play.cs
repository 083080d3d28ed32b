using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh on the example's scene, with its own saved settings file, and runs its frames.
/// </summary>
public static class Play
{
    public static GameScene Start()
    {
        Host.NewScene(true);
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        GameScene scene = GameScene.Build();
        Host.Frame(0.1f);
        return scene;
    }

    /// <summary>
    /// Starts the program again on the same saved settings file.
    /// </summary>
    public static GameScene Continue()
    {
        string saved = PlayerPrefs.path;
        Host.NewScene(true);
        PlayerPrefs.path = saved;
        return GameScene.Build();
    }

    public static void Run(float seconds, float frame = 0.5f)
    {
        for (float t = 0; t < seconds - 0.001f; t += frame)
            Host.Frame(frame);
    }

    /// <summary>
    /// What the program prints while the action runs.
    /// </summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
