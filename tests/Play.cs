using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA;
using Control = GTA.Control;
using GTA.Native;
using Localization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AirHockeySP.Tests
{
    /// <summary>Drives the script through the game stand-in the way the example does.</summary>
    internal static class Play
    {
        public static string IniPath => (string)typeof(IniConfig)
            .GetMethod("GetLocalizedConfigPath", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        /// <summary>A new game with the default settings and no INI, the script loaded and its first tick run.</summary>
        public static AirHockeyMain Start()
        {
            File.Delete(IniPath);
            typeof(Config).TypeInitializer.Invoke(null, null);
            Config.WhoStarts = StringTable.GetString98();
            Host.Reset();
            var main = new AirHockeyMain();
            Host.Frame();
            return main;
        }

        public static void Wait(int ms)
        {
            for (int end = Host.GameTime + ms; Host.GameTime < end;)
                Host.Frame();
        }

        public static void Press(Control control, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Host.Press(control);
                Host.Frame();
            }
        }

        public static void Key(Keys key)
        {
            Host.KeyDown(key);
            Host.Frame();
        }

        /// <summary>Walks the player to 1 m beside a spawn of Config.Tables.</summary>
        public static void GoTo(int table)
        {
            Game.Player.Character.Position = Config.Tables[table].Position + new GTA.Math.Vector3(1f, 0f, 0f);
            Host.Frame();
        }

        public static TablePlay Match(AirHockeyMain main) =>
            (TablePlay)typeof(AirHockeyMain).GetField("_play", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);

        public static AirHockeyTable Table(AirHockeyMain main, int index) =>
            ((List<AirHockeyTable>)typeof(AirHockeyMain).GetField("_tables", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main))[index];

        /// <summary>
        /// At the first table, opens the start menu with E, steps the stake list (items after the title
        /// and name lines: sensitivity, difficulty, stake, score, time, start) and starts the match as red.
        /// </summary>
        public static AirHockeyTable StartMatch(AirHockeyMain main, int stakeSteps = 1)
        {
            GoTo(0);
            Key(Keys.E);
            int selected = Host.MenuLines.FindIndex(l => l.StartsWith("> ")) - 2;
            Press(Control.FrontendDown, (8 - selected) % 6);
            Press(Control.FrontendRight, stakeSteps);
            Press(Control.FrontendDown, 3);
            Press(Control.FrontendAccept);
            return Match(main).Active;
        }

        /// <summary>Starts a match and runs its 4 s countdown.</summary>
        public static AirHockeyTable StartPlaying(AirHockeyMain main, int stakeSteps = 1)
        {
            AirHockeyTable table = StartMatch(main, stakeSteps);
            Wait(4100);
            return table;
        }

        public static IEnumerable<object[]> Calls(Hash hash) =>
            Host.Calls.Where(c => c.Key == hash).Select(c => c.Value);

        public static bool Drawn(string text) =>
            Calls(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME).Any(a => (string)a[0] == text);
    }
}
