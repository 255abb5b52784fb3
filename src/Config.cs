/*
 * Holds the script's tunable values and small helpers that the table and simulation code read
 * directly. Physics constants feed AirHockeyTable's play bounds, which are half the table length
 * or width minus an inset, and TableSimulation's collision, goal and puck-reset rules. Fields
 * under the Settings region start at the defaults written here. CameraPreset and TableSpawn are
 * plain data records filled by the static lists, and Localizer maps keys to English text. Utils
 * supplies the Vector2 length, dot and normalise maths used in striker collisions, and Money reads
 * and changes the wallet through Game.Player.Money.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Menus;
using Localization;

namespace AirHockeySP
{
    /// <summary>
    /// Air Hockey configuration - global settings used throughout the script
    /// </summary>
    public static class Config
    {
        // Sensitivity settings (min/max bounds for controller)
        public const float MinSensitivity = 0.1f;
        /// <summary>
        /// Sensitivity bounds; with the 0.1 step, the range from 0.1 to 3.0 holds 30 values.
        /// </summary>
        public const float MaxSensitivity = 3.0f;
        public const float SensitivityStep = 0.1f;

        // Playfield clamping constants
        public const float PlayfieldInsetX = 0.040f;
        /// <summary>
        /// Subtracted from half the table size to give the play bounds: this Y inset gives 1.21/2 -
        /// 0.010 = 0.595, and the X inset above gives 2.61/2 - 0.040 = 1.265.
        /// </summary>
        public const float PlayfieldInsetY = 0.010f;
        /// <summary>
        /// Only used after a goal is scored, to hold the puck inside the goal: on the right its X
        /// may not pass PlayMaxX - PuckRadius + GoalDepth - this inset, i.e. 1.265 - 0.06 + 0.12 -
        /// 0.005 = 1.32, with the mirror limit on the left.
        /// </summary>
        public const float GoalMouthInsetX = 0.005f;

        // Ini file
        public const string IniFileName = "AirHockeyV.ini";

        #region Settings // Settings that are stored in ini file
        /// <summary>
        /// Three levels; the default below picks the hardest one, WorldClass.
        /// </summary>
        public enum AIDifficultyLevel
        {
            Amateur,
            Professional,
            WorldClass
        }

        #region General settings
        /// <summary>
        /// Values in this Settings region are the ones kept in the ini file named above; what is
        /// written here is their starting default.
        /// </summary>
        public static Int32 PlayerAlpha = 0;
        public static Int32 OpponentAlpha = 255;
        public static float MouseSensitivity = 1.0f;
        public static float ControllerSensitivity = 1.0f;
        public static bool EnableAIOpponent = true;
        public static AIDifficultyLevel AIDifficulty = AIDifficultyLevel.WorldClass;
        public static string Language = StringTable.GetString0();
        public static string InterfaceColor = StringTable.GetString1();
        public static Int32 DefaultTablePrice = 5;
        public static bool CanPlayAlone = true;
        public static bool ShowTableBlips = true;
        public static string BlipName = StringTable.GetString2();
        public static Int32 BlipSprite = 269;
        public static Int32 BlipColor = 27;
        public static float BlipScale = 0.8f;
        public static bool BlipShortRange = false;
        public static Keys PlayKey = Keys.E;
        public static Keys CameraChangeKey = Keys.Capital;
        public static Keys CancelKey = Keys.Back;
        public static Keys SettingsKey = Keys.F7;
        public static Int32 PlayKeyController = 51;
        public static Int32 CameraChangeKeyController = 27;
        public static Int32 CancelKeyController = 202;
        public static Int32 SettingsKeyController = 199;
        public static string TableModel = StringTable.GetString3();
        public static string PuckModel = StringTable.GetString4();
        public static string RedStrikerModel = StringTable.GetString5();
        public static string BlueStrikerModel = StringTable.GetString6();
        #endregion

        #region Camera
        /// <summary>
        /// Same offset, look offset and field of view as the first entry in CameraPresets.
        /// </summary>
        public static Vector3 CamOffset = new Vector3(-2.5f, 0.000f, 1.25f);
        public static Vector3 CamLookOffset = new Vector3(-0.25f, 0.000f, 0.000f);
        public static Int32 DefaultCameraPreset = 0;
        public const float CamFov = 40.0f;
        /// <summary>
        /// Each preset pairs a camera offset and look offset with a field of view and a player
        /// alpha. Two presets use alpha 0 and two use 255. The second preset's look Z of -300 puts
        /// its target far below a camera raised 3.5 m.
        /// </summary>
        public static List<CameraPreset> CameraPresets = new List<CameraPreset>
        {
            new CameraPreset { Name = StringTable.GetString7(),  Fov = 40f, Offset = new Vector3(-2.5f,  0.000f, 1.25f), LookOffset = new Vector3(-0.25f, 0.000f, 0.000f), PlayerAlpha = 0 },
            new CameraPreset { Name = StringTable.GetString8(),  Fov = 40f, Offset = new Vector3(0.000f, 0.000f, 3.50f), LookOffset = new Vector3( 0.25f, 0.000f, -300.0f), PlayerAlpha = 0 },
            new CameraPreset { Name = StringTable.GetString9(),  Fov = 50f, Offset = new Vector3(-1.8f,  1.000f, 1.00f), LookOffset = new Vector3(0.000f, 0.000f, 0.000f),   PlayerAlpha = 255 },
            new CameraPreset { Name = StringTable.GetString10(), Fov = 50f, Offset = new Vector3(0.000f,  1.200f, 1.50f), LookOffset = new Vector3(0.000f, 0.000f, 0.000f),   PlayerAlpha = 255 }
        };
        public const string PlayAnimDict = "anim@scripted@player@fix_astu_ig10_shots@heeled@";
        public const string PlayAnimName = "female_a_ped_a_pickup_drunk";
        /// <summary>
        /// Turned into a prop-relative offset through table coordinates. The blue player stands at
        /// that offset and the red player at its negation, with Z added afterward as height.
        /// </summary>
        public static Vector3 PlayerOffset = new Vector3(1.8f, 0.125f, 0.00f);
        public static Vector3 StrikerInHandOffset = new Vector3(-0.13f, 0.01f, 0.09f);
        public static Vector3 PlayerHandholdOffset = new Vector3(1.55f, 0.4f, 0.9f);
        #endregion

        #region Game settings
        /// <summary>
        /// ScoreGoal ends the match once either score reaches this value, so with 7 the first side
        /// to score 7 wins.
        /// </summary>
        public static Int32 TotalPucks = 7;
        public static string WhoStarts = StringTable.GetString11();
        public static Int32 TimeLimitSeconds = 120;
        public static Int32 DefaultTimeLimitSeconds = 120;
        public static bool StakesEnabled = true;
        public static bool AllowScoreChange = true;
        public static Int32 MinStake = 0;
        public static Int32 MaxStake = 100000;
        public static Int32 DefaultStake = 500;
        public static Int32 DefaultMaxScore = 5;
        #endregion
        #endregion

        #region Countdown
        public const Int32 CountdownDurationMs = 4000;
        public const string CountdownTextureDict = "airhockeyv";
        public const string CountdownCircleTexture = "cir_icon";
        #endregion

        #region Draws
        public const Int32 MsWhilePlaying = 0;
        public const Int32 MsWhileWaiting = 0;
        public const Single WatchingDistanceNear = 8f;
        public const Single WatchingDistanceMid = 18f;
        public const Single WatchingDistanceFar = 35f;
        public const Single TableInteractionHeight = 1.65f;
        #endregion

        #region Physics
        /// <summary>
        /// Added to the table prop's Z by GetWorldCoordsFromTable, so every puck and striker height
        /// is 0.775 m above the prop origin, plus each piece's own small lift.
        /// </summary>
        public const Single TableHeight = 0.775f;
        public const Single TableLength = 2.61f;
        public const Single TableWidth = 1.21f;

        /// <summary>
        /// Walls stop the puck centre 0.06 m inside the play bounds. A puck and striker collide
        /// when their centres are under 0.06 + 0.08 = 0.14 m apart.
        /// </summary>
        public const Single PuckRadius = 0.06f;
        public const Single StrikerRadius = 0.08f;

        /// <summary>
        /// A puck crossing an end line scores only if |Y| &lt; 0.38/2 - 0.06 = 0.13 m; otherwise it
        /// bounces off that end wall.
        /// </summary>
        public const Single GoalWidth = 0.38f;
        public const Single GoalDepth = 0.12f;

        /// <summary>
        /// ResetPuck draws speed from [1.0, 1.5) and angle from [15, 30) degrees off the X axis,
        /// then picks a random sign for each axis. For example, angle 30 and speed 1.0 give a
        /// velocity of (±0.866, ±0.5).
        /// </summary>
        public const Single PuckInitialMinSpeed = 1.0f;
        public const Single PuckInitialMaxSpeed = 1.5f;
        public const Single PuckInitialMinAngle = 15f;
        public const Single PuckInitialMaxAngle = 30f;

        // Movement limits
        public const Single StrikerInitialOffset = 1.0f;
        /// <summary>
        /// Also used by the stuck-puck check: a slow puck with X between -1.265 + 0.88 + 0.14 =
        /// -0.245 and +0.245 counts as beyond both strikers' reach.
        /// </summary>
        public const Single StrikerMaxMove = 0.88f;
        public const Single StrikerSpeedMultiplier = 9.0f;
        public const Single StrikerMaxSpeed = 6.0f;

        // Physics damping
        public const Single PuckStrikerVelocityDamping = 1.1f;
        /// <summary>
        /// Each wall hit scales the whole puck velocity by 0.7, so 1.5 m/s leaves at 1.05 m/s. The
        /// striker value above adds 1.1 times the closing speed along the contact normal, so a
        /// closing speed of 2 turns into a separating speed of 0.2.
        /// </summary>
        public const Single PuckWallVelocityDamping = 0.7f;
        public const Single PuckCenteringAcceleration = 0.1f;
        #endregion

        // Table spawn locations and prices
        public static List<TableSpawn> Tables = new List<TableSpawn>
        {
            new TableSpawn { Position = new Vector3(210.73f, -898.59f, 30.68f), Heading = 150.240f, Price = 5, Owned = false, Open = true },
            new TableSpawn { Position = new Vector3(1007.58f, -3199.38f, -39.0f), Heading = 0.0f, Price = 5, Owned = false, Open = true },
            new TableSpawn { Position = new Vector3(-1429.99f, -1141.78f, 1.27f), Heading = 0.0f, Price = 5, Owned = true, Open = true },
            new TableSpawn { Position = new Vector3(-1674.42f, -1059.508f, 12.1578f), Heading = -40.0f, Price = 5, Owned = true, Open = true }
        };
    }

    /// <summary>
    /// Plain data record for one entry of Config.CameraPresets.
    /// </summary>
    public class CameraPreset
    {
        public string Name;
        public float Fov;
        public Vector3 Offset;
        public Vector3 LookOffset;
        public Int32 PlayerAlpha;
    }

    // Spawn definition with ownership and pricing
    public class TableSpawn
    {
        public Vector3 Position;
        public float Heading;
        public Int32 Price;
        public bool Owned;
        public bool Open;
        /// <summary>
        /// Defaults to true, and none of the spawns in Config.Tables set it, so every listed spawn
        /// starts with it on.
        /// </summary>
        public bool PlaceOnGround = true;
    }

    // Localization
    #region Localization
    public static class Localizer
    {
        /// <summary>
        /// Returns the key itself when English has no entry, so a missing translation shows the raw
        /// key instead of failing.
        /// </summary>
        public static string Get(string key)
        {
            return English.TryGetValue(key, out string val) ? val : key;
        }

        /// <summary>
        /// Built with a collection initializer, which calls Add for each pair, so a repeated key
        /// would throw when the class is first used. Values may repeat, and several entries here
        /// share the same text.
        /// </summary>
        public static Dictionary<string, string> English = new Dictionary<string, string>
        {
            { StringTable.GetString12(), StringTable.GetString13() },
            { StringTable.GetString14(), StringTable.GetString15() },
            { StringTable.GetString16(), StringTable.GetString17() },
            { StringTable.GetString18(), StringTable.GetString19() },
            { StringTable.GetString20(), StringTable.GetString21() },
            { StringTable.GetString22(), StringTable.GetString23() },
            { StringTable.GetString24(), StringTable.GetString25() },
            { StringTable.GetString26(), StringTable.GetString2() },
            { StringTable.GetString27(), StringTable.GetString28() },
            { StringTable.GetString29(), StringTable.GetString30() },
            { StringTable.GetString31(), StringTable.GetString32() },
            { StringTable.GetString33(), StringTable.GetString34() },
            { StringTable.GetString35(), StringTable.GetString36() },
            { StringTable.GetString37(), StringTable.GetString38() },
            { StringTable.GetString39(), StringTable.GetString40() },
            { StringTable.GetString41(), StringTable.GetString42() },
            { StringTable.GetString43(), StringTable.GetString44() },
            { StringTable.GetString45(), StringTable.GetString46() },
            { StringTable.GetString47(), StringTable.GetString48() },
            { StringTable.GetString49(), StringTable.GetString50() },
            { StringTable.GetString51(), StringTable.GetString52() },
            { StringTable.GetString53(), StringTable.GetString54() },
            { StringTable.GetString55(), StringTable.GetString56() },
            { StringTable.GetString57(), StringTable.GetString58() },
            { StringTable.GetString59(), StringTable.GetString60() },
            { StringTable.GetString61(), StringTable.GetString62() },
            { StringTable.GetString63(), StringTable.GetString64() },
            { StringTable.GetString65(), StringTable.GetString66() },
            { StringTable.GetString67(), StringTable.GetString68() },
            { StringTable.GetString69(), StringTable.GetString70() },
            { StringTable.GetString71(), StringTable.GetString72() },
            { StringTable.GetString73(), StringTable.GetString74() },
            { StringTable.GetString75(), StringTable.GetString76() },
            { StringTable.GetString77(), StringTable.GetString78() },
            { StringTable.GetString79(), StringTable.GetString80() },
            { StringTable.GetString81(), StringTable.GetString82() },
            { StringTable.GetString83(), StringTable.GetString84() },
            { StringTable.GetString85(), StringTable.GetString66() },
            { StringTable.GetString86(), StringTable.GetString87() },
            { StringTable.GetString88(), StringTable.GetString89() }
        };
    }
    #endregion

    // Utility functions
    #region Utils
    public static class Utils
    {
        /// <summary>
        /// Tests min before max, so if min exceeds max, any v below min returns min and every other
        /// v returns max.
        /// </summary>
        public static float Clamp(float v, float min, float max)
        {
            return v < min ? min : (v > max ? max : v);
        }

        public static Vector2 Vec2(float x, float y)
        {
            return new Vector2(x, y);
        }

        public static float Length(Vector2 v)
        {
            return (float)Math.Sqrt(v.X * v.X + v.Y * v.Y);
        }

        /// <summary>
        /// Returns the zero vector for lengths of 0.0001 or less, instead of dividing by a
        /// near-zero length.
        /// </summary>
        public static Vector2 Normalize(Vector2 v)
        {
            var len = Length(v);
            if (len <= 0.0001f) return new Vector2(0f, 0f);
            return new Vector2(v.X / len, v.Y / len);
        }

        /// <summary>
        /// In CheckStrikerCollision, a negative result for relative velocity along the normal means
        /// the puck and striker are closing.
        /// </summary>
        public static float Dot(Vector2 a, Vector2 b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).Length();
        }
    }
    #endregion

    #region Money
    public static class Money
    {
        #region GetCharacterMoney
        /// <summary>
        /// Gets the current wallet balance for the active player character.
        /// </summary>
        /// <returns>Wallet balance in dollars.</returns>
        public static unsafe int Get()
        {
            int p;
            Function.Call(Hash.STAT_GET_INT, Game.GenerateHash(StringTable.GetString90() + (Game.Player.Character.Model.GetHashCode() % 3).ToString() + StringTable.GetString91()), (void*)&p, -1);
            return Game.Player.Money;
        }
        #endregion

        #region TryRemove
        /// <summary>
        /// Removes money from the player's wallet if they have enough.
        /// </summary>
        /// <param name="amount">Amount to remove.</param>
        /// <returns>True if money was successfully removed, false if insufficient funds.</returns>
        public static bool TryRemove(int amount)
        {
            // Uses a strict less-than, so removing exactly the full balance succeeds and leaves 0.
            // A negative amount always passes and raises the balance.
            if (Game.Player.Money < amount)
                return false;

            Game.Player.Money -= amount;
            return true;
        }
        #endregion
        #region Add
        /// <summary>
        /// Adds money to the player's wallet.
        /// </summary>
        /// <param name="amount">Amount to add (can be negative to remove).</param>
        public static void Add(int amount)
        {
            // Unlike TryRemove, this checks no balance before applying the change.
            Game.Player.Money += amount;
        }
        #endregion
    }
    #endregion
}
