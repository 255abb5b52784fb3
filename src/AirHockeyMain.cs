/*
 * Runs an air hockey minigame inside the game's per-frame script loop. On the first tick it spawns
 * frozen table props and optional map blips from configuration. After that, each tick finds the
 * nearest table, shows interaction help and drives the player's match: countdown, cancel, distance
 * and time checks, striker input, an optional AI opponent, physics and drawing. Keyboard events
 * and polled controller buttons both feed the same four handlers, which read the shared _play and
 * _menus state before acting. BeginMatch charges the player and starts play, while OnMatchEnded
 * and EndMatchEarly tear the match down and reset the table.
 */
using GTA;
using GTA.Math;
using GTA.UI;
using Control = GTA.Control;
using GTA.Native;
using AirHockeySP;
using Localization;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AirHockeySP
{
    public class AirHockeyMain : Script
    {
        // Singleton
        public static AirHockeyMain Instance;

        /// <summary>
        /// Yields the play controller's camera, which callers get as null when no camera is set.
        /// </summary>
        public Camera ActiveAirHockeyCamera => _play?.Cam;

        // Tables et état
        private List<AirHockeyTable> _tables = new List<AirHockeyTable>();
        /// <summary>
        /// Refreshed every tick by UpdateNearestTable and null when no table is within range; the
        /// key handlers act only on these two fields.
        /// </summary>
        private AirHockeyTable _nearestTable = null;
        private TableSpawn _nearestSpawn = null;
        /// <summary>
        /// Stake of the current match, kept so OnMatchEnded can pay double it back on a win.
        /// </summary>
        private int _stake = 0;
        private int _matchStartTime = 0;
        private bool _tablesCreated = false;
        /// <summary>
        /// Game time in seconds from the previous tick; zero means no tick has been timed yet, so
        /// the first dt falls back to a default.
        /// </summary>
        private float _lastTime = 0f;

        // Sous-scripts
        private TablePlay _play = new TablePlay();
        private AirHockeyMenus _menus;
        /// <summary>
        /// Controller codes currently held down, used to turn the polled button state into single
        /// just-pressed events.
        /// </summary>
        private readonly HashSet<int> _pressedKeys = new HashSet<int>();

        public AirHockeyMain()
        {
            Instance = this;
            IniConfig.LoadOrCreate();

            _menus = new AirHockeyMenus();

            Tick += OnTick;
            KeyDown += OnKeyDown;
            Aborted += OnAborted;
            // An interval of zero runs OnTick every frame, which the physics and per-frame control
            // suppression need.
            Interval = 0;
        }

        // ── Input (keydown) ──────────────────────────────────────────────────

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only one action runs per key press because each branch returns; if two configured
            // keys are equal, the earlier check wins.
            if (e.KeyCode == Config.CancelKey)           { CancelInteraction(); return; }
            if (e.KeyCode == Config.CameraChangeKey)     { ChangeCamera(); return; }
            if (e.KeyCode == Config.SettingsKey)         { OpenSettings(); return; }
            if (e.KeyCode == Config.PlayKey)             { HandleInput(); return; }
        }

        void HandleInput()
        {
            // Does nothing unless a table is in range and the player is neither playing nor
            // waiting, and no menu is open.
            if (_nearestTable == null || _nearestSpawn == null) return;
            if (_play.Active != null || _play.WaitingTable != null) return;
            if (_menus.IsAnyMenuOpen()) return;

            string er;
            // A failed check with a null error is silent, as for a dead player; only checks that
            // set an error show a notification.
            if (CanInteract(_nearestTable, _nearestSpawn, out er))
                _menus.ShowStart(_nearestSpawn, _nearestTable);
            else if (er != null)
                Notification.Show(er);
        }

        void OpenSettings()
        {
            // Settings open only for a nearby table whose spawn is owned, and never during an
            // active match.
            if (_play.Active != null) return;
            if (_menus.IsAnyMenuOpen()) return;

            // Priorité : table que le joueur possède → ouvrir les réglages
            if (_nearestTable != null && _nearestSpawn != null && _nearestSpawn.Owned)
                _menus.ShowSettings(_nearestSpawn);
        }

        void CancelInteraction()
        {
            // Only records a cancel request; the tick loop picks it up through ConsumeCancel, so
            // the teardown happens on the next frame.
            if (_play.Active != null || _play.WaitingTable != null)
                _play.RequestCancel();
        }

        void ChangeCamera()
        {
            if (_play.Active != null)
                _play.CycleCamera();
        }

        // ── Controller key polling ───────────────────────────────────────────

        private bool IsControllerKeyJustPressed(int keyCode)
        {
            // Checks both the disabled and the normal pressed state, because
            // SuppressGameplayControls may have disabled the control this frame.
            bool pressed = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_PRESSED, 0, keyCode)
                        || Function.Call<bool>(Hash.IS_CONTROL_PRESSED, 0, keyCode);
            bool wasPressed = _pressedKeys.Contains(keyCode);
            // Edge detection: a button held for ten frames returns true only on the first frame,
            // and it must be seen released (removed from the set) before it can fire again.
            if (pressed && !wasPressed)
            {
                _pressedKeys.Add(keyCode);
                return true;
            }
            if (!pressed && wasPressed)
                _pressedKeys.Remove(keyCode);
            return false;
        }

        private bool IsUsingController() =>
            !Function.Call<bool>(Hash.IS_USING_KEYBOARD_AND_MOUSE, 2);

        // ── Création des tables au démarrage ─────────────────────────────────

        void CreateTables()
        {
            // Peut attendre le streaming
            var tableModel = new Model(Config.TableModel);
            tableModel.Request();
            // Polls in 50 ms steps up to a 2000 ms budget, which is at most 40 waits.
            for (int i = 0; !tableModel.IsLoaded && i < 2000; i += 50)
                Script.Wait(50);

            // On timeout it shows the message with the model name and creates no tables; OnTick
            // still marks creation as done, so it is not retried.
            if (!tableModel.IsLoaded)
            {
                Notification.Show(StringTable.GetString289() + Config.TableModel, false);
                return;
            }

            foreach (TableSpawn spawn in Config.Tables)
            {
                Prop prop = World.CreateProp(tableModel, spawn.Position, false, false);
                // A spawn whose prop failed to create is skipped and gets no table or blip.
                if (prop == null) continue;

                prop.Heading = spawn.Heading;
                if (spawn.PlaceOnGround)
                    Function.Call(Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, prop.Handle);
                prop.IsPositionFrozen = true;
                prop.IsInvincible = true;
                // Marking the prop as a mission entity keeps the game from cleaning it up while
                // the script holds it.
                Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, prop, true, true);

                var table = new AirHockeyTable(spawn, prop);
                // Runs only after the heading, optional ground placement and freeze have been
                // applied to the prop.
                table.InitializeTransforms();

                if (Config.ShowTableBlips)
                {
                    table.Blip = World.CreateBlip(spawn.Position);
                    if (table.Blip != null && table.Blip.Exists())
                    {
                        table.Blip.Sprite    = (BlipSprite)Config.BlipSprite;
                        table.Blip.Color     = (BlipColor)Config.BlipColor;
                        table.Blip.Scale     = Config.BlipScale;
                        table.Blip.IsShortRange = Config.BlipShortRange;
                        table.Blip.Name      = Config.BlipName;
                    }
                }

                _tables.Add(table);
            }

            // The props are already created, so the model request can be released.
            tableModel.MarkAsNoLongerNeeded();
        }

        // ── Abort (nettoyage) ────────────────────────────────────────────────

        void OnAborted(object sender, EventArgs e)
        {
            // Stops play first and then deletes each table's simulation props, blip and prop,
            // checking existence so already-removed entities are skipped.
            _play.Stop();
            foreach (var table in _tables)
            {
                table.Sim?.RemoveProps();
                if (table.Blip != null && table.Blip.Exists()) table.Blip.Delete();
                if (table.Prop != null && table.Prop.Exists()) table.Prop.Delete();
            }
            _tables.Clear();
        }

        // ── Tick ─────────────────────────────────────────────────────────────

        void OnTick(object sender, EventArgs e)
        {
            if (!_tablesCreated)
            {
                // Creation can block for up to two seconds on the model, so this tick returns
                // right after and skips all other work.
                CreateTables();
                _tablesCreated = true;
                return;
            }

            float now = Game.GameTime / 1000f;
            // Frame time is capped at 0.1 s to keep physics stable after pauses: last 12.0, now
            // 12.5 gives 0.5, which is cut to 0.1.
            float dt  = _lastTime > 0f ? Math.Min(now - _lastTime, 0.1f) : 0.016f;
            _lastTime = now;

            // Mise à jour des menus
            _menus.Tick();

            // Réactive les contrôles des touches du mod
            foreach (int keyCode in new[]
                { Config.PlayKeyController, Config.CameraChangeKeyController,
                  Config.CancelKeyController, Config.SettingsKeyController })
            {
                // Re-enables the mod's controller buttons every frame so that other disabling code
                // cannot block the polling below.
                Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, keyCode, true);
            }

            // Manettes + settings
            if (IsControllerKeyJustPressed(Config.CancelKeyController))          CancelInteraction();
            if (IsControllerKeyJustPressed(Config.CameraChangeKeyController))    ChangeCamera();
            if (IsControllerKeyJustPressed(Config.SettingsKeyController))        OpenSettings();
            if (IsControllerKeyJustPressed(Config.PlayKeyController))            HandleInput();

            UpdateNearestTable();

            // The help prompt shows only when idle and near a table, with either the play prompt
            // or the reason play is refused.
            if (_play.Active == null && _play.WaitingTable == null && !_menus.IsAnyMenuOpen() && _nearestTable != null)
            {
                string er;
                if (CanInteract(_nearestTable, _nearestSpawn, out er))
                    Interaction.ShowHelp(Localizer.Get(StringTable.GetString20()));
                else if (er != null)
                    Interaction.ShowHelp(er);
            }

            // ── Partie active ──────────────────────────────────────────────────
            if (_play.Active != null)
            {
                var t = _play.Active;

                // While the table is in the state keyed by GetString118, only the countdown and
                // scoreboard run; once the countdown finishes, the state switches to GetString95
                // and the puck timer restarts from the current game time.
                if (t.GameState == StringTable.GetString118())
                {
                    SuppressGameplayControls();
                    Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 27, true);
                    t.Sim?.RenderProps();
                    Scoreboard.Draw(t);
                    CountdownUI.Draw(t);
                    if (CountdownUI.IsFinished(t))
                    {
                        t.CountdownActive = false;
                        t.GameState = StringTable.GetString95();
                        t.PuckState.Timer = Game.GameTime;
                    }
                    return;
                }

                // Checked in order: a cancel request, then moving more than 8 units from the table
                // (double the 4-unit pick-up radius), then time running out, which ends the match
                // normally.
                if (_play.ConsumeCancel())    { EndMatchEarly(t, StringTable.GetString290()); return; }
                if (Utils.Distance(t.GetCoords(), Game.Player.Character.Position) > 8f)
                    { EndMatchEarly(t, StringTable.GetString291()); return; }
                if (t.GetTimeLeft() <= 0) { OnMatchEnded(t); return; }

                SuppressGameplayControls();
                // Besides the shared gameplay set, control ids 1, 2 and 27 are disabled during
                // play.
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 1, true);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 2, true);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 27, true);
                _play.UpdateStrikerInput(dt);

                if (Config.EnableAIOpponent && Config.CanPlayAlone)
                {
                    // The AI always takes whichever of the two teams the player is not on.
                    string aiTeam = _play.Team == StringTable.GetString98() ? StringTable.GetString96() : StringTable.GetString98();
                    AIController.Update(t, aiTeam, dt);
                }

                // Physics runs before rendering, so the props and scoreboard show this frame's
                // positions and score.
                t.PhysicsStep(dt);
                t.Sim.RenderProps();
                Scoreboard.Draw(t);
            }
            // ── Sélection de mise ──────────────────────────────────────────────
            else if (_play.WaitingTable != null)
            {
                // Cancelling while waiting leaves the table; otherwise the waiting screen is
                // drawn.
                if (_play.ConsumeCancel())
                    _play.StopWaiting(leave: true);
                else
                    Scoreboard.DrawWaiting(_play.WaitingTable);
            }

            // ── Simulation des tables non-actives ──────────────────────────────
            foreach (var t in _tables)
            {
                // Tables other than the player's own that are in the GetString95 state keep
                // simulating; the ReferenceEquals check keeps the active table from being stepped
                // twice in one frame.
                if (t.Sim != null && t.GameState == StringTable.GetString95() && !ReferenceEquals(_play.Active, t))
                {
                    t.PhysicsStep(dt);
                    t.Sim.RenderProps();
                    Scoreboard.Draw(t);
                }
            }
        }

        // ── Suppression contrôles ────────────────────────────────────────────

        private void SuppressGameplayControls()
        {
            // Control ids disabled each frame during play, plus the three melee attacks.
            int[] movement = { 30, 31, 32, 33, 34, 35, 21, 22, 23, 24, 25, 75,
                               (int)GTA.Control.MeleeAttackLight,
                               (int)GTA.Control.MeleeAttackHeavy,
                               (int)GTA.Control.MeleeAttackAlternate };
            foreach (int control in movement)
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, control, true);

            // Enabling the mod's buttons after the disable loop keeps them usable even if one
            // shares an id with the list above.
            foreach (int kc in new[] { Config.PlayKeyController, Config.CameraChangeKeyController,
                                       Config.CancelKeyController, Config.SettingsKeyController })
                Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, kc, true);
        }

        // ── Public ───────────────────────────────────────────────────────────

        public static void ShowHelp(string text)
        {
            // A duration of -1 is passed to the help text call.
            GTA.UI.Screen.ShowHelpText(text, -1, true, false);
        }

        void UpdateNearestTable()
        {
            Vector3 playerPos = Game.Player.Character.Position;
            AirHockeyTable best = null;
            TableSpawn bestSpawn = null;
            // Starting at 4 makes 4 units the pick-up radius; a table exactly 4 away is not
            // selected because the comparison is strict.
            float bestDist = 4f;

            for (int i = 0; i < _tables.Count; i++)
            {
                var t = _tables[i];
                float d = Utils.Distance(t.GetCoords(), playerPos);
                // Keeps the closest table, and its spawn, of those strictly inside the radius.
                if (d < bestDist) { bestDist = d; best = t; bestSpawn = t.Spawn; }
            }

            _nearestTable = best;
            _nearestSpawn = bestSpawn;
        }

        // ── Vérifications ────────────────────────────────────────────────────

        bool CanInteract(AirHockeyTable table, TableSpawn spawn, out string error)
        {
            // Stays null for silent refusals: no table, busy player, or dead player.
            error = null;
            if (table == null) return false;
            if (_play.Active != null || _play.WaitingTable != null) return false;

            if (Game.Player.Character.IsDead) return false;

            // Closed spawns and tables already in the GetString95 state give a localized error for
            // the help prompt.
            if (!spawn.Open)
            {
                error = Localizer.Get(StringTable.GetString27());
                return false;
            }

            if (table.GameState == StringTable.GetString95())
            {
                error = Localizer.Get(StringTable.GetString31());
                return false;
            }

            return true;
        }

        // ── Démarrage d'une partie ───────────────────────────────────────────

        /// <summary>
        /// Debite la mise et demarre la partie.
        /// </summary>
        public void BeginMatch(TableSpawn spawn, AirHockeyTable table, int stake)
        {
            // Price and stake are charged together: price 100 with stake 50 needs 150, and if the
            // player has less, only the amount notice is shown.
            int total = spawn.Price + stake;
            if (Game.Player.Money < total)
            {
                Notification.Show(string.Format(Localizer.Get(StringTable.GetString33()), total));
                return;
            }

            Money.TryRemove(total);
            _stake = stake;
            _matchStartTime = Game.GameTime;

            // The simulation is created once per table and reused, with its props rebuilt each
            // match.
            if (table.Sim == null) table.Sim = new TableSimulation(table);
            table.Sim.InitializeProps();

            // WhoStarts picks one of the two teams directly; any other value gives each team a
            // 50/50 random chance.
            string firstTeam = (Config.WhoStarts == StringTable.GetString98()) ? StringTable.GetString98() :
                               (Config.WhoStarts == StringTable.GetString96()) ? StringTable.GetString96() :
                               (new System.Random().Next(2) == 0 ? StringTable.GetString98() : StringTable.GetString96());

            // The AI state is reset before play starts so that nothing carries over from an
            // earlier match.
            AIController.Reset(table);
            _play.Start(table, firstTeam);
        }

        // ── Fin de partie ────────────────────────────────────────────────────

        public void OnMatchEnded(AirHockeyTable table)
        {
            // Integer division gives whole seconds: 95400 ms becomes 95.
            int seconds  = (Game.GameTime - _matchStartTime) / 1000;
            int red      = table.RedScore;
            int blue     = table.BlueScore;
            // Win checks use the scores read before the reset below; a tie pays nothing.
            bool won     = _play.Team == StringTable.GetString98() && red  > blue;
            bool wonBlue = _play.Team == StringTable.GetString96() && blue > red;
            int reward   = 0;
            if (won || wonBlue)
            {
                // A win pays twice the stake, and the table price is never refunded: stake 50
                // yields 100, while stake 0 yields no payment.
                reward = _stake * 2;
                if (reward > 0) Money.Add(reward);
            }

            table.Sim?.RemoveProps();
            _play.Stop();

            // Scores are cleared only after being copied into red and blue, so the end menu still
            // shows the final result.
            table.GameState        = StringTable.GetString92();
            table.CountdownActive  = false;
            table.CountdownStartTime = 0;
            table.RedScore         = 0;
            table.BlueScore        = 0;

            _menus.ShowEnd(red, blue, seconds, reward);
        }

        public void EndMatchEarly(AirHockeyTable table, string reason)
        {
            // Unlike OnMatchEnded, this keeps the scores, pays no reward and shows a notice
            // instead of the end menu.
            table.Sim?.RemoveProps();
            _play.Stop();
            table.GameState        = StringTable.GetString92();
            table.CountdownActive  = false;
            table.CountdownStartTime = 0;
            Notification.Show(StringTable.GetString292() + reason);
        }
    }
}

namespace AirHockeySP
{
    public static class TableExtensions
    {
        /// <summary>
        /// Weak keys let a table be collected along with its simulation, since the entry does not
        /// keep the table alive.
        /// </summary>
        private static readonly ConditionalWeakTable<AirHockeyTable, TableSimulation> _simulations
            = new ConditionalWeakTable<AirHockeyTable, TableSimulation>();

        public static TableSimulation GetSim(this AirHockeyTable t)
        {
            TableSimulation s;
            return _simulations.TryGetValue(t, out s) ? s : null;
        }

        public static void SetSim(this AirHockeyTable t, TableSimulation s)
        {
            // Removes any earlier entry first, because adding an existing key throws; passing null
            // just clears the table's simulation.
            _simulations.Remove(t);
            if (s != null) _simulations.Add(t, s);
        }
    }
}
