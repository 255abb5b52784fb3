/*
 * Drives the start menu the way a player would and checks what each choice does: Play.Start
 * deletes the INI and re-runs Config's static initializer, Play.GoTo and the E key open the menu
 * at the first table, and frontend presses step through items. The tests then read Config, the INI
 * file on disk, Host.Notifications and the rendered Host.MenuLines. Because every test starts from
 * Play.Start, settings changed in one test do not carry over to the next.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using Localization;
using Xunit;
using Control = GTA.Control;

namespace AirHockeySP.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SensitivitySubmenuSetsSavesInPlaceAndResets()
        {
            Play.Start();
            Play.GoTo(0);
            Play.Key(Keys.E);
            // Accepting on the first item opens the sensitivity submenu, whose title is checked
            // next.
            Play.Press(Control.FrontendAccept);
            Assert.Equal(StringTable.GetString2(), Host.MenuLines[0]);

            // Each step is 0.1: two Right presses take mouse sensitivity from 1.0 to 1.2, and one
            // on the next line takes controller sensitivity to 1.1.
            Play.Press(Control.FrontendRight, 2);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendRight);
            Assert.Equal(1.2f, Config.MouseSensitivity);
            Assert.Equal(1.1f, Config.ControllerSensitivity);

            // The file is read before and after saving, so the save can be shown to change exactly
            // two lines and leave the rest as they were.
            string[] before = File.ReadAllLines(Play.IniPath);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendAccept);
            string[] after = File.ReadAllLines(Play.IniPath);
            // The rewritten file may be shorter than the old one, but only by trailing blank
            // lines.
            Assert.All(before.Skip(after.Length), l => Assert.Equal("", l));
            // Only the first after.Length lines are compared; the changed ones must be the two
            // keys, each written with two decimals.
            var changed = Enumerable.Range(0, after.Length).Where(i => before[i] != after[i]).Select(i => after[i]);
            Assert.Equal(new[] { "MouseSensitivity=1.20", "ControllerSensitivity=1.10" }, changed);
            Assert.Equal(StringTable.GetString150(), Host.Notifications.Last());
            // An extra frame runs before checking that the start menu title is shown again.
            Host.Frame();
            Assert.Equal(Localizer.Get(StringTable.GetString26()), Host.MenuLines[0]);

            // Going back into the submenu and accepting one item further down puts both values
            // back to 1.0 and writes them to the INI.
            Play.Press(Control.FrontendAccept);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendAccept);
            Assert.Equal(1.0f, Config.MouseSensitivity);
            Assert.Equal(1.0f, Config.ControllerSensitivity);
            Assert.Contains("MouseSensitivity=1.00", File.ReadAllLines(Play.IniPath));
            Assert.Equal(StringTable.GetString151(), Host.Notifications.Last());
        }

        [Fact]
        public void TimeListGivesWholeMinutesAndTheScoreIsUsedOnlyWithStakesOn()
        {
            AirHockeyMain main = Play.Start();
            Play.GoTo(0);
            Play.Key(Keys.E);
            Assert.Equal(Localizer.Get(StringTable.GetString55()), Host.MenuLines[1]);
            // Three Downs reach the score item, where two Rights give 9 pucks. One Down more
            // reaches the time list, where three Rights take the limit from 120 s through 180 and
            // 240 to 300 s, whole minutes each.
            Play.Press(Control.FrontendDown, 3);
            Play.Press(Control.FrontendRight, 2);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendRight, 3);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendAccept);

            AirHockeyTable table = Play.Match(main).Active;
            Assert.Equal(9, Config.TotalPucks);
            Assert.Equal(300, Config.TimeLimitSeconds);
            // The timeout is now plus the 4000 ms countdown plus the limit: 4000 + 300 × 1000.
            Assert.Equal(Host.GameTime + 4000 + 300000, table.Timeout);
            Play.Key(Keys.Back);
            Play.Wait(4100);

            // With stakes off, the score item is shown as disabled and the start menu's second
            // line changes.
            Config.StakesEnabled = false;
            Config.TotalPucks = 4;
            int money = Game.Player.Money;
            Play.GoTo(0);
            Play.Key(Keys.E);
            Assert.Equal(Localizer.Get(StringTable.GetString57()), Host.MenuLines[1]);
            Assert.EndsWith("(disabled)", Host.MenuLines[5]);
            Play.Press(Control.FrontendAccept);

            Assert.NotNull(Play.Match(main).Active);
            Assert.Equal(4, Config.TotalPucks);
            // The table's price is still taken even though stakes are off.
            Assert.Equal(money - Config.Tables[0].Price, Game.Player.Money);
        }

        [Theory]
        [InlineData(2.34f, 22, 2.4f)]
        [InlineData(3.0f, 29, 0.1f)]
        public void SensitivityListsMapIndexToValueAndBack(float value, int index, float next)
        {
            Play.Start();
            Play.GoTo(0);
            Config.MouseSensitivity = value;
            Play.Key(Keys.E);
            Play.Press(Control.FrontendAccept);
            // 2.34 is shown as index 22, that is 0.1 + 22 × 0.1 = 2.3, and one Right gives 2.4.
            // Index 29 is 3.0, the last entry, so a Right wraps round to 0.1.
            Assert.EndsWith("< " + Option(index) + " >", Host.MenuLines[2]);
            Play.Press(Control.FrontendRight);
            Assert.Equal(next, Config.MouseSensitivity);
        }

        /// <summary>
        /// Builds the text the menu shows for a list index, using the same format string and suffix
        /// that the script uses.
        /// </summary>
        private static string Option(int index) =>
            (0.1f + index * 0.1f).ToString(StringTable.GetString122(), CultureInfo.InvariantCulture) + StringTable.GetString123();
    }
}
