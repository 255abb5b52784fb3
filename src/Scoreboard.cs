/*
 * Draws a table's match clock and both scores as textured markers lying on the table surface, plus
 * floating 3D text while a table waits for a second player. Draw works out which end of the table
 * the viewer is at from the active camera's position. It then orders the two scores and mirrors
 * every offset so the board reads from that end. Each digit becomes one DRAW_MARKER call whose
 * texture name is the digit string itself. Nothing shows until the texture dictionary has finished
 * streaming.
 */
using System;
using GTA;
using GTA.Math;
using GTA.Native;
using Localization;

namespace AirHockeySP
{
    /// <summary>
    /// Textured-marker scoreboard drawn on the table surface, plus a
    /// "waiting for players" 3D text.
    /// </summary>
    public static class Scoreboard
    {
        private const string TextureDict = "airhockeyv";

        // Table-coordinate offsets (metres from table centre)
        private const float RedScoreY = -0.0075f;
        private const float BlueScoreY = -0.0225f;
        private const float ScoreDelta = 0.118f;
        private const float RedRowX = -0.026f;
        private const float BlueRowX = -0.03f;
        private const float ScoreZ = 0.605f;
        private const float ScoreScale = 0.06f;
        private const float DigitSpacing = 0.04f;
        private const float RedClockY = -0.0175f;
        private const float BlueClockY = -0.033f;
        private const float ClockZ = 0.625f;
        private const float ClockScale = 0.028f;
        private const float SecondsTensOffset = 0.019f;
        private const float SecondsOffset = 0.007f;
        private const float SeparatorOffset = 0.013f;

        /// <summary>
        /// Set after the first request and never cleared, so the dictionary is requested only once
        /// for the lifetime of the script.
        /// </summary>
        private static bool _textureRequested;

        /// <summary>
        /// Returns the world-space position of whoever's currently looking at
        /// the table: the active AirHockeyCamera if there is one, otherwise
        /// the regular gameplay camera.
        /// </summary>
        private static Vector3 GetViewerPosition()
        {
            if (AirHockeyMain.Instance != null)
            {
                Camera activeCam = AirHockeyMain.Instance.ActiveAirHockeyCamera;
                if (activeCam != null && activeCam.Exists())
                    return activeCam.Position;
            }

            return GameplayCamera.Position;
        }

        /// <summary>
        /// Draw the time + P1/P2 scores on the table surface.
        /// Called every frame by the main loop.
        /// </summary>
        public static void Draw(AirHockeyTable table)
        {
            if (table == null || table.Prop == null || !table.Prop.Exists())
                return;

            EnsureTextureRequested();

            Vector3 viewerPos = GetViewerPosition();
            Vector3 tablePos = table.GetCoords();
            // Viewers more than 30 m from the table origin skip all marker work for this frame.
            if ((viewerPos - tablePos).Length() > 30f)
                return;

            // Becomes 1 when the viewer is on the negative-X half of the table and -1 otherwise.
            // Every table offset below is multiplied by it, which mirrors the layout across the
            // table centre.
            int xSide = (table.GetTableCoordsFromWorld(viewerPos).X < 0f) ? 1 : -1;

            // Milliseconds are truncated to whole seconds and clamped at zero. For example, 125000
            // ms gives 125 s, so mins is 2, secTens is 0 and secOnes is 5.
            int secondsLeft = Math.Max(0, table.GetTimeLeft() / 1000);
            int mins = secondsLeft / 60;
            int secs = secondsLeft % 60;
            int secTens = secs / 10;
            int secOnes = secs % 10;

            int firstScore, secondScore;
            if (xSide == 1)
            {
                firstScore = table.RedScore;
                secondScore = table.BlueScore;
            }
            else
            {
                firstScore = table.BlueScore;
                secondScore = table.RedScore;
            }

            // Only two digits per score are shown. A score of 7 shows 0 and 7, and 123 wraps to 2
            // and 3.
            int firstTens = Math.Abs(firstScore / 10) % 10;
            int firstOnes = Math.Abs(firstScore) % 10;
            int secondTens = Math.Abs(secondScore / 10) % 10;
            int secondOnes = Math.Abs(secondScore) % 10;

            // The 180° X tilt turns the marker face over. Yaw follows the table's heading, with
            // another 180° from the far end so the digits face that viewer.
            Vector3 rot = new Vector3(180f, -table.GetRotation().Z + ((xSide == -1) ? 180f : 0f), 0f);

            float scoreY = (xSide == 1) ? RedScoreY : BlueScoreY;
            float rowX = (xSide == 1) ? RedRowX : BlueRowX;

            // Tens and units of each score are spaced DigitSpacing apart along the table Y axis,
            // then raised ScoreZ above the table origin onto the surface.
            Vector3 pos1 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (scoreY - ScoreDelta + ScoreScale - DigitSpacing))) + new Vector3(0, 0, ScoreZ);
            DrawScoreTextInternal(firstTens.ToString(), pos1, rot, ScoreScale);

            Vector3 pos2 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (scoreY - ScoreDelta + ScoreScale))) + new Vector3(0, 0, ScoreZ);
            DrawScoreTextInternal(firstOnes.ToString(), pos2, rot, ScoreScale);

            // With xSide = 1 the four score digits sit at table Y -0.1055, -0.0655, 0.0705 and
            // 0.1105: two pairs 0.04 apart on either side of the centre.
            Vector3 pos3 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (scoreY + ScoreDelta - DigitSpacing))) + new Vector3(0, 0, ScoreZ);
            DrawScoreTextInternal(secondTens.ToString(), pos3, rot, ScoreScale);

            Vector3 pos4 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (scoreY + ScoreDelta))) + new Vector3(0, 0, ScoreZ);
            DrawScoreTextInternal(secondOnes.ToString(), pos4, rot, ScoreScale);

            float clockY = (xSide == 1) ? RedClockY : BlueClockY;
            // With xSide = 1 the clock glyphs sit at Y -0.0175 (minutes), -0.0045 (separator),
            // 0.0085 (seconds tens) and 0.0275 (seconds units). Minutes show only their last digit
            // because of mins % 10.
            Vector3 t1 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * clockY)) + new Vector3(0, 0, ClockZ);
            DrawScoreTextInternal((mins % 10).ToString(), t1, rot, ClockScale);
            Vector3 t2 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (clockY + SeparatorOffset))) + new Vector3(0, 0, ClockZ);
            DrawScoreTextInternal(StringTable.GetString110(), t2, rot, ClockScale);
            Vector3 t3 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (clockY + SecondsOffset + SecondsTensOffset))) + new Vector3(0, 0, ClockZ);
            DrawScoreTextInternal(secTens.ToString(), t3, rot, ClockScale);
            Vector3 t4 = table.GetWorldCoordsFromTable(new Vector2(xSide * rowX, xSide * (clockY + SecondsOffset + 0.038f))) + new Vector3(0, 0, ClockZ);
            DrawScoreTextInternal(secOnes.ToString(), t4, rot, ClockScale);
        }

        /// <summary>
        /// 3D world-space text shown above the table centre while waiting for
        /// an opponent.
        /// </summary>
        public static void DrawWaiting(AirHockeyTable table)
        {
            // The text is placed 1.15 m above the table origin.
            Vector3 tablePos = table.GetCoords();
            DrawText(new Vector3(tablePos.X, tablePos.Y, tablePos.Z + 1.15f), Localizer.Get(StringTable.GetString49()));
        }

        private static void EnsureTextureRequested()
        {
            // Draw also calls this every frame, so the flag keeps the request from repeating.
            if (_textureRequested)
                return;

            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, TextureDict, true);
            _textureRequested = true;
        }

        private static void DrawScoreTextInternal(string text, Vector3 pos, Vector3 rot, float scale)
        {
            EnsureTextureRequested();

            // If the dictionary is not loaded yet, the digit is silently skipped for this frame.
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict))
                return;

            // Marker type 8 with a texture dictionary and name draws a textured flat marker. The
            // 'text' argument selects the texture, so each digit or separator string must exist as
            // a texture in TextureDict.
            Function.Call(
                Hash.DRAW_MARKER,
                8,
                pos.X, pos.Y, pos.Z,
                0f, 0f, 1f,
                rot.X, rot.Y, rot.Z,
                scale, scale, scale,
                255, 255, 255, 255, false, false, 2, false,
                TextureDict,
                text,
                false
            );
        }

        private static void DrawText(Vector3 position, string text)
        {
            // Distance is measured from the gameplay camera, not the forced table camera.
            float distance = (GameplayCamera.Position - position).Length();
            if (distance > 15f)
                return;

            float fov = 70f;
            // Scale shrinks with distance and has a floor of 0.1. At 5 m it is 0.35/5 × 0.875 +
            // 0.1 ≈ 0.161. At 0.5 m it would be 0.7125, so it is capped at 0.6. A distance of zero
            // gives float infinity, which the cap also turns into 0.6.
            float scale = 0.35f / distance * (fov / 80f) + 0.1f;
            if (scale > 0.6f)
                scale = 0.6f;

            // The draw origin makes the 0,0 text position follow the 3D point. Clearing it
            // afterwards keeps later 2D draws from being offset.
            Function.Call(Hash.SET_DRAW_ORIGIN, position.X, position.Y, position.Z, 0);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            Function.Call(Hash.SET_TEXT_FONT, 4);
            Function.Call(Hash.SET_TEXT_PROPORTIONAL, 1);
            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 220);
            Function.Call(Hash.SET_TEXT_DROP_SHADOW);
            Function.Call(Hash.SET_TEXT_EDGE, 2, 0, 0, 0, 150);
            Function.Call(Hash.SET_TEXT_CENTRE, true);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, StringTable.GetString112());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, 0f, 0f);
            Function.Call(Hash.CLEAR_DRAW_ORIGIN);
        }
    }
}
