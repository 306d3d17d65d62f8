/*
 * Settings page that edits loading options and an optional schedule, and moves the schedule
 * between the form and a settings object. The simple options are bound through `bs` in the
 * designer code. The schedule is copied by hand. When settings are pushed in, `InsertSettings`
 * rebuilds the month-day list and `UpdateSettings` maps a daily, weekly or monthly setting onto
 * radios, week-day boxes and list items. `UploadSettings` calls `GetPeriodSetting` to build the
 * setting back from the same controls. Check-box and radio events call `UpdateOptions`, which
 * enables only the editors for the chosen schedule kind. The month-day popup keeps a `uint[]` in
 * `_endDayTextEdit.EditValue`, kept in step with the checked list items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using RennoNo.Module.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace RennoNo.Module.Form.Settings
{
    public class LoadingSettingsForm : ModuleControl
    {
        /// <summary>
        /// Indexed by the `DayOfWeek` value: 0 is Sunday and 6 is Saturday. `UpdateSettings` and
        /// `GetPeriodSetting` rely on this order to cast indexes to `DayOfWeek`.
        /// </summary>
        readonly CheckEdit[] _weekDayEditors;
        bool _initialized;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl _generalLayoutControl;
        private DevExpress.XtraEditors.SpinEdit _countSpinEdit;
        private DevExpress.XtraEditors.SpinEdit _olderThanMonthesSpinEdit;
        private DevExpress.XtraEditors.LookUpEdit _periodLengthItemLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit _OldDataCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup _generalLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem _countLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _oldDataLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _olderThanMonthesLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _periodLengthLayoutControlItem;
        private DevExpress.XtraLayout.SimpleLabelItem _countLabelItem;
        private DevExpress.XtraEditors.SpinEdit _maxOfflineTimeSpinEdit;
        private DevExpress.XtraEditors.SpinEdit _intervalSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem _intervalLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _maxOfflineTimeLayoutControlItem;
        private DevExpress.XtraLayout.SimpleLabelItem _intervalLabelItem;
        private DevExpress.XtraLayout.SimpleLabelItem _maxOfflineTimeLabelItem;
        private DevExpress.XtraEditors.CheckEdit _optionCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem _optionLayoutControlItem;
        private DevExpress.XtraLayout.SimpleLabelItem _periodLengthLabelItem;
        private DevExpress.XtraLayout.EmptySpaceItem _generalEmptySpaceItem;
        private DevExpress.XtraLayout.LayoutControl _periodSettingsListLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup _periodSettingsRootGroup;
        private DevExpress.XtraEditors.CheckEdit EveryTimeCheckEdit;
        private DevExpress.XtraEditors.SpinEdit _periodLengthSpinEdit;
        private DevExpress.XtraEditors.CheckEdit PeriodInMonthsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit PeriodInWeekCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _sundayCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _mondayCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _tuesdayCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _wednesdayCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _thursdayCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _fridayCheckEdit;
        private DevExpress.XtraEditors.CheckEdit _saturdayCheckEdit;
        private DevExpress.XtraEditors.PopupContainerEdit _endDayTextEdit;
        private DevExpress.XtraEditors.TimeSpanEdit _timeTimeSpanEdit;
        private DevExpress.XtraEditors.CheckEdit _isDayByDayCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup _scheduleLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup periodLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem _everyTimeOptionLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem every_timeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _periodInMonthsOptionLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _periodInWeekOptionLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup _periodInWeekGroup;
        private DevExpress.XtraLayout.LayoutControlItem _weekDaysLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _timeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem _isDayByDayLayoutControlItem;
        private DevExpress.XtraEditors.PopupContainerControl _endDayPickerPanelControl;
        private DevExpress.XtraEditors.CheckedListBoxControl _endOfPeriodListBox;
        private DevExpress.XtraEditors.SimpleButton _clearSelectedDaysButton;
        private DevExpress.XtraLayout.LayoutControlGroup _periodValuesLayoutGroup;
        private DevExpress.XtraLayout.SimpleLabelItem _timeLabelItem;
        private DevExpress.XtraEditors.PanelControl _weekDaysPanelControl;
        private DevExpress.XtraLayout.LayoutControlItem _weekDaysPanelLayoutControlItem;

        /// <summary>
        /// Lookup rows for the hidden period editor. Each value is a count of seconds that matches
        /// its label, and the row with value 0 is labelled as switching the feature off.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] str_PeriodLengthItems = {
            new LookUpEditItem(0, "Отключить"),
            new LookUpEditItem(5, "5 секунд"),
            new LookUpEditItem(10, "10 секунд"),
            new LookUpEditItem(15, "15 секунд"),
            new LookUpEditItem(30, "30 секунд"),
            new LookUpEditItem(60, "1 минута"),
            new LookUpEditItem(120, "2 минуты"),
            new LookUpEditItem(180, "3 минуты"),
            new LookUpEditItem(300, "5 минут"),
            new LookUpEditItem(600, "10 минут"),
            new LookUpEditItem(1800, "30 минут"),
            new LookUpEditItem(3600, "1 час"),
        };

        /// <summary>
        /// Text for the `uint.MaxValue` list item, which stands for the last day of the month.
        /// </summary>
        [Translatable]
        public string str_LastDay = "Последний день месяца";
        /// <summary>
        /// Shown by `OnEndDayDisplayText` when no month day is selected.
        /// </summary>
        [Translatable]
        public string str_NoSelectedDays = "День не выбран";

        public LoadingSettingsForm()
        {
            InitializeComponent();
            // Called right after the controls exist, so the enabled states match the initial check
            // states before any change event fires.
            UpdateOptions();

            _periodLengthItemLookUpEdit.Properties.DataSource = str_PeriodLengthItems;
            _periodLengthItemLookUpEdit.Properties.DropDownRows = str_PeriodLengthItems.Length;

            // The months spin edit is enabled only while the old-data box is checked.
            _olderThanMonthesSpinEdit.DataBindings.Add("Enabled", _OldDataCheckEdit, "Checked");

            // Set after `InitializeComponent`, so this limit overrides the designer's maximum.
            _maxOfflineTimeSpinEdit.Properties.MaxValue = 8;

            _weekDayEditors = new[] { _sundayCheckEdit, _mondayCheckEdit, _tuesdayCheckEdit, _wednesdayCheckEdit, _thursdayCheckEdit, _fridayCheckEdit, _saturdayCheckEdit };

            // Left-docked controls are laid out starting from the back of the z-order. Bringing
            // the culture's first day to the front first leaves it at the back, so it appears
            // leftmost. With Monday first, the order is Mon…Sat, then Sun.
            var firstDayOfWeek = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            for (int i = firstDayOfWeek; i < 7; ++i)
                 _weekDayEditors[i].BringToFront();
            for (int i = 0; i < firstDayOfWeek; ++i)
                _weekDayEditors[i].BringToFront();

            _saturdayCheckEdit.Properties.AppearanceReadOnly.Options.UseForeColor = false;
            _sundayCheckEdit.Properties.AppearanceReadOnly.Options.UseForeColor = false;
        }

        /// <summary>
        /// Set once by `OnShown` and never reset.
        /// </summary>
        public bool Initialized
        {
            get { return _initialized; }
            private set { _initialized = value; }
        }

        public bool DisallowDownloadOldData { get { return _OldDataCheckEdit.Checked; } }
        /// <summary>
        /// Cast from the spin edit's decimal. The designer limits the value to 1–199.
        /// </summary>
        public int AgeOfOldData { get { return (int)_olderThanMonthesSpinEdit.Value; } }

        /// <summary>
        /// Adds days 1–31 and then `uint.MaxValue` for the last day. The clear first keeps repeated
        /// loads from duplicating items.
        /// </summary>
        void InitializeEndDayPicker()
        {
            _endOfPeriodListBox.Items.Clear();
            for (var i = 1u; i < 32; i++)
            {
                _endOfPeriodListBox.Items.Add(i, ToString(i));
            }

            _endOfPeriodListBox.Items.Add(uint.MaxValue, ToString(uint.MaxValue));
        }

        /// <summary>
        /// Throws for 0 and for any value from 32 up to `uint.MaxValue - 1`, because no list item
        /// holds those values.
        /// </summary>
        string ToString(uint d)
        {
            if (d == uint.MaxValue)
                return str_LastDay;
            if (1u <= d && d <= 31u)
                return d.ToString();
            throw new ArgumentOutOfRangeException("d");
        }

        /// <summary>
        /// Runs on every `VisibleChanged`, whether the control is shown or hidden.
        /// </summary>
        void OnShown(object sender, EventArgs e)
        {
            Initialized = true;
        }

        /// <summary>
        /// Handles `GetControlSettings` and fills the form from the settings object. The list items
        /// must exist before `UpdateSettings` sets their check states.
        /// </summary>
        void InsertSettings(object sender, ControlSettingsEventArgs e)
        {
            InitializeEndDayPicker();
            var modIndSettings = e.SettingsObject.To<ModIndSettings>();
            UpdateSettings(modIndSettings.TachoLoadingSetting);
        }

        /// <summary>
        /// Handles `SetControlSettings`. It writes the schedule back only when the object is a
        /// `ModIndSettings`, and writes null when scheduling is off.
        /// </summary>
        void UploadSettings(object sender, ControlSettingsEventArgs e)
        {
            var modIndSettings = e.SettingsObject as ModIndSettings;
            if (modIndSettings != null)
                modIndSettings.TachoLoadingSetting = GetPeriodSetting();
        }

        /// <summary>
        /// Null clears the enable box and leaves the other editors unchanged. The time is set for
        /// any non-null setting. A subtype other than daily, weekly or monthly still sets the time,
        /// then unchecks the enable box. Checking a radio here raises `EditValueChanged`, which
        /// calls `UpdateOptions`.
        /// </summary>
        void UpdateSettings(IPeriodSetting periodSetting)
        {
            _isDayByDayCheckEdit.Checked = periodSetting != null;
            if (periodSetting == null)
                return;

            _timeTimeSpanEdit.TimeSpan = periodSetting.Time;

            DailyPeriodSetting dailyPeriodSetting;
            WeeklyPeriodSetting weeklyPeriodSetting;
            MonthlyPeriodSetting monthlyPeriodSetting;

            if ((dailyPeriodSetting = periodSetting as DailyPeriodSetting) != null)
            {
                EveryTimeCheckEdit.Checked = true;
                _periodLengthSpinEdit.EditValue = dailyPeriodSetting.Periodicity;
            }
            else if ((weeklyPeriodSetting = periodSetting as WeeklyPeriodSetting) != null)
            {
                PeriodInWeekCheckEdit.Checked = true;
                for (int i = 0; i < 7; ++i)
                     _weekDayEditors[i].Checked = weeklyPeriodSetting.WeekDays.Contains((DayOfWeek)i);
            }
            else if ((monthlyPeriodSetting = periodSetting as MonthlyPeriodSetting) != null)
            {
                PeriodInMonthsCheckEdit.Checked = true;
                foreach (CheckedListBoxItem item in _endOfPeriodListBox.Items)
                {
                    var monthDay = (uint)item.Value;
                    // Items 1–31 are looked up in `MonthDays`. The `uint.MaxValue` item takes its
                    // state from `LastDay`.
                    bool isChecked = monthDay < 32 ? monthlyPeriodSetting.MonthDays.Contains(monthDay) : monthlyPeriodSetting.LastDay;
                    item.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
                }
                // Copies the new check states into the popup editor's value so the displayed text
                // matches.
                UpdateEndDayText();
            }
            else
            {
                _isDayByDayCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Returns null when the enable box is off or no radio is chosen. Otherwise it builds the
        /// setting from the active editors and then sets the time.
        /// </summary>
        IPeriodSetting GetPeriodSetting()
        {
            if (!_isDayByDayCheckEdit.Checked)
                return null;

            IPeriodSetting periodSetting;
            if (EveryTimeCheckEdit.Checked)
            {
                // EditValue may hold a boxed decimal or a boxed uint, so it is converted to decimal
                // before converting to uint. The spin edit keeps the value between 1 and 14.
                var periodicity = (uint)Convert.ToDecimal(_periodLengthSpinEdit.EditValue);
                periodSetting = new DailyPeriodSetting { Periodicity = periodicity };
            }
            else if (PeriodInWeekCheckEdit.Checked)
            {
                var selectedWeekDays = new List<DayOfWeek>(7);
                for (int i = 0; i < 7; ++i)
                {
                    // Example: Monday and Friday checked gives `WeekDays` = {Monday, Friday}
                    // (indexes 1 and 5).
                    if (_weekDayEditors[i].Checked)
                        selectedWeekDays.Add((DayOfWeek)i);
                }

                periodSetting = new WeeklyPeriodSetting { WeekDays = selectedWeekDays.ToArray() };
            }
            else if (PeriodInMonthsCheckEdit.Checked)
            {
                // Reads the list-box check states, not `_endDayTextEdit.EditValue`.
                var selectedDays = _endOfPeriodListBox.Items
                    .Where(i => i.CheckState == CheckState.Checked)
                    .Select(i => (uint)i.Value)
                    .ToArray();

                // Example: 5, 20 and the last-day item checked gives `MonthDays` = {5, 20} and
                // `LastDay` = true. With nothing checked, the result is an empty array and false.
                periodSetting = new MonthlyPeriodSetting { MonthDays = selectedDays.Where(d => 1 <= d && d <= 31).ToArray(), LastDay = selectedDays.Any(d => d > 31) };
            }
            else
            {
                return null;
            }
            periodSetting.Time = _timeTimeSpanEdit.TimeSpan;

            return periodSetting;
        }

        void LoadingOptionChanged(object sender, EventArgs e)
        {
            UpdateOptions();
        }

        void EndOfPeriodCheckEditChanged(object sender, EventArgs e)
        {
            UpdateOptions();
        }

        /// <summary>
        /// `BeginUpdate` and `EndUpdate` apply the four enabled changes as one layout pass. The
        /// enable box gates the whole period group, and each radio enables its own editor. The
        /// months radio controls the item that hosts the end-day popup editor.
        /// </summary>
        void UpdateOptions()
        {
            _periodSettingsListLayoutControl.BeginUpdate();
            periodLayoutGroup.Enabled = _isDayByDayCheckEdit.Checked;
            every_timeLayoutControlItem.Enabled = EveryTimeCheckEdit.Checked;
            _periodInWeekGroup.Enabled = PeriodInWeekCheckEdit.Checked;
            _weekDaysLayoutControlItem.Enabled = PeriodInMonthsCheckEdit.Checked;
            _periodSettingsListLayoutControl.EndUpdate();
        }

        void ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            UpdateEndDayText();
        }

        /// <summary>
        /// Stores the checked item values as a `uint[]`. Example: 1, 15 and the last-day item give
        /// {1, 15, `uint.MaxValue`}, which `OnEndDayDisplayText` renders as "1,15," followed by
        /// `str_LastDay`.
        /// </summary>
        void UpdateEndDayText()
        {
            var daysOfWeek = _endOfPeriodListBox.Items
                .Where(d => d.CheckState == CheckState.Checked)
                .Select(d => (uint)d.Value)
                .ToArray();
            _endDayTextEdit.EditValue = daysOfWeek;
        }

        /// <summary>
        /// Before the popup opens, the list is reset from the editor's stored value, so the list
        /// matches the editor's current value. The panel is also made as wide as the editor.
        /// </summary>
        void BeforePopupContainerControlEditorShow(object sender, EventArgs e)
        {
            _endDayPickerPanelControl.Width = _endDayTextEdit.Width;
            SetEndDayPickerSelectedItems((uint[])_endDayTextEdit.EditValue);
        }

        void SetEndDayPickerSelectedItems(uint[] days)
        {
            foreach (CheckedListBoxItem item in _endOfPeriodListBox.Items)
            {
                // A null array leaves every item unchecked.
                item.CheckState = days != null && days.Contains((uint)item.Value) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        void OnEndDayDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            var days = (uint[])e.Value;

            // Each value goes through `ToString(uint)`, so any value outside 1–31 other than
            // `uint.MaxValue` throws here.
            var text = days != null ? string.Join(",", days.Select(d => ToString(d))) : string.Empty;

            // A null or empty array gives empty text, so `str_NoSelectedDays` is shown instead.
            e.DisplayText = string.IsNullOrWhiteSpace(text) ? str_NoSelectedDays : text;
        }

        /// <summary>
        /// Unchecks every month-day item in the popup list.
        /// </summary>
        void OnClearSelectedDays(object sender, EventArgs e)
        {
            foreach (CheckedListBoxItem item in _endOfPeriodListBox.Items)
            {
                item.CheckState = CheckState.Unchecked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. It binds the general editors to `bs` fields such as
        /// `PeriodLength`, `AgeOfOldData`, `Count`, `Interval`, `MaxOfflineTime`, `Option` and
        /// `DisallowDownloadOldData`. The three schedule radios share radio group 0, so checking
        /// one unchecks the others. The period-length spin allows 1–14. The handlers are wired to
        /// the settings, visibility, popup and check events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this._generalLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._optionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._maxOfflineTimeSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this._intervalSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this._countSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this._olderThanMonthesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this._periodLengthItemLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this._OldDataCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._generalLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._oldDataLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._countLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this._intervalLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this._maxOfflineTimeLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this._optionLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._periodLengthLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this._generalEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this._periodLengthLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._olderThanMonthesLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._countLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._intervalLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._maxOfflineTimeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._periodSettingsListLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._weekDaysPanelControl = new DevExpress.XtraEditors.PanelControl();
            this._sundayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._saturdayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._fridayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._thursdayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._wednesdayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._tuesdayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._mondayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EveryTimeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._periodLengthSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PeriodInMonthsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PeriodInWeekCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._endDayTextEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this._endDayPickerPanelControl = new DevExpress.XtraEditors.PopupContainerControl();
            this._clearSelectedDaysButton = new DevExpress.XtraEditors.SimpleButton();
            this._endOfPeriodListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this._timeTimeSpanEdit = new DevExpress.XtraEditors.TimeSpanEdit();
            this._isDayByDayCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._periodSettingsRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._scheduleLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.periodLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._periodValuesLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.every_timeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._periodInWeekGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._weekDaysPanelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._weekDaysLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._timeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._everyTimeOptionLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._periodInWeekOptionLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._periodInMonthsOptionLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._timeLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this._isDayByDayLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._generalLayoutControl)).BeginInit();
            this._generalLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._optionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxOfflineTimeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._intervalSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._countSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._olderThanMonthesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthItemLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._OldDataCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._generalLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oldDataLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._countLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._intervalLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxOfflineTimeLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._optionLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._generalEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._olderThanMonthesLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._countLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._intervalLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxOfflineTimeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodSettingsListLayoutControl)).BeginInit();
            this._periodSettingsListLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._weekDaysPanelControl)).BeginInit();
            this._weekDaysPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._sundayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._saturdayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._fridayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._thursdayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._wednesdayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tuesdayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mondayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EveryTimeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodInMonthsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodInWeekCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDayTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDayPickerPanelControl)).BeginInit();
            this._endDayPickerPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._endOfPeriodListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeTimeSpanEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._isDayByDayCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodSettingsRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._scheduleLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodValuesLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.every_timeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodInWeekGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._weekDaysPanelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._weekDaysLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._everyTimeOptionLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodInWeekOptionLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodInMonthsOptionLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._isDayByDayLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // _generalLayoutControl
            // 
            this._generalLayoutControl.AllowCustomization = false;
            this._generalLayoutControl.AutoSize = true;
            this._generalLayoutControl.Controls.Add(this._optionCheckEdit);
            this._generalLayoutControl.Controls.Add(this._maxOfflineTimeSpinEdit);
            this._generalLayoutControl.Controls.Add(this._intervalSpinEdit);
            this._generalLayoutControl.Controls.Add(this._countSpinEdit);
            this._generalLayoutControl.Controls.Add(this._olderThanMonthesSpinEdit);
            this._generalLayoutControl.Controls.Add(this._periodLengthItemLookUpEdit);
            this._generalLayoutControl.Controls.Add(this._OldDataCheckEdit);
            this._generalLayoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._generalLayoutControl.Location = new System.Drawing.Point(0, 0);
            this._generalLayoutControl.Name = "_generalLayoutControl";
            this._generalLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(908, 312, 856, 676);
            this._generalLayoutControl.Root = this._generalLayoutGroup;
            this._generalLayoutControl.Size = new System.Drawing.Size(895, 143);
            this._generalLayoutControl.TabIndex = 5;
            // 
            // _optionCheckEdit
            // 
            this._optionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Option", true));
            this._optionCheckEdit.Location = new System.Drawing.Point(2, 122);
            this._optionCheckEdit.Name = "_optionCheckEdit";
            this._optionCheckEdit.Properties.Caption = "Дополнительный параметр";
            this._optionCheckEdit.Size = new System.Drawing.Size(891, 19);
            this._optionCheckEdit.StyleController = this._generalLayoutControl;
            this._optionCheckEdit.TabIndex = 7;
            // 
            // _maxOfflineTimeSpinEdit
            // 
            this._maxOfflineTimeSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MaxOfflineTime", true));
            this._maxOfflineTimeSpinEdit.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
            this._maxOfflineTimeSpinEdit.Location = new System.Drawing.Point(215, 98);
            this._maxOfflineTimeSpinEdit.Name = "_maxOfflineTimeSpinEdit";
            this._maxOfflineTimeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._maxOfflineTimeSpinEdit.Properties.IsFloatValue = false;
            this._maxOfflineTimeSpinEdit.Properties.Mask.EditMask = "N00";
            this._maxOfflineTimeSpinEdit.Properties.MaxValue = new decimal(new int[] { 99999, 0, 0, 0 });
            this._maxOfflineTimeSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._maxOfflineTimeSpinEdit.Size = new System.Drawing.Size(96, 20);
            this._maxOfflineTimeSpinEdit.StyleController = this._generalLayoutControl;
            this._maxOfflineTimeSpinEdit.TabIndex = 6;
            // 
            // _intervalSpinEdit
            // 
            this._intervalSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Interval", true));
            this._intervalSpinEdit.EditValue = new decimal(new int[] { 20, 0, 0, 0 });
            this._intervalSpinEdit.Location = new System.Drawing.Point(215, 74);
            this._intervalSpinEdit.Name = "_intervalSpinEdit";
            this._intervalSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._intervalSpinEdit.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this._intervalSpinEdit.Properties.IsFloatValue = false;
            this._intervalSpinEdit.Properties.Mask.EditMask = "N00";
            this._intervalSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this._intervalSpinEdit.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            this._intervalSpinEdit.Size = new System.Drawing.Size(96, 20);
            this._intervalSpinEdit.StyleController = this._generalLayoutControl;
            this._intervalSpinEdit.TabIndex = 5;
            // 
            // _countSpinEdit
            // 
            this._countSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Count", true));
            this._countSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._countSpinEdit.Location = new System.Drawing.Point(215, 50);
            this._countSpinEdit.Name = "_countSpinEdit";
            this._countSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._countSpinEdit.Properties.IsFloatValue = false;
            this._countSpinEdit.Properties.Mask.EditMask = "N00";
            this._countSpinEdit.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
            this._countSpinEdit.Size = new System.Drawing.Size(96, 20);
            this._countSpinEdit.StyleController = this._generalLayoutControl;
            this._countSpinEdit.TabIndex = 4;
            // 
            // _olderThanMonthesSpinEdit
            // 
            this._olderThanMonthesSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "AgeOfOldData", true));
            this._olderThanMonthesSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._olderThanMonthesSpinEdit.Location = new System.Drawing.Point(215, 26);
            this._olderThanMonthesSpinEdit.Name = "_olderThanMonthesSpinEdit";
            this._olderThanMonthesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._olderThanMonthesSpinEdit.Properties.IsFloatValue = false;
            this._olderThanMonthesSpinEdit.Properties.Mask.EditMask = "N00";
            this._olderThanMonthesSpinEdit.Properties.MaxValue = new decimal(new int[] { 199, 0, 0, 0 });
            this._olderThanMonthesSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._olderThanMonthesSpinEdit.Size = new System.Drawing.Size(96, 20);
            this._olderThanMonthesSpinEdit.StyleController = this._generalLayoutControl;
            this._olderThanMonthesSpinEdit.TabIndex = 3;
            // 
            // _periodLengthItemLookUpEdit
            // 
            this._periodLengthItemLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "PeriodLength", true));
            this._periodLengthItemLookUpEdit.Location = new System.Drawing.Point(215, 2);
            this._periodLengthItemLookUpEdit.Name = "_periodLengthItemLookUpEdit";
            this._periodLengthItemLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._periodLengthItemLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "")});
            this._periodLengthItemLookUpEdit.Properties.DisplayMember = "Text";
            this._periodLengthItemLookUpEdit.Properties.NullText = "";
            this._periodLengthItemLookUpEdit.Properties.PopupSizeable = false;
            this._periodLengthItemLookUpEdit.Properties.ShowFooter = false;
            this._periodLengthItemLookUpEdit.Properties.ShowHeader = false;
            this._periodLengthItemLookUpEdit.Properties.ShowLines = false;
            this._periodLengthItemLookUpEdit.Properties.ValueMember = "Value";
            this._periodLengthItemLookUpEdit.Size = new System.Drawing.Size(96, 20);
            this._periodLengthItemLookUpEdit.StyleController = this._generalLayoutControl;
            this._periodLengthItemLookUpEdit.TabIndex = 1;
            this._periodLengthItemLookUpEdit.Visible = false;
            // 
            // _OldDataCheckEdit
            // 
            this._OldDataCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DisallowDownloadOldData", true));
            this._OldDataCheckEdit.Location = new System.Drawing.Point(0, 26);
            this._OldDataCheckEdit.Name = "_OldDataCheckEdit";
            this._OldDataCheckEdit.Properties.Caption = "Не загружать данные старше (мес.)";
            this._OldDataCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this._OldDataCheckEdit.Size = new System.Drawing.Size(211, 19);
            this._OldDataCheckEdit.StyleController = this._generalLayoutControl;
            this._OldDataCheckEdit.TabIndex = 2;
            // 
            // _generalLayoutGroup
            // 
            this._generalLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._generalLayoutGroup.GroupBordersVisible = false;
            this._generalLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this._oldDataLayoutControlItem,
                this._countLabelItem,
                this._intervalLabelItem,
                this._maxOfflineTimeLabelItem,
                this._optionLayoutControlItem,
                this._periodLengthLabelItem,
                this._generalEmptySpaceItem,
                this._periodLengthLayoutControlItem,
                this._olderThanMonthesLayoutControlItem,
                this._countLayoutControlItem,
                this._intervalLayoutControlItem,
                this._maxOfflineTimeLayoutControlItem});
            this._generalLayoutGroup.Name = "Root";
            this._generalLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._generalLayoutGroup.Size = new System.Drawing.Size(895, 143);
            this._generalLayoutGroup.TextVisible = false;
            // 
            // _oldDataLayoutControlItem
            // 
            this._oldDataLayoutControlItem.Control = this._OldDataCheckEdit;
            this._oldDataLayoutControlItem.CustomizationFormText = "_oldDataLayoutControlItem";
            this._oldDataLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this._oldDataLayoutControlItem.Name = "_oldDataLayoutControlItem";
            this._oldDataLayoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            this._oldDataLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this._oldDataLayoutControlItem.Size = new System.Drawing.Size(213, 24);
            this._oldDataLayoutControlItem.Text = "";
            this._oldDataLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this._oldDataLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._oldDataLayoutControlItem.TextToControlDistance = 0;
            this._oldDataLayoutControlItem.TextVisible = false;
            // 
            // _countLabelItem
            // 
            this._countLabelItem.AllowHotTrack = false;
            this._countLabelItem.Location = new System.Drawing.Point(0, 48);
            this._countLabelItem.Name = "_countLabelItem";
            this._countLabelItem.OptionsTableLayoutItem.RowIndex = 2;
            this._countLabelItem.Size = new System.Drawing.Size(213, 24);
            this._countLabelItem.Text = "Количество";
            this._countLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // _intervalLabelItem
            // 
            this._intervalLabelItem.AllowHotTrack = false;
            this._intervalLabelItem.Location = new System.Drawing.Point(0, 72);
            this._intervalLabelItem.Name = "_intervalLabelItem";
            this._intervalLabelItem.OptionsTableLayoutItem.RowIndex = 3;
            this._intervalLabelItem.Size = new System.Drawing.Size(213, 24);
            this._intervalLabelItem.Text = "Интервал";
            this._intervalLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // _maxOfflineTimeLabelItem
            // 
            this._maxOfflineTimeLabelItem.AllowHotTrack = false;
            this._maxOfflineTimeLabelItem.Location = new System.Drawing.Point(0, 96);
            this._maxOfflineTimeLabelItem.Name = "_maxOfflineTimeLabelItem";
            this._maxOfflineTimeLabelItem.OptionsTableLayoutItem.RowIndex = 4;
            this._maxOfflineTimeLabelItem.Size = new System.Drawing.Size(213, 24);
            this._maxOfflineTimeLabelItem.Text = "Максимальное время без связи";
            this._maxOfflineTimeLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // _optionLayoutControlItem
            // 
            this._optionLayoutControlItem.Control = this._optionCheckEdit;
            this._optionLayoutControlItem.Location = new System.Drawing.Point(0, 120);
            this._optionLayoutControlItem.Name = "_optionLayoutControlItem";
            this._optionLayoutControlItem.OptionsTableLayoutItem.ColumnSpan = 2;
            this._optionLayoutControlItem.OptionsTableLayoutItem.RowIndex = 5;
            this._optionLayoutControlItem.Size = new System.Drawing.Size(895, 23);
            this._optionLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._optionLayoutControlItem.TextVisible = false;
            // 
            // _periodLengthLabelItem
            // 
            this._periodLengthLabelItem.AllowHotTrack = false;
            this._periodLengthLabelItem.Location = new System.Drawing.Point(0, 0);
            this._periodLengthLabelItem.Name = "_periodLengthLabelItem";
            this._periodLengthLabelItem.Size = new System.Drawing.Size(213, 24);
            this._periodLengthLabelItem.Text = "Период загрузки";
            this._periodLengthLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // _generalEmptySpaceItem
            // 
            this._generalEmptySpaceItem.AllowHotTrack = false;
            this._generalEmptySpaceItem.CustomizationFormText = "_generalEmptySpaceItem";
            this._generalEmptySpaceItem.Location = new System.Drawing.Point(313, 0);
            this._generalEmptySpaceItem.MinSize = new System.Drawing.Size(1, 1);
            this._generalEmptySpaceItem.Name = "_generalEmptySpaceItem";
            this._generalEmptySpaceItem.OptionsTableLayoutItem.ColumnSpan = 2;
            this._generalEmptySpaceItem.OptionsTableLayoutItem.RowIndex = 7;
            this._generalEmptySpaceItem.Size = new System.Drawing.Size(582, 120);
            this._generalEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._generalEmptySpaceItem.Text = "";
            this._generalEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _periodLengthLayoutControlItem
            // 
            this._periodLengthLayoutControlItem.Control = this._periodLengthItemLookUpEdit;
            this._periodLengthLayoutControlItem.CustomizationFormText = "_periodLengthLayoutControlItem";
            this._periodLengthLayoutControlItem.Location = new System.Drawing.Point(213, 0);
            this._periodLengthLayoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this._periodLengthLayoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this._periodLengthLayoutControlItem.Name = "_periodLengthLayoutControlItem";
            this._periodLengthLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this._periodLengthLayoutControlItem.Size = new System.Drawing.Size(100, 24);
            this._periodLengthLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._periodLengthLayoutControlItem.Text = "Период загрузки";
            this._periodLengthLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._periodLengthLayoutControlItem.TextVisible = false;
            // 
            // _olderThanMonthesLayoutControlItem
            // 
            this._olderThanMonthesLayoutControlItem.Control = this._olderThanMonthesSpinEdit;
            this._olderThanMonthesLayoutControlItem.CustomizationFormText = "_olderThanMonthesLayoutControlItem";
            this._olderThanMonthesLayoutControlItem.Location = new System.Drawing.Point(213, 24);
            this._olderThanMonthesLayoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this._olderThanMonthesLayoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this._olderThanMonthesLayoutControlItem.Name = "_olderThanMonthesLayoutControlItem";
            this._olderThanMonthesLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this._olderThanMonthesLayoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            this._olderThanMonthesLayoutControlItem.Size = new System.Drawing.Size(100, 24);
            this._olderThanMonthesLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._olderThanMonthesLayoutControlItem.Text = "Не загружать данные старше (мес.)";
            this._olderThanMonthesLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._olderThanMonthesLayoutControlItem.TextVisible = false;
            // 
            // _countLayoutControlItem
            // 
            this._countLayoutControlItem.Control = this._countSpinEdit;
            this._countLayoutControlItem.CustomizationFormText = "countLayoutControlItem";
            this._countLayoutControlItem.Location = new System.Drawing.Point(213, 48);
            this._countLayoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this._countLayoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this._countLayoutControlItem.Name = "_countLayoutControlItem";
            this._countLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this._countLayoutControlItem.OptionsTableLayoutItem.RowIndex = 2;
            this._countLayoutControlItem.Size = new System.Drawing.Size(100, 24);
            this._countLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._countLayoutControlItem.Text = "Количество";
            this._countLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._countLayoutControlItem.TextVisible = false;
            // 
            // _intervalLayoutControlItem
            // 
            this._intervalLayoutControlItem.Control = this._intervalSpinEdit;
            this._intervalLayoutControlItem.CustomizationFormText = "_intervalLayoutControlItem";
            this._intervalLayoutControlItem.Location = new System.Drawing.Point(213, 72);
            this._intervalLayoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this._intervalLayoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this._intervalLayoutControlItem.Name = "_intervalLayoutControlItem";
            this._intervalLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this._intervalLayoutControlItem.OptionsTableLayoutItem.RowIndex = 3;
            this._intervalLayoutControlItem.Size = new System.Drawing.Size(100, 24);
            this._intervalLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._intervalLayoutControlItem.Text = "";
            this._intervalLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._intervalLayoutControlItem.TextVisible = false;
            // 
            // _maxOfflineTimeLayoutControlItem
            // 
            this._maxOfflineTimeLayoutControlItem.Control = this._maxOfflineTimeSpinEdit;
            this._maxOfflineTimeLayoutControlItem.CustomizationFormText = "_maxOfflineTimeLayoutControlItem";
            this._maxOfflineTimeLayoutControlItem.Location = new System.Drawing.Point(213, 96);
            this._maxOfflineTimeLayoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this._maxOfflineTimeLayoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this._maxOfflineTimeLayoutControlItem.Name = "_maxOfflineTimeLayoutControlItem";
            this._maxOfflineTimeLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this._maxOfflineTimeLayoutControlItem.OptionsTableLayoutItem.RowIndex = 4;
            this._maxOfflineTimeLayoutControlItem.Size = new System.Drawing.Size(100, 24);
            this._maxOfflineTimeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._maxOfflineTimeLayoutControlItem.Text = "";
            this._maxOfflineTimeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._maxOfflineTimeLayoutControlItem.TextVisible = false;
            // 
            // _periodSettingsListLayoutControl
            // 
            this._periodSettingsListLayoutControl.AutoSize = true;
            this._periodSettingsListLayoutControl.Controls.Add(this._weekDaysPanelControl);
            this._periodSettingsListLayoutControl.Controls.Add(this.EveryTimeCheckEdit);
            this._periodSettingsListLayoutControl.Controls.Add(this._periodLengthSpinEdit);
            this._periodSettingsListLayoutControl.Controls.Add(this.PeriodInMonthsCheckEdit);
            this._periodSettingsListLayoutControl.Controls.Add(this.PeriodInWeekCheckEdit);
            this._periodSettingsListLayoutControl.Controls.Add(this._endDayTextEdit);
            this._periodSettingsListLayoutControl.Controls.Add(this._timeTimeSpanEdit);
            this._periodSettingsListLayoutControl.Controls.Add(this._isDayByDayCheckEdit);
            this._periodSettingsListLayoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._periodSettingsListLayoutControl.Location = new System.Drawing.Point(0, 143);
            this._periodSettingsListLayoutControl.Name = "_periodSettingsListLayoutControl";
            this._periodSettingsListLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(909, 157, 848, 679);
            this._periodSettingsListLayoutControl.Root = this._periodSettingsRootGroup;
            this._periodSettingsListLayoutControl.Size = new System.Drawing.Size(895, 144);
            this._periodSettingsListLayoutControl.TabIndex = 7;
            // 
            // _weekDaysPanelControl
            // 
            this._weekDaysPanelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._weekDaysPanelControl.Appearance.Options.UseBackColor = true;
            this._weekDaysPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._weekDaysPanelControl.Controls.Add(this._sundayCheckEdit);
            this._weekDaysPanelControl.Controls.Add(this._saturdayCheckEdit);
            this._weekDaysPanelControl.Controls.Add(this._fridayCheckEdit);
            this._weekDaysPanelControl.Controls.Add(this._thursdayCheckEdit);
            this._weekDaysPanelControl.Controls.Add(this._wednesdayCheckEdit);
            this._weekDaysPanelControl.Controls.Add(this._tuesdayCheckEdit);
            this._weekDaysPanelControl.Controls.Add(this._mondayCheckEdit);
            this._weekDaysPanelControl.Location = new System.Drawing.Point(139, 96);
            this._weekDaysPanelControl.Name = "_weekDaysPanelControl";
            this._weekDaysPanelControl.Size = new System.Drawing.Size(749, 17);
            this._weekDaysPanelControl.TabIndex = 9;
            // 
            // _sundayCheckEdit
            // 
            this._sundayCheckEdit.AutoSizeInLayoutControl = true;
            this._sundayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._sundayCheckEdit.Location = new System.Drawing.Point(208, 0);
            this._sundayCheckEdit.Name = "_sundayCheckEdit";
            this._sundayCheckEdit.Properties.AllowGrayed = true;
            this._sundayCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
            this._sundayCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this._sundayCheckEdit.Properties.Caption = "Вс";
            this._sundayCheckEdit.Size = new System.Drawing.Size(34, 17);
            this._sundayCheckEdit.StyleController = this._periodSettingsListLayoutControl;
            this._sundayCheckEdit.TabIndex = 17;
            // 
            // _saturdayCheckEdit
            // 
            this._saturdayCheckEdit.AutoSizeInLayoutControl = true;
            this._saturdayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._saturdayCheckEdit.Location = new System.Drawing.Point(174, 0);
            this._saturdayCheckEdit.Name = "_saturdayCheckEdit";
            this._saturdayCheckEdit.Properties.AllowGrayed = true;
            this._saturdayCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
            this._saturdayCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this._saturdayCheckEdit.Properties.Caption = "Сб";
            this._saturdayCheckEdit.Size = new System.Drawing.Size(34, 17);
            this._saturdayCheckEdit.StyleController = this._periodSettingsListLayoutControl;
            this._saturdayCheckEdit.TabIndex = 17;
            // 
            // _fridayCheckEdit
            // 
            this._fridayCheckEdit.AutoSizeInLayoutControl = true;
            this._fridayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._fridayCheckEdit.Location = new System.Drawing.Point(142, 0);
            this._fridayCheckEdit.Name = "_fridayCheckEdit";
            this._fridayCheckEdit.Properties.Caption = "Пт";
            this._fridayCheckEdit.Size = new System.Drawing.Size(32, 17);
            this._fridayCheckEdit.TabIndex = 17;
            // 
            // _thursdayCheckEdit
            // 
            this._thursdayCheckEdit.AutoSizeInLayoutControl = true;
            this._thursdayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._thursdayCheckEdit.Location = new System.Drawing.Point(108, 0);
            this._thursdayCheckEdit.Name = "_thursdayCheckEdit";
            this._thursdayCheckEdit.Properties.Caption = "Чт";
            this._thursdayCheckEdit.Size = new System.Drawing.Size(34, 17);
            this._thursdayCheckEdit.TabIndex = 17;
            // 
            // _wednesdayCheckEdit
            // 
            this._wednesdayCheckEdit.AutoSizeInLayoutControl = true;
            this._wednesdayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._wednesdayCheckEdit.Location = new System.Drawing.Point(70, 0);
            this._wednesdayCheckEdit.Name = "_wednesdayCheckEdit";
            this._wednesdayCheckEdit.Properties.Caption = "Ср";
            this._wednesdayCheckEdit.Size = new System.Drawing.Size(38, 17);
            this._wednesdayCheckEdit.TabIndex = 17;
            // 
            // _tuesdayCheckEdit
            // 
            this._tuesdayCheckEdit.AutoSizeInLayoutControl = true;
            this._tuesdayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._tuesdayCheckEdit.Location = new System.Drawing.Point(36, 0);
            this._tuesdayCheckEdit.Name = "_tuesdayCheckEdit";
            this._tuesdayCheckEdit.Properties.Caption = "Вт";
            this._tuesdayCheckEdit.Size = new System.Drawing.Size(34, 17);
            this._tuesdayCheckEdit.TabIndex = 17;
            // 
            // _mondayCheckEdit
            // 
            this._mondayCheckEdit.AutoSizeInLayoutControl = true;
            this._mondayCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this._mondayCheckEdit.Location = new System.Drawing.Point(0, 0);
            this._mondayCheckEdit.Name = "_mondayCheckEdit";
            this._mondayCheckEdit.Properties.Caption = "Пн";
            this._mondayCheckEdit.Size = new System.Drawing.Size(36, 17);
            this._mondayCheckEdit.TabIndex = 17;
            // 
            // EveryTimeCheckEdit
            // 
            this.EveryTimeCheckEdit.AutoSizeInLayoutControl = true;
            this.EveryTimeCheckEdit.Location = new System.Drawing.Point(7, 72);
            this.EveryTimeCheckEdit.Name = "EveryTimeCheckEdit";
            this.EveryTimeCheckEdit.Properties.Caption = "Каждые N дней";
            this.EveryTimeCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EveryTimeCheckEdit.Properties.RadioGroupIndex = 0;
            this.EveryTimeCheckEdit.Size = new System.Drawing.Size(101, 19);
            this.EveryTimeCheckEdit.StyleController = this._periodSettingsListLayoutControl;
            this.EveryTimeCheckEdit.TabIndex = 9;
            this.EveryTimeCheckEdit.TabStop = false;
            this.EveryTimeCheckEdit.EditValueChanged += new System.EventHandler(this.EndOfPeriodCheckEditChanged);
            // 
            // _periodLengthSpinEdit
            // 
            this._periodLengthSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._periodLengthSpinEdit.Location = new System.Drawing.Point(139, 72);
            this._periodLengthSpinEdit.MaximumSize = new System.Drawing.Size(70, 0);
            this._periodLengthSpinEdit.Name = "_periodLengthSpinEdit";
            this._periodLengthSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._periodLengthSpinEdit.Properties.MaxValue = new decimal(new int[] { 14, 0, 0, 0 });
            this._periodLengthSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._periodLengthSpinEdit.Size = new System.Drawing.Size(70, 20);
            this._periodLengthSpinEdit.StyleController = this._periodSettingsListLayoutControl;
            this._periodLengthSpinEdit.TabIndex = 16;
            // 
            // PeriodInMonthsCheckEdit
            // 
            this.PeriodInMonthsCheckEdit.AutoSizeInLayoutControl = true;
            this.PeriodInMonthsCheckEdit.Location = new System.Drawing.Point(7, 118);
            this.PeriodInMonthsCheckEdit.Name = "PeriodInMonthsCheckEdit";
            this.PeriodInMonthsCheckEdit.Properties.Caption = "По дням месяца";
            this.PeriodInMonthsCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.PeriodInMonthsCheckEdit.Properties.RadioGroupIndex = 0;
            this.PeriodInMonthsCheckEdit.Size = new System.Drawing.Size(128, 19);
            this.PeriodInMonthsCheckEdit.StyleController = this._periodSettingsListLayoutControl;
            this.PeriodInMonthsCheckEdit.TabIndex = 11;
            this.PeriodInMonthsCheckEdit.TabStop = false;
            this.PeriodInMonthsCheckEdit.EditValueChanged += new System.EventHandler(this.EndOfPeriodCheckEditChanged);
            // 
            // PeriodInWeekCheckEdit
            // 
            this.PeriodInWeekCheckEdit.AutoSizeInLayoutControl = true;
            this.PeriodInWeekCheckEdit.Location = new System.Drawing.Point(7, 95);
            this.PeriodInWeekCheckEdit.Name = "PeriodInWeekCheckEdit";
            this.PeriodInWeekCheckEdit.Properties.Caption = "По дням недели";
            this.PeriodInWeekCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.PeriodInWeekCheckEdit.Properties.RadioGroupIndex = 0;
            this.PeriodInWeekCheckEdit.Size = new System.Drawing.Size(123, 19);
            this.PeriodInWeekCheckEdit.StyleController = this._periodSettingsListLayoutControl;
            this.PeriodInWeekCheckEdit.TabIndex = 10;
            this.PeriodInWeekCheckEdit.TabStop = false;
            this.PeriodInWeekCheckEdit.EditValueChanged += new System.EventHandler(this.EndOfPeriodCheckEditChanged);
            // 
            // _endDayTextEdit
            // 
            this._endDayTextEdit.Location = new System.Drawing.Point(139, 117);
            this._endDayTextEdit.Name = "_endDayTextEdit";
            this._endDayTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._endDayTextEdit.Properties.PopupControl = this._endDayPickerPanelControl;
            this._endDayTextEdit.Properties.PopupSizeable = false;
            this._endDayTextEdit.Properties.ShowPopupCloseButton = false;
            this._endDayTextEdit.Properties.ShowPopupShadow = false;
            this._endDayTextEdit.Size = new System.Drawing.Size(749, 20);
            this._endDayTextEdit.StyleController = this._periodSettingsListLayoutControl;
            this._endDayTextEdit.TabIndex = 23;
            this._endDayTextEdit.BeforePopup += new System.EventHandler(this.BeforePopupContainerControlEditorShow);
            this._endDayTextEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnEndDayDisplayText);
            // 
            // _endDayPickerPanelControl
            // 
            this._endDayPickerPanelControl.AutoSize = true;
            this._endDayPickerPanelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._endDayPickerPanelControl.Controls.Add(this._clearSelectedDaysButton);
            this._endDayPickerPanelControl.Controls.Add(this._endOfPeriodListBox);
            this._endDayPickerPanelControl.Location = new System.Drawing.Point(7, 295);
            this._endDayPickerPanelControl.Name = "_endDayPickerPanelControl";
            this._endDayPickerPanelControl.Size = new System.Drawing.Size(253, 168);
            this._endDayPickerPanelControl.TabIndex = 8;
            // 
            // _clearSelectedDaysButton
            // 
            this._clearSelectedDaysButton.AutoSize = true;
            this._clearSelectedDaysButton.Location = new System.Drawing.Point(2, 2);
            this._clearSelectedDaysButton.Name = "_clearSelectedDaysButton";
            this._clearSelectedDaysButton.Size = new System.Drawing.Size(63, 22);
            this._clearSelectedDaysButton.TabIndex = 2;
            this._clearSelectedDaysButton.Text = "Очистить";
            this._clearSelectedDaysButton.Click += new System.EventHandler(this.OnClearSelectedDays);
            // 
            // _endOfPeriodListBox
            // 
            this._endOfPeriodListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this._endOfPeriodListBox.CheckOnClick = true;
            this._endOfPeriodListBox.HotTrackItems = true;
            this._endOfPeriodListBox.ItemAutoHeight = true;
            this._endOfPeriodListBox.Location = new System.Drawing.Point(0, 27);
            this._endOfPeriodListBox.MultiColumn = true;
            this._endOfPeriodListBox.Name = "_endOfPeriodListBox";
            this._endOfPeriodListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this._endOfPeriodListBox.Size = new System.Drawing.Size(253, 141);
            this._endOfPeriodListBox.TabIndex = 1;
            this._endOfPeriodListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.ItemChecking);
            // 
            // _timeTimeSpanEdit
            // 
            this._timeTimeSpanEdit.EditValue = System.TimeSpan.Parse("00:00:00");
            this._timeTimeSpanEdit.Location = new System.Drawing.Point(139, 48);
            this._timeTimeSpanEdit.MaximumSize = new System.Drawing.Size(70, 0);
            this._timeTimeSpanEdit.Name = "_timeTimeSpanEdit";
            this._timeTimeSpanEdit.Properties.AllowEditDays = false;
            this._timeTimeSpanEdit.Properties.AllowEditSeconds = false;
            this._timeTimeSpanEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._timeTimeSpanEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._timeTimeSpanEdit.Properties.DisplayFormat.FormatString = "HH:mm";
            this._timeTimeSpanEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._timeTimeSpanEdit.Properties.EditFormat.FormatString = "HH:mm";
            this._timeTimeSpanEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._timeTimeSpanEdit.Properties.Mask.EditMask = "HH:mm";
            this._timeTimeSpanEdit.Properties.MaxDays = 0;
            this._timeTimeSpanEdit.Properties.MaxMilliseconds = 0;
            this._timeTimeSpanEdit.Properties.MaxSeconds = 0;
            this._timeTimeSpanEdit.Size = new System.Drawing.Size(70, 20);
            this._timeTimeSpanEdit.StyleController = this._periodSettingsListLayoutControl;
            this._timeTimeSpanEdit.TabIndex = 24;
            // 
            // _isDayByDayCheckEdit
            // 
            this._isDayByDayCheckEdit.AutoSizeInLayoutControl = true;
            this._isDayByDayCheckEdit.Location = new System.Drawing.Point(7, 25);
            this._isDayByDayCheckEdit.Name = "_isDayByDayCheckEdit";
            this._isDayByDayCheckEdit.Properties.Caption = "Enabled";
            this._isDayByDayCheckEdit.Size = new System.Drawing.Size(60, 19);
            this._isDayByDayCheckEdit.StyleController = this._periodSettingsListLayoutControl;
            this._isDayByDayCheckEdit.TabIndex = 15;
            this._isDayByDayCheckEdit.EditValueChanged += new System.EventHandler(this.LoadingOptionChanged);
            // 
            // _periodSettingsRootGroup
            // 
            this._periodSettingsRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._periodSettingsRootGroup.GroupBordersVisible = false;
            this._periodSettingsRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this._scheduleLayoutGroup});
            this._periodSettingsRootGroup.Name = "Root";
            this._periodSettingsRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._periodSettingsRootGroup.Size = new System.Drawing.Size(895, 144);
            this._periodSettingsRootGroup.Text = "";
            this._periodSettingsRootGroup.TextVisible = false;
            // 
            // _scheduleLayoutGroup
            // 
            this._scheduleLayoutGroup.CustomizationFormText = "Расписание загрузки";
            this._scheduleLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.periodLayoutGroup,
                this._isDayByDayLayoutControlItem});
            this._scheduleLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this._scheduleLayoutGroup.Name = "_scheduleLayoutGroup";
            this._scheduleLayoutGroup.OptionsTableLayoutItem.ColumnSpan = 2;
            this._scheduleLayoutGroup.OptionsTableLayoutItem.RowIndex = 6;
            this._scheduleLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this._scheduleLayoutGroup.Size = new System.Drawing.Size(895, 144);
            this._scheduleLayoutGroup.Text = "Расписание загрузки";
            // 
            // periodLayoutGroup
            // 
            this.periodLayoutGroup.CustomizationFormText = "periodLayoutGroup";
            this.periodLayoutGroup.GroupBordersVisible = false;
            this.periodLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this._periodValuesLayoutGroup,
                this._everyTimeOptionLayoutControlItem,
                this._periodInWeekOptionLayoutControlItem,
                this._periodInMonthsOptionLayoutControlItem,
                this._timeLabelItem});
            this.periodLayoutGroup.Location = new System.Drawing.Point(0, 23);
            this.periodLayoutGroup.Name = "periodLayoutGroup";
            this.periodLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.periodLayoutGroup.Size = new System.Drawing.Size(885, 93);
            this.periodLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.periodLayoutGroup.Text = "";
            this.periodLayoutGroup.TextVisible = false;
            // 
            // _periodValuesLayoutGroup
            // 
            this._periodValuesLayoutGroup.CustomizationFormText = "_periodValuesLayoutGroup";
            this._periodValuesLayoutGroup.GroupBordersVisible = false;
            this._periodValuesLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.every_timeLayoutControlItem,
                this._periodInWeekGroup,
                this._weekDaysLayoutControlItem,
                this._timeLayoutControlItem});
            this._periodValuesLayoutGroup.Location = new System.Drawing.Point(132, 0);
            this._periodValuesLayoutGroup.Name = "_periodValuesLayoutGroup";
            this._periodValuesLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._periodValuesLayoutGroup.Size = new System.Drawing.Size(753, 93);
            this._periodValuesLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._periodValuesLayoutGroup.Text = "";
            this._periodValuesLayoutGroup.TextVisible = false;
            // 
            // every_timeLayoutControlItem
            // 
            this.every_timeLayoutControlItem.Control = this._periodLengthSpinEdit;
            this.every_timeLayoutControlItem.CustomizationFormText = "every_timeLayoutControlItem";
            this.every_timeLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.every_timeLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.every_timeLayoutControlItem.MinSize = new System.Drawing.Size(54, 24);
            this.every_timeLayoutControlItem.Name = "every_timeLayoutControlItem";
            this.every_timeLayoutControlItem.Size = new System.Drawing.Size(753, 24);
            this.every_timeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.every_timeLayoutControlItem.Text = "";
            this.every_timeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.every_timeLayoutControlItem.TextVisible = false;
            // 
            // _periodInWeekGroup
            // 
            this._periodInWeekGroup.CustomizationFormText = "_periodInWeekGroup";
            this._periodInWeekGroup.GroupBordersVisible = false;
            this._periodInWeekGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this._weekDaysPanelLayoutControlItem});
            this._periodInWeekGroup.Location = new System.Drawing.Point(0, 48);
            this._periodInWeekGroup.Name = "_periodInWeekGroup";
            this._periodInWeekGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._periodInWeekGroup.Size = new System.Drawing.Size(753, 21);
            this._periodInWeekGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._periodInWeekGroup.Text = "";
            this._periodInWeekGroup.TextVisible = false;
            // 
            // _weekDaysPanelLayoutControlItem
            // 
            this._weekDaysPanelLayoutControlItem.Control = this._weekDaysPanelControl;
            this._weekDaysPanelLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this._weekDaysPanelLayoutControlItem.Name = "_weekDaysPanelLayoutControlItem";
            this._weekDaysPanelLayoutControlItem.Size = new System.Drawing.Size(753, 21);
            this._weekDaysPanelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._weekDaysPanelLayoutControlItem.TextVisible = false;
            // 
            // _weekDaysLayoutControlItem
            // 
            this._weekDaysLayoutControlItem.Control = this._endDayTextEdit;
            this._weekDaysLayoutControlItem.CustomizationFormText = "_weekDaysLayoutControlItem";
            this._weekDaysLayoutControlItem.Location = new System.Drawing.Point(0, 69);
            this._weekDaysLayoutControlItem.Name = "_weekDaysLayoutControlItem";
            this._weekDaysLayoutControlItem.OptionsTableLayoutItem.RowIndex = 7;
            this._weekDaysLayoutControlItem.Size = new System.Drawing.Size(753, 24);
            this._weekDaysLayoutControlItem.Text = "";
            this._weekDaysLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._weekDaysLayoutControlItem.TextVisible = false;
            // 
            // _timeLayoutControlItem
            // 
            this._timeLayoutControlItem.Control = this._timeTimeSpanEdit;
            this._timeLayoutControlItem.CustomizationFormText = "_timeLayoutControlItem";
            this._timeLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this._timeLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this._timeLayoutControlItem.MinSize = new System.Drawing.Size(115, 24);
            this._timeLayoutControlItem.Name = "_timeLayoutControlItem";
            this._timeLayoutControlItem.Size = new System.Drawing.Size(753, 24);
            this._timeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._timeLayoutControlItem.Text = "Время";
            this._timeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._timeLayoutControlItem.TextVisible = false;
            // 
            // _everyTimeOptionLayoutControlItem
            // 
            this._everyTimeOptionLayoutControlItem.Control = this.EveryTimeCheckEdit;
            this._everyTimeOptionLayoutControlItem.CustomizationFormText = "_everyTimeOptionLayoutControlItem";
            this._everyTimeOptionLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this._everyTimeOptionLayoutControlItem.Name = "_everyTimeOptionLayoutControlItem";
            this._everyTimeOptionLayoutControlItem.Size = new System.Drawing.Size(132, 23);
            this._everyTimeOptionLayoutControlItem.Text = "";
            this._everyTimeOptionLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._everyTimeOptionLayoutControlItem.TextVisible = false;
            // 
            // _periodInWeekOptionLayoutControlItem
            // 
            this._periodInWeekOptionLayoutControlItem.Control = this.PeriodInWeekCheckEdit;
            this._periodInWeekOptionLayoutControlItem.CustomizationFormText = "_periodInWeekOptionLayoutControlItem";
            this._periodInWeekOptionLayoutControlItem.Location = new System.Drawing.Point(0, 47);
            this._periodInWeekOptionLayoutControlItem.Name = "_periodInWeekOptionLayoutControlItem";
            this._periodInWeekOptionLayoutControlItem.Size = new System.Drawing.Size(132, 23);
            this._periodInWeekOptionLayoutControlItem.Text = "";
            this._periodInWeekOptionLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._periodInWeekOptionLayoutControlItem.TextVisible = false;
            // 
            // _periodInMonthsOptionLayoutControlItem
            // 
            this._periodInMonthsOptionLayoutControlItem.Control = this.PeriodInMonthsCheckEdit;
            this._periodInMonthsOptionLayoutControlItem.CustomizationFormText = "_periodInMonthsOptionLayoutControlItem";
            this._periodInMonthsOptionLayoutControlItem.Location = new System.Drawing.Point(0, 70);
            this._periodInMonthsOptionLayoutControlItem.Name = "_periodInMonthsOptionLayoutControlItem";
            this._periodInMonthsOptionLayoutControlItem.Size = new System.Drawing.Size(132, 23);
            this._periodInMonthsOptionLayoutControlItem.Text = "";
            this._periodInMonthsOptionLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._periodInMonthsOptionLayoutControlItem.TextVisible = false;
            // 
            // _timeLabelItem
            // 
            this._timeLabelItem.AllowHotTrack = false;
            this._timeLabelItem.Location = new System.Drawing.Point(0, 0);
            this._timeLabelItem.Name = "_timeLabelItem";
            this._timeLabelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 5);
            this._timeLabelItem.Size = new System.Drawing.Size(132, 24);
            this._timeLabelItem.Text = "Время";
            this._timeLabelItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // _isDayByDayLayoutControlItem
            // 
            this._isDayByDayLayoutControlItem.Control = this._isDayByDayCheckEdit;
            this._isDayByDayLayoutControlItem.CustomizationFormText = "_isDayByDayLayoutControlItem";
            this._isDayByDayLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this._isDayByDayLayoutControlItem.Name = "_isDayByDayLayoutControlItem";
            this._isDayByDayLayoutControlItem.Size = new System.Drawing.Size(885, 23);
            this._isDayByDayLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this._isDayByDayLayoutControlItem.TextVisible = false;
            // 
            // LoadingSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._endDayPickerPanelControl);
            this.Controls.Add(this._periodSettingsListLayoutControl);
            this.Controls.Add(this._generalLayoutControl);
            this.Name = "LoadingSettingsForm";
            this.Size = new System.Drawing.Size(895, 658);
            this.Text = "Настройки загрузки";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.UploadSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.InsertSettings);
            this.VisibleChanged += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._generalLayoutControl)).EndInit();
            this._generalLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._optionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxOfflineTimeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._intervalSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._countSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._olderThanMonthesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthItemLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._OldDataCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._generalLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oldDataLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._countLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._intervalLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxOfflineTimeLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._optionLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._generalEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._olderThanMonthesLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._countLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._intervalLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxOfflineTimeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodSettingsListLayoutControl)).EndInit();
            this._periodSettingsListLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._weekDaysPanelControl)).EndInit();
            this._weekDaysPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._sundayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._saturdayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._fridayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._thursdayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._wednesdayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tuesdayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mondayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EveryTimeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodLengthSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodInMonthsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodInWeekCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDayTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDayPickerPanelControl)).EndInit();
            this._endDayPickerPanelControl.ResumeLayout(false);
            this._endDayPickerPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._endOfPeriodListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeTimeSpanEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._isDayByDayCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodSettingsRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._scheduleLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodValuesLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.every_timeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodInWeekGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._weekDaysPanelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._weekDaysLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._everyTimeOptionLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodInWeekOptionLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._periodInMonthsOptionLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._isDayByDayLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
