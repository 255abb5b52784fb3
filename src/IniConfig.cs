/*
 * Loads the mod's settings from an INI file into the static Config fields, or writes a default INI
 * from the current Config values when no file exists, and can later rewrite only the sensitivity
 * entries. LoadOrCreate resolves the path, parses the file into case-insensitive section and key
 * dictionaries, then lets ApplyToConfig copy known keys over Config and LoadTables build the table
 * spawn list. ApplyToConfig must run first, because a table's Price falls back to the
 * DefaultTablePrice it may have just set. The typed getters return the caller's fallback when a
 * key is missing or does not parse, so the current Config value survives a bad entry.
 * SaveSensitivity edits the file line by line, which keeps other entries and comments intact.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GTA.UI;
using Localization;

namespace AirHockeySP
{
    /// <summary>
    /// Stateless: every call reads or writes the file again, and all settings live in Config.
    /// </summary>
    public static class IniConfig
    {
        /// <summary>
        /// Picks where the INI lives: inside a subfolder of the process base directory named by the
        /// string table when that folder exists, otherwise directly in the base directory.
        /// </summary>
        private static string GetLocalizedConfigPath()
        {
            string gtaPath = AppDomain.CurrentDomain.BaseDirectory;

            string localizedDir = Path.Combine(gtaPath, StringTable.GetString145());
            if (Directory.Exists(localizedDir))
            {
                return Path.Combine(localizedDir, "OpenHockeyBE.ini");
            }

            return Path.Combine(gtaPath, "OpenHockeyBE.ini");
        }

        /// <summary>
        /// Entry point for loading. A missing file is written from Config and Config is left
        /// unchanged, so the first run uses built-in defaults. Any exception is caught and shown as
        /// an in-game notification rather than thrown. Fields assigned before the failure stay
        /// assigned.
        /// </summary>
        public static void LoadOrCreate()
        {
            string configPath = GetLocalizedConfigPath();

            try
            {
                if (!File.Exists(configPath))
                {
                    CreateDefaultIni(configPath);
                    return;
                }

                // The order matters: tables read Config.DefaultTablePrice, which ApplyToConfig may
                // overwrite.
                var parsed = Parse(configPath);
                ApplyToConfig(parsed);
                LoadTables(parsed);
            }
            catch (Exception ex)
            {
                Notification.Show("~r~OpenHockeyBE SP INI Error~w~\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns section name to key/value map, with both levels compared case-insensitively, so
        /// "[general]" and "Language" match the lookups below. A repeated section header merges
        /// into the earlier one, and a repeated key keeps its last value.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> Parse(string path)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            // Lines that come before any header are stored under this initial section.
            string currentSection = StringTable.GetString145();
            sections[currentSection] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();

                // Only full-line comments beginning with ';' or '#' are skipped. An inline '#'
                // stays part of the value.
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The inner text is trimmed, so "[ Game ]" becomes section "Game".
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    if (!sections.ContainsKey(currentSection))
                    {
                        sections[currentSection] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                    continue;
                }

                int equal = line.IndexOf('=');
                // Skips lines with no '=' and lines beginning with '=' (empty key).
                if (equal <= 0)
                {
                    continue;
                }

                string key = line.Substring(0, equal).Trim();
                string value = line.Substring(equal + 1).Trim();

                // Everything after the first ';' is dropped, so "WhoStarts=YOU ; note" yields
                // "YOU". A value can therefore never contain ';'.
                int comment = value.IndexOf(';');
                if (comment >= 0)
                {
                    value = value.Substring(0, comment).Trim();
                }

                sections[currentSection][key] = value;
            }

            return sections;
        }

        /// <summary>
        /// Overwrites Config fields only for keys that are present and valid. Each getter receives
        /// the current Config value as its fallback, so an absent section or a bad value leaves the
        /// setting as it was.
        /// </summary>
        private static void ApplyToConfig(Dictionary<string, Dictionary<string, string>> ini)
        {
            Dictionary<string, string> s;

            if (ini.TryGetValue("General", out s))
            {
                Config.Language = GetString(s, "Language", Config.Language);
                Config.InterfaceColor = GetString(s, "InterfaceColor", Config.InterfaceColor);
                Config.DefaultTablePrice = GetInt(s, "DefaultTablePrice", Config.DefaultTablePrice);
                Config.CanPlayAlone = GetBool(s, "CanPlayAlone", Config.CanPlayAlone);
            }

            if (ini.TryGetValue("HockeyTablesBlips", out s))
            {
                Config.ShowTableBlips = GetBool(s, "ShowTableBlips", Config.ShowTableBlips);
                Config.BlipName = GetString(s, "BlipName", Config.BlipName);
                Config.BlipSprite = GetInt(s, "BlipSprite", Config.BlipSprite);
                Config.BlipColor = GetInt(s, "BlipColor", Config.BlipColor);
                Config.BlipScale = GetFloat(s, "BlipScale", Config.BlipScale);
                Config.BlipShortRange = GetBool(s, "BlipShortRange", Config.BlipShortRange);
            }

            if (ini.TryGetValue("KeyboardMouse", out s))
            {
                // Key names are round-tripped through Keys.ToString and GetKey, so "Play=E" or
                // "play=e" both set Keys.E.
                Config.PlayKey = GetKey(GetString(s, "Play", Config.PlayKey.ToString()), Config.PlayKey);
                Config.CameraChangeKey = GetKey(GetString(s, "CameraChange", Config.CameraChangeKey.ToString()), Config.CameraChangeKey);
                Config.CancelKey = GetKey(GetString(s, "Cancel", Config.CancelKey.ToString()), Config.CancelKey);
                Config.SettingsKey = GetKey(GetString(s, "Settings", Config.SettingsKey.ToString()), Config.SettingsKey);
            }

            if (ini.TryGetValue("ControllerDefaults", out s))
            {
                // Controller bindings are plain integers taken as they stand, with no range check.
                Config.PlayKeyController = GetInt(s, "Play", Config.PlayKeyController);
                Config.CameraChangeKeyController = GetInt(s, "CameraChange", Config.CameraChangeKeyController);
                Config.CancelKeyController = GetInt(s, "Cancel", Config.CancelKeyController);
                Config.SettingsKeyController = GetInt(s, "Settings", Config.SettingsKeyController);
            }

            if (ini.TryGetValue("Sensitivity", out s))
            {
                // A sensitivity outside the range is passed through Utils.Clamp with
                // Config.MinSensitivity and Config.MaxSensitivity as limits.
                Config.MouseSensitivity = Utils.Clamp(
                    GetFloat(s, "MouseSensitivity", Config.MouseSensitivity),
                    Config.MinSensitivity,
                    Config.MaxSensitivity);

                Config.ControllerSensitivity = Utils.Clamp(
                    GetFloat(s, "ControllerSensitivity", Config.ControllerSensitivity),
                    Config.MinSensitivity,
                    Config.MaxSensitivity);
            }

            if (ini.TryGetValue("Game", out s))
            {
                Config.TotalPucks = GetInt(s, "TotalPucks", Config.TotalPucks);
                Config.WhoStarts = GetString(s, "WhoStarts", Config.WhoStarts);
                Config.TimeLimitSeconds = GetInt(s, "TimeLimitSeconds", Config.TimeLimitSeconds);
                Config.DefaultTimeLimitSeconds = GetInt(s, "DefaultTimeLimitSeconds", Config.DefaultTimeLimitSeconds);
                Config.StakesEnabled = GetBool(s, "StakesEnabled", Config.StakesEnabled);
                Config.AllowScoreChange = GetBool(s, "AllowScoreChange", Config.AllowScoreChange);
                Config.MinStake = GetInt(s, "MinStake", Config.MinStake);
                Config.MaxStake = GetInt(s, "MaxStake", Config.MaxStake);
                Config.DefaultStake = GetInt(s, "DefaultStake", Config.DefaultStake);
                Config.DefaultMaxScore = GetInt(s, "DefaultMaxScore", Config.DefaultMaxScore);
            }

            Dictionary<string, string> aiSection;
            if (ini.TryGetValue("AI", out aiSection))
            {
                Config.EnableAIOpponent = GetBool(aiSection, "EnableAIOpponent", Config.EnableAIOpponent);

                Config.AIDifficultyLevel diff;
                // Case-insensitive enum parse, so "hard" matches a member named Hard. An unknown
                // name keeps the current difficulty.
                if (Enum.TryParse(GetString(aiSection, "AIDifficulty", Config.AIDifficulty.ToString()), true, out diff))
                {
                    Config.AIDifficulty = diff;
                }
            }

            if (ini.TryGetValue("Models", out s))
            {
                Config.TableModel = GetString(s, "TableModel", Config.TableModel);
                Config.PuckModel = GetString(s, "PuckModel", Config.PuckModel);
                Config.RedStrikerModel = GetString(s, "RedStrikerModel", Config.RedStrikerModel);
                Config.BlueStrikerModel = GetString(s, "BlueStrikerModel", Config.BlueStrikerModel);
            }
        }

        /// <summary>
        /// Builds the table list from every section whose name starts with "Table" (for example
        /// "Table1" or "TableDocks"), except the "Tables" header section itself.
        /// </summary>
        private static void LoadTables(Dictionary<string, Dictionary<string, string>> ini)
        {
            List<TableSpawn> loadedTables = new List<TableSpawn>();

            foreach (var pair in ini)
            {
                if (!pair.Key.StartsWith("Table", StringComparison.OrdinalIgnoreCase) ||
                    pair.Key.Equals("Tables", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var tableSection = pair.Value;

                // A section missing any of X, Y or Z is skipped entirely. An X that is present but
                // does not parse becomes 0 instead.
                if (!tableSection.ContainsKey("X") || !tableSection.ContainsKey("Y") || !tableSection.ContainsKey("Z"))
                {
                    continue;
                }

                TableSpawn spawn = new TableSpawn
                {
                    Position = new GTA.Math.Vector3(
                        GetFloat(tableSection, "X", 0f),
                        GetFloat(tableSection, "Y", 0f),
                        GetFloat(tableSection, "Z", 0f)),

                    Heading = GetFloat(tableSection, "Heading", 0f),
                    Price = GetInt(tableSection, "Price", Config.DefaultTablePrice),
                    Owned = GetBool(tableSection, "Owned", false),
                    Open = GetBool(tableSection, "Open", true),
                    PlaceOnGround = GetBool(tableSection, "PlaceOnGround", true)
                };

                loadedTables.Add(spawn);
            }

            // If no usable table sections exist, Config.Tables keeps whatever list it already
            // held, rather than being emptied.
            if (loadedTables.Count > 0)
            {
                Config.Tables = loadedTables;
            }
        }

        /// <summary>
        /// Serialises the current Config values, which are the built-in defaults when called from
        /// LoadOrCreate, in the same section and key layout that Parse and ApplyToConfig read back.
        /// Floats use the invariant culture so that GetFloat, which also parses invariantly, reads
        /// "1.5" correctly on machines whose culture uses a decimal comma.
        /// </summary>
        private static void CreateDefaultIni(string path)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("; OpenHockeyBE SP - SIMPLE INI ONLY");
            sb.AppendLine("; This file can be created manually, without opening the game first.");
            sb.AppendLine(";");
            sb.AppendLine();

            sb.AppendLine("[General]");
            sb.AppendLine("Language=" + Config.Language);
            sb.AppendLine("InterfaceColor=" + Config.InterfaceColor);
            sb.AppendLine("DefaultTablePrice=" + Config.DefaultTablePrice.ToString());
            // bool.ToString writes "True"/"False", which GetBool accepts after lowercasing.
            sb.AppendLine("CanPlayAlone=" + Config.CanPlayAlone.ToString());
            sb.AppendLine();

            sb.AppendLine("[HockeyTablesBlips]");
            sb.AppendLine("ShowTableBlips=" + Config.ShowTableBlips.ToString());
            sb.AppendLine("BlipName=" + Config.BlipName);
            sb.AppendLine("BlipSprite=" + Config.BlipSprite.ToString());
            sb.AppendLine("BlipColor=" + Config.BlipColor.ToString());
            sb.AppendLine("BlipScale=" + Config.BlipScale.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("BlipShortRange=" + Config.BlipShortRange.ToString());
            sb.AppendLine();

            sb.AppendLine("[KeyboardMouse]");
            sb.AppendLine(StringTable.GetString222());
            sb.AppendLine("Play=" + Config.PlayKey.ToString());
            sb.AppendLine("CameraChange=" + Config.CameraChangeKey.ToString());
            sb.AppendLine("Cancel=" + Config.CancelKey.ToString());
            sb.AppendLine("Settings=" + Config.SettingsKey.ToString());
            sb.AppendLine();

            sb.AppendLine("[ControllerDefaults]");
            sb.AppendLine("; Read-only defaults. These are informational and are never rebound by OpenHockeyBE.");
            sb.AppendLine(StringTable.GetString229());
            sb.AppendLine(StringTable.GetString230());
            sb.AppendLine(StringTable.GetString231());
            sb.AppendLine(StringTable.GetString232());
            sb.AppendLine(StringTable.GetString233());
            sb.AppendLine(StringTable.GetString234());
            sb.AppendLine(StringTable.GetString235());
            sb.AppendLine(StringTable.GetString236());
            sb.AppendLine(StringTable.GetString237());
            sb.AppendLine(StringTable.GetString238());
            sb.AppendLine(StringTable.GetString239());
            sb.AppendLine(StringTable.GetString240());
            sb.AppendLine("Play=" + Config.PlayKeyController.ToString());
            sb.AppendLine("CameraChange=" + Config.CameraChangeKeyController.ToString());
            sb.AppendLine("Cancel=" + Config.CancelKeyController.ToString());
            sb.AppendLine("Settings=" + Config.SettingsKeyController.ToString());
            sb.AppendLine();

            sb.AppendLine("[Sensitivity]");
            // "F2" rounds to two decimals, e.g. 1.234 is written as "1.23".
            sb.AppendLine("; Base sensitivity multiplier. Range=" + Config.MinSensitivity.ToString("F2", CultureInfo.InvariantCulture) + " to " + Config.MaxSensitivity.ToString("F2", CultureInfo.InvariantCulture) + ". Default=1.0");
            sb.AppendLine("MouseSensitivity=" + Config.MouseSensitivity.ToString("F2", CultureInfo.InvariantCulture));
            sb.AppendLine("ControllerSensitivity=" + Config.ControllerSensitivity.ToString("F2", CultureInfo.InvariantCulture));
            sb.AppendLine();

            sb.AppendLine("[Game]");
            sb.AppendLine("TotalPucks=" + Config.TotalPucks.ToString());
            // The trailing hint after ';' is stripped by Parse when the file is read back.
            sb.AppendLine("WhoStarts=" + Config.WhoStarts + " ; YOU or OTHER or RANDOM");
            sb.AppendLine("TimeLimitSeconds=" + Config.TimeLimitSeconds.ToString());
            sb.AppendLine("DefaultTimeLimitSeconds=" + Config.DefaultTimeLimitSeconds.ToString());
            sb.AppendLine("StakesEnabled=" + Config.StakesEnabled.ToString());
            sb.AppendLine("AllowScoreChange=" + Config.AllowScoreChange.ToString());
            sb.AppendLine("MinStake=" + Config.MinStake.ToString());
            sb.AppendLine("MaxStake=" + Config.MaxStake.ToString());
            sb.AppendLine("DefaultStake=" + Config.DefaultStake.ToString());
            sb.AppendLine("DefaultMaxScore=" + Config.DefaultMaxScore.ToString());
            sb.AppendLine();

            sb.AppendLine("[AI]");
            sb.AppendLine("EnableAIOpponent=" + Config.EnableAIOpponent.ToString());
            sb.AppendLine("; Easy / Medium / Hard / Professional");
            sb.AppendLine("AIDifficulty=" + Config.AIDifficulty.ToString());
            sb.AppendLine();

            sb.AppendLine("[Models]");
            sb.AppendLine("TableModel=" + Config.TableModel);
            sb.AppendLine("PuckModel=" + Config.PuckModel);
            sb.AppendLine("RedStrikerModel=" + Config.RedStrikerModel);
            sb.AppendLine("BlueStrikerModel=" + Config.BlueStrikerModel);
            sb.AppendLine();

            // Written as a header only. LoadTables ignores this exact name, so it holds nothing
            // but comments.
            sb.AppendLine("[Tables]");
            sb.AppendLine("; Add more Table sections below if you want manual table locations.");
            sb.AppendLine("; Each table can have its own blip if ShowTableBlips=true.");
            sb.AppendLine();

            for (int i = 0; i < Config.Tables.Count; i++)
            {
                TableSpawn t = Config.Tables[i];

                // Sections are numbered from 1, so the first table is written as [Table1].
                sb.AppendLine("[Table" + (i + 1).ToString() + "]");
                sb.AppendLine("X=" + t.Position.X.ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("Y=" + t.Position.Y.ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("Z=" + t.Position.Z.ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("Heading=" + t.Heading.ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("Price=" + t.Price.ToString());
                sb.AppendLine("Owned=" + t.Owned.ToString());
                sb.AppendLine("Open=" + t.Open.ToString());
                sb.AppendLine("PlaceOnGround=" + t.PlaceOnGround.ToString());
                sb.AppendLine();
            }

            // Overwrites the whole file. Only reached when the file was absent.
            File.WriteAllText(path, sb.ToString());
        }

        /// <summary>
        /// Writes the current Config sensitivities into the existing file while keeping every other
        /// line. A missing file is instead created in full from Config, which already includes the
        /// current sensitivities. Errors are reported by notification, the same way as in
        /// LoadOrCreate.
        /// </summary>
        public static void SaveSensitivity()
        {
            string path = GetLocalizedConfigPath();

            try
            {
                if (!File.Exists(path))
                {
                    CreateDefaultIni(path);
                    return;
                }

                List<string> lines = new List<string>(File.ReadAllLines(path));
                CultureInfo inv = CultureInfo.InvariantCulture;

                string mouseLine = "MouseSensitivity=" + Config.MouseSensitivity.ToString("F2", inv);
                string ctrlLine  = "ControllerSensitivity=" + Config.ControllerSensitivity.ToString("F2", inv);

                // The section spans from the header to the next header, or to the end of the file
                // when the section is last.
                int sensSectionStart = -1;
                int sensSectionEnd = lines.Count;

                for (int i = 0; i < lines.Count; i++)
                {
                    string trimmed = lines[i].Trim();

                    // Only the first [Sensitivity] header is edited. Its end is searched from the
                    // header onward.
                    if (trimmed.Equals("[Sensitivity]", StringComparison.OrdinalIgnoreCase))
                    {
                        sensSectionStart = i;

                        for (int j = i + 1; j < lines.Count; j++)
                        {
                            string nextTrimmed = lines[j].Trim();

                            if (nextTrimmed.StartsWith("[") && nextTrimmed.EndsWith("]"))
                            {
                                sensSectionEnd = j;
                                break;
                            }
                        }

                        break;
                    }
                }

                // With no such section, a line from the string table, the header and both entries
                // are appended at the end of the file.
                if (sensSectionStart < 0)
                {
                    lines.Add(StringTable.GetString145());
                    lines.Add("[Sensitivity]");
                    lines.Add(mouseLine);
                    lines.Add(ctrlLine);
                }
                else
                {
                    bool mouseUpdated = false;
                    bool ctrlUpdated = false;

                    for (int i = sensSectionStart + 1; i < sensSectionEnd; i++)
                    {
                        string trimmed = lines[i].Trim();

                        // Matching is by prefix and case-insensitive, so "mousesensitivity = 2" is
                        // replaced whole, along with any inline comment it had.
                        if (trimmed.StartsWith("MouseSensitivity", StringComparison.OrdinalIgnoreCase))
                        {
                            lines[i] = mouseLine;
                            mouseUpdated = true;
                        }
                        else if (trimmed.StartsWith("ControllerSensitivity", StringComparison.OrdinalIgnoreCase))
                        {
                            lines[i] = ctrlLine;
                            ctrlUpdated = true;
                        }
                    }

                    // Missing entries go just before the next section's header. Example:
                    // ["[Sensitivity]", "MouseSensitivity=1.00", "[Game]"] gives start 0 and end
                    // 2. The mouse line is replaced and the controller line is inserted at index
                    // 2, ahead of "[Game]".
                    int insertPos = sensSectionEnd;

                    if (!mouseUpdated)
                    {
                        // The post-increment makes the controller line follow the mouse line when
                        // both are inserted.
                        lines.Insert(insertPos++, mouseLine);
                    }

                    if (!ctrlUpdated)
                    {
                        lines.Insert(insertPos, ctrlLine);
                    }
                }

                // Joining with Environment.NewLine leaves no newline after the last line.
                File.WriteAllText(path, string.Join(Environment.NewLine, lines));
            }
            catch (Exception ex)
            {
                Notification.Show("~r~OpenHockeyBE SP INI Error~w~\n" + ex.Message);
            }
        }

        /// <summary>
        /// A present but empty value counts as missing, so "BlipName=" keeps the fallback.
        /// </summary>
        private static string GetString(Dictionary<string, string> s, string key, string fallback)
        {
            string value;
            return (!s.TryGetValue(key, out value) || string.IsNullOrEmpty(value)) ? fallback : value;
        }

        /// <summary>
        /// Invariant parse that allows surrounding whitespace and a leading sign but no thousands
        /// separators. "1,000" therefore falls back.
        /// </summary>
        private static int GetInt(Dictionary<string, string> s, string key, int fallback)
        {
            string value;
            int parsed;
            return (!s.TryGetValue(key, out value) || !int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
                ? fallback
                : parsed;
        }

        /// <summary>
        /// NumberStyles.Float accepts a '.' decimal point and exponents such as "1e3", but not a
        /// comma decimal.
        /// </summary>
        private static float GetFloat(Dictionary<string, string> s, string key, float fallback)
        {
            string value;
            float parsed;
            return (!s.TryGetValue(key, out value) || !float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                ? fallback
                : parsed;
        }

        /// <summary>
        /// Accepts true/1/yes/on and false/0/no/off in any case. Any other text, including an empty
        /// value, returns the fallback.
        /// </summary>
        private static bool GetBool(Dictionary<string, string> s, string key, bool fallback)
        {
            string raw;

            if (!s.TryGetValue(key, out raw))
            {
                return fallback;
            }

            raw = raw.Trim().ToLowerInvariant();

            if (raw == "true" || raw == "1" || raw == "yes" || raw == "on")
            {
                return true;
            }

            if (raw == "false" || raw == "0" || raw == "no" || raw == "off")
            {
                return false;
            }

            return fallback;
        }

        /// <summary>
        /// Enum.TryParse with ignoreCase also accepts numeric strings and comma-separated names, so
        /// "69" parses to the Keys value 69 even where no name exists for that value.
        /// </summary>
        private static Keys GetKey(string value, Keys fallback)
        {
            Keys parsed;
            return Enum.TryParse(value, true, out parsed) ? parsed : fallback;
        }
    }
}
