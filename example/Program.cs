using System;
using UnityEngine;

/// <summary>
/// The example host: registers the scenes, starts the first one (or the one named by the first
/// argument), then plays the commands read from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        EngineHost.LoadScene(args.Length > 0 ? args[0] : EngineHost.SceneName(0));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Run(line);
        }
    }
}
