// Stand-in for ScriptHookVDotNet's GTA.UI: notifications go to the host at once, the help text is
// kept for the current frame, and the screen is 1920x1080.
using System.Drawing;

namespace GTA.UI
{
    public static class Notification
    {
        public static void Show(string message, bool blinking = false)
        {
            Host.Notify(message);
        }
    }

    public static class Screen
    {
        public static Size Resolution => new Size(1920, 1080);

        public static void ShowHelpText(string helpText, int duration = -1, bool beep = true, bool looped = false)
        {
            Host.HelpText = helpText;
        }
    }
}
