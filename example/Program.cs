// The start: does the host's part for the game on the engine stand-in (stubs/UnityEngine.cs). It builds
// the scene that a Unity scene file would hold, runs its frames, takes typed commands as the player's
// touches, clicks and keys, and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shared handles for the scene, plus the command loop that feeds the player's input to the frames.
/// </summary>
public static class Program
{
    /// <summary>
    /// 50 frames make one game second, so "wait 1" runs 50 frames.
    /// </summary>
    public const float FrameSeconds = 0.02f;
    /// <summary>
    /// Lane tiles 0 to 4; inputManager gets this same array as tlo.
    /// </summary>
    public static GameObject[] tiles;
    public static Camera viewport;

    /// <summary>
    /// Each GameObject adds itself to Engine.scene, so this order is the order in which Frame calls
    /// Start, Update and OnGUI.
    /// </summary>
    public static void BuildScene()
    {
        Screen.width = 500;
        Screen.height = 800;
        // World x -10 to 10 across the width: 25 pixels a unit, so y from -16 to 16.
        new GameObject("Main Camera").AddComponent<Camera>().orthographicSize = 16;
        var viewportObject = new GameObject("Viewport Camera");
        viewport = viewportObject.AddComponent<Camera>();
        var corners = viewportObject.AddComponent<UIViewport>();
        // Through the main camera these corners land at pixels x 0 to 500 and y 312.5 to 650,
        // which gives the viewport rect (0, 0.390625, 1, 0.421875) that the tests expect.
        corners.topLeft = new GameObject("Top Left").transform;
        corners.topLeft.position = new Vector3(-10, 10, 0);
        corners.bottomRight = new GameObject("Bottom Right").transform;
        corners.bottomRight.position = new Vector3(10, -3.5f, 0);
        new GameObject("Menu").AddComponent<gameOverMenu>();
        // The ball is removed from the scene once built, so Frame never starts, updates or moves
        // it; respawn only receives it as kulka.
        var ball = new GameObject("kulka");
        ball.AddComponent<Renderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<kula>();
        Engine.scene.Remove(ball);
        new GameObject("Respawn").AddComponent<respawn>().kulka = ball;
        // Lane centres at x -8 to 8 land at pixels 50 to 450, the middles of five 100-pixel
        // strips.
        tiles = new GameObject[5];
        for (int lane = 0; lane < tiles.Length; lane++)
        {
            tiles[lane] = new GameObject("Lane " + lane);
            tiles[lane].transform.position = new Vector3(-8 + 4 * lane, 0, 0);
            tiles[lane].AddComponent<Renderer>().material.color = Color.black;
        }
        new GameObject("Input").AddComponent<inputManager>().tlo = tiles;
        new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
        new GameObject("Ads").AddComponent<Ads>();
    }

    /// <summary>wait S, tap X, click TEXT or esc.</summary>
    public static void Command(string line)
    {
        // Splitting at the first space only keeps "click Try again" whole, with arg "Try again".
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // This runs round(S / 0.02) frames, so "wait 0.2" is 10 frames, and it stops once
                // a frame sets Engine.quit.
                for (int i = (int)Math.Round(float.Parse(arg) / FrameSeconds); i > 0 && !Engine.quit; i--) Engine.Frame(FrameSeconds);
                return;
            case "tap":
                // Frame clears Input at its end, so this touch lasts only for the frame run below.
                Input.touches = new[] { new Touch(TouchPhase.Began, new Vector2(float.Parse(arg), Screen.height / 2)) };
                break;
            case "esc":
                Input.key = KeyCode.Escape;
                break;
            case "click":
                // drawn holds what the last frame's OnGUI drew; with no match the default tuple
                // has null text.
                var button = Engine.drawn.FirstOrDefault(d => d.kind == "button" && d.text == arg);
                if (button.text == null)
                {
                    Console.WriteLine("no button " + arg);
                    return;
                }
                Input.click = button.rect.center;
                // GUI handles the click in this frame and draws its result in the next.
                Engine.Frame(FrameSeconds);
                break;
            default:
                Console.WriteLine("commands: wait S, tap X, click TEXT, esc");
                return;
        }
        Engine.Frame(FrameSeconds);
    }

    static void Show()
    {
        foreach (var (kind, _, text) in Engine.drawn) Console.WriteLine(kind + " " + text);
        foreach (var ball in Engine.scene.Where(o => o.GetComponent<kula>() != null))
        {
            var p = Camera.main.WorldToScreenPoint(ball.transform.position);
            Console.WriteLine($"ball {Name(ball.renderer.material.color)} at x {p.x:0} y {p.y:0}");
        }
        Console.WriteLine("lanes " + string.Join(" ", tiles.Select(tile => Name(tile.renderer.material.color))));
        var r = viewport.rect;
        Console.WriteLine($"viewport x {r.x} y {r.y} width {r.width} height {r.height} size {viewport.orthographicSize}");
    }

    /// <summary>
    /// Only an exact match of all four components gets a name; otherwise the default tuple's null
    /// Item1 falls through to "(r g b)".
    /// </summary>
    static string Name(Color c) =>
        new[] { ("white", Color.white), ("black", Color.black), ("grey", Color.grey), ("cyan", Color.cyan), ("red", Color.red) }
            .FirstOrDefault(named => named.Item2 == c).Item1 ?? $"({c.r} {c.g} {c.b})";

    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        BuildScene();
        // This frame runs every Start and the first OnGUI, so Show has a menu to print.
        Engine.Frame(FrameSeconds);
        Show();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; Show()) Command(line);
    }
}
