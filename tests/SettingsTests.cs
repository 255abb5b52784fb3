using System.IO;
using System.Linq;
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

            var lines = File.ReadAllLines(Play.IniPath).ToList();
            lines = lines.Take(lines.IndexOf("[Table1]")).Select(l =>
                l == "TotalPucks=7" ? "TotalPucks=9" :
                l == "Play=51" ? "Play=38" :
                l == "TimeLimitSeconds=120" ? "TimeLimitSeconds=two minutes" : l).ToList();
            lines.AddRange(new[] { "[Table1]", "X=10.5", "Y=-20", "Z=3", "Heading=90", "Price=50", "Owned=true", "Open=false" });
            File.WriteAllLines(Play.IniPath, lines);

            new AirHockeyMain();

            Assert.Equal(9, Config.TotalPucks);
            Assert.Equal(38, Config.PlayKeyController);
            Assert.Equal(120, Config.TimeLimitSeconds);
            TableSpawn spawn = Assert.Single(Config.Tables);
            Assert.Equal(10.5f, spawn.Position.X);
            Assert.Equal(-20f, spawn.Position.Y);
            Assert.Equal(90f, spawn.Heading);
            Assert.Equal(50, spawn.Price);
            Assert.True(spawn.Owned);
            Assert.False(spawn.Open);
        }
    }
}
