// The host's part that the engine plays in a Unity game: it builds the scene's objects with the
// game's scripts on them, registers the scene as scene 0, runs frames and turns typed commands
// into taps, swipes and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    // Track sections stand at x 65.2, y 16.83; their contents are placed by lane and ground height.
    const float sectionX = 65.2f, sectionY = 16.83f;

    public static void Start()
    {
        // Build is registered as scene 0, so Application.LoadLevel(0) from the game clears the
        // roots at the end of a frame and calls Build again to rebuild the scene.
        Application.levels.Clear();
        Application.levels.Add(Build);
        // The roots are emptied first so that only Build's objects make up the scene; the frame
        // after Build runs Awake and Start on them.
        Engine.roots.Clear();
        Build();
        Engine.Frame();
    }

    public static void Do(string line)
    {
        // The line splits into at most two parts: the command, then all the rest, so a name with
        // spaces such as "Main Camera" stays whole. A line of one word does nothing, and an
        // unknown command falls through the switch.
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length < 2)
            return;
        switch (words[0])
        {
            case "click":
                // A frame first, so that a scene loaded at the end of the last one has started.
                Engine.Frame();
                // Find looks only at active objects, so a hidden button reports not found.
                var button = GameObject.Find(words[1]);
                if (button == null)
                    Console.WriteLine(words[1] + ": not found");
                else
                    button.SendMessage("OnMouseDown");
                Engine.Frame();
                break;
            case "swipe":
                var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                // Any word but left, right or up swipes down; 200 pixels is well past
                // SwipeScript's default minDuljina of 50.
                var way = words[1] == "left" ? new Vector3(-200, 0, 0) : words[1] == "right" ? new Vector3(200, 0, 0)
                    : words[1] == "up" ? new Vector3(0, 200, 0) : new Vector3(0, -200, 0);
                // Press and release each take effect in the frame after the call, so the down and
                // the up land in two frames. Were both in one frame, the start would already be
                // the end point and the move would be zero.
                Input.Press(centre);
                Engine.Frame();
                Input.Release(centre + way);
                Engine.Frame();
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws for a name that KeyCode lacks. The key
                // reaches OnGUI in the frame that follows.
                Input.Key(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                break;
            case "wait":
                // Sixty frames run per second of game time: "wait 1.5" runs 90 frames, or fewer if
                // the game quits. The number is read with a dot whatever the machine's culture.
                for (var i = 0; i < float.Parse(words[1], CultureInfo.InvariantCulture) * 60 && !Application.hasQuit; i++)
                    Engine.Frame();
                break;
            case "show":
                Show(words[1]);
                break;
        }
    }

    static void Show(string name)
    {
        var g = Engine.All().FirstOrDefault(o => o.name == name);
        if (g == null)
        {
            Console.WriteLine(name + ": not found");
            return;
        }
        Console.WriteLine($"{name} at {g.transform.position} active {g.activeInHierarchy}");
        // Skip(1) leaves out the Transform, which the GameObject constructor always adds first.
        foreach (var c in g.components.Skip(1))
            Console.WriteLine("  " + c);
    }

    public static void Build()
    {
        var pepa = Make("pepa", new Vector3(5.8f, 0, 0));
        // The controller reaches 18 up and 4 to each side from pepa's position, which is its feet.
        var controller = pepa.AddComponent<CharacterController>();
        controller.height = 18;
        controller.radius = 4;
        pepa.AddComponent<CharacterMotor>();
        pepa.AddComponent<SwipeScript>();
        pepa.AddComponent<Animation>();
        var joy = pepa.AddComponent<joystick>();
        joy.lik = pepa;
        joy.jumpSound = Sound(pepa, "jump");
        joy.udaracSound = Sound(pepa, "hit");
        pepa.AddComponent<detekcijaUdara>().deadSound = Sound(pepa, "dead");
        Make("zastita", Vector3.zero, pepa.transform).AddComponent<ParticleSystem>();

        var camera = Make("Main Camera", new Vector3(0, 40, -80), pepa.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothLookAt>().target = pepa.transform;
        var level = camera.AddComponent<generateLevel>();
        level.dodavanje = 10;
        level.elementStart = Section("elementStart", s => Coins(s, 5.8f));
        level.elementPrazan = Section("elementPrazan", s => { });
        level.elementFinalni = Section("elementFinalni", s => Box(s, "portal", "portal", 5.8f, 0, new Vector3(120, 40, 10)));
        var layouts = new[]
        {
            Section("coins", s => { Coins(s, -31); Coins(s, 41); }),
            Section("obstacles", s => { Box(s, "zid", "smrt", -31, -50, new Vector3(30, 20, 10)); Box(s, "zid", "smrt", 5.8f, 100, new Vector3(30, 20, 10)); Coins(s, 41); }),
            Section("water", s => Box(s, "voda", "voda", 5.8f, 0, new Vector3(110, 2, 60))),
            Section("enemies", s =>
            {
                Box(s, "buba", "smrt", -31, 100, new Vector3(20, 10, 20)).AddComponent<bubaKretanje>();
                Box(s, "cudoviste", "smrt", 41, 0, new Vector3(20, 20, 20)).AddComponent<cudovisteS>();
                Coins(s, 5.8f);
            }),
        };
        // This fills generateLevel's public fields element1 to element19 by name, cycling the four
        // layouts by i % 4: element1 gets obstacles, element2 water, element3 enemies, element4
        // coins, and so on. A missing field would throw here.
        for (var i = 1; i <= 19; i++)
            typeof(generateLevel).GetField("element" + i).SetValue(level, layouts[i % layouts.Length]);

        Make("nebo", new Vector3(5.8f, 100, 430));
        Make("dim1", Vector3.zero).AddComponent<ParticleSystem>();
        Make("dim2", Vector3.zero).AddComponent<ParticleSystem>();
        // The solid ground is 10 thick with its centre at y -5, so its top is at y 0, where pepa
        // stands. It is 8400 long, from z -200 to 8200.
        var plane = Make("Plane", new Vector3(5.8f, -5, 4000)).AddComponent<Collider>();
        plane.size = new Vector3(200, 10, 8400);
        var road = Make("road", Vector3.zero);
        road.AddComponent<Renderer>();
        road.AddComponent<TextureChanger>();
        var light = Make("light", new Vector3(0, 200, 0));
        light.AddComponent<Light>();
        light.AddComponent<Lighting>().flashFlg = true;
        Make("reklama", Vector3.zero).AddComponent<reklame>();

        // The HUD in viewport positions: (0.5, 0.5) is the centre, x 2 is off screen.
        Gui("distancaTxt", 0.5f, 0.95f, true).AddComponent<resize2>();
        Gui("fps", 0.05f, 0.05f, true).AddComponent<fps>();
        Gui("loading", 0.5f, 0.5f);
        Gui("coinMeter", 0.1f, 0.9f).AddComponent<resize>();
        Gui("logo", 0.5f, 0.8f).AddComponent<resize>();
        Gui("instructions", 2, 0.5f);
        Gui("playBtn", 0.35f, 0.4f).AddComponent<starter>();
        Gui("playBtn2", 0.65f, 0.4f).AddComponent<starter2>();
        Gui("soundBtn", 0.9f, 0.9f).AddComponent<soundBtn>();
        Gui("pauseBtn", 0.97f, 0.9f).AddComponent<pause1>();
        // The scoreboard waits off screen at x 2; its children sit at offsets from it, so moving
        // it brings them all.
        var scoreboard = Gui("scoreboard", 2, 0.5f).transform;
        Gui("finalscore", 0, 0.1f, true, scoreboard);
        Gui("newhs", 0, 0.2f, false, scoreboard);
        Gui("replayBtn", -0.1f, -0.2f, false, scoreboard).AddComponent<replayBtn>();
        Gui("quitBtn", 0.1f, -0.2f, false, scoreboard).AddComponent<quitBtn>();
    }

    static GameObject Make(string name, Vector3 at, Transform parent = null)
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent;
        g.transform.localPosition = at;
        return g;
    }

    static AudioSource Sound(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static GameObject Gui(string name, float x, float y, bool text = false, Transform parent = null)
    {
        // Root HUD objects stand at z 50; children take z 0, so their world z is their parent's.
        var g = Make(name, new Vector3(x, y, parent == null ? 50 : 0), parent);
        if (text)
            g.AddComponent<GUIText>();
        else
            g.AddComponent<GUITexture>().pixelInset = new Rect(-64, -32, 128, 64);
        return g;
    }

    // A prefab: kept out of the scene until generateLevel copies it.
    static GameObject Section(string name, Action<GameObject> fill)
    {
        // The constructor adds the object to the roots, and removing it keeps the template out of
        // every frame and every Find. Children that fill adds hang under it and go with it.
        var s = new GameObject(name) { tag = "zemlja" };
        Engine.roots.Remove(s);
        fill(s);
        return s;
    }

    // A trigger box standing on the ground in a lane, z along the section from its middle.
    static GameObject Box(GameObject section, string name, string tag, float lane, float z, Vector3 size)
    {
        // The section's own place is taken off the lane and ground height. For example, a box in
        // lane 41 of size 10 gets local (-24.2, -11.83, z); in a section at (65.2, 16.83) that
        // puts its centre at x 41, y 5 and its bottom on y 0.
        var g = Make(name, new Vector3(lane - sectionX, size.y / 2 - sectionY, z), section.transform);
        g.tag = tag;
        var box = g.AddComponent<Collider>();
        box.isTrigger = true;
        box.size = size;
        return g;
    }

    static void Coins(GameObject section, float lane)
    {
        for (var z = 50; z <= 200; z += 50)
        {
            var coin = Box(section, "novcic", "novcici", lane, z, new Vector3(10, 10, 10));
            // Raised 3, so each coin hovers with its bottom at y 3.
            coin.transform.localPosition += new Vector3(0, 3, 0);
            Sound(coin, "coin");
            coin.AddComponent<rotacija>();
        }
    }
}
