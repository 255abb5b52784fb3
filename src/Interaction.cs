/*
 * Wraps two on-screen text helpers. ShowHelp passes text to the scripting API's help-text display.
 * ShowFloating sends five native calls by hash in a fixed order, passing a string from the table,
 * the prefixed text, and then the given world coordinates.
 */
using GTA;
using GTA.Math;
using Localization;

namespace AirHockeySP
{
    public static class Interaction
    {
        public static void ShowHelp(string text)
        {
            GTA.UI.Screen.ShowHelpText(text, -1, true, false);
        }

        public static void ShowFloating(string text, Vector3 coords)
        {
            string type = StringTable.GetString152();
            GTA.Native.Function.Call((GTA.Native.Hash)2736978246810207435UL, type, StringTable.GetString153() + text);
            GTA.Native.Function.Call((GTA.Native.Hash)8668206492294005112UL, 1, coords.X, coords.Y, coords.Z);
            GTA.Native.Function.Call((GTA.Native.Hash)8687021280588556273UL, 1, 1, 2, -1, 3, 0);
            GTA.Native.Function.Call((GTA.Native.Hash)1030326645201738948UL, type);
            GTA.Native.Function.Call((GTA.Native.Hash)14772192000654010967UL, 2, false, false, 0);
        }
    }
}
