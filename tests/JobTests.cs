/*
 * Tests every player-facing job from start to finish. Each test starts the game through Game and
 * drives it with Play commands, raw key presses, and Engine.Run or Engine.Frame time steps. It
 * then checks Play.State summaries, logged sound and error lines, and scene objects. Parallel runs
 * are turned off for the whole assembly because Game.Start replaces Console output and resets the
 * static Scenes flags that every test shares.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job the game offers, through play/'s scenes and commands.</summary>
public class JobTests
{
    static readonly Color Red = Color.red, Green = Color.green, Blue = Color.blue, Yellow = Color.yellow, Cyan = Color.cyan;

    /// <summary>
    /// Only red, green and blue are compared, so a colour can match even after its alpha has faded,
    /// as the trail tile's does.
    /// </summary>
    static void Same(Color expected, Color actual)
    {
        Assert.Equal((expected.r, expected.g, expected.b), (actual.r, actual.g, actual.b));
    }

    [Fact]
    public void Start_loads_the_menu_with_only_the_root_window()
    {
        Game.Start();
        // A fresh start shows the root menu window and nothing else, with no further state
        // sections.
        Assert.Equal("scene Scene_RootGUI | windows: Wnd_Root", Play.State());
    }

    [Fact]
    public void Menu_buttons_show_their_window_alone()
    {
        Game.Start();
        foreach (var (command, window) in new[] { ("quest", "Wnd_Quest"), ("rush", "Wnd_Rush"), ("scores", "Wnd_Scores"), ("back", "Wnd_Root") })
        {
            Game.Do(command);
            // A trailing " |" is added to the actual state so StartsWith matches whether or not
            // more sections follow, and so "Wnd_Root" cannot match the start of a longer window
            // list.
            Assert.StartsWith("scene Scene_RootGUI | windows: " + window + " |", Play.State() + " |");
        }
    }

    [Fact]
    public void Carousel_holds_every_level_in_a_row_and_centres_on_the_last_unlocked()
    {
        Game.Start();
        // The Quest press is sent directly rather than through Play.Do, so the test controls the
        // time that passes. At 0.4 s no child is centred yet, and by 0.6 s the carousel has
        // settled on level 0, the last unlocked level on fresh progress.
        Game.Find("GUI").SendMessage("PressedQuest");
        Engine.Run(0.4f);
        Assert.Null(Game.Find("LevelGrid").GetComponent<UICenterOnChild>().centeredObject);
        Engine.Run(0.2f);
        Assert.Equal("0", Game.Find("LevelGrid").GetComponent<UICenterOnChild>().centeredObject.name);
        Assert.Equal(Enumerable.Range(0, 44).Select(i => i.ToString()), Game.Items);
        var items = Game.Find("LevelGrid").transform.Cast<Transform>().ToList();
        // The 44 items are named 0 to 43 and sit one unit apart along x, so item i is at x = i.
        Assert.Equal(Enumerable.Range(0, 44).Select(i => (float)i), items.Select(t => t.localPosition.x));
        Assert.NotNull(items[0].Find("unlocked"));
        Assert.All(items.Skip(1), t => Assert.NotNull(t.Find("locked")));

        // Leaving and reopening the carousel must not add a second set of items.
        Game.Do("back", "quest");
        Assert.Equal(44, Game.Items.Length);
    }

    [Fact]
    public void Carousel_in_the_demo_and_in_debug_mode()
    {
        // The demo carousel stops at 31 items. Debug unlock reports all 44 levels unlocked and
        // centres on 43.
        Game.Start(demo: true);
        Game.Do("quest");
        Assert.Equal(31, Game.Items.Length);

        Game.Start(unlocked: true);
        Game.Do("quest");
        Assert.Contains("levels: 44, unlocked 44, centred 43", Play.State());
    }

    [Fact]
    public void Play_loads_the_centred_level_refuses_a_locked_one_and_helps_on_the_first()
    {
        Game.Start();
        // Level 1 is locked on fresh progress, so play logs the error and the quest window stays
        // open.
        Game.Do("quest", "center 1", "play");
        Assert.Contains("ERROR: not load level level is locked, loading is = 1| last unlocked level = 0", Game.Log.ToString());
        Assert.StartsWith("scene Scene_RootGUI | windows: Wnd_Quest |", Play.State());

        // Level 0 opens with the mini help window, while level 7 (reached through debug unlock)
        // opens with no window.
        Game.Do("center 0", "play");
        Assert.StartsWith("scene Level_0 | windows: wnd_miniHelp |", Play.State());

        Game.InLevel(unlocked: true, level: "7");
        Assert.StartsWith("scene Level_7 | windows:  |", Play.State());
    }

    [Fact]
    public void Level_build_places_the_player_camera_and_projector()
    {
        Game.InLevel();
        Assert.True(Game.Shown("Modules") && Game.Shown("GamePlayUI") && Game.Shown("GamePlayProjectors"));
        // The cube rests at a height of 1/1.8, checked to 5 decimal places.
        Assert.Equal(1 / 1.8f, Game.Cube.position.y, 5);
        var follow = Game.Find("GamePlayCamera").GetComponent<SmoothFollowCSharp>();
        Assert.Same(Game.Cube.Find("Sides/cameraTarget"), follow.target);
        Assert.Same(Game.Find("GamePlayCamera").GetComponent<Camera>(), Camera.main);

        Game.Do("up");
        Same(Green, Game.Find("Grid Projector").GetComponent<Projector>().material.color);
    }

    [Fact]
    public void Roll_turns_the_cube_one_cell_and_updates_sounds_trail_and_buttons()
    {
        Game.InLevel();
        // Start positions are saved so the follower and the grid light can be compared after the
        // rolls.
        Vector3 follower = Game.Find("Follower").transform.position, light = Game.Find("GridLight").transform.position;
        // Clicking the on-screen right button rolls the cube the same way as the "right" command,
        // and the grid light moves towards +x.
        Game.Do("click btn_right");
        Assert.True(Game.Find("GridLight").transform.position.x > light.x);
        Game.Do("up");
        // Right and then up moves the cube one cell along x and one along z, at the same resting
        // height.
        Assert.Equal((1f, 1 / 1.8f, 1f), (Game.Cube.position.x, Game.Cube.position.y, Game.Cube.position.z), new Near());
        // Each Euler angle must be a multiple of 90 to within 0.01. The +0.01 offset makes a value
        // just under 90 wrap to near 0, for example (89.995 + 0.01) % 90 = 0.005, which is in
        // range.
        Assert.All(new[] { Game.Cube.eulerAngles.x, Game.Cube.eulerAngles.y, Game.Cube.eulerAngles.z }, a => Assert.InRange((a + 0.01f) % 90, 0, 0.02f));
        // Sounds are logged in roll order. Carriage returns are removed so the newline in the
        // expected text matches on any platform.
        Assert.Contains("sound: MoveRight\nsound: MoveUp", Game.Log.ToString().Replace("\r", ""));
        // After right then up: 3 down, 6 forward, 5 back, 4 up, 1 left, 2 right.
        var expected = new[] { ("btn_up", "6", new Color(1, 0, 1, 1)), ("btn_down", "5", Cyan), ("btn_left", "1", Red), ("btn_right", "2", Green), ("btn_center", "4", Yellow) };
        // Each direction button shows, as its sprite name and colour, the face that lies in that
        // direction, and btn_center shows the face on top.
        foreach (var (button, face, color) in expected)
        {
            Assert.Equal(face, Game.Button(button).spriteName);
            Same(color, Game.Button(button).color);
        }
        // The follower has moved closer to the cube than it was before the rolls.
        Assert.True(Vector3.Distance(Game.Find("Follower").transform.position, Game.Cube.position) < Vector3.Distance(follower, Game.Cube.position));
        Assert.True(Game.Find("GridLight").transform.position.z > light.z);

        // A trail cell is left behind after the roll. Its tile keeps a red colour while its alpha
        // is already near zero, and the cell is gone within 5 s.
        var tile = Game.Find("TrailCell").transform.GetChild(0).renderer.material.color;
        Same(Red, tile);
        Assert.True(tile.a < 0.01f);
        Game.Do("wait 5");
        Assert.False(Game.Shown("TrailCell"));
    }

    [Fact]
    public void Faces_collect_their_waypoints_and_the_portal_grows_ahead()
    {
        Game.InLevel();
        // A reference is kept because Find returns null once the waypoint has been destroyed.
        var point3 = Game.Find("Point3");
        // Rolling up puts face 3 on Point3. The cube collects it: a sound plays, its collider
        // turns off and it sinks below y = 0.
        Game.Do("up");
        Assert.Contains("sound: Point3", Game.Log.ToString());
        Assert.False(point3.GetComponent<BoxCollider>().enabled);
        Assert.True(point3.transform.position.y < 0);
        // The next roll collects Point5. Point3 is gone within 2 s and Point5 one second later,
        // after which the portal stands at (1, 6).
        Game.Do("right", "wait 2");
        Assert.False(Game.Shown("Point3"));
        Assert.Contains("sound: Point5", Game.Log.ToString());
        Game.Do("wait 1");
        Assert.False(Game.Shown("Point5"));
        var portal = Game.Find("WhitePortal").transform;
        Assert.Equal((1f, 6f), (portal.position.x, portal.position.z), new Near());
        // The Mover object stays on the cube's position.
        Assert.True(Vector3.Distance(Game.Cube.position, Game.Find("Mover").transform.position) < 0.001f);
        Game.Do("wait 2");
        // Two seconds after it appears, the portal has grown to a scale between 6 and 6.5 and the
        // waiting sound has been logged.
        Assert.InRange(portal.localScale.x, 6f, 6.5f);
        Assert.Contains("sound: PortalWait", Game.Log.ToString());
    }

    [Fact]
    public void Rolling_into_the_portal_unlocks_and_plays_the_next_level()
    {
        Game.InLevel();
        // This path collects both waypoints, waits for the portal, then rolls up twice into it,
        // which opens the next-level window for level 1.
        Game.Do("up", "right", "wait 3", "up", "up");
        Assert.Contains("windows: wnd_nextLevel wnd_miniHelp | next level 1 |", Play.State());
        // Rolling out and back in must not register a second entry into the portal.
        Game.Do("down", "up");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Game.Log.ToString(), "player in portal"));
        Game.Do("click btn_playNext");
        // Next level loads Level_1 with no window open and the cube at the origin.
        Assert.StartsWith("scene Level_1 | windows:  | cube at (0, 0)", Play.State());
    }

    [Fact]
    public void Pause_stops_time_and_the_menu_keeps_the_progress()
    {
        Game.InLevel();
        // While paused, the up roll does not happen and the timer stays at 1 through the 3 s wait.
        Game.Do("click btn_pause", "up", "wait 3");
        Assert.Contains("windows: wnd_paused wnd_miniHelp | cube at (0, 0) |", Play.State());
        Assert.Equal(1, Counters.instance.GetTimer());
        // After resuming, the roll pressed during the pause is carried out and the cube reaches
        // (0, 1).
        Game.Do("click btn_returnToGame");
        Assert.Contains("windows: wnd_miniHelp | cube at (0, 1) |", Play.State());

        // Retry reloads level 0 with the cube back at the origin.
        Game.Do("click btn_pause", "click btn_retryGame");
        Assert.Contains("scene Level_0 | windows: wnd_miniHelp | cube at (0, 0) |", Play.State());

        // Finishing level 0 and going to the main menu restores a time scale of 1, and the
        // carousel now has 2 unlocked levels, centred on 1.
        Game.Do("up", "right", "wait 3", "up", "up", "click btn_mainMenu", "quest");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("levels: 44, unlocked 2, centred 1", Play.State());
    }

    [Fact]
    public void Camera_follows_the_cube_and_zooms_out_and_back()
    {
        Game.InLevel();
        Game.Do("right", "wait 5");
        var camera = Game.Find("GamePlayCamera").transform;
        // After one roll right and 5 s of following, the camera sits 5 above and 10 behind the
        // cube at x = 1.
        Assert.Equal((1f, 1 / 1.8f + 5, -10f), (camera.position.x, camera.position.y, camera.position.z), new Near());
        var follow = camera.GetComponent<SmoothFollowCSharp>();
        // Space switches the follow height between 5 and 10, and the zoom-out button also sets 10.
        Game.Do("space");
        Assert.Equal(10, follow.height);
        Game.Do("space");
        Assert.Equal(5, follow.height);
        Game.Do("click btn_zoomOut");
        Assert.Equal(10, follow.height);
    }

    [Fact]
    public void Blog_link_shows_once_the_last_demo_level_is_reached()
    {
        Game.Start();
        Assert.False(Game.Shown("GotoBlog"));
        // Progress is set to level 30, the last of the 31 demo levels, and the root scene is
        // reloaded so the menu reads it again.
        PlayerPrefs.SetInt("lastUnlockedLevel", 30);
        LevelManager.instance.LoadRootScene();
        Engine.Run(1);
        Assert.True(Game.Shown("GotoBlog"));
        // The blog command opens the link through Application.OpenURL, which the test harness
        // writes to the log.
        Game.Do("blog");
        Assert.Contains("OpenURL: http://studio-blog.example/", Game.Log.ToString());
    }

    [Fact]
    public void Scenery_moves_and_recolours()
    {
        Game.InLevel();
        var decoration = Game.Find("Decoration");
        // SinusMovement is turned off so the first part measures only the other motion of the
        // decoration.
        decoration.GetComponent<SinusMovement>().enabled = false;
        var projector = Game.Find("Background Projector").GetComponent<Projector>().material;
        Color[] seven = { Color.blue, Color.cyan, Color.gray, Color.green, Color.red, Color.white, Color.yellow };
        float low = 9, high = -9;
        var colours = new System.Collections.Generic.HashSet<Color>();
        // The loop covers 31 s at 60 frames per second. The projector colour must be one of the
        // seven listed on every frame and must change at least once. Height is measured only after
        // the first 10 s, and it stays between about 1 and 1.5.
        for (int frame = 0; frame < 31 * 60; frame++)
        {
            Engine.Frame();
            Assert.Contains(projector.color, seven);
            colours.Add(projector.color);
            if (frame < 10 * 60) continue;
            low = System.Math.Min(low, decoration.transform.position.y);
            high = System.Math.Max(high, decoration.transform.position.y);
        }
        Assert.InRange(low, 1f, 1.1f);
        Assert.InRange(high, 1.4f, 1.5f);
        Assert.True(colours.Count > 1);
        Assert.InRange(Game.Find("Background").transform.position.x, -2f, 0f);

        // The other movers are stopped so SinusMovement alone moves the decoration. It moves x, y
        // and z by the same amount, and within 30 frames it has swayed between 4.9 and 10 from
        // where it started.
        decoration.GetComponent<SinMover>().StopAllCoroutines();
        decoration.GetComponent<SinusMovement>().enabled = true;
        Vector3 before = decoration.transform.position;
        float sway = 0;
        for (int frame = 0; frame < 30; frame++)
        {
            Engine.Frame();
            Vector3 moved = decoration.transform.position - before;
            Assert.Equal((moved.x, moved.x), (moved.y, moved.z), new Near());
            sway = System.Math.Max(sway, System.Math.Abs(moved.x));
        }
        Assert.InRange(sway, 4.9f, 10f);
    }

    [Fact]
    public void Viewport_fps_and_counters_follow_the_frames()
    {
        Game.InLevel();
        Game.Do("wait 9");
        Camera miniMap = Game.Find("MiniMap").GetComponent<Camera>();
        Vector3 tl = Camera.main.WorldToScreenPoint(Game.Find("TopLeft").transform.position);
        Vector3 br = Camera.main.WorldToScreenPoint(Game.Find("BottomRight").transform.position);
        // The minimap viewport is built from the screen points of TopLeft and BottomRight on an
        // 800 by 600 screen: x = tl.x / 800, y = br.y / 600, height = (tl.y - br.y) / 600.
        Assert.Equal((tl.x / 800, br.y / 600, (tl.y - br.y) / 600), (miniMap.rect.x, miniMap.rect.y, miniMap.rect.height), new Near());
        Assert.Equal(miniMap.rect.height, miniMap.orthographicSize, 4);
        var fps = Game.Find("fps").GetComponent<GUIText>();
        // At a steady 60 frames per second, the counter reads 60.00 and is shown in green.
        Assert.Equal("60.00 FPS", fps.text);
        Same(Green, fps.material.color);
        Assert.Equal(10, Counters.instance.GetTimer());
    }
}
