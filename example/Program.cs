// The host's part: starts BootScene and passes on the player's commands from standard input.
//   tap NAME | tap PARENT/NAME | wait SECONDS | show | pause | resume | quit
// After each command but show and pause, 3 seconds of frames run.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Engine.Start("BootScene");
        Engine.Run(3f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "tap":
                    if (!Engine.Tap(argument))
                    {
                        Console.WriteLine("nothing to tap named " + argument);
                    }
                    break;
                case "wait":
                    Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Console.Write(Engine.Describe());
                    continue;
                case "pause":
                    Engine.Pause(true);
                    continue;
                case "resume":
                    Engine.Pause(false);
                    break;
                case "quit":
                    return;
                default:
                    Console.WriteLine("commands: tap NAME, tap PARENT/NAME, wait SECONDS, show, pause, resume, quit");
                    continue;
            }
            Engine.Run(3f);
        }
    }
}
