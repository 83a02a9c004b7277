// Does the engine's part: builds the scene objects the scripts look up, runs frames, and passes on
// input, collisions and button clicks read as one command a line from standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scripts and the commands below find objects through the name and tag set here.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    /// <summary>
    /// Runs at start-up and again from Host.Frame, with the pending scene's index, after the old
    /// scene is cleared. Each AddComponent runs that component's Awake at once, before any later
    /// object exists.
    /// </summary>
    public static void Build(int sceneNumber)
    {
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        Make("GameManager").AddComponent<gameManager>();
        Make("Score").AddComponent<Text>();
        var sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManagerScript>();
        var paddle = Make("Paddle");
        paddle.AddComponent<Collider2D>();
        paddle.AddComponent<paddleMovement>();
        var ball = Make("Ball", "ball");
        ball.transform.parent = paddle.transform;
        ball.AddComponent<Collider2D>();
        ball.AddComponent<Rigidbody2D>().isKinematic = true;
        ball.AddComponent<ballScript>();
        foreach (var name in new[] { "LeftWall", "RightWall", "TopWall", "ExitWall" })
        {
            var wall = Make(name);
            wall.AddComponent<Collider2D>();
            // exitWall is set only on ExitWall.
            wall.AddComponent<wallScript>().exitWall = name == "ExitWall";
        }
        var brick = Make("Brick", "Brick");
        brick.AddComponent<Collider2D>();
        brick.AddComponent<Renderer>();
        brick.AddComponent<brickScript>();
        // An inactive template: Find and the brick count in show skip it, but the copies the
        // generator makes from it are counted.
        brick.SetActive(false);
        var generator = Make("BrickGenerator").AddComponent<brickGenerator>();
        generator.bricksToGenerate = brick;
        generator.myVec = new Vector2(0.7f, 3.5f);
        // The loss screen and its parts start disabled. Show reports the screen's Image.enabled.
        Make("LossScreen").AddComponent<Image>().enabled = false;
        Make("LossText").AddComponent<Text>().enabled = false;
        var button = Make("LossButton");
        button.AddComponent<Image>().enabled = false;
        button.AddComponent<Button>().enabled = false;
        // Each rebuild hands the button the scene index that Build was given.
        button.AddComponent<SceneLoader>().sceneNumber = sceneNumber;
        Make("LossButtonText").AddComponent<Text>().enabled = false;
    }

    public static void Main()
    {
        var quit = false;
        // Application.quitting sets this flag, and the loop then stops after the command that
        // quit.
        Application.quitting += () => quit = true;
        // This has to be set before the first frame, because Host.Frame calls BuildScene whenever
        // a scene load is pending.
        Host.BuildScene = Build;
        Build(0);
        // One frame runs before any command so that every Start method has run.
        Host.Frame(1 / 60f);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Blank tokens are dropped. Any exception, such as a bad number or a name that Find
            // can't match, is printed, and the next line is read.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine(e); }
        }
    }

    static void Run(string[] a)
    {
        switch (a.Length == 0 ? "" : a[0])
        {
            case "frame":
                // Each frame advances 1/60 s, so "frame 60" is one second. A count of zero or less
                // runs no frames.
                for (var n = a.Length > 1 ? int.Parse(a[1]) : 1; n > 0; n--) Host.Frame(1 / 60f);
                break;
            case "axis": Input.horizontal = float.Parse(a[1]); break;
            case "touch":
                // This replaces all touches with one, which stays across frames until release or
                // the next touch. With the stub camera, 540 960 maps to world 0,0.
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(a[1]), position = new Vector2(float.Parse(a[2]), float.Parse(a[3])) } };
                break;
            case "release": Input.touches = new Touch[0]; break;
            case "hit":
            case "enter":
                GameObject first = GameObject.Find(a[1]), second = GameObject.Find(a[2]);
                // Each object gets the message with the other's collider: first, then second. For
                // hit the collider is wrapped in a Collision2D; for enter it is passed bare. For
                // example, "hit Ball Brick" tells Ball about Brick's collider and then Brick about
                // Ball's.
                foreach (var (self, other) in new[] { (first, second), (second, first) })
                {
                    var collider = other.GetComponent<Collider2D>();
                    self.SendMessage(a[0] == "hit" ? "OnCollisionEnter2D" : "OnTriggerEnter2D", a[0] == "hit" ? new Collision2D { collider = collider } : collider);
                }
                break;
            case "send": GameObject.Find(a[1]).SendMessage(a[2]); break;
            case "show":
                var paddle = GameObject.Find("Paddle").transform.position;
                var velocity = GameObject.Find("Ball").GetComponent<Rigidbody2D>().velocity;
                // The null check makes a scene without a LossScreen print "hidden" instead of
                // throwing.
                var loss = GameObject.Find("LossScreen")?.GetComponent<Image>().enabled == true;
                // The tests find this line by its score text and split it on " | ", so its layout
                // must not change.
                Console.WriteLine($"{GameObject.Find("Score").GetComponent<Text>().text} | bricks {GameObject.FindGameObjectsWithTag("Brick").Length}"
                    + $" | paddle {paddle.x:0.###},{paddle.y:0.###} | ball velocity {velocity.x},{velocity.y} | loss screen {(loss ? "shown" : "hidden")}");
                break;
            default:
                // Empty lines and unknown commands print this help.
                Console.WriteLine("commands: frame [n] | axis X | touch PHASE X Y | release | hit A B | enter A B | send OBJECT METHOD | show");
                break;
        }
    }
}
