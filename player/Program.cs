// The engine's part of the start, and no more: points the package root at the game folder,
// creates the boot object that the first scene would hold, and runs frames until
// Application.Quit or the frame limit.
// Usage: Player [game folder = example] [entry module = main] [frame limit = none]
using System;
using System.IO;
using DrareRia;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        var folder = Path.GetFullPath(args.Length > 0 ? args[0] : "example");
        if (!Directory.Exists(folder))
        {
            Console.Error.WriteLine($"No game folder {folder}");
            return 2;
        }
        DrareRia.Package.PackageLoader.Root = folder;
        Application.streamingAssetsPath = folder;
        Application.dataPath = folder;

        var boot = new GameObject("GameApp");
        boot.SetActive(false);
        var app = boot.AddComponent<GameApp>();
        if (args.Length > 1) app.Entry = args[1];
        boot.SetActive(true);

        int limit = args.Length > 2 ? int.Parse(args[2]) : 0;
        int frames = Engine.Run(limit);
        Console.WriteLine(Engine.QuitRequested ? $"Quit after {frames} frames." : $"Stopped at the limit of {frames} frames.");
        return 0;
    }
}
