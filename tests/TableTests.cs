/*
 * Checks the world-facing part of the script. On the first tick a frozen, invincible table prop
 * and a blip are spawned at each Config.Tables entry. A help prompt is shown near a table, and
 * different text is shown when the table is closed. The start menu opens by key or control, and an
 * abort removes everything it created. The tests also cover the table-settings menu opened with
 * F7.
 */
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
        public void FirstTickPlacesAFrozenInvincibleTableAndABlipAtEachSpawn()
        {
            Play.Start();

            // Props are matched to spawns by order, so the nth table prop belongs to
            // Config.Tables[n].
            var tables = Host.Props.Where(p => p.Model.Name == Config.TableModel).ToList();
            Assert.Equal(Config.Tables.Count, tables.Count);
            for (int i = 0; i < tables.Count; i++)
            {
                Assert.Equal(Config.Tables[i].Position, tables[i].Position);
                Assert.Equal(Config.Tables[i].Heading, tables[i].Heading);
                Assert.True(tables[i].IsPositionFrozen && tables[i].IsInvincible);
                Assert.Equal(Config.Tables[i].Position, Host.Blips[i].Position);
                Assert.Equal(Config.BlipName, Host.Blips[i].Name);
                Assert.Equal((BlipSprite)Config.BlipSprite, Host.Blips[i].Sprite);
            }
            Assert.Equal(Config.Tables.Count, Host.Blips.Count);
        }

        [Fact]
        public void PromptShowsWithinFourMetresAndTellsOfAClosedTable()
        {
            Play.Start();
            Host.Frame();
            // Before the player walks to a table, no prompt is shown.
            Assert.Null(Host.HelpText);

            Play.GoTo(0);
            Assert.Equal(Localizer.Get(StringTable.GetString20()), Host.HelpText);

            // Standing 4.1 m away, just beyond the 4 m range, removes the prompt; GoTo stands 1 m
            // away.
            Game.Player.Character.Position = Config.Tables[0].Position + new GTA.Math.Vector3(0f, 4.1f, 0f);
            Host.Frame();
            Assert.Null(Host.HelpText);

            // A closed table still prompts, but with different text.
            Config.Tables[0].Open = false;
            Play.GoTo(0);
            Assert.Equal(Localizer.Get(StringTable.GetString27()), Host.HelpText);
        }

        [Fact]
        public void PlayKeyOrContextControlOpensTheStartMenu()
        {
            Play.Start();
            Play.GoTo(0);

            // Opening the menu also hides the prompt, and Cancel then leaves no menu lines.
            Play.Key(Keys.E);
            Assert.Equal(Localizer.Get(StringTable.GetString26()), Host.MenuLines.FirstOrDefault());
            Assert.Null(Host.HelpText);

            Play.Press(Control.FrontendCancel);
            Assert.Empty(Host.MenuLines);

            // The Context control needs one extra frame before the menu appears.
            Play.Press(Control.Context);
            Host.Frame();
            Assert.Equal(Localizer.Get(StringTable.GetString26()), Host.MenuLines.FirstOrDefault());
        }

        [Fact]
        public void AbortRemovesTablesPropsAndBlipsAndFreesThePlayer()
        {
            AirHockeyMain main = Play.Start();
            Play.StartPlaying(main);
            // The player is frozen in place during a match.
            Assert.True(Game.Player.Character.IsPositionFrozen);

            // After an abort, every prop and blip must be gone, the player must be free and no
            // scripted camera may be rendering.
            Host.Abort();

            Assert.All(Host.Props, p => Assert.False(p.Exists()));
            Assert.All(Host.Blips, b => Assert.False(b.Exists()));
            Assert.False(Game.Player.Character.IsPositionFrozen);
            Assert.Null(World.RenderingCamera);
        }

        [Fact]
        public void TableSettingsCloseAnOwnedTableAndSetItsPrice()
        {
            Play.Start();
            // Spawn 2 is owned in the defaults, which lets its settings menu open.
            TableSpawn spawn = Config.Tables[2];
            Assert.True(spawn.Owned);
            Play.GoTo(2);

            Play.Key(Keys.F7);
            Assert.Equal(Localizer.Get(StringTable.GetString51()), Host.MenuLines[0]);
            // Right toggles the table closed, Down and Right step the price to 10, and Accept on
            // the third item applies both.
            Play.Press(Control.FrontendRight);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendRight);
            Play.Press(Control.FrontendDown);
            Play.Press(Control.FrontendAccept);

            Assert.False(spawn.Open);
            Assert.Equal(10, spawn.Price);
            Assert.Contains(Localizer.Get(StringTable.GetString47()), Host.Notifications);
            // On the next frame the closed-table prompt replaces the normal one.
            Host.Frame();
            Assert.Equal(Localizer.Get(StringTable.GetString27()), Host.HelpText);

            // FrontendPause followed by a frame brings up a menu whose list item shows this text.
            Play.Press(Control.FrontendPause);
            Host.Frame();
            Assert.Contains(Host.MenuLines, l => l.EndsWith("< " + Localizer.Get(StringTable.GetString71()) + " >"));
        }
    }
}
