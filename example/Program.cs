// The host: the scenes as the editor holds them, the input, and a status line for the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The order of the builders gives the scene numbers: Menu builds scene 0, which loads first, and
// Level builds scene 1.
Engine.Start(Menu, Level);
// Each input line is one command; the loop stops at the end of input or once Application.Quit has
// set hasQuit.
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
{
    Do(line);
    // Each active object shows its Text, or its name if it is one of the three panels; every other
    // object yields null, which OfType drops below.
    var shown = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()?.text ?? (g.name is "GameOverPanel" or "PausePanel" or "Shield" ? g.name : null));
    // The menu scene has no Player, so ball stays null and its coordinates print empty.
    var ball = GameObject.FindGameObjectWithTag("Player")?.transform.position;
    Console.WriteLine($"scene {Engine.scene} | {string.Join(" | ", shown.OfType<string>())} | ball {ball?.x:F2} {ball?.y:F2} | {Camera.main?.backgroundColor}");
}

public static partial class Program
{
    public static void Do(string command)
    {
        // Every command resets the click flags and the key, so down, up and key last only for the
        // frames that command runs; for run they are all cleared. A command that needs a second
        // word throws without one.
        var word = command.Split(' ');
        Input.mouseDown = word[0] == "down";
        Input.mouseUp = word[0] == "up";
        Input.key = word[0] == "key" ? word[1] : null;
        if (Input.mouseDown)
            Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]));
        if (word[0] == "press")
        {
            // Calls, by reflection, the method named in the command on the first behaviour of the
            // current Canvas; a name with no such method does nothing.
            Named("Canvas").GetComponent<MonoBehaviour>().Call(word[1]);
            // The panel exists only in the level scene; there Pause shows it and Resume hides it.
            if (word[1] is "Pause" or "Resume")
                Named("PausePanel").SetActive(word[1] == "Pause");
        }
        if (word[0] == "pause")
            Engine.Send("OnApplicationPause");
        // Every command is followed by one frame, except run n, which runs n frames, and none if n
        // is 0 or less.
        for (int i = word[0] == "run" ? int.Parse(word[1]) : 1; i > 0; i--)
            Engine.Frame();
    }

    /// <summary>
    /// Gives the first object with that name in creation order, or null.
    /// </summary>
    public static GameObject Named(string name) => Engine.Objects.Find(g => g.name == name);

    /// <summary>
    /// Parents first and then sets the world position, so the child keeps its offset from the
    /// parent: a Wall at (-1.5, 6) under Stretch at the origin stores local (-1.5, 6).
    /// </summary>
    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0, params Component[] parts)
    {
        var child = new GameObject(name, parts);
        child.transform.SetParent(parent.transform);
        child.transform.position = new Vector3(x, y);
        return child;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static Text Label(string name, GameObject parent) => Child(name, parent, 0, 0, new Text()).GetComponent<Text>();

    public static void Menu()
    {
        var menu = new MenuCanvas { URL = "https://store.example/3DEven" };
        var canvas = new GameObject("Canvas", menu);
        menu.AllButton = Child("Buttons", canvas);
        menu.BestScore = Label("BestScore", canvas);
        var music = new AudioSource();
        new GameObject("Music", music, new SoundBack { BackAudioSource = music });
    }

    public static void Level()
    {
        var ball = new Ball { MaxPos = 2.8f, MinPos = -2.8f, powercount = 5 };
        var player = new GameObject("Ball", ball, new Rigidbody2D { gravityScale = 0.2f, drag = 2 }, new Collider2D(), new SlowBall { SlowGravity = 4 }) { tag = "Player" };
        Child("Plate", player, 0, 0, new PlateRotate());
        ball.PowerGameobject = Hidden(Child("Shield", player));
        var sky = new GraphicSetting { BackColor = new[] { new Color(0.1f, 0.2f, 0.4f), new Color(0.4f, 0.1f, 0.3f) } };
        var view = new GameObject("Camera", new Camera(), new CameraFollow { Target = player.transform, cameraSpeed = 3 }, sky);
        var controls = new GameObject("Controls", new AudioSource(), new MouseInput { Player = player, MoveSpeed = 3.5f }, new OnMouse { Player = player, force = 1, waittime = 1 });
        var canvas = new GameObject("Canvas", new LevelCanvas());
        ball.GameOverPanel = Hidden(Child("GameOverPanel", canvas));
        ball.PausePanel = Hidden(Child("PausePanel", canvas));
        var over = ball.GameOverPanel;
        new GameObject("Score", new Score { Player = player, CameraObj = view, OnMouseObj = controls,
            ScoreText = Label("ScoreText", canvas), YourScore = Label("YourScore", over), BestScore = Label("BestScore", over) });
        // Five hidden Dot objects are handed to CreateDot as its pool.
        new GameObject("Dots", new CreateDot { CreateTime = 0.1f, DotPrefab = Enumerable.Range(0, 5).Select(i => Hidden(new GameObject("Dot"))).ToArray() });

        // Power and Stretch are hidden templates; copies made from them by Instantiate start
        // active.
        var power = Hidden(new GameObject("Power", new Collider2D()) { tag = "Power" });
        var stretch = Hidden(new GameObject("Stretch"));
        Child("Wall", stretch, -1.5f, 6, new Collider2D()).tag = "Finish";
        Child("Wall", stretch, 1.5f, 12, new Collider2D()).tag = "Finish";
        Child("PowerSpot", stretch, 0, 9, new PowerCreater { PowerPrefab = power });
        // AICreater is handed this same Stretch template as its prefab.
        Child("End", stretch, 0, 18, new Collider2D { radius = 3 }, new AICreater { prefab = new[] { stretch } });
        // The first active copy sits at (0, 3), so its walls are at (-1.5, 9) and (1.5, 15), its
        // power spot at (0, 12) and its end at (0, 21).
        GameObject.Instantiate(stretch).transform.position = new Vector3(0, 3);
    }
}
