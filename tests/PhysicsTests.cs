/*
 * Exercises TableSimulation.UpdatePhysics on its own, without the menu. Each test gets a fresh
 * AirHockeyTable in the game state taken from the StringTable, with red at x = −1 and blue at x =
 * 1. Each test places the puck, calls UpdatePhysics with a chosen step and checks the position,
 * velocity, scores and notifications. Host.Frame moves game time forward, and the stuck-puck timer
 * relies on that time. A step of 0 s keeps the puck still, so only collisions and timers act.
 */
using GTA;
using GTA.Math;
using Localization;
using Xunit;

namespace AirHockeySP.Tests
{
    public class PhysicsTests
    {
        private readonly AirHockeyTable _table;
        private readonly TableSimulation _sim;

        public PhysicsTests()
        {
            Play.Start();
            Host.Reset();
            // Game time is advanced before the table is built, so timers do not start at zero.
            Host.Frame(100);
            _table = new AirHockeyTable(new TableSpawn(), new Prop(new Model(Config.TableModel)));
            _table.GameState = StringTable.GetString95();
            _table.RedStrikerState.Position = new Vector2(-1f, 0f);
            _table.BlueStrikerState.Position = new Vector2(1f, 0f);
            _sim = new TableSimulation(_table);
        }

        /// <summary>
        /// Overwrites the table's single PuckState and returns that same object. A variable taken
        /// from an earlier call therefore sees later placements.
        /// </summary>
        private AirHockeyTable.EntityState Puck(float x, float y, float vx, float vy)
        {
            _table.PuckState.Position = new Vector2(x, y);
            _table.PuckState.Velocity = new Vector2(vx, vy);
            return _table.PuckState;
        }

        [Fact]
        public void SideWallBounceKeepsSeventyPercentAndTurnsTheVelocity()
        {
            // The puck starts 0.07 from the side wall, and one 0.016 s step carries it into the
            // wall. It is clamped to touch the wall, both components keep 70 %, Y reverses, and
            // the per-step factor 0.999 applies: 2 × 0.7 × 0.999 gives −1.4 × 0.999.
            var puck = Puck(0.3f, AirHockeyTable.PlayMaxY - 0.07f, 1f, 2f);
            _sim.UpdatePhysics(0.016f);
            Assert.Equal(AirHockeyTable.PlayMaxY - Config.PuckRadius, puck.Position.Y, 5);
            Assert.Equal(0.7f * 0.999f, puck.Velocity.X, 4);
            Assert.Equal(-1.4f * 0.999f, puck.Velocity.Y, 4);

            // The opposite wall mirrors this, turning −2 into +1.4 × 0.999.
            Puck(0.3f, AirHockeyTable.PlayMinY + 0.07f, 1f, -2f);
            _sim.UpdatePhysics(0.016f);
            Assert.Equal(1.4f * 0.999f, puck.Velocity.Y, 4);
        }

        [Fact]
        public void GoalMouthsScoreOnceForTheRightTeamAndTheEndWallBouncesOutsideThem()
        {
            // At y = 0.1 the puck is inside the left goal mouth; after two steps it has crossed,
            // and blue scores.
            Puck(AirHockeyTable.PlayMinX + 0.07f, 0.1f, -2f, 0f);
            _sim.UpdatePhysics(0.016f);
            _sim.UpdatePhysics(0.016f);
            Assert.Equal(1, _table.BlueScore);
            Assert.Equal(0, _table.RedScore);

            // GoalScored is cleared so the next crossing can count. The right end scores for red.
            Puck(AirHockeyTable.PlayMaxX - 0.07f, -0.1f, 2f, 0f).GoalScored = false;
            _sim.UpdatePhysics(0.016f);
            _sim.UpdatePhysics(0.016f);
            Assert.Equal(1, _table.RedScore);

            // At y = 0.2 the puck is outside the mouth, so the end wall bounces it back, clamped
            // to the radius, at 2 × 0.7 × 0.999, and no score is added.
            var puck = Puck(AirHockeyTable.PlayMinX + 0.07f, 0.2f, -2f, 0f);
            puck.GoalScored = false;
            _sim.UpdatePhysics(0.016f);
            Assert.Equal(1, _table.BlueScore);
            Assert.Equal(AirHockeyTable.PlayMinX + Config.PuckRadius, puck.Position.X, 5);
            Assert.Equal(1.4f * 0.999f, puck.Velocity.X, 4);
        }

        [Fact]
        public void StrikerHitPushesThePuckOutToContactAndAddsTheImpulseUnlessTheyMoveApart()
        {
            // The puck overlaps a striker that moves at 1 m/s. It is pushed out to exactly the two
            // radii, and its speed becomes 1 × PuckStrikerVelocityDamping.
            _table.RedStrikerState.Position = new Vector2(0f, 0f);
            _table.RedStrikerState.Velocity = new Vector2(1f, 0f);
            var puck = Puck(0.1f, 0f, 0f, 0f);
            _sim.UpdatePhysics(0f);
            Assert.Equal(Config.StrikerRadius + Config.PuckRadius, puck.Position.X, 5);
            Assert.Equal(Config.PuckStrikerVelocityDamping, puck.Velocity.X, 4);

            // Here the striker is still and the puck is already moving away at 2 m/s. It is pushed
            // out, but only friction changes its speed, since no impulse is added while they
            // separate.
            _table.RedStrikerState.Velocity = Vector2.Zero;
            Puck(0.1f, 0f, 2f, 0f);
            _sim.UpdatePhysics(0f);
            Assert.Equal(Config.StrikerRadius + Config.PuckRadius, puck.Position.X, 5);
            Assert.Equal(2f * 0.999f, puck.Velocity.X, 4);
        }

        [Fact]
        public void ASlowPuckInACornerOrTheMiddleBandIsResetAfterTwoSeconds()
        {
            // A slow puck in a corner starts a timer on its first update. At 1900 ms it is
            // untouched; at 2000 ms it is put back at the centre with a speed of at least 1 and a
            // notification.
            var puck = Puck(AirHockeyTable.PlayMaxX - 0.075f, AirHockeyTable.PlayMaxY - 0.075f, 0.1f, 0f);
            _sim.UpdatePhysics(0f);
            Host.Frame(1900);
            _sim.UpdatePhysics(0f);
            Assert.NotEqual(0f, puck.Position.X);
            Host.Frame(100);
            _sim.UpdatePhysics(0f);
            Assert.Equal(Vector2.Zero, puck.Position);
            Assert.True(Utils.Length(puck.Velocity) >= 1f);
            Assert.Equal(StringTable.GetString104(), Host.Notifications[0]);

            // x = 0.2 lies in the middle band, so a slow puck there is reset as well.
            Puck(0.2f, 0.3f, 0.2f, 0f);
            _sim.UpdatePhysics(0f);
            Host.Frame(2000);
            _sim.UpdatePhysics(0f);
            Assert.Equal(Vector2.Zero, puck.Position);

            // x = 0.7 is neither in the band nor in a corner, so the puck stays where it is.
            Puck(0.7f, 0.3f, 0.2f, 0f);
            _sim.UpdatePhysics(0f);
            Host.Frame(2000);
            _sim.UpdatePhysics(0f);
            Assert.Equal(0.7f, puck.Position.X);
        }
    }
}
