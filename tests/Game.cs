/*
 * Runs the game for the tests. Start sets the demo and debug flags on Scenes, sends Console output
 * into a new StringWriter so each test reads only its own log, and then calls Play.Start. Do
 * passes commands to Play.Do in order, and the other members look up objects in the current scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Starts the game through play/ and reads what it logs and shows.</summary>
static class Game
{
    public static StringWriter Log;

    public static void Start(bool demo = false, bool unlocked = false)
    {
        Scenes.Demo = demo;
        Scenes.DebugUnlocked = unlocked;
        Log = new StringWriter();
        Console.SetOut(Log);
        Play.Start();
    }

    /// <summary>The menu, quest, then play on the centred level.</summary>
    public static void InLevel(bool unlocked = false, string level = "0")
    {
        Start(unlocked: unlocked);
        Do("quest", "center " + level, "play");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Play.Do(command);
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static bool Shown(string name) => Find(name) != null;

    public static Transform Cube => LoadLevelModules.instance.GetPlayer().transform;

    public static UISprite Button(string name) => Find(name).GetComponent<UISprite>();

    /// <summary>
    /// Names come back in child order, so tests can compare the carousel's order directly.
    /// </summary>
    public static string[] Items => Find("LevelGrid").transform.Cast<Transform>().Select(t => t.name).ToArray();
}
