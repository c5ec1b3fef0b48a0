// The start: it does Unity's part. It builds the game's six scenes, runs frames from the commands typed on
// standard input, and prints what the GUI draws.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Main gives Console.Out to Start, then feeds each input line to Do until input ends or Do returns
/// false after a quit. Start clears the engine's quit flag and the last printed drawing, and
/// installs Build as the scene builder. It then loads scene 0 and runs a first frame. Do turns a
/// command into one or more calls to Frame. Frame puts that command's axis, key, click or typed
/// text into the static Input and GUI fields that the scripts read during Engine.Frame. Only the
/// camera-and-controller part of Build runs for every scene; walls, player, generator, prefabs and
/// background are built for level 2 alone.
/// </summary>
public static class Program
{
    static TextWriter output;
    /// <summary>
    /// The drawing printed last; a frame whose drawing matches it prints nothing, and Start clears
    /// it so the first frame of a run always prints.
    /// </summary>
    static string last;

    static void Main()
    {
        Start(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && Do(line))
        {
        }
    }

    public static void Start(TextWriter writer)
    {
        output = writer;
        last = null;
        Engine.quit = false;
        Engine.build = Build;
        Engine.Load(0);
        Frame();
    }

    // Runs one command; false once the game has quit.
    public static bool Do(string line)
    {
        var words = line.Split(' ', 2);
        var text = words.Length > 1 ? words[1] : "";
        // Only left, right and wait take a count: "left 5" runs five frames at axis -1, "wait x"
        // runs one because the parse fails, and "wait 0" runs none, so it prints nothing.
        int frames = words[0] is "left" or "right" or "wait" && int.TryParse(text, out frames) ? frames : 1;
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            if (words[0] == "click")
                Frame(clicked: text);
            else if (words[0] == "type")
                Frame(typed: text);
            else if (words[0] == "left" || words[0] == "right")
                Frame(words[0] == "left" ? -1 : 1);
            else if (words[0] == "space")
                Frame(key: "space");
            else if (words[0] == "wait")
                Frame();
            else if (words[0] == "show")
                foreach (var o in Engine.objects)
                    output.WriteLine($"{o.name} {o.transform.position.x:0.00} {o.transform.position.y:0.00} {o.GetComponent<Renderer>()?.material?.name}".TrimEnd());
            else
                output.WriteLine("commands: click TEXT, type TEXT, left N, right N, space, wait N, show");
        }
        if (Engine.quit)
            output.WriteLine("quit");
        return !Engine.quit;
    }

    // After a frame that loads a level, one more runs, so that the new scene is drawn.
    static void Frame(float horizontal = 0, string key = null, string clicked = null, string typed = null)
    {
        Input.horizontal = horizontal;
        Input.key = key;
        GUI.clicked = clicked;
        GUI.typed = typed;
        bool loaded = Engine.Frame();
        if (Engine.drawing != last)
            output.WriteLine(last = Engine.drawing);
        // The extra frame has no input, and it recurses if that frame loads yet another level.
        if (loaded && !Engine.quit)
            Frame();
    }

    // The scenes, in the build order that LoadLevel names.
    static void Build(int level)
    {
        // At y 5 with orthographicSize 10, the 600-pixel-high screen shows 30 pixels a unit: y
        // from -5 to 15 and x from -13.33 to 13.33.
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;
        // The level indexes the six controller types, so a level above 5 throws here.
        camera.AddComponent(new[] { typeof(MainMenuController), typeof(HighScoreController), typeof(MainCameraController), typeof(BetweenLevelsController), typeof(EndGameController), typeof(ViewScoreController) }[level]);
        if (level != 2)
            return;
        Make("LeftWall", -18, 0).AddComponent<WallController>();
        Make("RightWall", 18, 0).AddComponent<WallController>();

        var smallBall = Prefab("SmallBall", 0.5f);
        var bullet = Prefab("Bullet", 1);
        var bulletController = bullet.gameObject.AddComponent<BulletController>();
        bulletController.speed = 20;
        bulletController.smallBall = smallBall;

        var player = Make("Player", 0, 9);
        player.tag = "Player";
        player.AddComponent<Collider>().radius = 1;
        var playerController = player.AddComponent<PlayerController>();
        playerController.speed = 10;
        playerController.bullet = bullet;

        var generator = Make("BallsGenerator", 0, 0).AddComponent<BallsGenerator>();
        generator.ball = Prefab("Ball", 0.5f);
        generator.bomb = Prefab("Bomb", 0.5f);
        generator.multiBall = Prefab("MultiBall", 0.5f);

        var background = Make("Background", 0, 0);
        background.AddComponent<Renderer>();
        background.AddComponent<MaterialsArrayExample>().materialsArray = new[] { new Material { name = "Level1" }, new Material { name = "Level2" }, new Material { name = "Level3" } };
    }

    static GameObject Make(string name, float x, float y, bool inScene = true)
    {
        // With inScene false the object stays out of Engine.objects, so it is not updated, drawn
        // or collided until Instantiate adds a copy.
        var o = new GameObject(name, inScene);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    // Each thrown prefab rolls on its BallController; the bullet gets its own controller.
    static Rigidbody Prefab(string name, float radius)
    {
        var o = Make(name, 0, 0, false);
        // The tag is copied into every instance, so instances can be told apart by tag, as the
        // checks on "SmallBall" do.
        o.tag = name;
        o.AddComponent<Collider>().radius = radius;
        if (name != "Bullet")
            o.AddComponent<BallController>();
        // Instantiate returns the clone's component at the same index, so callers get the new
        // Rigidbody, not the GameObject.
        return o.AddComponent<Rigidbody>();
    }
}
