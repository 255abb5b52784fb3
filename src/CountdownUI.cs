/*
 * Draws a pre-round countdown overlay each frame from how long a table's countdown has been
 * running: three numbers, then a final fight text, then nothing. GetMarker turns elapsed game time
 * into the current stage, and Draw compares it with the stage seen on the previous frame. When the
 * stage changes, Draw plays the sound, picks the colour and starts a fading sprite flash. The
 * static fields carry that state between frames and are shared by every table. IsFinished uses
 * Config.CountdownDurationMs, not GetMarker's 4000 ms boundaries.
 */
using System;
using System.Drawing;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Localization;

namespace AirHockeySP
{
    /// <summary>
    /// Before each round: a single screen-centred number counting
    /// down 3, 2, 1, then the fight text held for 1000ms. Each new
    /// number plays a frontend sound and shows a fading sprite flash.
    /// </summary>
    public static class CountdownUI
    {
        /// <summary>
        /// Stage drawn on the previous frame, or -1 when none. Draw compares against it so the
        /// sound and flash fire once per stage, not every frame.
        /// </summary>
        private static int _lastMarker = -1;
        /// <summary>
        /// Opacity of the flash sprite; set to 255 on each new stage and lowered by DrawMask.
        /// </summary>
        private static int _flashAlpha = 0;
        private static Color _numberColor = Color.FromArgb(241, 247, 57);

        /// <summary>
        /// True once the full countdown (3 numbers + fight text) has played
        /// through, or when no countdown is active.
        /// </summary>
        public static bool IsFinished(AirHockeyTable table)
        {
            if (table == null || !table.CountdownActive)
                return true;
            return (Game.GameTime - table.CountdownStartTime) >= Config.CountdownDurationMs;
        }

        /// <summary>
        /// Maps elapsed milliseconds to a stage: 0–999 gives 3, 1000–1999 gives 2, 2000–2999 gives
        /// 1, 3000–3999 gives 0 (the fight text), and 4000 or more gives -1.
        /// </summary>
        private static int GetMarker(AirHockeyTable table)
        {
            int delta = Game.GameTime - table.CountdownStartTime;
            if (delta < 1000) return 3;
            if (delta < 2000) return 2;
            if (delta < 3000) return 1;
            if (delta < 4000) return 0;
            return -1;
        }

        public static void Draw(AirHockeyTable table)
        {
            if (table == null || !table.CountdownActive)
                return;

            int marker = GetMarker(table);
            // Clearing the last stage after the sequence ends lets the next countdown's first
            // number trigger the sound and flash again.
            if (marker < 0)
            {
                _lastMarker = -1;
                return;
            }

            // New marker - reset the flash, recolour and play the sound.
            if (marker != _lastMarker)
            {
                _lastMarker = marker;
                _numberColor = (marker == 0) ? Color.FromArgb(0, 0, 250) : Color.FromArgb(241, 247, 57);
                _flashAlpha = 255;

                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, StringTable.GetString113(), true, -1);
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, StringTable.GetString114(), StringTable.GetString113(), true);
            }

            DrawMask();
            DrawNumber(marker);
        }

        private static void DrawMask()
        {
            if (_flashAlpha <= 5)
                return;

            // Screen-relative sizes; multiplying the height by 16/9 makes the sprite look square
            // on a 16:9 display.
            float flashScaleX = 0.13f;
            float flashScaleY = flashScaleX * (16f / 9f);
            Function.Call(Hash.DRAW_RECT, 0f, 0f, 0f, 0f, 0, 0, 0, 0);

            // While the texture dictionary is still streaming, the frame draws nothing, returns
            // and keeps requesting it. The alpha is not lowered, so the fade only starts once the
            // sprite can show.
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, StringTable.GetString115()))
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, StringTable.GetString115(), true);
                return;
            }

            Function.Call(Hash.DRAW_SPRITE, StringTable.GetString115(), StringTable.GetString116(), 0.5f, 0.32f, flashScaleX, flashScaleY, 0f, _numberColor.R, _numberColor.G, _numberColor.B, _flashAlpha);
            // Each drawn frame lowers alpha by 5, and the guard at the top stops drawing at 5 or
            // below. Starting from 255, the flash lasts 50 drawn frames.
            _flashAlpha = Math.Max(0, _flashAlpha - 5);
        }

        private static void DrawNumber(int marker)
        {
            string text = (marker == 0) ? StringTable.GetString117() : marker.ToString();
            float scale = (marker == 0) ? 1.6f : 2f;

            Function.Call(Hash.SET_TEXT_FONT, 7);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
            Function.Call(Hash.SET_TEXT_CENTRE, true);
            Function.Call(Hash.SET_TEXT_DROP_SHADOW);
            Function.Call(Hash.SET_TEXT_OUTLINE);

            // Text is placed by its top edge, so it is raised in proportion to its scale to sit
            // over the sprite at 0.32. For numbers, scale 2 gives 0.056 and y = 0.264. For the
            // fight text, scale 1.6 gives 0.048 and y = 0.272.
            float textOffset = (marker == 0) ? scale * 0.03f : scale * 0.028f;
            float x = 0.5f;
            float y = 0.32f - textOffset;
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, StringTable.GetString112());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
        }
    }
}
