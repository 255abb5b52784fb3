/*
 * Tests the blue striker's AI on a table built directly, without a match. Each run pins the puck's
 * position and velocity before every 16 ms AIController.Update. It checks that the striker never
 * leaves its box and where the striker settles. The constructor calls Play.Start, then Host.Reset,
 * then builds the table in the state that MatchTests shows a match reaching after its countdown.
 */
using GTA;
using GTA.Math;
using Localization;
using Xunit;

namespace AirHockeySP.Tests
{
    public class AITests
    {
        private readonly AirHockeyTable _table;

        public AITests()
        {
            Play.Start();
            Host.Reset();
            _table = new AirHockeyTable(new TableSpawn(), new Prop(new Model(Config.TableModel)));
            _table.GameState = StringTable.GetString95();
            // Blue starts at (1, 0), inside its box.
            _table.BlueStrikerState.Position = new Vector2(1f, 0f);
        }

        private Vector2 RunBlue(Vector2 puck, Vector2 velocity, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                // Restoring the puck each frame shows the AI the same situation 120 times, about
                // 1.9 s, so the striker has time to reach its target.
                _table.PuckState.Position = puck;
                _table.PuckState.Velocity = velocity;
                AIController.Update(_table, StringTable.GetString96(), 0.016f);
                Vector2 p = _table.BlueStrikerState.Position;
                Assert.InRange(p.X, 0.50499994f, 1.2249999f);
                Assert.InRange(p.Y, -0.52500004f, 0.52500004f);
            }
            return _table.BlueStrikerState.Position;
        }

        [Fact]
        public void TheStrikerStaysInsideItsBox()
        {
            RunBlue(new Vector2(1.26f, 0.59f), Vector2.Zero, 120);
            RunBlue(new Vector2(0.3f, -0.59f), new Vector2(0.1f, 0f), 120);
            RunBlue(new Vector2(-1f, 0f), new Vector2(-3f, 0f), 120);
        }

        [Fact]
        public void AgainstAnIncomingPuckItHeadsForThePredictedCrossing()
        {
            // From the origin at (2, 1), the puck climbs 1 for every 2 it advances, so it crosses
            // interceptX at y = interceptX / 2.
            float interceptX = AirHockeyTable.PlayMaxX - 0.13f - 0.25f;

            Vector2 direct = RunBlue(Vector2.Zero, new Vector2(2f, 1f), 120);
            Assert.Equal(interceptX / 2f, direct.Y, 0.01);
            Assert.Equal(1.2249999f - 0.12f, direct.X, 0.01);

            // From (0, 0.3) at (1, 1) the puck meets the rail at x = rail - 0.3, then runs at
            // (0.7, -0.7), so it drops as far as it advances.
            float rail = AirHockeyTable.PlayMaxY - 0.06f;
            // After the rail, the puck drops as far as it advances: the remaining run interceptX -
            // (rail - 0.3) is taken off rail.
            float afterBounce = rail - (interceptX - (rail - 0.3f));
            Vector2 bounced = RunBlue(new Vector2(0f, 0.3f), new Vector2(1f, 1f), 120);
            Assert.Equal(afterBounce, bounced.Y, 0.01);
        }
    }
}
