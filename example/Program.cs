/*
 * Builds a board of three hubs joined by two paths, three players and a game object that assigns
 * players and plays music, then sends Start to every object once all fields are wired. It then
 * reads standard input one line at a time: a number of seconds runs that many frames, and an arrow
 * key name holds that key for one frame. Each frame sends Update to every object. It then sends
 * OnTriggerEnter to player1 when player1 stands exactly on a hub other than the last one it
 * reached. After each command a status line reports time, position, hub, player colours and path
 * colours.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds one board in code as a scene would, calls Start on every object,
/// then runs frames of 0.02 seconds as standard input asks, one command a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of every frame in seconds; it is also the divisor that turns a seconds command into a
    /// frame count.
    /// </summary>
    private const float FrameTime = 0.02f;

    /// <summary>
    /// Holds every object Make creates, in creation order, and Start and Update go out in that
    /// order, so hubs and paths get each call before the players and the game object.
    /// </summary>
    private static readonly List<GameObject> objects = new List<GameObject>();

    private static GameObject Make(string name)
    {
        GameObject obj = new GameObject(name);
        objects.Add(obj);
        return obj;
    }

    /// <summary>
    /// Sound objects join the object list too, but an AudioSource has no Start or Update, so
    /// SendMessage passes over them.
    /// </summary>
    private static AudioSource Sound(string name)
    {
        return Make(name).AddComponent<AudioSource>();
    }

    private static Material Named(string name)
    {
        return new Material { name = name };
    }

    public static void Main()
    {
        Material red = Named("red"), blue = Named("blue"), green = Named("green"), purple = Named("purple");
        Material neutral = Named("neutral");
        // Hub reads this array by index, so index 0 to 4 must stay hub0, hub10, hub20, hub50,
        // hub100.
        Material[] hubMaterials = { Named("hub0"), Named("hub10"), Named("hub20"), Named("hub50"), Named("hub100") };

        // The Collider is what Frame later passes to OnTriggerEnter; matchMaterial is one of the
        // shared hub materials, which the tests expect to set the hub's value.
        HubControl Hub(string name, float x, float z, Material worth)
        {
            GameObject obj = Make(name);
            obj.transform.position = new Vector3(x, 0, z);
            obj.AddComponent<Renderer>();
            obj.AddComponent<Collider>();
            HubControl hub = obj.AddComponent<HubControl>();
            hub.hub0 = hubMaterials[0];
            hub.hub10 = hubMaterials[1];
            hub.hub20 = hubMaterials[2];
            hub.hub50 = hubMaterials[3];
            hub.hub100 = hubMaterials[4];
            hub.matchMaterial = worth;
            return hub;
        }

        // Every path shares the same five colour materials, and the starting colour is set through
        // material.
        RotateColor Path(string name, float x, float z, Material colour)
        {
            GameObject obj = Make(name);
            obj.transform.position = new Vector3(x, 0, z);
            obj.AddComponent<Renderer>();
            RotateColor path = obj.AddComponent<RotateColor>();
            path.red = red;
            path.blue = blue;
            path.green = green;
            path.purple = purple;
            path.neutral = neutral;
            path.material = colour;
            return path;
        }

        // Hub A at the origin; B lies east of A, C north of B.
        HubControl hubA = Hub("hubA", 0, 0, hubMaterials[0]);
        HubControl hubB = Hub("hubB", 4, 0, hubMaterials[2]);
        HubControl hubC = Hub("hubC", 4, 4, hubMaterials[3]);
        HubControl[] hubs = { hubA, hubB, hubC };
        RotateColor pathAB = Path("pathAB", 2, 0, neutral);
        RotateColor pathBC = Path("pathBC", 4, 2, red);
        RotateColor[] paths = { pathAB, pathBC };
        // Links are wired by hand in both directions, one destination and one path per compass
        // side, so A has only east, B west and north, C only south.
        hubA.eDestinationH = hubB.gameObject;
        hubA.ePathH = pathAB.gameObject;
        hubB.wDestinationH = hubA.gameObject;
        hubB.wPathH = pathAB.gameObject;
        hubB.nDestinationH = hubC.gameObject;
        hubB.nPathH = pathBC.gameObject;
        hubC.sDestinationH = hubB.gameObject;
        hubC.sPathH = pathBC.gameObject;

        GameObject[] players = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            players[i] = Make("player" + (i + 1));
            // With i = 0, 1 and 2 the players sit at x = -2, 0 and 2 on z = -3, away from every
            // hub.
            players[i].transform.position = new Vector3(2 * i - 2, 0, -3);
            players[i].AddComponent<Renderer>();
        }
        // Only player1 gets a Collider and a script; the other two players keep just a Renderer,
        // so their colour can be shown.
        players[0].AddComponent<Collider>();
        P1control p1 = players[0].AddComponent<P1control>();
        p1.toneP1 = Sound("toneP1");
        p1.toneP1under = Sound("toneP1under");
        p1.movementSnap = Sound("movementSnap");
        p1.movementSnapPoints = Sound("movementSnapPoints");
        p1.badChoice = Sound("badChoice");
        p1.firstHub = hubA.gameObject;

        GameObject game = Make("game");
        AssignPlayer assign = game.AddComponent<AssignPlayer>();
        assign.red = red;
        assign.blue = blue;
        assign.green = green;
        assign.purple = purple;
        assign.players = players;
        assign.p1Assigned = Sound("p1Assigned");
        assign.p2Assigned = Sound("p2Assigned");
        assign.p3Assigned = Sound("p3Assigned");
        Music music = game.AddComponent<Music>();
        music.intro = Sound("intro");
        music.loop = Sound("loop");

        // Start is sent only here, after every reference above is set.
        foreach (GameObject obj in objects)
        {
            obj.SendMessage("Start");
        }

        int frames = 0;
        HubControl standing = null;
        void Frame()
        {
            Time.deltaTime = FrameTime;
            foreach (GameObject obj in objects)
            {
                obj.SendMessage("Update");
            }
            frames++;
            // The engine's physics: landing on another hub touches its trigger.
            HubControl landed = hubs.FirstOrDefault(h => h.transform.position.Equals(p1.transform.position));
            // The standing check sends one trigger per arrival, and standing is not cleared on
            // leaving, so returning to the same hub without touching another sends none.
            if (landed != null && landed != standing)
            {
                standing = landed;
                players[0].SendMessage("OnTriggerEnter", landed.GetComponent<Collider>());
            }
        }

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // The invariant culture makes "1.5" mean one and a half seconds, which is round(1.5 /
            // 0.02) = 75 frames; "0.01" gives 0.5, which rounds to even, so it runs no frame.
            if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
                {
                    Frame();
                }
            }
            else if (Enum.TryParse(line, out KeyCode key) && Enum.IsDefined(key))
            {
                // Parsing is case sensitive. The key is held for exactly one frame and then
                // cleared, so later frames see no key.
                Input.heldKeys.Add(key);
                Frame();
                Input.heldKeys.Clear();
            }
            else
            {
                // An unknown command runs no frame, but the status line below is still printed.
                Console.WriteLine("unknown command '" + line + "': give seconds, UpArrow, DownArrow, LeftArrow or RightArrow");
            }

            // A player whose Renderer has no material yet is shown as unrevealed; each path shows
            // its current material's name.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "t={0:0.00}s player1 at {1} on {2} | players: {3} | paths: {4}",
                frames * FrameTime, p1.transform.position, standing?.gameObject.name ?? "none",
                string.Join(" ", players.Select(p => p.GetComponent<Renderer>().material?.name ?? "unrevealed")),
                string.Join(" ", paths.Select(p => p.gameObject.name + "=" + p.GetComponent<Renderer>().material.name))));
        }
    }
}
