using System;
using UnityEngine;

/// <summary>
/// The start program: does the engine's part. It registers the scenes, loads "LOGO" as the first
/// scene of a build would, then reads one tap or look a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.WriteLine("PlayerPrefs: " + PlayerPrefs.FilePath);
        Console.WriteLine(Shell.Usage);
        Scenes.Register();
        Engine.LoadScene("LOGO");
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            if (!Shell.Execute(line))
            {
                return;
            }
        }
        Engine.Quit();
    }
}
