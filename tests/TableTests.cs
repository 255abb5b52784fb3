using System.Linq;
using System.Windows.Forms;
using GTA;
using Localization;
using Xunit;
using Control = GTA.Control;

namespace AirHockeySP.Tests
{
    public class TableTests
    {
        [Fact]
        public void TableSettingsCloseAnOwnedTableAndSetItsPrice()
        {
            Play.Start();
            TableSpawn spawn = Config.Tables[2];
            Assert.True(spawn.Owned);
            Play.GoTo(2);

            Play.Key(Keys.F7);
            Assert.Equal(Localization2.Get(StringTable.GetString51()), Host.MenuLines[0]);
            Play.Press(Control.FrontendRight);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendRight);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendAccept);

            Assert.False(spawn.Open);
            Assert.Equal(10, spawn.Price);
            Assert.Contains(Localization2.Get(StringTable.GetString47()), Host.Notifications);
            Host.Frame();
            Assert.Equal(Localization2.Get(StringTable.GetString27()), Host.HelpText);

            Play.Press(Control.FrontendPause);
            Host.Frame();
            Assert.Contains(Host.MenuLines, l => l.EndsWith("< " + Localization2.Get(StringTable.GetString71()) + " >"));
        }
    }
}
