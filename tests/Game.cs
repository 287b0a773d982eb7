using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game through the example's scenes with fresh prefs and plays typed commands.
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.DeleteAll();
    }

    protected static void Launch(params string[] commands)
    {
        Program.Start();
        Run("wait 1");
        Run(commands);
    }

    protected static void StartLevel(params string[] commands)
    {
        Launch("click Play", "click Next", "wait 2");
        Run(commands);
    }

    protected static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands)
                Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static bool Active(string name) => Program.Find(name).activeInHierarchy;

    protected static bool Listening(string name) => Program.Find(name).GetComponent<AudioListener>().enabled;
}
