using System;
using UnityEngine.SceneManagement;

/// <summary>
/// The host: builds the scenes, loads the menu and plays typed commands, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        UnityEngine.Engine.Frame(Commands.FrameLength);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Commands.Run(line);
        }
    }
}
