/*
 * Checks the rules and error paths that the jobs rely on: level loading and unlocking, wall
 * blocking and single rolls, waypoint face matching, the grid light's wrap, portal timing, the
 * pause time scale, and the menu's unknown-window error. The private GUI_view.ShowWindow is
 * reached through reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void LoadLevel_skips_text_and_locked_levels_unless_debug_unlocks_them()
    {
        Game.Start();
        // A name that is not a number and a locked level are both refused with a logged error, so
        // the root scene stays loaded.
        LevelManager.instance.LoadLevel("abc");
        LevelManager.instance.LoadLevel("2");
        Engine.Run(0.1f);
        Assert.Contains("ERROR: cant convert to int = abc", Game.Log.ToString());
        Assert.Contains("ERROR: not load level level is locked, loading is = 2| last unlocked level = 0", Game.Log.ToString());
        Assert.Equal("Scene_RootGUI", Application.loadedLevelName);

        // With debug unlock on, level 5 loads directly and becomes the current level.
        Game.Start(unlocked: true);
        LevelManager.instance.LoadLevel("5");
        Engine.Run(0.1f);
        Assert.Equal("Level_5", Application.loadedLevelName);
        Assert.Equal(5, LevelManager.instance.GetCurrentLevel());
    }

    [Fact]
    public void UnlockNextLevel_shows_the_final_window_on_the_last_level()
    {
        // On level 43, unlocking shows the final window instead of the next-level one and leaves
        // the saved progress key unset.
        Game.InLevel(unlocked: true, level: "43");
        LevelManager.instance.UnlockNextLevel();
        Engine.Run(0.1f);
        Assert.True(Game.Shown("wnd_final"));
        Assert.False(Game.Shown("wnd_nextLevel"));
        Assert.Equal(-1, PlayerPrefs.GetInt("lastUnlockedLevel", -1));

        // In the demo, level 30 is the last level, so it also ends with the final window.
        Game.Start(demo: true, unlocked: true);
        Game.Do("quest", "center 30", "play");
        LevelManager.instance.UnlockNextLevel();
        Engine.Run(0.1f);
        Assert.True(Game.Shown("wnd_final"));
    }

    [Fact]
    public void UnlockNextLevel_on_an_earlier_level_keeps_the_progress()
    {
        Game.Start();
        // Saved progress of 5 gives 6 unlocked levels once the root scene is reloaded, with the
        // carousel centred on 5.
        PlayerPrefs.SetInt("lastUnlockedLevel", 5);
        LevelManager.instance.LoadRootScene();
        Game.Do("wait 1", "quest");
        Assert.Contains("unlocked 6, centred 5", Play.State());
        Game.Do("center 2", "play");
        // Finishing level 2 labels the next level as 3, but the saved progress stays at 5 and does
        // not go lower.
        LevelManager.instance.UnlockNextLevel();
        Engine.Run(0.1f);
        Assert.Equal("3", Game.Find("levelNum").GetComponent<UILabel>().text);
        Assert.Equal(5, LevelManager.instance.GetLastUnlockedLevel());
    }

    [Fact]
    public void CubeMover_is_blocked_by_the_wall_and_takes_one_roll_at_a_time()
    {
        Game.InLevel();
        // A wall left of the origin blocks the roll: the move sound still plays but the cube stays
        // put. One cell up, the roll left succeeds.
        Game.Do("left");
        Assert.Contains("sound: MoveLeft", Game.Log.ToString());
        Assert.Contains("cube at (0, 0)", Play.State());
        Game.Do("up", "left");
        Assert.Contains("cube at (-1, 1)", Play.State());

        // The right press comes 0.2 s into the up roll and is dropped, so only the up roll counts.
        Input.Press(KeyCode.UpArrow);
        Engine.Run(0.2f);
        Input.Press(KeyCode.RightArrow);
        Engine.Run(1);
        Assert.Contains("cube at (-1, 2)", Play.State());
    }

    [Fact]
    public void A_waypoint_ignores_a_face_of_another_number()
    {
        Game.InLevel();
        // Point5's cell is reached with a different face, so the waypoint is still there and still
        // active.
        Game.Do("right", "up", "wait 3");
        Assert.Contains("cube at (1, 1)", Play.State());
        Assert.True(Game.Shown("Point5"));
        Assert.True(Game.Find("Point5").GetComponent<BoxCollider>().enabled);
        Assert.DoesNotContain("sound: Point5", Game.Log.ToString());
    }

    [Fact]
    public void GridLight_drifting_left_wraps_to_the_other_side_past_minus_50()
    {
        Game.InLevel();
        // After 300 s drifting left, the light has passed -50 and wrapped around, so its x ends
        // between 0 and 50.
        Game.Do("left", "wait 300");
        Assert.InRange(Game.Find("GridLight").transform.position.x, 0, 50);
    }

    [Fact]
    public void The_portal_waits_for_the_last_waypoint()
    {
        Game.InLevel();
        // With only Point3 collected, Point5 is still left, so no portal appears.
        Game.Do("up", "wait 4");
        Assert.False(Game.Shown("Point3"));
        Assert.False(Game.Shown("WhitePortal"));
    }

    [Fact]
    public void Unpausing_restores_the_time_scale_from_before_the_pause()
    {
        Game.InLevel();
        // Pausing sets the time scale to 0, and resuming brings back 0.5, not 1.
        Time.timeScale = 0.5f;
        Game.Do("click btn_pause");
        Assert.Equal(0, Time.timeScale);
        Game.Do("click btn_returnToGame");
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void The_menu_logs_an_unknown_window_and_keeps_the_one_shown()
    {
        Game.Start();
        // An unknown window name is logged, and the root window stays the only one shown.
        var show = typeof(GUI_view).GetMethod("ShowWindow", BindingFlags.Instance | BindingFlags.NonPublic);
        show.Invoke(GUI_view.instance, new object[] { "Wnd_Missing" });
        Assert.Contains("ERROR: window = Wnd_Missing not exist in windowsDictionary", Game.Log.ToString());
        Assert.Equal("scene Scene_RootGUI | windows: Wnd_Root", Play.State());
    }
}
