/*
 * Builds every scene and prefab the game loads as plain object trees, and hands each builder to
 * the engine under the name the game loads it by. Scene builders (Splash, RootGui, Level) create
 * objects in the current scene. Prefab builders return the root they make, and each Instantiate of
 * a prefab runs its builder again, so every copy is a fresh tree. The same Level builder serves
 * all 44 level names, and Demo and DebugUnlocked are read only when the menu scene is built, so
 * they must be set before Scene_RootGUI loads.
 */
using UnityEngine;

/// <summary>
/// The engine's part that the editor holds: the game's scenes and prefabs, built from
/// the game's own components and registered with the engine by the names the game loads them by.
/// One layout serves every level.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registers Level_0 through Level_43; a name from 44 up has no scene.
    /// </summary>
    public const int LevelCount = 44;

    /// <summary>The LevelManager's settings in the menu scene (isADemo, isDebugModeLevelsUnloked).</summary>
    public static bool Demo, DebugUnlocked;

    /// <summary>
    /// Together with the built-in up, forward, right and left these give Player its six face
    /// directions.
    /// </summary>
    static readonly Vector3 Down = new Vector3(0, -1, 0), Back = new Vector3(0, 0, -1);

    public static void Register()
    {
        Application.RegisterScene("Scene_Splash", Splash);
        Application.RegisterScene("Scene_RootGUI", RootGui);
        for (int i = 0; i < LevelCount; i++) Application.RegisterScene("Level_" + i, Level);
        Resources.Register("Modules", Modules);
        Resources.Register("GamePlayUI", GamePlayUi);
        Resources.Register("Player_1", Player);
        Resources.Register("GamePlayCamera", GamePlayCamera);
        // Each of these small builders makes a new tree per call, so instantiated copies never
        // share objects.
        Resources.Register("GamePlayProjectors", () => { var p = Make("GamePlayProjectors"); Make("Grid Projector", p).AddComponent<Projector>(); return p; });
        Resources.Register("TrailCell", () => { var t = Make("TrailCell"); t.AddComponent<TrailCell>(); Make("Tile", t).AddComponent<Renderer>(); return t; });
        Resources.Register("WhitePortal", () => { var w = Make("WhitePortal"); w.AddComponent<OnEnterFinishPortal>(); w.AddComponent<BoxCollider>(); return w; });
        // Both item prefabs have the root name LevelSelectItem; only the child's name, unlocked or
        // locked, tells them apart, and State counts by that child.
        Resources.Register("LevelSelectItemUnlocked", () => LevelItem("unlocked"));
        Resources.Register("LevelSelectItemLocked", () => LevelItem("locked"));
    }

    /// <summary>
    /// The parent is set before localPosition, so at is always relative to the parent; the parent
    /// setter keeps the old world position, and the next line then overwrites it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 at = default)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = at;
        return go;
    }

    static void Box(GameObject go, Vector3 size)
    {
        // The collider is centred on the object; its size is in the object's local units.
        go.AddComponent<BoxCollider>().size = size;
    }

    static void Splash()
    {
        // The splash scene holds only these two objects; their components carry the game on from
        // here.
        Make("AdsController").AddComponent<AdsController>();
        Make("SceneManager").AddComponent<SceneManager>();
    }

    static void RootGui()
    {
        var camera = Make("Main Camera");
        // Tagged so that a lookup by the MainCamera tag finds it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraCtrl>();

        var gui = Make("GUI");
        // GUI_view sits on the object named GUI, which is where Play sends every menu command.
        var view = gui.AddComponent<GUI_view>();
        var windows = Make("Windows", gui);
        Make("Wnd_Root", windows);
        var quest = Make("Wnd_Quest", windows);
        quest.AddComponent<OnEnableGameObject>();
        // LevelGrid lives under Wnd_Quest, which is made inactive below, so Find cannot see the
        // grid until that window is activated.
        var grid = Make("LevelGrid", quest);
        grid.AddComponent<UIGrid>();
        grid.AddComponent<UICenterOnChild>();
        grid.AddComponent<SelectLevelGrid>();
        quest.SetActive(false);
        Make("Wnd_Rush", windows);
        Make("Wnd_Scores", windows);
        // GotoBlog hangs directly under GUI, not under Windows, and is handed to the view through
        // its field.
        view.GotoBlog = Make("GotoBlog", gui);

        var manager = Make("LevelManager").AddComponent<LevelManager>();
        // Copied when the menu scene is built; changing Demo or DebugUnlocked afterwards has no
        // effect until the scene is built again.
        manager.isADemo = Demo;
        manager.isDebugModeLevelsUnloked = DebugUnlocked;
    }

    static GameObject LevelItem(string kind)
    {
        var item = Make("LevelSelectItem");
        // The child's name is the only difference between the two item kinds, and each child
        // carries its own UILabel.
        Make(kind, item).AddComponent<UILabel>();
        return item;
    }

    static void Level()
    {
        // LoadLevelModules is the component State asks for the player through its instance.
        Make("LevelLoader").AddComponent<LoadLevelModules>();
        // A box 0.6 high centred at y -0.2, so its top surface is at y 0.1 and the floor spans 100
        // by 100 around the origin.
        Box(Make("Floor", null, new Vector3(0, -0.2f, 0)), new Vector3(100, 0.6f, 100));
        // Waypoints sit at y 0.05 with colliders 0.1 thick, so they span y 0 to 0.1 at cells (0,
        // 1) and (1, 1).
        WayPoint("Point3", new Vector3(0, 0.05f, 1));
        WayPoint("Point5", new Vector3(1, 0.05f, 1));
        // A unit box centred at (-1, 0.5, 0), filling y 0 to 1 in the cell left of the origin.
        Box(Make("wall_1x1", null, new Vector3(-1, 0.5f, 0)), new Vector3(1, 1, 1));
        Make("GridLight", null, new Vector3(0, 3, 0)).AddComponent<GridLightMover>();
        var background = Make("Background", null, new Vector3(0, -1, 0));
        // Turned 90 degrees about x, using the stub's Euler order.
        background.transform.rotation = Quaternion.Euler(90, 0, 0);
        background.AddComponent<GridMove>();
        var decoration = Make("Decoration", null, new Vector3(4, 1, 4));
        decoration.AddComponent<SinMover>();
        decoration.AddComponent<SinusMovement>();
        var projector = Make("Background Projector", null, new Vector3(0, 10, 0));
        projector.AddComponent<Projector>();
        projector.AddComponent<RandpomColor>();
        var miniMap = Make("MiniMap", null, new Vector3(0, 20, 0));
        miniMap.AddComponent<Camera>();
        var viewport = miniMap.AddComponent<UIViewport>();
        // Corners are set by world position after parenting, so the setter converts them; with
        // MiniMap at (0, 20, 0), TopLeft ends up with local position (-3, -17, 5).
        viewport.topLeft = Make("TopLeft", miniMap).transform;
        viewport.topLeft.position = new Vector3(-3, 3, 5);
        viewport.bottomRight = Make("BottomRight", miniMap).transform;
        viewport.bottomRight.position = new Vector3(3, 0, 5);
    }

    static void WayPoint(string name, Vector3 at)
    {
        var point = Make(name, null, at);
        // The WayPoint tag makes these findable by FindWithTag and FindGameObjectsWithTag, which
        // match only active objects.
        point.tag = "WayPoint";
        point.AddComponent<WayPointKiller>();
        Box(point, new Vector3(0.6f, 0.1f, 0.6f));
        // Kinematic, so the body takes part in collisions without being moved by them.
        point.AddComponent<Rigidbody>().isKinematic = true;
        point.AddComponent<AudioSource>();
    }

    static GameObject Modules()
    {
        var modules = Make("Modules");
        modules.AddComponent<InputController>();
        var sounds = modules.AddComponent<Sounds>();
        // Each direction sound is a separate child AudioSource wired into a Sounds field, so one
        // sound can play without cutting off another.
        sounds.PlayUP = Make("MoveUp", modules).AddComponent<AudioSource>();
        sounds.PlayDown = Make("MoveDown", modules).AddComponent<AudioSource>();
        sounds.PlayLeft = Make("MoveLeft", modules).AddComponent<AudioSource>();
        sounds.PlayRight = Make("MoveRight", modules).AddComponent<AudioSource>();
        modules.AddComponent<TrailGenerator>();
        modules.AddComponent<GridColorChanger>();
        modules.AddComponent<EndLevelChecker>();
        // PortalWait is a child of Modules and carries its own AudioSource next to EndLevelPortal.
        var portal = Make("PortalWait", modules);
        portal.AddComponent<EndLevelPortal>();
        portal.AddComponent<AudioSource>();
        modules.AddComponent<GamePlayProcess>();
        modules.AddComponent<Counters>();
        modules.AddComponent<OnEnableGameObject>();
        // The Follower child carries the GameObjectMover.
        Make("Follower", modules).AddComponent<GameObjectMover>();
        return modules;
    }

    static GameObject GamePlayUi()
    {
        var ui = Make("GamePlayUI");
        ui.AddComponent<GUIgamePlayChanger>();
        var view = ui.AddComponent<GamePlayGUIView>();
        // Only the five direction buttons get a UISprite, which is what lets State report their
        // sprite name and colour; pause and zoom buttons have none.
        foreach (string name in new[] { "btn_up", "btn_down", "btn_left", "btn_right", "btn_center" })
            Button(name, ui).AddComponent<UISprite>();
        Button("btn_pause", ui);
        Button("btn_zoomOut", ui);
        // Each window is built with its buttons and handed to the view through its field; all of
        // them start inactive.
        view.pauseWnd = Window("wnd_paused", ui, "btn_returnToGame", "btn_mainMenu", "btn_retryGame");
        view.pauseWnd.AddComponent<OnEnableGameObject>();
        view.nextLevelWnd = Window("wnd_nextLevel", ui, "btn_playNext", "btn_mainMenu");
        view.nextLevelWnd.AddComponent<OnEnableGameObject>();
        // levelNum sits inside the next-level window, so Find, and with it State, sees it only
        // while that window is shown.
        Make("levelNum", view.nextLevelWnd).AddComponent<UILabel>();
        view.finalWnd = Window("wnd_final", ui, "btn_mainMenu");
        view.miniHelpWnd = Window("wnd_miniHelp", ui);
        // State reads this GUIText together with Counters' timer.
        var fps = Make("fps", ui);
        fps.AddComponent<GUIText>();
        fps.AddComponent<fpscounter>();
        return ui;
    }

    static GameObject Button(string name, GameObject parent)
    {
        var button = Make(name, parent);
        // Every button, in windows or not, carries the same GamePlayGUIclick component.
        button.AddComponent<GamePlayGUIclick>();
        return button;
    }

    static GameObject Window(string name, GameObject parent, params string[] buttons)
    {
        var window = Make(name, parent);
        foreach (string button in buttons) Button(button, window);
        // Deactivated after its buttons exist, so the buttons start hidden along with it.
        window.SetActive(false);
        return window;
    }

    /// <summary>Faces 1 to 6: bottom, top, forward, back, right, left, each in its own colour.</summary>
    static GameObject Player()
    {
        var player = Make("Player_1");
        Box(Make("Player", player), new Vector3(0.8f, 0.8f, 0.8f));
        Vector3[] sides = { Down, Vector3.up, Vector3.forward, Back, Vector3.right, Vector3.left };
        Color[] colors = { Color.red, Color.green, Color.blue, Color.yellow, Color.cyan, new Color(1, 0, 1, 1) };
        for (int i = 0; i < 6; i++)
        {
            // Face i + 1 sits 0.45 out along its side; face 3, for example, is at (0, 0, 0.45)
            // with a plate of (0.8, 0.8, 0.1).
            var face = Make((i + 1).ToString(), player, sides[i] * 0.45f);
            Box(face, Plate(sides[i]));
            face.AddComponent<Renderer>().material.color = colors[i];
            // Each face has a Listener child with the same plate collider at the same spot.
            var listener = Make("Listener", face);
            listener.AddComponent<CollideListener>();
            Box(listener, Plate(sides[i]));
        }
        Make("targetpoint", player);
        var sidesRoot = Make("Sides", player);
        sidesRoot.AddComponent<Sides>();
        Make("cameraTarget", sidesRoot);
        // Probe names follow the same order as sides.
        string[] probes = { "down", "up", "forward", "back", "right", "left" };
        for (int i = 0; i < 6; i++)
        {
            // Probes sit 0.5 out with 0.2 boxes, so each spans 0.4 to 0.6 along its side, just
            // beyond the face plates.
            var probe = Make(probes[i], sidesRoot, sides[i] * 0.5f);
            probe.AddComponent<ColorPickerGetColor>();
            Box(probe, new Vector3(0.2f, 0.2f, 0.2f));
        }
        // The Mover child carries both CubeMover and SidesOrientation.
        var mover = Make("Mover", player);
        mover.AddComponent<CubeMover>();
        mover.AddComponent<SidesOrientation>();
        return player;
    }

    /// <summary>A thin plate across the face that looks along side.</summary>
    static Vector3 Plate(Vector3 side) =>
        new Vector3(side.x != 0 ? 0.1f : 0.8f, side.y != 0 ? 0.1f : 0.8f, side.z != 0 ? 0.1f : 0.8f);

    static GameObject GamePlayCamera()
    {
        var camera = Make("GamePlayCamera");
        // Also tagged MainCamera; State looks this camera up by its name, GamePlayCamera, instead.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCSharp>();
        camera.AddComponent<ZoomOut>();
        return camera;
    }
}
