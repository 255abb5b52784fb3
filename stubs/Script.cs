// Stand-in for ScriptHookVDotNet's Script, Game and Player: the host (see Host) raises Tick, KeyDown
// and Aborted, keeps the game clock, and holds the player.
using System;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        protected Script()
        {
            Host.Scripts.Add(this);
        }

        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event EventHandler Aborted;

        /// <summary>Kept but not used: the host raises Tick every frame.</summary>
        public int Interval { get; set; }

        /// <summary>Returns at once: the stand-in has no script fibers to yield to.</summary>
        public static void Wait(int ms)
        {
        }

        internal void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal void RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);
    }

    public static class Game
    {
        /// <summary>Game time in milliseconds, advanced by Host.Frame.</summary>
        public static int GameTime => Host.GameTime;

        public static Player Player => Host.Player;

        public static bool IsControlPressed(Control control) => Host.ControlValue((int)control) != 0f;

        /// <summary>A one-at-a-time hash of the lower-case text.</summary>
        public static int GenerateHash(string input)
        {
            uint hash = 0;
            foreach (char c in input.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return unchecked((int)hash);
        }
    }

    public class Player
    {
        public Ped Character { get; } = new Ped(new Model("player_zero"));
        public int Money { get; set; } = 5000;
    }
}
