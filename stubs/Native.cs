// Stand-in for ScriptHookVDotNet's GTA.Native: natives are recorded per frame by name and arguments
// (see Host.Calls); the control, texture-dictionary and nothing-else answers are in Host.RunNative.
using System;

namespace GTA.Native
{
    /// <summary>The natives the script names. The numbers are the stand-in's own, not the game's.</summary>
    public enum Hash : ulong
    {
        ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME = 1,
        BEGIN_TEXT_COMMAND_DISPLAY_TEXT,
        CLEAR_DRAW_ORIGIN,
        DISABLE_CONTROL_ACTION,
        DISPLAY_RADAR,
        DRAW_MARKER,
        DRAW_RECT,
        DRAW_SPRITE,
        ENABLE_CONTROL_ACTION,
        END_TEXT_COMMAND_DISPLAY_TEXT,
        GET_CONTROL_NORMAL,
        HAS_STREAMED_TEXTURE_DICT_LOADED,
        HIDE_HUD_AND_RADAR_THIS_FRAME,
        IS_CONTROL_PRESSED,
        IS_DISABLED_CONTROL_PRESSED,
        IS_USING_KEYBOARD_AND_MOUSE,
        PLACE_OBJECT_ON_GROUND_PROPERLY,
        PLAY_SOUND_FRONTEND,
        REQUEST_ANIM_DICT,
        REQUEST_SCRIPT_AUDIO_BANK,
        REQUEST_STREAMED_TEXTURE_DICT,
        RESET_ENTITY_ALPHA,
        SET_DRAW_ORIGIN,
        SET_ENTITY_ALPHA,
        SET_ENTITY_AS_MISSION_ENTITY,
        SET_ENTITY_VISIBLE,
        SET_TEXT_CENTRE,
        SET_TEXT_COLOUR,
        SET_TEXT_DROP_SHADOW,
        SET_TEXT_EDGE,
        SET_TEXT_FONT,
        SET_TEXT_OUTLINE,
        SET_TEXT_PROPORTIONAL,
        SET_TEXT_SCALE,
        STAT_GET_INT
    }

    /// <summary>One argument of a native call; it keeps the value it was made from.</summary>
    public class InputArgument
    {
        public readonly object Value;

        private InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(int value) => new InputArgument(value);
        public static implicit operator InputArgument(byte value) => new InputArgument((int)value);
        public static implicit operator InputArgument(float value) => new InputArgument(value);
        public static implicit operator InputArgument(bool value) => new InputArgument(value);
        public static implicit operator InputArgument(string value) => new InputArgument(value);
        public static implicit operator InputArgument(Entity value) => new InputArgument(value.Handle);
        public static unsafe implicit operator InputArgument(void* value) => new InputArgument(new IntPtr(value));
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            Host.RunNative(hash, arguments);
        }

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            object result = Host.RunNative(hash, arguments);
            return result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T));
        }
    }
}
