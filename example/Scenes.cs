// The host's part: lays out each scene's objects in code, as the engine would load them from the
// scene files, which are not written. Only the objects that the scripts look up or are handed.
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;

public static class Scenes
{
    /// <summary>
    /// Menus and Layout reassign these on every scene load, so Report always reads the current
    /// scene's panels.
    /// </summary>
    public static GameObject pauseCanvas;
    public static GameObject mainMenu;
    public static GameObject endPanel;

    /// <summary>Handed to Engine.layout; called with the loaded scene's name.</summary>
    public static void Layout(string scene)
    {
        // SecondScene sets neither flag and so gets the defaults: camera size 4, wall at -10.5 and
        // exit at 20.
        bool first = scene == "FirstScene", third = scene == "ThirdScene";
        // AddComponent sends Awake at once to an active object, so an Awake that looks objects up
        // only finds those made before it; the player is made first.
        GameObject player = Player();
        GameObject camera = Object("Main Camera", 0, 1);
        camera.transform.position = new Vector3(0, 1, -10);
        camera.AddComponent<Camera>().orthographicSize = third ? 6 : 4;
        CameraFollow follow = camera.AddComponent<CameraFollow>();
        // The centre is at -0.5 with height 1, so the top face lies at y 0; it is 75 wide around
        // 12.5, so it spans x -25 to 50.
        Solid("Ground", 12.5f, -0.5f, 75, 1);
        // The wall is 8 high around y 4, so it covers y 0 to 8. It spans x -21 to -20 in
        // FirstScene and -11 to -10 otherwise.
        Solid("Wall", first ? -20.5f : -10.5f, 4, 1, 8);
        endPanel = Object("EndPanel", 0, 0);
        endPanel.SetActive(false);
        // The exit covers y 0 to 4, and x 19.5 to 20.5 (29.5 to 30.5 in ThirdScene). The engine
        // sends trigger messages only when one side has a Rigidbody2D, which the player carries,
        // so Pass hears the player enter.
        Pass pass = Box("Exit", third ? 30 : 20, 2, 1, 4).AddComponent<Pass>();
        pass.Black = Object("Black", 0, 0);
        pass.Black.AddComponent<Renderer>();
        pass.Player1 = player;
        pass.MainCamera = camera;
        pass.EndPanel = endPanel;
        Menus(first);
        if (first)
        {
            Object("CameraLeftLeft", -8, 0);
            Object("CameraLeftPosition", -3, 0);
            Object("CameraLeftFixed", -5.5f, 2);
            Object("CameraPositionHide", 0, 10);
            Object("CameraPositionStart", 6, 3);
            Box("CameraTriggerStart", 6, 2, 2, 4).AddComponent<CameraFixed>();
            return;
        }
        // The scene's own values for the left markers, which CameraFollow only looks up in FirstScene.
        follow.CameraLeftLeft = new Vector3(-1000, 0, 0);
        follow.CameraLeftPosition = new Vector3(1000, 0, 0);
        follow.m_OffsetY = 1;
        if (third)
        {
            Object("CameraLeftLeft", 28, 0);
            Object("LeftDownLimitPosition", 5, 0);
            Object("RightUpLimitPosition", 12, 0);
            Object("CameraMidPosition", 8.5f, 2);
            Object("PlatLeftPosition", 15, -1);
            Object("PlatRightPosition", 22, 5);
            Object("PlatMidPosition", 18.5f, 3);
            Object("LastCameraPosition", 36, 6);
            Object("LastPlayer", 36, 6).transform.localScale = new Vector3(0, 0, 0);
            // Only ThirdScene sets Phone; in the other scenes it stays unset.
            pass.Phone = Object("Phone", 0, 0);
        }
    }

    /// <summary>Calls a public method of a script in the scene, as a UI button does: "Type.method".</summary>
    public static bool Click(string button)
    {
        string[] parts = button.Split('.');
        // Inactive objects are searched too. The first component whose type name matches wins, in
        // creation order.
        Component script = Engine.objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == parts[0]);
        // GetMethod with only a name finds public methods. Invoke passes no arguments, so only
        // methods without parameters can be clicked.
        System.Reflection.MethodInfo method = script?.GetType().GetMethod(parts[1]);
        method?.Invoke(script, null);
        // Program prints the report when this is true and the usage line when it is false.
        return method != null;
    }

    /// <summary>One line: scene, frame, time scale, the player, its Animator bools, the camera and the panels.</summary>
    public static string Report()
    {
        GameObject player = GameObject.Find("chr_gesso");
        GameObject camera = GameObject.Find("Main Camera");
        Vector3 p = player.transform.position, v = player.GetComponent<CharacterController2D>().velocity, c = camera.transform.position;
        // Only bool parameters that are true are listed. Integers set with SetInteger are never
        // listed, even when they equal 1.
        string bools = string.Join(" ", player.GetComponent<Animator>().parameters.Where(b => b.Value is true).Select(b => b.Key));
        return $"{SceneManager.GetActiveScene().name} frame {Time.frameCount} timeScale {Time.timeScale} player ({p.x:F2}, {p.y:F2}) velocity ({v.x:F2}, {v.y:F2}) [{bools}] camera ({c.x:F2}, {c.y:F2}) size {camera.GetComponent<Camera>().orthographicSize:F2} EndPanel {Shown(endPanel)} pause {Shown(pauseCanvas)}";
    }

    /// <summary>
    /// This uses activeSelf, so a panel counts as shown when it is set active, even under a hidden
    /// parent.
    /// </summary>
    private static string Shown(GameObject panel) => panel.activeSelf ? "shown" : "hidden";

    private static GameObject Player()
    {
        GameObject parent = Object("PlayerParent", 0, 0);
        parent.tag = "PlayerParent";
        // The collider is 1 high, so its bottom sits at y 0, resting exactly on the ground's top
        // face.
        GameObject player = Object("chr_gesso", 0, 0.5f);
        player.tag = "Player";
        player.transform.parent = parent.transform;
        // The collider, body, controller and animator are added before the scripts, because each
        // script's Awake runs inside its AddComponent call.
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CharacterController2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Mover>();
        player.AddComponent<Attach>();
        player.AddComponent<audio_player>();
        // The chain returns the AudioSource, whose transform is the new object's, so each sound
        // object becomes a child of the player.
        Object("audio_climb", 0, 0.5f).AddComponent<AudioSource>().transform.parent = player.transform;
        Object("audio_transform", 0, 0.5f).AddComponent<AudioSource>().transform.parent = player.transform;
        return player;
    }

    private static void Menus(bool first)
    {
        GameObject ui = Object("UI", 0, 0);
        // All the menu scripts sit on this single object, and the panels they show start hidden.
        GameStart start = ui.AddComponent<GameStart>();
        start.canvas1 = Object("canvas1", 0, 0);
        start.FirstScene = Hidden("FirstScene");
        start.BackGround = Hidden("BackGround");
        start.Text = Hidden("Text");
        pauseCanvas = Hidden("PauseCanvas");
        mainMenu = Hidden("MainMenu");
        Ecs ecs = ui.AddComponent<Ecs>();
        ecs.PauseCanvas = pauseCanvas;
        ecs.MainMenu = mainMenu;
        ui.AddComponent<Pause>().pauseCanvas = pauseCanvas;
        ui.AddComponent<Contienue>();
        ui.AddComponent<Quit>();
        ui.AddComponent<LevelChoose>();
        ui.AddComponent<PrefebsDeal>();
        ui.AddComponent<StartPlay>();
        if (first)
        {
            // Only FirstScene has a StartButton script.
            ui.AddComponent<StartButton>();
        }
    }

    /// <summary>
    /// The GameObject constructor registers the object in Engine.objects, so everything made here
    /// belongs to the loaded scene. z is always 0.
    /// </summary>
    public static GameObject Object(string name, float x, float y)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    private static GameObject Hidden(string name)
    {
        GameObject made = Object(name, 0, 0);
        made.SetActive(false);
        return made;
    }

    /// <summary>A trigger box.</summary>
    public static GameObject Box(string name, float x, float y, float width, float height)
    {
        GameObject made = Object(name, x, y);
        BoxCollider2D box = made.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        return made;
    }

    /// <summary>A solid box on layer "ground".</summary>
    private static GameObject Solid(string name, float x, float y, float width, float height)
    {
        GameObject made = Object(name, x, y);
        // NameToLayer gives 8 for "ground", so a raycast whose mask has bit 8 (value 256) hits
        // this box. It is not a trigger, so CharacterController2D stops against it.
        made.layer = LayerMask.NameToLayer("ground");
        made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return made;
    }
}
