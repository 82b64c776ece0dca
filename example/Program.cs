using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the game from commands on standard input, one a line: tap NAME, touch X Y, touch2 X Y,
/// release, wait SECONDS, screen, seed N, quit. PlayerPrefs are saved to the file named by the
/// first argument, or playerprefs.txt.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Launch(args.Length > 0 ? args[0] : "playerprefs.txt");
        // Unity writes PlayerPrefs to disk when the application quits.
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => PlayerPrefs.Save();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                case "tap":
                    Console.WriteLine(Host.Tap(words[1]) ? "tapped " + words[1] : "no visible button " + words[1]);
                    break;
                case "touch":
                    Input.SetTouches(new Vector2(Number(1), Number(2)));
                    break;
                case "touch2":
                    Input.SetTouches(new Vector2(Number(1), Number(2)), new Vector2(Number(1) + 200, Number(2)));
                    break;
                case "release":
                    Input.SetTouches();
                    break;
                case "wait":
                    Host.Wait(Number(1));
                    break;
                case "screen":
                    Console.Write(Host.Screen());
                    break;
                case "seed":
                    UnityEngine.Random.InitState(int.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "quit":
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
    }
}
