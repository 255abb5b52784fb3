// The start: does the host's part that ScriptHookVDotNet plays in the game, driven by typed
// commands, one a line (see README). It holds no game logic.
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AirHockeySP;
using GTA;
using GTA.Math;

/// <summary>
/// Reads commands from standard input, one a line, and turns each into calls on Host or on the
/// player, printing what the host recorded. It is not a game script itself.
/// </summary>
static class Program
{
    /// <summary>
    /// Name prefixes of the natives that "screen" prints. Each recorded call's Hash name is matched
    /// by prefix, so control queries and text setup natives called in the same frame are left out.
    /// </summary>
    static readonly string[] ShownNatives = { "DRAW_", "ADD_TEXT_COMPONENT_", "END_TEXT_COMMAND_", "PLAY_SOUND_" };

    static void Main()
    {
        // Subscribed before the script is made, so a notification posted from the script's
        // constructor is printed too.
        Host.Notified += text => Console.WriteLine("notification: " + text);
        // The instance is not kept here: Script's constructor adds it to Host.Scripts, and the
        // host raises Tick, KeyDown and Aborted on that list.
        new AirHockeyMain();

        string line;
        // Input ends at end of stream or at "quit". Either way Abort runs, so Aborted handlers
        // finish before the props left existing are printed.
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "quit")
                break;
            try
            {
                // A missing word, a bad number or an unknown enum name throws one of the exception
                // types caught below. The line is echoed with "? " and reading goes on.
                Run(words);
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException)
            {
                Console.WriteLine("? " + line);
            }
        }

        Host.Abort();
        PrintProps();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Whole 16 ms frames are run until the clock reaches the target, so it can
                // overshoot. "wait 20" runs two frames and ends 32 ms later, and "wait 0" runs
                // none.
                for (int end = Host.GameTime + int.Parse(words[1]); Host.GameTime < end;)
                    Host.Frame(16);
                break;
            case "key":
                Host.KeyDown((Keys)Enum.Parse(typeof(Keys), words[1], true));
                break;
            case "press":
                // A press lasts only for the next frame, so it takes effect at the next "wait".
                Host.Press((GTA.Control)Enum.Parse(typeof(GTA.Control), words[1], true));
                break;
            case "cursor":
                // The value stays held until set again; 0 releases it (see Host.Hold).
                Host.Hold(GTA.Control.CursorX, Number(words[1]));
                Host.Hold(GTA.Control.CursorY, Number(words[2]));
                break;
            case "stick":
                Host.Hold(GTA.Control.ScriptRightAxisX, Number(words[1]));
                Host.Hold(GTA.Control.ScriptRightAxisY, Number(words[2]));
                break;
            case "goto":
                Game.Player.Character.Position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "money":
                Game.Player.Money = int.Parse(words[1]);
                break;
            case "screen":
                PrintScreen();
                break;
            default:
                Console.WriteLine("? " + string.Join(" ", words));
                break;
        }
    }

    /// <summary>
    /// Invariant culture keeps "1.5" parsing the same under any system locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Floats print with at most three decimals, so 1.23456 gives "1.235" and 2 gives "2". Other
    /// values go through invariant Convert.ToString.
    /// </summary>
    static string Text(object value) => value is float f ? f.ToString("0.###", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);

    static string Text(Vector3 v) => Text(v.X) + " " + Text(v.Y) + " " + Text(v.Z);

    static void PrintScreen()
    {
        if (Host.HelpText != null)
            Console.WriteLine("help: " + Host.HelpText);
        foreach (string menuLine in Host.MenuLines)
            Console.WriteLine("menu: " + menuLine);
        // Only the last frame's calls are here, because Host.Frame clears Calls.
        foreach (var call in Host.Calls.Where(c => ShownNatives.Any(c.Key.ToString().StartsWith)))
            Console.WriteLine("native: " + call.Key + " " + string.Join(" ", call.Value.Select(Text)));
        PrintProps();
        Ped player = Game.Player.Character;
        Console.WriteLine("player: " + Text(player.Position) + " " + (player.IsPositionFrozen ? "frozen" : "free") + " " + Game.Player.Money);
        Camera camera = World.RenderingCamera;
        if (camera != null)
            Console.WriteLine("camera: " + Text(camera.Position) + " " + Text(camera.Rotation) + " " + Text(camera.FieldOfView));
    }

    static void PrintProps()
    {
        // Host.Props keeps deleted props as well, so Exists filters them out.
        foreach (Prop prop in Host.Props.Where(p => p.Exists()))
            Console.WriteLine("prop: " + prop.Handle + " " + prop.Model.Name + " " + Text(prop.Position));
    }
}
