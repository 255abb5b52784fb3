/*
 * Checks how IniConfig reads and writes the settings file. Play.Start writes a default INI. Edits
 * to it take effect when a new AirHockeyMain is built, or when LoadOrCreate is called directly.
 * SaveSensitivity rewrites only the sensitivity section.
 */
using System.IO;
using System.Linq;
using Localization;
using Xunit;

namespace AirHockeySP.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void StartWritesTheIniAndAppliesItsSettingsOnTheNextStart()
        {
            Play.Start();
            Assert.True(File.Exists(Play.IniPath));

            // Every line from [Table1] onward is dropped, three values are edited, and the time
            // limit is made non-numeric. A single table section is then appended.
            var lines = File.ReadAllLines(Play.IniPath).ToList();
            lines = lines.Take(lines.IndexOf("[Table1]")).Select(l =>
                l == "TotalPucks=7" ? "TotalPucks=9" :
                l == "Play=51" ? "Play=38" :
                l == "TimeLimitSeconds=120" ? "TimeLimitSeconds=two minutes" : l).ToList();
            lines.AddRange(new[] { "[Table1]", "X=10.5", "Y=-20", "Z=3", "Heading=90", "Price=50", "Owned=true", "Open=false" });
            File.WriteAllLines(Play.IniPath, lines);

            // Building the script loads the edited file into Config.
            new AirHockeyMain();

            Assert.Equal(9, Config.TotalPucks);
            Assert.Equal(38, Config.PlayKeyController);
            // The unreadable "two minutes" leaves the default of 120.
            Assert.Equal(120, Config.TimeLimitSeconds);
            // Only the appended section survives, so exactly one table spawn is read.
            TableSpawn spawn = Assert.Single(Config.Tables);
            Assert.Equal(10.5f, spawn.Position.X);
            Assert.Equal(-20f, spawn.Position.Y);
            Assert.Equal(90f, spawn.Heading);
            Assert.Equal(50, spawn.Price);
            Assert.True(spawn.Owned);
            Assert.False(spawn.Open);
        }

        [Fact]
        public void ParserSkipsCommentsMergesSectionsCutsInlineSemicolonsAndReadsBooleanWords()
        {
            Play.Start();
            // Cleared first, so the YES line below must turn it on again.
            Config.AllowScoreChange = false;
            // Section names are trimmed and matched without regard to case, and keys and values
            // are trimmed. Text after ";" is cut, but a "#" inside a value is kept. A key without
            // "=" and a line with an empty key change nothing. Unknown boolean words leave the
            // value as it was, while off, No and 0 read false and YES and 1 read true.
            File.WriteAllLines(Play.IniPath, new[]
            {
                "; a comment", "# another", "TotalPucks=2",
                "[ game ]", "TotalPucks = 9 ; nine", "WhoStarts=#first", "DefaultStake", "=100",
                "StakesEnabled=maybe", "AllowScoreChange=YES",
                "[Models]", "TableModel=prop_a;prop_b",
                "[GAME]", "MaxStake=900",
                "[General]", "CanPlayAlone=off",
                "[HockeyTablesBlips]", "ShowTableBlips= No ", "BlipShortRange=1",
                "[AI]", "EnableAIOpponent=0"
            });

            IniConfig.LoadOrCreate();

            // TotalPucks ends at 9, taken from the "[ game ]" line, and DefaultStake stays at 500.
            Assert.Equal(9, Config.TotalPucks);
            Assert.Equal("#first", Config.WhoStarts);
            Assert.Equal(500, Config.DefaultStake);
            Assert.Equal("prop_a", Config.TableModel);
            Assert.Equal(900, Config.MaxStake);
            Assert.True(Config.StakesEnabled);
            Assert.True(Config.AllowScoreChange);
            Assert.False(Config.CanPlayAlone);
            Assert.False(Config.ShowTableBlips);
            Assert.True(Config.BlipShortRange);
            Assert.False(Config.EnableAIOpponent);
        }

        [Fact]
        public void SaveSensitivityRewritesOnlyTheTwoValuesOrAddsTheSection()
        {
            Play.Start();
            Config.MouseSensitivity = 1.5f;
            Config.ControllerSensitivity = 0.7f;

            // With the section present, the two values are rewritten in place with two decimals
            // and without spaces round "=". The comment and the other sections are kept.
            File.WriteAllLines(Play.IniPath, new[]
                { "[Sensitivity]", "; keep me", "MouseSensitivity=2.00", "ControllerSensitivity = 0.50", "[Game]", "TotalPucks=3" });
            IniConfig.SaveSensitivity();
            Assert.Equal(new[]
                { "[Sensitivity]", "; keep me", "MouseSensitivity=1.50", "ControllerSensitivity=0.70", "[Game]", "TotalPucks=3" },
                File.ReadAllLines(Play.IniPath));

            // With no [Sensitivity] section, a comment line, the header and both keys are appended
            // at the end.
            File.WriteAllLines(Play.IniPath, new[] { "[Game]", "TotalPucks=3" });
            IniConfig.SaveSensitivity();
            Assert.Equal(new[]
                { "[Game]", "TotalPucks=3", StringTable.GetString145(), "[Sensitivity]", "MouseSensitivity=1.50", "ControllerSensitivity=0.70" },
                File.ReadAllLines(Play.IniPath));
        }
    }
}
