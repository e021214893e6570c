/*
 * Drives the game from typed text lines. Start empties the engine, registers the scenes and
 * prefabs from Scenes, loads the splash scene and runs one second; the registering has to come
 * first so the splash name can be loaded. Each later Do call turns one command into a key press, a
 * SendMessage to a named active object or a carousel centring, then advances the engine by one
 * second, or by whatever wait asks for. State reads the live objects back into one line of text.
 * That line holds the scene name, the active windows and the carousel counts, and, once a player
 * exists, the cube position, camera height, pause, counters and direction-button sprites.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed commands of the README: each presses a key, clicks an NGUI button or swipes the
/// carousel, then one second of frames runs. The game's own components do the rest.
/// </summary>
public static class Play
{
    /// <summary>
    /// Command words that become key presses through Input.Press; a word not found here is looked
    /// up next in the menu table.
    /// </summary>
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow,
        ["right"] = KeyCode.RightArrow, ["space"] = KeyCode.Space,
    };

    /// <summary>The menu buttons, wired to GUI_view in the editor.</summary>
    static readonly Dictionary<string, string> menu = new Dictionary<string, string>
    {
        ["quest"] = "PressedQuest", ["rush"] = "PressedRush", ["scores"] = "PressedScores",
        ["back"] = "PressedBack", ["play"] = "PressedPlay", ["blog"] = "GotoBlogClick",
    };

    /// <summary>
    /// State tests these names in this order; GameObject.Find sees only active objects, so a window
    /// hidden with SetActive(false) drops out of the list.
    /// </summary>
    static readonly string[] windows =
        { "Wnd_Root", "Wnd_Quest", "Wnd_Rush", "Wnd_Scores", "GotoBlog", "wnd_paused", "wnd_nextLevel", "wnd_final", "wnd_miniHelp" };

    /// <summary>Empties the engine, registers the scenes and prefabs, loads Scene_Splash and runs a second.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel("Scene_Splash");
        Engine.Run(1);
    }

    /// <summary>Runs one command and the frames after it; false once the command is quit.</summary>
    public static bool Do(string line)
    {
        // At most two parts, so "click Some Name" keeps the whole name, space included, as the
        // argument; RemoveEmptyEntries makes a blank line give no parts.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // Every command that reaches Engine.Run gets one second of frames unless wait sets another
        // length.
        float seconds = 1;
        // quit returns before any frames run.
        if (words[0] == "quit") return false;
        if (words[0] == "wait")
        {
            // Invariant culture, so "0.5" parses the same under any locale; on a bad number the
            // method returns before Engine.Run, so no time passes.
            if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Console.WriteLine("wait takes a number of seconds");
                return true;
            }
        }
        else if (words[0] == "click") Click(argument, "OnClick");
        else if (words[0] == "center") Center(argument);
        else if (keys.TryGetValue(words[0], out var key)) Input.Press(key);
        else if (menu.TryGetValue(words[0], out var message)) Click("GUI", message);
        else
        {
            // An unknown word prints the command list and returns without running frames.
            Console.WriteLine("unknown command: " + words[0] + " (up down left right space, click NAME, " +
                string.Join(" ", menu.Keys) + ", center N, wait SECONDS, quit)");
            return true;
        }
        Engine.Run(seconds);
        return true;
    }

    static void Click(string name, string message)
    {
        // Find matches only active objects, so a button inside a hidden window reports as missing
        // rather than receiving the message.
        var target = GameObject.Find(name);
        if (target == null) Console.WriteLine("no active object named " + name);
        else target.SendMessage(message);
    }

    static void Center(string item)
    {
        var grid = GameObject.Find("LevelGrid");
        // Only LevelGrid's direct children are searched by name, and the grid itself is found only
        // while its window is active.
        var child = grid == null ? null : grid.transform.Find(item);
        if (child == null) Console.WriteLine("no carousel item " + item + " is shown");
        else grid.GetComponent<UICenterOnChild>().CenterOn(child);
    }

    /// <summary>The scene, the windows shown, the carousel or the cube, and the direction buttons.</summary>
    public static string State()
    {
        var parts = new List<string> { "scene " + Application.loadedLevelName };
        parts.Add("windows: " + string.Join(" ", windows.Where(w => GameObject.Find(w) != null)));
        var grid = GameObject.Find("LevelGrid");
        if (grid != null)
        {
            // Cast walks a copy of the grid's direct children; an item counts as unlocked when it
            // has a child named unlocked, as the LevelSelectItemUnlocked prefab has.
            var items = grid.transform.Cast<Transform>().ToList();
            var centred = grid.GetComponent<UICenterOnChild>().centeredObject;
            parts.Add($"levels: {items.Count}, unlocked {items.Count(i => i.Find("unlocked") != null)}, centred {(centred != null ? centred.name : "none")}");
        }
        var levelNum = GameObject.Find("levelNum");
        if (levelNum != null) parts.Add("next level " + levelNum.GetComponent<UILabel>().text);
        // The implicit bool of an engine object is false for null and for a destroyed object, so
        // both checks also cover a destroyed player.
        if (LoadLevelModules.instance && LoadLevelModules.instance.GetPlayer())
        {
            Vector3 at = LoadLevelModules.instance.GetPlayer().transform.position;
            // Only x and z are shown, rounded by Math.Round's round-half-to-even rule, so an x of
            // 2.5 prints as 2.
            parts.Add($"cube at ({Math.Round(at.x)}, {Math.Round(at.z)})");
            var follow = GameObject.Find("GamePlayCamera")?.GetComponent<SmoothFollowCSharp>();
            if (follow != null) parts.Add("camera height " + follow.height);
            // A time scale of exactly 0 is read as the paused state.
            if (Time.timeScale == 0) parts.Add("paused");
            var fps = GameObject.Find("fps");
            if (fps != null && Counters.instance) parts.Add($"{fps.GetComponent<GUIText>().text} | time {Counters.instance.GetTimer()} s");
            foreach (string button in new[] { "btn_up", "btn_down", "btn_left", "btn_right", "btn_center" })
            {
                var sprite = GameObject.Find(button)?.GetComponent<UISprite>();
                // The colour text comes from Color.ToString, so it follows that type's format.
                if (sprite != null) parts.Add($"{button} {sprite.spriteName} {sprite.color}");
            }
        }
        return string.Join(" | ", parts);
    }
}
