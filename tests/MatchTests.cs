/*
 * Runs whole matches through the Play helpers and Host frames, checking money, camera, player
 * freeze, props, notifications and the end menu. The player starts with 5000. A started match
 * takes 105, which is 5 plus a 100 stake unless another stake is chosen. A win returns twice the
 * stake, and a loss, a draw or an early end returns nothing.
 */
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using Localization;
using Xunit;
using Control = GTA.Control;

namespace AirHockeySP.Tests
{
    public class MatchTests
    {
        [Fact]
        public void StartChargesPlacesThePlayerSpawnsPropsAndCountsDown()
        {
            AirHockeyMain main = Play.Start();
            int propsBefore = Host.Props.Count(p => p.Exists());

            AirHockeyTable table = Play.StartMatch(main);

            Assert.NotNull(table);
            // 5000 starting cash minus 5 and the 100 stake.
            Assert.Equal(5000 - 5 - 100, Game.Player.Money);
            Assert.Equal(table.GetRedPlayerPosition(), Game.Player.Character.Position);
            Assert.True(Game.Player.Character.IsPositionFrozen);
            Assert.Same(main.ActiveAirHockeyCamera, World.RenderingCamera);
            // Skipping the props that existed before keeps only those the start spawned, in the
            // order puck, red striker, blue striker.
            var spawned = Host.Props.Where(p => p.Exists()).Skip(propsBefore).Select(p => p.Model.Name);
            Assert.Equal(new[] { Config.PuckModel, Config.RedStrikerModel, Config.BlueStrikerModel }, spawned);

            // The countdown moves one step each second: 3, 2, 1, then a fourth text and state for
            // one more second, then the playing state.
            Assert.True(Play.Drawn("3"));
            Play.Wait(1000);
            Assert.True(Play.Drawn("2"));
            Play.Wait(1000);
            Assert.True(Play.Drawn("1"));
            Play.Wait(1000);
            Assert.True(Play.Drawn(StringTable.GetString117()));
            Assert.Equal(StringTable.GetString118(), table.GameState);
            Play.Wait(1000);
            Assert.Equal(StringTable.GetString95(), table.GameState);
        }

        [Fact]
        public void StartIsRefusedWhenCashIsShortOfPricePlusStake()
        {
            AirHockeyMain main = Play.Start();
            // One short of the 105 needed, so nothing is charged, the notification names 105 and
            // no camera is set.
            Game.Player.Money = 104;

            Assert.Null(Play.StartMatch(main));

            Assert.Equal(104, Game.Player.Money);
            Assert.Equal(string.Format(Localizer.Get(StringTable.GetString33()), 105), Host.Notifications.Last());
            Assert.Null(World.RenderingCamera);
        }

        [Fact]
        public void ReachingTheMaxScoreEndsTheMatchAndTheEndMenuShowsTheResult()
        {
            AirHockeyMain main = Play.Start();
            AirHockeyTable table = Play.StartMatch(main);
            int started = Host.GameTime;
            // 4100 ms is past the four one-second countdown steps.
            Play.Wait(4100);
            table.RedScore = Config.TotalPucks - 1;
            table.PuckState.Position = new Vector2(AirHockeyTable.PlayMaxX - 0.07f, 0f);
            table.PuckState.Velocity = new Vector2(3f, 0f);

            Host.Frame();
            // Taken between the two frames; the end menu shows this elapsed time as minutes
            // (seconds / 60) and seconds (seconds % 60).
            int seconds = (Host.GameTime - started) / 1000;
            Host.Frame();

            Assert.Null(Play.Match(main).Active);
            // 5000 - 105 + 200: the win pays twice the 100 stake.
            Assert.Equal(5000 - 5 - 100 + 200, Game.Player.Money);
            Assert.Equal(new[]
            {
                Localizer.Get(StringTable.GetString83()),
                string.Format(StringTable.GetString147(), Localizer.Get(StringTable.GetString79()),
                    Localizer.Get(StringTable.GetString85()), seconds / 60, seconds % 60),
                "> " + string.Format(StringTable.GetString148(), Localizer.Get(StringTable.GetString86()), 5,
                    Localizer.Get(StringTable.GetString88()), 0) + string.Format(StringTable.GetString149(), 200)
            }, Host.MenuLines.Take(3));
            Assert.False(Game.Player.Character.IsPositionFrozen);
            // The table's score is back at 0 once the match has ended.
            Assert.Equal(0, table.RedScore);
        }

        [Fact]
        public void CancelKeyCancelControlOrWalkingAwayEndTheMatchEarlyWithNoRefund()
        {
            AirHockeyMain main = Play.Start();
            string cancelled = StringTable.GetString292() + StringTable.GetString290();
            string walkedAway = StringTable.GetString292() + StringTable.GetString291();

            Play.StartPlaying(main);
            Play.Key(Keys.Back);
            // Each start charges 105, and none is refunded: 5000 - 105 = 4895, then 4790, then
            // 4685.
            AssertEndedEarly(main, cancelled, 4895);

            Play.StartPlaying(main, stakeSteps: 0);
            Play.Press(Control.FrontendCancel);
            AssertEndedEarly(main, cancelled, 4790);

            AirHockeyTable table = Play.StartPlaying(main, stakeSteps: 0);
            // Moves the player 8.1 m along X from the table's coordinates; a single frame then
            // ends the match.
            Game.Player.Character.Position = table.GetCoords() + new Vector3(8.1f, 0f, 0f);
            Host.Frame();
            AssertEndedEarly(main, walkedAway, 4685);
        }

        private static void AssertEndedEarly(AirHockeyMain main, string notification, int money)
        {
            Assert.Null(Play.Match(main).Active);
            Assert.Equal(notification, Host.Notifications.Last());
            Assert.Equal(money, Game.Player.Money);
            Assert.Null(World.RenderingCamera);
            Assert.False(Game.Player.Character.IsPositionFrozen);
            // The puck prop is deleted, though Host.Props still lists it, hence the Exists check.
            Assert.DoesNotContain(Host.Props, p => p.Exists() && p.Model.Name == Config.PuckModel);
        }

        [Fact]
        public void AWinPaysTwiceTheStakeAndALossOrADrawNothing()
        {
            AirHockeyMain main = Play.Start();
            // BeginMatch and OnMatchEnded are called directly here, with scores set by hand in
            // between, skipping play.
            AirHockeyTable table = Play.Table(main, 0);
            TableSpawn spawn = Config.Tables[0];
            // 505 covers exactly 5 plus a 500 stake, leaving 0.
            Game.Player.Money = 505;

            main.BeginMatch(spawn, table, 500);
            Assert.Equal(0, Game.Player.Money);
            table.RedScore = 3;
            table.BlueScore = 2;
            main.OnMatchEnded(table);
            // A 3-2 win pays 2 × 500 = 1000.
            Assert.Equal(1000, Game.Player.Money);

            main.BeginMatch(spawn, table, 500);
            table.RedScore = 1;
            table.BlueScore = 2;
            main.OnMatchEnded(table);
            // A loss: 1000 - 505 = 495, nothing back.
            Assert.Equal(495, Game.Player.Money);

            main.BeginMatch(spawn, table, 100);
            table.RedScore = 2;
            table.BlueScore = 2;
            main.OnMatchEnded(table);
            // A 2-2 draw: 495 - 105 = 390, with no stake returned.
            Assert.Equal(390, Game.Player.Money);
        }

        [Fact]
        public void TimeOutEndsTheMatch()
        {
            AirHockeyMain main = Play.Start();
            AirHockeyTable table = Play.StartPlaying(main);
            table.BlueScore = 1;

            // Timeout is an absolute game time, 100 ms ahead. The match is still on after waiting
            // 80 ms and is over after a further 50.
            table.Timeout = Host.GameTime + 100;
            Play.Wait(80);
            Assert.NotNull(Play.Match(main).Active);
            Play.Wait(50);

            Assert.Null(Play.Match(main).Active);
            Assert.Equal(StringTable.GetString92(), table.GameState);
            Assert.Equal(Localizer.Get(StringTable.GetString83()), Host.MenuLines.FirstOrDefault());
            // Blue led 1-0, so no payout: only the 105 start charge is gone.
            Assert.Equal(4895, Game.Player.Money);
        }
    }
}
