/*
 * Wires each game script onto fresh objects as a scene would. Begin sends Start, Run sends Update
 * at a fixed 0.02-second step, and each test checks timings, colours, moves and sound play counts.
 * Helpers build named materials and counting sounds. Hub starts its hub at once, while Path leaves
 * starting to the test, so fields such as timerUnique can be changed first. Press holds a key
 * through Run and clears it afterwards, because key state and frame time are static and shared by
 * all tests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's frame time and keys are shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Wires the scripts as a scene would and runs them as the engine does: Start, then Update per
/// frame at a fixed step of 0.02 seconds.
/// </summary>
public class GameTests
{
    private static Material Named(string name)
    {
        return new Material { name = name };
    }

    private static AudioSource Sound(string name)
    {
        return new GameObject(name).AddComponent<AudioSource>();
    }

    /// <summary>
    /// Start goes to the part's whole game object, so every component on it that has a Start method
    /// gets it.
    /// </summary>
    private static void Begin(params Component[] parts)
    {
        foreach (Component part in parts)
        {
            part.gameObject.SendMessage("Start");
        }
    }

    /// <summary>
    /// Frame time is set again on every call because it is shared static state. The frame count is
    /// rounded, so 2.2 seconds is 110 frames and 0.1 seconds is 5.
    /// </summary>
    private static void Run(float seconds, params Component[] parts)
    {
        Time.deltaTime = 0.02f;
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
        {
            foreach (Component part in parts)
            {
                part.gameObject.SendMessage("Update");
            }
        }
    }

    /// <summary>
    /// worth names the object and picks matchMaterial: when it matches one of the five hub
    /// materials, that same instance is used; otherwise, as with "gold", a new material of that
    /// name is used.
    /// </summary>
    private static HubControl Hub(string worth, float x, float z)
    {
        GameObject obj = new GameObject(worth);
        obj.transform.position = new Vector3(x, 0, z);
        obj.AddComponent<Renderer>();
        obj.AddComponent<Collider>();
        HubControl hub = obj.AddComponent<HubControl>();
        // Each assignment inside the array initializer sets a field and collects the same material
        // for the lookup below.
        Material[] materials = { hub.hub0 = Named("hub0"), hub.hub10 = Named("hub10"), hub.hub20 = Named("hub20"),
            hub.hub50 = Named("hub50"), hub.hub100 = Named("hub100") };
        hub.matchMaterial = Array.Find(materials, m => m.name == worth) ?? Named(worth);
        Begin(hub);
        return hub;
    }

    /// <summary>
    /// A path showing colour, not yet started.
    /// </summary>
    private static RotateColor Path(string colour)
    {
        GameObject obj = new GameObject(colour + "Path");
        obj.AddComponent<Renderer>();
        RotateColor path = obj.AddComponent<RotateColor>();
        Material[] materials = { path.red = Named("red"), path.blue = Named("blue"), path.green = Named("green"),
            path.purple = Named("purple"), path.neutral = Named("neutral") };
        // Array.Find yields null when colour is not one of the five names.
        path.material = Array.Find(materials, m => m.name == colour);
        return path;
    }

    private static P1control PlayerOne()
    {
        P1control p1 = new GameObject("player1").AddComponent<P1control>();
        p1.toneP1 = Sound("toneP1");
        p1.toneP1under = Sound("toneP1under");
        p1.movementSnap = Sound("movementSnap");
        p1.movementSnapPoints = Sound("movementSnapPoints");
        p1.badChoice = Sound("badChoice");
        return p1;
    }

    /// <summary>
    /// One frame by default; keys are cleared afterwards so the next Run holds none.
    /// </summary>
    private static void Press(P1control p1, KeyCode key, float seconds = 0.02f)
    {
        Input.heldKeys.Add(key);
        Run(seconds, p1);
        Input.heldKeys.Clear();
    }

    [Fact]
    public void AssignPlayerRevealsThreeDistinctColoursInTurnThenStartsPlayerOne()
    {
        AssignPlayer assign = new GameObject("game").AddComponent<AssignPlayer>();
        assign.red = Named("red");
        assign.blue = Named("blue");
        assign.green = Named("green");
        assign.purple = Named("purple");
        AudioSource[] sounds = { assign.p1Assigned = Sound("p1Assigned"), assign.p2Assigned = Sound("p2Assigned"),
            assign.p3Assigned = Sound("p3Assigned") };
        assign.players = new[] { new GameObject("player1"), new GameObject("player2"), new GameObject("player3") };
        Renderer[] renderers = assign.players.Select(p => p.AddComponent<Renderer>()).ToArray();
        P1control p1 = assign.players[0].AddComponent<P1control>();
        Begin(assign);

        // 110 frames reach 2.2 seconds, before the first reveal, so every renderer is still unset.
        Run(2.2f, assign);
        Assert.All(renderers, r => Assert.Null(r.material));
        for (int i = 0; i < 3; i++)
        {
            // Reveals fall at about 2.26, 4.50 and 6.74 seconds.
            Run(0.1f, assign);
            string[] assigned = { assign.assignedColor1, assign.assignedColor2, assign.assignedColor3 };
            Assert.Equal(assigned[i], renderers[i].material.name);
            Assert.Equal(1, sounds[i].playCount);
            // player1 is expected to start only after the third reveal.
            Assert.Equal(i == 2, p1.start);
            Run(2.15f, assign);
            Assert.True(i == 2 || renderers[i + 1].material == null);
        }
        Assert.Equal(3, new[] { assign.assignedColor1, assign.assignedColor2, assign.assignedColor3 }.Distinct().Count());
        Assert.Equal(assign.assignedColor1, p1.myColor);
    }

    [Fact]
    public void PlayerOneEntersItsFirstHubWithTonesOnlyAfterStart()
    {
        P1control p1 = PlayerOne();
        p1.firstHub = Hub("hub0", 3, 1).gameObject;
        Begin(p1);
        // Three seconds without start play no tone; after start, nothing by 1.4 seconds, the hub,
        // tone and snap by 1.6, and the under tone by 1.9.
        Run(3f, p1);
        Assert.Equal(0, p1.toneP1.playCount);

        p1.start = true;
        Run(1.4f, p1);
        Assert.Equal(0, p1.toneP1.playCount);
        Run(0.2f, p1);
        Assert.Equal(p1.firstHub.transform.position, p1.transform.position);
        Assert.Equal(1, p1.toneP1.playCount);
        Assert.Equal(1, p1.movementSnap.playCount);
        Assert.Equal(0, p1.toneP1under.playCount);
        Run(0.3f, p1);
        Assert.Equal(1, p1.toneP1under.playCount);
    }

    [Fact]
    public void HubValueComesFromItsMaterial()
    {
        // hub50 gives 50, and a material outside the five hub materials gives 0.
        Assert.Equal(50, Hub("hub50", 0, 0).currentHubValue);
        Assert.Equal(0, Hub("gold", 0, 0).currentHubValue);
    }

    [Fact]
    public void PathCyclesItsColourOnItsTimerWhileNeutralNeverChanges()
    {
        RotateColor path = Path("red");
        Begin(path);
        // Steps fall every 1.48 seconds; each check lies midway between two.
        Run(0.74f, path);
        foreach (string colour in new[] { "red", "blue", "green", "purple", "red" })
        {
            Assert.Equal(colour, path.currentColor);
            Assert.Equal(colour, path.GetComponent<Renderer>().material.name);
            Run(1.48f, path);
        }

        RotateColor quick = Path("red");
        // Set before Begin, so the step is 0.5 seconds: still red at 0.4, blue at 0.6.
        quick.timerUnique = 0.5f;
        Begin(quick);
        Run(0.4f, quick);
        Assert.Equal("red", quick.currentColor);
        Run(0.2f, quick);
        Assert.Equal("blue", quick.currentColor);

        RotateColor neutral = Path("neutral");
        Begin(neutral);
        Run(10f, neutral);
        Assert.Equal("neutral", neutral.currentColor);
        Assert.Equal("neutral", neutral.GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void MusicPlaysTheIntroAtStartAndTheLoopOnceAfterTwentyAndAHalfSeconds()
    {
        Music music = new GameObject("music").AddComponent<Music>();
        music.intro = Sound("intro");
        music.loop = Sound("loop");
        Begin(music);
        Assert.Equal(1, music.intro.playCount);
        Run(20.4f, music);
        Assert.Equal(0, music.loop.playCount);
        Run(10f, music);
        Assert.Equal(1, music.loop.playCount);
    }

    [Fact]
    public void PlayerOneMovesFromItsHubOnlyAlongItsColourOrNeutralPaths()
    {
        // Hub a sits at the origin, b east of a, c north of b and d east of b; the paths have no
        // positions, and only their colours matter.
        HubControl a = Hub("hub0", 0, 0), b = Hub("hub50", 4, 0), c = Hub("hub100", 4, 4), d = Hub("hub10", 8, 0);
        RotateColor neutral = Path("neutral"), red = Path("red"), blue = Path("blue");
        // The paths are started but never updated here, so their colours stay as set.
        Begin(neutral, red, blue);
        a.eDestinationH = b.gameObject;
        a.ePathH = neutral.gameObject;
        b.wDestinationH = a.gameObject;
        b.wPathH = neutral.gameObject;
        b.nDestinationH = c.gameObject;
        b.nPathH = red.gameObject;
        b.eDestinationH = d.gameObject;
        b.ePathH = blue.gameObject;
        c.sDestinationH = b.gameObject;
        c.sPathH = red.gameObject;
        P1control p1 = PlayerOne();
        p1.myColor = "red";
        p1.start = true;

        // Entering a, worth 0, is expected to play movementSnap only; entering c and then b, worth
        // 100 and 50, plays movementSnapPoints each time.
        p1.gameObject.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
        Assert.Equal(1, p1.movementSnap.playCount);
        Assert.Equal(0, p1.movementSnapPoints.playCount);
        p1.gameObject.SendMessage("OnTriggerEnter", c.GetComponent<Collider>());
        p1.gameObject.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
        Assert.Equal(2, p1.movementSnapPoints.playCount);

        // From b: south is unset (though c's south was set), east is blue.
        p1.transform.position = b.transform.position;
        // Down is unset and right is blue while player1 is red, so both are bad choices and
        // player1 stays on b.
        Press(p1, KeyCode.DownArrow);
        Press(p1, KeyCode.RightArrow);
        Assert.Equal(2, p1.badChoice.playCount);
        Assert.Equal(b.transform.position, p1.transform.position);
        // An arrow held over several frames counts once.
        Press(p1, KeyCode.DownArrow, 0.1f);
        Assert.Equal(3, p1.badChoice.playCount);
        // Up follows the red path to c.
        Press(p1, KeyCode.UpArrow);
        Assert.Equal(c.transform.position, p1.transform.position);
        p1.transform.position = b.transform.position;
        // Left follows the neutral path to a, and no further bad choice is counted.
        Press(p1, KeyCode.LeftArrow);
        Assert.Equal(a.transform.position, p1.transform.position);
        Assert.Equal(3, p1.badChoice.playCount);
    }
}
