using System;
using System.Linq;

/// <summary>
/// The start: builds the game's scenes, loads Scene_Splash and runs the typed commands from
/// standard input, one a line, printing the state after each. --demo and --unlocked set the
/// LevelManager's isADemo and isDebugModeLevelsUnloked.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Demo = args.Contains("--demo");
        Scenes.DebugUnlocked = args.Contains("--unlocked");
        Play.Start();
        Console.WriteLine(Play.State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Play.Do(line)) break;
            Console.WriteLine(Play.State());
        }
    }
}
