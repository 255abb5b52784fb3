/*
 * Builds and shows the LemonUI menus for an air hockey table: a start menu with a sensitivity
 * submenu, an owner settings menu, and an end-of-match summary, all in one ObjectPool. The
 * constructor creates every menu once; ShowStart, ShowSettings and ShowEnd only refresh item
 * values from Config or their arguments and make a menu visible. Choices come back through item
 * events. Sensitivity lists write Config at once, the start button writes match settings to Config
 * and calls BeginMatch with what ShowStart stored, and the settings confirm edits the spawn
 * ShowSettings stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using GTA;
using LemonUI;
using LemonUI.Menus;
using Localization;

namespace AirHockeySP
{
    public class AirHockeyMenus
    {
        public NativeMenu StartMenu;
        public NativeMenu SensitivitySubmenu;
        public NativeMenu SettingsMenu;
        public NativeMenu EndMenu;
        public ObjectPool Pool = new ObjectPool();

        private NativeItem _btnStart;
        private NativeListItem<int> _stakeList;
        private NativeListItem<int> _scoreList;
        private NativeListItem<string> _aiDifficultyList;
        private NativeListItem<string> _timeList;
        private NativeListItem<string> _mouseSensitivityList;
        private NativeListItem<string> _controllerSensitivityList;
        /// <summary>
        /// Set by ShowStart and handed to BeginMatch by the start button, so ShowStart must run
        /// before that button can be used.
        /// </summary>
        private TableSpawn _pendingSpawn;
        private AirHockeyTable _pendingTable;
        /// <summary>
        /// Captured in ShowStart so the start button reads stake and score under the same setting
        /// the menu was shown with.
        /// </summary>
        private bool _stakesEnabled;

        private NativeListItem<int> _priceList;
        private NativeListItem<string> _tableStateList;
        /// <summary>
        /// Set by ShowSettings; the confirm button does nothing while it is null.
        /// </summary>
        private TableSpawn _editingSpawn;
        private NativeItem _btnConfirm;

        public AirHockeyMenus()
        {
            CreateStartMenu();
            CreateSettingsMenu();
            CreateEndMenu();
        }

        /// <summary>
        /// Parses InterfaceColor as an HTML colour string, and any parse exception falls back to
        /// RGB 255, 102, 255.
        /// </summary>
        private Color GetUiColor()
        {
            try
            {
                return ColorTranslator.FromHtml(Config.InterfaceColor);
            }
            catch
            {
                return Color.FromArgb(255, 102, 255);
            }
        }

        /// <summary>
        /// Called only while the menus are built, so later changes to InterfaceColor do not
        /// recolour them.
        /// </summary>
        private void SyncUiColors(NativeMenu menu)
        {
            menu.Banner.Color = GetUiColor();
        }

        /// <summary>
        /// The submenu is null-checked, unlike the other three menus.
        /// </summary>
        public bool IsAnyMenuOpen()
        {
            return StartMenu.Visible
                || (SensitivitySubmenu != null && SensitivitySubmenu.Visible)
                || SettingsMenu.Visible
                || EndMenu.Visible;
        }

        /// <summary>
        /// Builds a label for every step from MinSensitivity to MaxSensitivity inclusive and
        /// returns the index of the value nearest currentValue. Ties keep the earlier index, since
        /// only a strictly smaller difference replaces it. With min 0.1, max 2.0 and step 0.1,
        /// count is 19, there are 20 labels, and 1.0 selects index 9.
        /// </summary>
        private string[] GenerateSensitivityOptions(out int initialIndex, float currentValue)
        {
            List<string> options = new List<string>();
            int count = (int)Math.Round((Config.MaxSensitivity - Config.MinSensitivity) / Config.SensitivityStep);
            int currentIndex = 0;
            float currentDifference = float.MaxValue;

            for (int i = 0; i <= count; i++)
            {
                float value = Config.MinSensitivity + (i * Config.SensitivityStep);
                options.Add(value.ToString(StringTable.GetString122(), CultureInfo.InvariantCulture) + StringTable.GetString123());
                float difference = Math.Abs(value - currentValue);
                if (difference < currentDifference)
                {
                    currentDifference = difference;
                    currentIndex = i;
                }
            }

            initialIndex = currentIndex;
            return options.ToArray();
        }

        /// <summary>
        /// Inverse of the option list. Rounding to two decimals removes float error from min +
        /// index × step.
        /// </summary>
        private float GetSensitivityFromIndex(int index)
        {
            return (float)Math.Round(Config.MinSensitivity + index * Config.SensitivityStep, 2);
        }

        private void CreateStartMenu()
        {
            StartMenu = new NativeMenu(
                Localizer.Get(StringTable.GetString26()),
                Localizer.Get(StringTable.GetString26()),
                Localizer.Get(StringTable.GetString57())
            );
            SyncUiColors(StartMenu);
            Pool.Add(StartMenu);

            SensitivitySubmenu = new NativeMenu(
                StringTable.GetString2(),
                StringTable.GetString17(),
                StringTable.GetString124()
            );
            SyncUiColors(SensitivitySubmenu);
            Pool.Add(SensitivitySubmenu);

            int mouseIndex;
            string[] mouseArray = GenerateSensitivityOptions(out mouseIndex, Config.MouseSensitivity);
            _mouseSensitivityList = new NativeListItem<string>(
                StringTable.GetString125(),
                mouseArray
            );
            _mouseSensitivityList.SelectedIndex = mouseIndex;
            _mouseSensitivityList.Description = StringTable.GetString126();

            int controllerIndex;
            string[] controllerArray = GenerateSensitivityOptions(
                out controllerIndex,
                Config.ControllerSensitivity
            );
            _controllerSensitivityList = new NativeListItem<string>(
                StringTable.GetString127(),
                controllerArray
            );
            _controllerSensitivityList.SelectedIndex = controllerIndex;
            _controllerSensitivityList.Description = StringTable.GetString128();

            NativeItem btnSave = new NativeItem(StringTable.GetString76());
            NativeItem btnReset = new NativeItem(StringTable.GetString129());

            SensitivitySubmenu.Add(_mouseSensitivityList);
            SensitivitySubmenu.Add(_controllerSensitivityList);
            SensitivitySubmenu.Add(btnSave);
            SensitivitySubmenu.Add(btnReset);

            NativeSubmenuItem sub = StartMenu.AddSubMenu(SensitivitySubmenu);
            sub.Title = StringTable.GetString17();
            sub.Description = StringTable.GetString130();

            _mouseSensitivityList.ItemChanged += OnMouseSensChanged;
            _controllerSensitivityList.ItemChanged += OnControllerSensChanged;
            btnSave.Activated += OnBtnSaveSensitivity;
            btnReset.Activated += OnBtnResetSensitivity;

            List<int> stakeOptions = new List<int>();
            // Stakes run in steps of 100 from MinStake. If the range is not a multiple of 100, the
            // last option falls short of MaxStake.
            for (int i = Config.MinStake; i <= Config.MaxStake; i += 100)
            {
                stakeOptions.Add(i);
            }

            _stakeList = new NativeListItem<int>(Localizer.Get(StringTable.GetString59()), stakeOptions.ToArray());
            int[] scoreOptions = new int[]
            {
                3,
                5,
                7,
                9,
                11
            };
            _scoreList = new NativeListItem<int>(Localizer.Get(StringTable.GetString63()), scoreOptions);
            // Index 1 preselects a score of 5.
            _scoreList.SelectedIndex = 1;
            string[] timeOptions = new string[]
            {
                StringTable.GetString131(),
                StringTable.GetString132(),
                StringTable.GetString133(),
                StringTable.GetString134(),
                StringTable.GetString135(),
                StringTable.GetString136(),
                StringTable.GetString137(),
                StringTable.GetString138(),
                StringTable.GetString139(),
                StringTable.GetString140()
            };
            _timeList = new NativeListItem<string>(Localizer.Get(StringTable.GetString65()), timeOptions);
            // The ten time options map to 1 to 10 minutes, matching (index + 1) × 60 in
            // OnBtnStart. For example, a default of 300 s gives index 4, and values outside the
            // range clamp to the ends.
            int configTimeIndex = Math.Max(0, Math.Min(9, Config.DefaultTimeLimitSeconds / 60 - 1));
            _timeList.SelectedIndex = configTimeIndex;

            string[] aiOptions = new string[]
            {
                StringTable.GetString141(),
                StringTable.GetString142(),
                StringTable.GetString143()
            };

            _aiDifficultyList = new NativeListItem<string>(
                StringTable.GetString144(),
                aiOptions
            );
            // The list index is cast straight to the difficulty enum, so the option order must
            // match the enum's values.
            _aiDifficultyList.SelectedIndex = (int)Config.AIDifficulty;

            _btnStart = new NativeItem(Localizer.Get(StringTable.GetString73()));

            StartMenu.Add(_aiDifficultyList);
            StartMenu.Add(_stakeList);
            StartMenu.Add(_scoreList);
            StartMenu.Add(_timeList);
            StartMenu.Add(_btnStart);

            _btnStart.Activated += OnBtnStart;
        }

        public void ShowStart(TableSpawn spawn, AirHockeyTable table)
        {
            _pendingSpawn = spawn;
            _pendingTable = table;

            _stakesEnabled = Config.StakesEnabled;
            // The score list is editable only with stakes on and AllowScoreChange set. With stakes
            // off, OnBtnStart ignores both lists.
            _stakeList.Enabled = _stakesEnabled;
            _scoreList.Enabled = _stakesEnabled && Config.AllowScoreChange;

            _aiDifficultyList.SelectedIndex = (int)Config.AIDifficulty;
            // Difficulty can be picked only when the AI opponent and solo play are both allowed.
            _aiDifficultyList.Enabled = Config.EnableAIOpponent && Config.CanPlayAlone;

            // Only the nearest index is needed, since the labels were built once in
            // CreateStartMenu; this resyncs the lists with Config before showing.
            int mouseIndex;
            GenerateSensitivityOptions(out mouseIndex, Config.MouseSensitivity);
            _mouseSensitivityList.SelectedIndex = mouseIndex;

            int controllerIndex;
            GenerateSensitivityOptions(out controllerIndex, Config.ControllerSensitivity);
            _controllerSensitivityList.SelectedIndex = controllerIndex;

            // The subtitle depends on whether stakes are on.
            StartMenu.Name = _stakesEnabled
                ? Localizer.Get(StringTable.GetString55())
                : Localizer.Get(StringTable.GetString57());
            StartMenu.Visible = true;
        }

        private void CreateSettingsMenu()
        {
            SettingsMenu = new NativeMenu(
                Localizer.Get(StringTable.GetString51()),
                Localizer.Get(StringTable.GetString51()),
                Localizer.Get(StringTable.GetString51())
            );
            SyncUiColors(SettingsMenu);
            Pool.Add(SettingsMenu);

            List<int> priceOptions = new List<int>();
            // Prices run 0 to 1000 in steps of 5, giving 201 entries; index 1 is a price of 5.
            for (int i = 0; i <= 1000; i += 5)
            {
                priceOptions.Add(i);
            }

            _priceList = new NativeListItem<int>(
                Localizer.Get(StringTable.GetString61()),
                priceOptions.ToArray()
            );
            _priceList.SelectedIndex = 1;

            _tableStateList = new NativeListItem<string>(
                Localizer.Get(StringTable.GetString67()),
                new string[] { Localizer.Get(StringTable.GetString69()), Localizer.Get(StringTable.GetString71()) }
            );

            NativeItem btnConfirm = new NativeItem(Localizer.Get(StringTable.GetString75()));

            SettingsMenu.Add(_priceList);
            SettingsMenu.Add(_tableStateList);
            SettingsMenu.Add(btnConfirm);

            btnConfirm.Activated += OnBtnConfirm;
        }

        public void ShowSettings(TableSpawn spawn)
        {
            _editingSpawn = spawn;
            // A price not found in the list, such as one not a multiple of 5 or above 1000, falls
            // back to index 1.
            int priceIndex = 1;
            for (int i = 0; i < _priceList.Items.Count; i++)
            {
                if (_priceList.Items[i] == spawn.Price)
                {
                    priceIndex = i;
                    break;
                }
            }
            _priceList.SelectedIndex = priceIndex;
            // Index 0 means open, the same mapping OnBtnConfirm reads back.
            _tableStateList.SelectedIndex = spawn.Open ? 0 : 1;
            SettingsMenu.Visible = true;
        }

        private void CreateEndMenu()
        {
            EndMenu = new NativeMenu(
                Localizer.Get(StringTable.GetString83()),
                Localizer.Get(StringTable.GetString83()),
                StringTable.GetString145()
            );
            SyncUiColors(EndMenu);
            Pool.Add(EndMenu);

            _btnConfirm = new NativeItem(StringTable.GetString145());
            EndMenu.Add(_btnConfirm);
        }

        public void ShowEnd(int redScore, int blueScore, int durationSeconds, int stakeWon)
        {
            // A tie uses the GetString146 text; otherwise red or blue wins by the higher score.
            string result = redScore == blueScore
                ? StringTable.GetString146()
                : (redScore > blueScore ? Localizer.Get(StringTable.GetString79()) : Localizer.Get(StringTable.GetString81()));
            // For example, 125 s shows as 2 min 5 s.
            int mins = durationSeconds / 60;
            int secs = durationSeconds % 60;

            EndMenu.Name = string.Format(StringTable.GetString147(), result, Localizer.Get(StringTable.GetString85()), mins, secs);
            // The stake suffix is added only when stakeWon is above zero.
            _btnConfirm.Title = string.Format(StringTable.GetString148(), Localizer.Get(StringTable.GetString86()), redScore, Localizer.Get(StringTable.GetString88()), blueScore) +
                (stakeWon > 0 ? string.Format(StringTable.GetString149(), stakeWon) : StringTable.GetString145());

            EndMenu.Visible = true;
        }

        /// <summary>
        /// Pool.Process draws the visible menus and handles their input, so the menus do nothing
        /// unless this runs every frame.
        /// </summary>
        public void Tick()
        {
            Pool.Process();
        }

        /// <summary>
        /// Sensitivity changes take effect in Config at once but are written to the ini only by
        /// Save or Reset.
        /// </summary>
        private void OnMouseSensChanged(object s, ItemChangedEventArgs<string> e)
        {
            Config.MouseSensitivity = GetSensitivityFromIndex(_mouseSensitivityList.SelectedIndex);
        }

        private void OnControllerSensChanged(object s, ItemChangedEventArgs<string> e)
        {
            Config.ControllerSensitivity = GetSensitivityFromIndex(_controllerSensitivityList.SelectedIndex);
        }

        /// <summary>
        /// Rereads both lists, persists them, and returns to the start menu.
        /// </summary>
        private void OnBtnSaveSensitivity(object s, EventArgs e)
        {
            Config.MouseSensitivity = GetSensitivityFromIndex(_mouseSensitivityList.SelectedIndex);
            Config.ControllerSensitivity = GetSensitivityFromIndex(_controllerSensitivityList.SelectedIndex);
            IniConfig.SaveSensitivity();
            GTA.UI.Notification.Show(StringTable.GetString150(), false);
            SensitivitySubmenu.Visible = false;
            StartMenu.Visible = true;
        }

        /// <summary>
        /// Resets both values to 1.0, reselects the nearest entries and persists them; the submenu
        /// stays open.
        /// </summary>
        private void OnBtnResetSensitivity(object s, EventArgs e)
        {
            Config.MouseSensitivity = 1.0f;
            Config.ControllerSensitivity = 1.0f;
            int mouseIndex;
            GenerateSensitivityOptions(out mouseIndex, Config.MouseSensitivity);
            _mouseSensitivityList.SelectedIndex = mouseIndex;
            int controllerIndex;
            GenerateSensitivityOptions(out controllerIndex, Config.ControllerSensitivity);
            _controllerSensitivityList.SelectedIndex = controllerIndex;
            IniConfig.SaveSensitivity();
            GTA.UI.Notification.Show(StringTable.GetString151(), false);
        }

        private void OnBtnStart(object s, EventArgs e)
        {
            // Stake is 0 and TotalPucks is left unchanged when stakes are off.
            int selectedStake = _stakesEnabled ? _stakeList.SelectedItem : 0;
            Config.TotalPucks = _stakesEnabled ? _scoreList.SelectedItem : Config.TotalPucks;
            // For example, index 4 gives 300 s.
            Config.TimeLimitSeconds = (_timeList.SelectedIndex + 1) * 60;
            Config.AIDifficulty = (Config.AIDifficultyLevel)_aiDifficultyList.SelectedIndex;
            StartMenu.Visible = false;
            AirHockeyMain.Instance.BeginMatch(
                _pendingSpawn,
                _pendingTable,
                selectedStake
            );
        }

        /// <summary>
        /// Applies the chosen price and open state directly to the spawn passed to ShowSettings.
        /// </summary>
        private void OnBtnConfirm(object s, EventArgs e)
        {
            if (_editingSpawn == null)
            {
                return;
            }
            _editingSpawn.Price = _priceList.SelectedItem;
            _editingSpawn.Open = _tableStateList.SelectedIndex == 0;
            GTA.UI.Notification.Show(Localizer.Get(StringTable.GetString47()), false);
            SettingsMenu.Visible = false;
        }
    }
}
