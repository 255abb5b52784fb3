/*
 * Plays real matches through the game host. Play.StartPlaying opens the start menu, steps the
 * stake, starts as red and runs the 4 s countdown. Inputs are then held with Host.Hold, or keys
 * and controls are pressed, and frames advance through Play.Wait. Each test reads the shared
 * AirHockeyTable state, props, draw calls and the camera to check striker control, the AI, goal
 * handling and camera presets.
 */
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using Localization;
using Xunit;
using Control = GTA.Control;

namespace AirHockeySP.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Red's half runs from 0.08 inside the left end to 0.8 beyond it, and stays 0.08 inside
        /// each side wall.
        /// </summary>
        private static void AssertInRedHalf(Vector2 p)
        {
            Assert.InRange(p.X, AirHockeyTable.PlayMinX + 0.08f, AirHockeyTable.PlayMinX + 0.8f);
            Assert.InRange(p.Y, AirHockeyTable.PlayMinY + 0.08f, AirHockeyTable.PlayMaxY - 0.08f);
        }

        [Fact]
        public void CursorOrRightStickMovesThePlayersStrikerInsideTheirHalf()
        {
            AirHockeyMain main = Play.Start();
            AirHockeyTable table = Play.StartPlaying(main);
            AirHockeyTable.EntityState striker = table.RedStrikerState;
            Vector2 start = striker.Position;

            // A held cursor position moves the striker, which must stay inside red's half.
            Host.Hold(Control.CursorX, 0.3f);
            Host.Hold(Control.CursorY, 0.6f);
            Play.Wait(1000);
            Assert.NotEqual(start, striker.Position);
            AssertInRedHalf(striker.Position);

            // Right stick X drives the striker along the table's Y axis; held at 1 for a second,
            // it stops 0.08 from the side wall.
            Host.Hold(Control.ScriptRightAxisX, 1f);
            Play.Wait(1000);
            Assert.Equal(AirHockeyTable.PlayMaxY - 0.08f, striker.Position.Y, 4);
            AssertInRedHalf(striker.Position);

            Host.Hold(Control.ScriptRightAxisX, 0f);
            // Right stick Y drives table X; held fully, it stops 0.08 from red's end.
            Host.Hold(Control.ScriptRightAxisY, 1f);
            Play.Wait(1000);
            Assert.Equal(AirHockeyTable.PlayMinX + 0.08f, striker.Position.X, 4);
            // The last red striker prop must sit at the world point converted from the striker's
            // table position.
            Vector3 shown = Host.Props.Last(p => p.Model.Name == Config.RedStrikerModel).Position;
            Assert.Equal(table.GetWorldCoordsFromTable(striker.Position).X, shown.X, 3);
            Assert.Equal(table.GetWorldCoordsFromTable(striker.Position).Y, shown.Y, 3);
        }

        [Fact]
        public void TheAiStrikerDefendsAnIncomingPuckAndStrikesAPuckOnItsSide()
        {
            AirHockeyMain main = Play.Start();
            AirHockeyTable table = Play.StartPlaying(main);
            AirHockeyTable.EntityState ai = table.BlueStrikerState;

            // A puck coming at 2.5 m/s along y = −0.2 makes the AI move within 200 ms to a band
            // near that line on its own half.
            table.PuckState.Position = new Vector2(-0.6f, -0.2f);
            table.PuckState.Velocity = new Vector2(2.5f, 0f);
            Play.Wait(200);
            Assert.InRange(ai.Position.Y, -0.3f, -0.08f);
            Assert.InRange(ai.Position.X, 0.505f, 1.225f);

            // A still puck on the AI side gets hit back toward red within 600 ms.
            table.PuckState.Position = new Vector2(0.8f, 0.3f);
            table.PuckState.Velocity = Vector2.Zero;
            Play.Wait(600);
            Assert.True(table.PuckState.Velocity.X < -0.2f);
        }

        [Fact]
        public void AGoalScoresIsDrawnOnTheTableAndThePuckIsResetAfterASecondAndAHalf()
        {
            AirHockeyMain main = Play.Start();
            AirHockeyTable table = Play.StartPlaying(main);
            // The puck starts 0.07 from blue's end at 3 m/s, so one frame scores for red.
            table.PuckState.Position = new Vector2(AirHockeyTable.PlayMaxX - 0.07f, 0f);
            table.PuckState.Velocity = new Vector2(3f, 0f);

            Host.Frame();

            Assert.Equal(1, table.RedScore);
            Assert.Equal(string.Format(StringTable.GetString100(), StringTable.GetString102(),
                StringTable.GetString98().ToUpper(), 1, 0), Host.Notifications.Last());
            // Argument 22 of each marker draw carries text; the first four calls and the sixth are
            // checked.
            var markers = Play.Calls(Hash.DRAW_MARKER).Select(a => (string)a[22]).ToList();
            Assert.Equal(new[] { "0", "1", "0", "0" }, markers.Take(4));
            Assert.Equal(StringTable.GetString110(), markers[5]);

            // The goal flag holds for about 1.5 s; after that the puck is back near the middle and
            // the score has counted only once.
            Play.Wait(1400);
            Assert.True(table.PuckState.GoalScored);
            Play.Wait(200);
            Assert.False(table.PuckState.GoalScored);
            Assert.True(table.PuckState.Position.X > -0.5f && table.PuckState.Position.X < 0.5f);
            Assert.Equal(1, table.RedScore + table.BlueScore);
        }

        [Fact]
        public void CapsLockOrThePhoneControlCyclesTheFourCameraPresets()
        {
            AirHockeyMain main = Play.Start();
            Play.StartPlaying(main);
            Camera camera = main.ActiveAirHockeyCamera;
            Vector3 first = camera.Position;

            // Caps Lock and Phone both advance the preset: 0 → 1 → 2 → 3, and then back to 0, so
            // there are four presets and the first position comes back.
            Play.Key(Keys.Capital);
            Assert.Equal(1, Play.Match(main).CurrentCameraPreset);
            Assert.NotEqual(first, camera.Position);
            Play.Press(Control.Phone);
            Assert.Equal(Config.CameraPresets[2].Fov, camera.FieldOfView);
            Play.Key(Keys.Capital);
            Play.Key(Keys.Capital);

            Assert.Equal(0, Play.Match(main).CurrentCameraPreset);
            Assert.Equal(first, camera.Position);
            Assert.True(camera.IsActive);
        }
    }
}
