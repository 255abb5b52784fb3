// Stand-in for the game host (Grand Theft Auto V with ScriptHookVDotNet): the part that the example
// and the tests play. It runs frames on the game clock, raises the script events, holds controls,
// and keeps what a frame showed: natives called, help text, menu lines and notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA.Native;

namespace GTA
{
    public static class Host
    {
        internal static readonly List<Script> Scripts = new List<Script>();
        private static readonly Dictionary<int, float> Held = new Dictionary<int, float>();
        private static readonly HashSet<int> PressedForNextFrame = new HashSet<int>();
        private static readonly HashSet<string> TextureDicts = new HashSet<string>();

        public static int GameTime { get; private set; }
        public static Player Player { get; private set; } = new Player();

        /// <summary>Every prop and blip created, deleted ones included (see Exists).</summary>
        public static List<Prop> Props { get; } = new List<Prop>();
        public static List<Blip> Blips { get; } = new List<Blip>();

        /// <summary>What the current (or last) frame showed.</summary>
        public static List<KeyValuePair<Hash, object[]>> Calls { get; } = new List<KeyValuePair<Hash, object[]>>();
        public static string HelpText { get; set; }
        public static List<string> MenuLines { get; } = new List<string>();

        /// <summary>Every notification posted, in order; Notified is raised as each is posted.</summary>
        public static List<string> Notifications { get; } = new List<string>();
        public static event Action<string> Notified;

        /// <summary>Holds a control at a value (a button at 1, an axis or the cursor at its value); 0 releases it.</summary>
        public static void Hold(Control control, float value)
        {
            if (value == 0f)
                Held.Remove((int)control);
            else
                Held[(int)control] = value;
        }

        /// <summary>Holds a control for the next frame only.</summary>
        public static void Press(Control control)
        {
            PressedForNextFrame.Add((int)control);
        }

        public static float ControlValue(int control)
        {
            if (PressedForNextFrame.Contains(control))
                return 1f;
            return Held.TryGetValue(control, out float value) ? value : 0f;
        }

        /// <summary>Advances the clock by ms and raises Tick on every running script.</summary>
        public static void Frame(int ms = 16)
        {
            GameTime += ms;
            Calls.Clear();
            MenuLines.Clear();
            HelpText = null;
            foreach (Script script in Scripts.ToList())
                script.RaiseTick();
            PressedForNextFrame.Clear();
        }

        public static void KeyDown(Keys key)
        {
            foreach (Script script in Scripts.ToList())
                script.RaiseKeyDown(new KeyEventArgs(key));
        }

        /// <summary>Unloads the scripts, raising Aborted on each.</summary>
        public static void Abort()
        {
            foreach (Script script in Scripts.ToList())
                script.RaiseAborted();
            Scripts.Clear();
        }

        /// <summary>A new game: no scripts, clock at 0, a new player, nothing held or shown. Loaded models and
        /// texture dictionaries stay loaded.</summary>
        public static void Reset()
        {
            Scripts.Clear();
            Held.Clear();
            PressedForNextFrame.Clear();
            GameTime = 0;
            Player = new Player();
            Props.Clear();
            Blips.Clear();
            Calls.Clear();
            MenuLines.Clear();
            Notifications.Clear();
            HelpText = null;
            World.RenderingCamera = null;
        }

        internal static void Notify(string message)
        {
            Notifications.Add(message);
            Notified?.Invoke(message);
        }

        internal static object RunNative(Hash hash, InputArgument[] arguments)
        {
            object[] values = arguments.Select(a => a.Value).ToArray();
            Calls.Add(new KeyValuePair<Hash, object[]>(hash, values));
            switch (hash)
            {
                case Hash.IS_CONTROL_PRESSED:
                case Hash.IS_DISABLED_CONTROL_PRESSED:
                    return ControlValue((int)values[1]) != 0f;
                case Hash.GET_CONTROL_NORMAL:
                    return ControlValue((int)values[1]);
                case Hash.REQUEST_STREAMED_TEXTURE_DICT:
                    TextureDicts.Add((string)values[0]);
                    return null;
                case Hash.HAS_STREAMED_TEXTURE_DICT_LOADED:
                    return TextureDicts.Contains((string)values[0]);
                default:
                    return null;
            }
        }
    }
}
