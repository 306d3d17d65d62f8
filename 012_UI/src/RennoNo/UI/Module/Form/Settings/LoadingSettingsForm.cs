/*
 * Edits a loading schedule and converts it to and from an IPeriodSetting that is daily, weekly,
 * monthly or null. The GetControlSettings handler calls PrepareControls and then fills the
 * controls from ModIndSettings.TachoLoadingSetting. The SetControlSettings handler builds a new
 * setting from the controls and stores it back. Month days live in two places: the checked list
 * inside the popup and the popup edit's uint[] EditValue. The ItemCheck handler copies the list
 * into EditValue, and BeforePopup copies EditValue back into the list. The download check box and
 * the three radio buttons re-enable layout groups through ChangeEnablesControls.
 */
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using GarraTix;
using GarraTix.Extenders;
using RennoNo.Module.Settings;

namespace RennoNo.UI.Module.Form.Settings
{
	public partial class LoadingSettingsForm : ModuleControl
    {
        /// <summary>
        /// Indexed by DayOfWeek value, so index 0 is Sunday and index 6 is Saturday. Loading and
        /// saving both cast the index straight to DayOfWeek, so this order must not change.
        /// </summary>
        private readonly CheckEdit[] checkEdits;
        /// <summary>
        /// Set to true by the VisibleChanged handler and not cleared anywhere in this class.
        /// </summary>
        private bool initialized;

        public bool Initialized
        {
            get { return initialized; }
            private set { initialized = value; }
        }

        public bool DisallowDownloadOldData => disallowDownloadOldData_checkEdit.Checked;
        /// <summary>
        /// Truncates the spin edit's decimal value to int.
        /// </summary>
        public int AgeOfOldData => (int)ageOfOldData_spinEdit.Value;

        /// <summary>
        /// Twelve items bound as the look-up DataSource in the constructor. DropDownRows is set to
        /// their count so all of them show at once.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] str_PeriodLengthItems =
            {   new LookUpEditItem(0, ResourceStrings.GetString(54947)),
                new LookUpEditItem(5, ResourceStrings.GetString(54948)),
                new LookUpEditItem(10, ResourceStrings.GetString(54962)),
                new LookUpEditItem(15, ResourceStrings.GetString(54927)),
                new LookUpEditItem(30, ResourceStrings.GetString(54916)),
                new LookUpEditItem(60, ResourceStrings.GetString(54929)),
                new LookUpEditItem(120, ResourceStrings.GetString(51560)),
                new LookUpEditItem(180, ResourceStrings.GetString(51558)),
                new LookUpEditItem(300, ResourceStrings.GetString(51580)),
                new LookUpEditItem(600, ResourceStrings.GetString(51530)),
                new LookUpEditItem(1800, ResourceStrings.GetString(51527)),
                new LookUpEditItem(3600, ResourceStrings.GetString(51548))};

        /// <summary>
        /// Display text for the month-day value uint.MaxValue; see ConvertUnit.
        /// </summary>
        [Translatable]
        public string str_LastDay = ResourceStrings.GetString(51541);

        /// <summary>
        /// Shown by CustomDisplayText when the month-day EditValue is null or its joined text is
        /// blank.
        /// </summary>
        [Translatable]
        public string str_NoSelectedDays = ResourceStrings.GetString(51500);

        public LoadingSettingsForm()
        {
            InitializeComponent();

            // Runs once here so the enabled states match the initial check states before any
            // change event fires.
            ChangeEnablesControls();

            periodLength_lookUpEdit.Properties.DataSource = str_PeriodLengthItems;
            periodLength_lookUpEdit.Properties.DropDownRows = str_PeriodLengthItems.Length;

            // Binds one property of the age spin edit to one property of the disallow check box,
            // so the spin edit follows that check box. Both property names are read from resource
            // strings.
            ageOfOldData_spinEdit.DataBindings.Add(ResourceStrings.GetString(51493), disallowDownloadOldData_checkEdit, ResourceStrings.GetString(51517));

            // Overrides the designer maximum of 99999 for the attempts spin edit.
            attempts_spinEdit.Properties.MaxValue = 8;

            checkEdits = new[] { sunday_checkEdit, monday_checkEdit, tuesday_checkEdit, wednesday_checkEdit,
                                 thursday_checkEdit, friday_checkEdit, saturday_checkEdit };

            // Panel children docked Left are placed from the back of the z-order forward. The
            // first box brought to front therefore ends up leftmost. With firstDayOfWeek = 1, the
            // order is Monday through Saturday, then Sunday on the right.
            var firstDayOfWeek = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            for (var i = firstDayOfWeek; i < 7; i++)
                checkEdits[i].BringToFront();

            for (var i = 0; i < firstDayOfWeek; i++)
                checkEdits[i].BringToFront();

            // Clears the read-only foreground-colour option on the two boxes that the designer
            // colours orange-red.
            saturday_checkEdit.Properties.AppearanceReadOnly.Options.UseForeColor = false;
            sunday_checkEdit.Properties.AppearanceReadOnly.Options.UseForeColor = false;
        }

        /// <summary>
        /// Formats one month-day value for the popup's display text. uint.MaxValue becomes
        /// str_LastDay, 1 to 31 become their digits, and any other value throws. The values come
        /// straight from the checked list items, so the last-day item must carry uint.MaxValue.
        /// That value also satisfies the &gt;= 32 tests used when loading and saving.
        /// </summary>
        private string ConvertUnit(uint number)
        {
            switch (number)
            {
                case uint _ when number == uint.MaxValue:
                    return str_LastDay;
                case uint _ when number >= 1 && number <= 31:
                    return number.ToString();
                default:
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString(51509));
            }
        }

        private void LoadingSettingsForm_VisibleChanged(object sender, EventArgs e)
        {
            Initialized = true;
        }

        /// <summary>
        /// PrepareControls runs before the profile values are written, so anything it resets is
        /// overwritten by the loaded settings.
        /// </summary>
        private void LoadingSettingsForm_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            PrepareControls();
            var tachoSettings = e.SettingsObject.To<ModIndSettings>();
            GetSettingsFromProfile(tachoSettings.TachoLoadingSetting);
        }

        /// <summary>
        /// Writes only when the settings object is a ModIndSettings. Otherwise the object is left
        /// untouched.
        /// </summary>
        private void LoadingSettingsForm_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModIndSettings tachoIndSettings &&
                tachoIndSettings != null)
                tachoIndSettings.TachoLoadingSetting = GetSettingsFromForm();
        }

        /// <summary>
        /// A null setting unchecks the download box and returns, leaving the other controls as they
        /// were. For a non-null setting, the time is applied first and then the subtype picks the
        /// radio button and fills its editor. An unknown subtype unchecks the download box, but
        /// only after the time has already been set.
        /// </summary>
        private void GetSettingsFromProfile(IPeriodSetting periodSetting)
        {
            // Changing Checked raises EditValueChanged, which is wired to ChangeEnablesControls,
            // so enabled states follow automatically.
            downloadOldData_checkEdit.Checked = periodSetting != null;

            if (!downloadOldData_checkEdit.Checked)
                return;

            time_timeSpanEdit.TimeSpan = periodSetting.Time;

            if (periodSetting is DailyPeriodSetting dailyPeriodSetting)
            {
                byDays_radioBtn.Checked = true;
                periodicity_spinEdit.EditValue = dailyPeriodSetting.Periodicity;
            }
            else
            if (periodSetting is WeeklyPeriodSetting weeklyPeriodSetting)
            {
                byWeekDays_radioBtn.Checked = true;

                // Each box is checked only if WeekDays contains its DayOfWeek. Boxes not listed
                // are cleared rather than left in their old state.
                for (int i = 0; i < 7; i++)
                    checkEdits[i].Checked = weeklyPeriodSetting.WeekDays.Contains((DayOfWeek)i);
            }
            else
            if (periodSetting is MonthlyPeriodSetting monthlyPeriodSetting)
            {
                byMonthDays_radioBtn.Checked = true;

                foreach (CheckedListBoxItem monthDayCheckItem in monthDays_checkedListBoxControl.Items)
                {
                    var value = (uint)monthDayCheckItem.Value;
                    // Item values below 32 are month days. Any larger value is the last-day item
                    // and mirrors LastDay.
                    bool include = value < 32 ? monthlyPeriodSetting.MonthDays.Contains(value) : monthlyPeriodSetting.LastDay;

                    monthDayCheckItem.CheckState = include ? CheckState.Checked : CheckState.Unchecked;
                }

                // Called by hand so the popup EditValue and its display text match the CheckStates
                // just set in code.
                monthDays_checkedListBoxControl_ItemCheck(null, null);
            }
            else
                downloadOldData_checkEdit.Checked = false;
        }

        /// <summary>
        /// Returns null when the download box is unchecked or no radio button is checked. Otherwise
        /// it builds the matching subtype and sets Time last, for every subtype.
        /// </summary>
        private IPeriodSetting GetSettingsFromForm()
        {
            if (downloadOldData_checkEdit.Checked == false)
                return null;

            IPeriodSetting periodSetting;

            if (byDays_radioBtn.Checked)
            {
                // Unboxes the decimal spin value and then narrows it to uint. The designer limits
                // this spin edit to 1 through 14.
                var period = (uint)(decimal)periodicity_spinEdit.EditValue;

                periodSetting = new DailyPeriodSetting
                {
                    Periodicity = period
                };
            }
            else
            if (byWeekDays_radioBtn.Checked)
            {
                // Days are added in DayOfWeek order. If no box is checked, the result is an empty
                // array rather than null.
                var weekDays = new List<DayOfWeek>(7);

                for (var i = 0; i < 7; i++)
                    if (checkEdits[i].Checked)
                        weekDays.Add((DayOfWeek)i);

                periodSetting = new WeeklyPeriodSetting
                {
                    WeekDays = weekDays.ToArray()
                };
            }
            else
            if (byMonthDays_radioBtn.Checked)
            {
                // Reads the checked list, not the popup EditValue. The ItemCheck and BeforePopup
                // handlers keep the two in step. For example, checked values {5, 31,
                // uint.MaxValue} give MonthDays {5, 31} and LastDay true. A value of 0 is dropped.
                var listOfCheckedMonthDays = monthDays_checkedListBoxControl.Items.Where(item => item.CheckState == CheckState.Checked).
                                                                                   Select(item => (uint)item.Value).ToArray();
                periodSetting = new MonthlyPeriodSetting
                {
                    MonthDays = listOfCheckedMonthDays.Where(v => v >= 1 && v <= 31).ToArray(),
                    LastDay = listOfCheckedMonthDays.Any(v => v >= 32)
                };
            }
            else
                return null;

            periodSetting.Time = time_timeSpanEdit.TimeSpan;

            return periodSetting;
        }

        /// <summary>
        /// Handler for the download box's EditValueChanged event.
        /// </summary>
        private void ChangeEnablesControls(object sender, EventArgs e)
        {
            ChangeEnablesControls();
        }

        private void byPeriod_changed(object sender, EventArgs e)
        {
            ChangeEnablesControls();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate batch the four enable changes into one relayout. Each editor
        /// is enabled only with its own radio button, and the whole group is disabled while the
        /// download box is unchecked.
        /// </summary>
        private void ChangeEnablesControls()
        {
            period_layoutControl.BeginUpdate();

            periodicty_spinEdit_layoutControlItem.Enabled = byDays_radioBtn.Checked;
            weekDays_layoutControlGroup.Enabled = byWeekDays_radioBtn.Checked;
            monthNumbers_popupContainerEdit_layoutControlItem.Enabled = byMonthDays_radioBtn.Checked;

            group_layoutControlGroup.Enabled = downloadOldData_checkEdit.Checked;

            period_layoutControl.EndUpdate();
        }

        /// <summary>
        /// Ignores both arguments, so callers pass nulls. The array follows list order, and an
        /// empty array shows as str_NoSelectedDays.
        /// </summary>
        private void monthDays_checkedListBoxControl_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            var items = monthDays_checkedListBoxControl.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => (uint)i.Value).ToArray();
            monthNumbers_popupContainerEdit.EditValue = items;
        }

        private void monthNumbers_popupContainerEdit_BeforePopup(object sender, EventArgs e)
        {
            // Matches the popup width to the edit.
            monthDaysPopup_popupContainerControl.Width = monthNumbers_popupContainerEdit.Width;
            // Rebuilds the list checks from EditValue before the popup opens. A null EditValue
            // clears every item.
            SynchronyzeCheckListWithSource((uint[])monthNumbers_popupContainerEdit.EditValue);
        }

        private void SynchronyzeCheckListWithSource(uint[] source)
        {
            foreach (CheckedListBoxItem monthDatView in monthDays_checkedListBoxControl.Items)
            {
                monthDatView.CheckState = source == null ? CheckState.Unchecked :
                                          (source.Contains((uint)monthDatView.Value) ? CheckState.Checked : CheckState.Unchecked);
            }
        }

        /// <summary>
        /// For example, {1, 15, uint.MaxValue} shows as 1, 15 and str_LastDay joined by the
        /// resource separator. A null or empty array joins to an empty string and shows
        /// str_NoSelectedDays.
        /// </summary>
        private void monthNumbers_popupContainerEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            var monthNumbers = (uint[])e.Value;
            var displayText = monthNumbers is null ? string.Empty : 
                              string.Join(ResourceStrings.GetString(51465), monthNumbers.Select(ConvertUnit));

            e.DisplayText = string.IsNullOrWhiteSpace(displayText) ? str_NoSelectedDays : displayText;
        }

        private void unselectAllCheckBox_simpleButton_Click(object sender, EventArgs e)
        {
            // This clears the list and then calls the ItemCheck handler so EditValue matches it.
            foreach (CheckedListBoxItem item in monthDays_checkedListBoxControl.Items)
                item.CheckState = CheckState.Unchecked;

            monthDays_checkedListBoxControl_ItemCheck(null, null);
        }
    }
}

namespace RennoNo.UI.Module.Form.Settings
{
    partial class LoadingSettingsForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true and the container
            // exists. The base class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.onlyNewDatetimes_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.attempts_spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.attemptInterval_spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fromProfile_spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.ageOfOldData_spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.periodLength_lookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.disallowDownloadOldData_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.disallowDownloadOldData_checkEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.fromProfile_simpleLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.attemptInterval_simpleLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.attempts_simpleLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.onlyNewDatetimes_checkEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.periodLength_simpleLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.main_emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.periodLength_lookUpEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ageOfOldData_spinEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.fromProfile_spinEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.attemptInterval_spinEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.attempts_spinEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.period_layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.weekDays_panelControl = new DevExpress.XtraEditors.PanelControl();
            this.sunday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.saturday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.friday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.thursday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.wednesday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.tuesday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.monday_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.byDays_radioBtn = new DevExpress.XtraEditors.CheckEdit();
            this.periodicity_spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.byMonthDays_radioBtn = new DevExpress.XtraEditors.CheckEdit();
            this.byWeekDays_radioBtn = new DevExpress.XtraEditors.CheckEdit();
            this.monthNumbers_popupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.monthDaysPopup_popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.unselectAllCheckBox_simpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.monthDays_checkedListBoxControl = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.time_timeSpanEdit = new DevExpress.XtraEditors.TimeSpanEdit();
            this.downloadOldData_checkEdit = new DevExpress.XtraEditors.CheckEdit();
            this.period_layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lightViewGroup_layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.group_layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.selectData_TableLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.periodicty_spinEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.weekDays_layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.weekDays_panelControl_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.monthNumbers_popupContainerEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.time_timeSpanEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.byDays_radioBtn_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.byWeekDays_radioBtn_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.byMonthDays_radioBtn_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.time_simpleLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.downloadOldData_checkEdit_layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onlyNewDatetimes_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attempts_spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attemptInterval_spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromProfile_spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ageOfOldData_spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLength_lookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disallowDownloadOldData_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disallowDownloadOldData_checkEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromProfile_simpleLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attemptInterval_simpleLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attempts_simpleLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyNewDatetimes_checkEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLength_simpleLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.main_emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLength_lookUpEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ageOfOldData_spinEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromProfile_spinEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attemptInterval_spinEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attempts_spinEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.period_layoutControl)).BeginInit();
            this.period_layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weekDays_panelControl)).BeginInit();
            this.weekDays_panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sunday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.friday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wednesday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monday_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byDays_radioBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodicity_spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byMonthDays_radioBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byWeekDays_radioBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumbers_popupContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthDaysPopup_popupContainerControl)).BeginInit();
            this.monthDaysPopup_popupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthDays_checkedListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.time_timeSpanEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadOldData_checkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.period_layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightViewGroup_layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectData_TableLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodicty_spinEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDays_layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDays_panelControl_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumbers_popupContainerEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.time_timeSpanEdit_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byDays_radioBtn_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byWeekDays_radioBtn_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byMonthDays_radioBtn_layoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.time_simpleLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadOldData_checkEdit_layoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomization = false;
            this.mainLayoutControl.AutoSize = true;
            this.mainLayoutControl.Controls.Add(this.onlyNewDatetimes_checkEdit);
            this.mainLayoutControl.Controls.Add(this.attempts_spinEdit);
            this.mainLayoutControl.Controls.Add(this.attemptInterval_spinEdit);
            this.mainLayoutControl.Controls.Add(this.fromProfile_spinEdit);
            this.mainLayoutControl.Controls.Add(this.ageOfOldData_spinEdit);
            this.mainLayoutControl.Controls.Add(this.periodLength_lookUpEdit);
            this.mainLayoutControl.Controls.Add(this.disallowDownloadOldData_checkEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = ResourceStrings.GetString(52014);
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(908, 312, 856, 676);
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(895, 144);
            this.mainLayoutControl.TabIndex = 5;
            // 
            // onlyNewDatetimes_checkEdit
            // 
            this.onlyNewDatetimes_checkEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(52019), true));
            this.onlyNewDatetimes_checkEdit.Location = new System.Drawing.Point(2, 122);
            this.onlyNewDatetimes_checkEdit.Name = ResourceStrings.GetString(51972);
            this.onlyNewDatetimes_checkEdit.Properties.Caption = ResourceStrings.GetString(52219);
            this.onlyNewDatetimes_checkEdit.Size = new System.Drawing.Size(891, 20);
            this.onlyNewDatetimes_checkEdit.StyleController = this.mainLayoutControl;
            this.onlyNewDatetimes_checkEdit.TabIndex = 7;
            // 
            // attempts_spinEdit
            // 
            this.attempts_spinEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(52162), true));
            this.attempts_spinEdit.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.attempts_spinEdit.Location = new System.Drawing.Point(216, 98);
            this.attempts_spinEdit.Name = ResourceStrings.GetString(52180);
            this.attempts_spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.attempts_spinEdit.Properties.IsFloatValue = false;
            this.attempts_spinEdit.Properties.Mask.EditMask = ResourceStrings.GetString(52151);
            this.attempts_spinEdit.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.attempts_spinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.attempts_spinEdit.Size = new System.Drawing.Size(96, 20);
            this.attempts_spinEdit.StyleController = this.mainLayoutControl;
            this.attempts_spinEdit.TabIndex = 6;
            // 
            // attemptInterval_spinEdit
            // 
            this.attemptInterval_spinEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(52107), true));
            this.attemptInterval_spinEdit.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.attemptInterval_spinEdit.Location = new System.Drawing.Point(216, 74);
            this.attemptInterval_spinEdit.Name = ResourceStrings.GetString(52235);
            this.attemptInterval_spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.attemptInterval_spinEdit.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.attemptInterval_spinEdit.Properties.IsFloatValue = false;
            this.attemptInterval_spinEdit.Properties.Mask.EditMask = ResourceStrings.GetString(52151);
            this.attemptInterval_spinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.attemptInterval_spinEdit.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.attemptInterval_spinEdit.Size = new System.Drawing.Size(96, 20);
            this.attemptInterval_spinEdit.StyleController = this.mainLayoutControl;
            this.attemptInterval_spinEdit.TabIndex = 5;
            // 
            // fromProfile_spinEdit
            // 
            this.fromProfile_spinEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(52434), true));
            this.fromProfile_spinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fromProfile_spinEdit.Location = new System.Drawing.Point(216, 50);
            this.fromProfile_spinEdit.Name = ResourceStrings.GetString(52246);
            this.fromProfile_spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fromProfile_spinEdit.Properties.IsFloatValue = false;
            this.fromProfile_spinEdit.Properties.Mask.EditMask = ResourceStrings.GetString(52151);
            this.fromProfile_spinEdit.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.fromProfile_spinEdit.Size = new System.Drawing.Size(96, 20);
            this.fromProfile_spinEdit.StyleController = this.mainLayoutControl;
            this.fromProfile_spinEdit.TabIndex = 4;
            // 
            // ageOfOldData_spinEdit
            // 
            this.ageOfOldData_spinEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(52477), true));
            this.ageOfOldData_spinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ageOfOldData_spinEdit.Location = new System.Drawing.Point(216, 26);
            this.ageOfOldData_spinEdit.Name = ResourceStrings.GetString(52424);
            this.ageOfOldData_spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ageOfOldData_spinEdit.Properties.IsFloatValue = false;
            this.ageOfOldData_spinEdit.Properties.Mask.EditMask = ResourceStrings.GetString(52151);
            this.ageOfOldData_spinEdit.Properties.MaxValue = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.ageOfOldData_spinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ageOfOldData_spinEdit.Size = new System.Drawing.Size(96, 20);
            this.ageOfOldData_spinEdit.StyleController = this.mainLayoutControl;
            this.ageOfOldData_spinEdit.TabIndex = 3;
            // 
            // periodLength_lookUpEdit
            // 
            this.periodLength_lookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(51662), true));
            this.periodLength_lookUpEdit.Location = new System.Drawing.Point(216, 2);
            this.periodLength_lookUpEdit.Name = ResourceStrings.GetString(51686);
            this.periodLength_lookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.periodLength_lookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.GetString(51304), ResourceStrings.GetString(51296))});
            this.periodLength_lookUpEdit.Properties.DisplayMember = ResourceStrings.GetString(51304);
            this.periodLength_lookUpEdit.Properties.NullText = "";
            this.periodLength_lookUpEdit.Properties.PopupSizeable = false;
            this.periodLength_lookUpEdit.Properties.ShowFooter = false;
            this.periodLength_lookUpEdit.Properties.ShowHeader = false;
            this.periodLength_lookUpEdit.Properties.ShowLines = false;
            this.periodLength_lookUpEdit.Properties.ValueMember = ResourceStrings.GetString(51692);
            this.periodLength_lookUpEdit.Size = new System.Drawing.Size(96, 20);
            this.periodLength_lookUpEdit.StyleController = this.mainLayoutControl;
            this.periodLength_lookUpEdit.TabIndex = 1;
            this.periodLength_lookUpEdit.Visible = false;
            // 
            // disallowDownloadOldData_checkEdit
            // 
            this.disallowDownloadOldData_checkEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(51470), this.bs, ResourceStrings.GetString(51460), true));
            this.disallowDownloadOldData_checkEdit.Location = new System.Drawing.Point(0, 26);
            this.disallowDownloadOldData_checkEdit.Name = ResourceStrings.GetString(51666);
            this.disallowDownloadOldData_checkEdit.Properties.Caption = ResourceStrings.GetString(51632);
            this.disallowDownloadOldData_checkEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.disallowDownloadOldData_checkEdit.Size = new System.Drawing.Size(212, 20);
            this.disallowDownloadOldData_checkEdit.StyleController = this.mainLayoutControl;
            this.disallowDownloadOldData_checkEdit.TabIndex = 2;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutControlGroup.GroupBordersVisible = false;
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.disallowDownloadOldData_checkEdit_layoutControlItem,
            this.fromProfile_simpleLabelItem,
            this.attemptInterval_simpleLabelItem,
            this.attempts_simpleLabelItem,
            this.onlyNewDatetimes_checkEdit_layoutControlItem,
            this.periodLength_simpleLabelItem,
            this.main_emptySpaceItem,
            this.periodLength_lookUpEdit_layoutControlItem,
            this.ageOfOldData_spinEdit_layoutControlItem,
            this.fromProfile_spinEdit_layoutControlItem,
            this.attemptInterval_spinEdit_layoutControlItem,
            this.attempts_spinEdit_layoutControlItem});
            this.mainLayoutControlGroup.Name = ResourceStrings.GetString(52317);
            this.mainLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(895, 144);
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // disallowDownloadOldData_checkEdit_layoutControlItem
            // 
            this.disallowDownloadOldData_checkEdit_layoutControlItem.Control = this.disallowDownloadOldData_checkEdit;
            this.disallowDownloadOldData_checkEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52386);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.Name = ResourceStrings.GetString(52386);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            this.disallowDownloadOldData_checkEdit_layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.Size = new System.Drawing.Size(214, 24);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.disallowDownloadOldData_checkEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.disallowDownloadOldData_checkEdit_layoutControlItem.TextToControlDistance = 0;
            this.disallowDownloadOldData_checkEdit_layoutControlItem.TextVisible = false;
            // 
            // fromProfile_simpleLabelItem
            // 
            this.fromProfile_simpleLabelItem.AllowHotTrack = false;
            this.fromProfile_simpleLabelItem.Location = new System.Drawing.Point(0, 48);
            this.fromProfile_simpleLabelItem.Name = ResourceStrings.GetString(52378);
            this.fromProfile_simpleLabelItem.OptionsTableLayoutItem.RowIndex = 2;
            this.fromProfile_simpleLabelItem.Size = new System.Drawing.Size(214, 24);
            this.fromProfile_simpleLabelItem.Text = ResourceStrings.GetString(51339);
            this.fromProfile_simpleLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // attemptInterval_simpleLabelItem
            // 
            this.attemptInterval_simpleLabelItem.AllowHotTrack = false;
            this.attemptInterval_simpleLabelItem.Location = new System.Drawing.Point(0, 72);
            this.attemptInterval_simpleLabelItem.Name = ResourceStrings.GetString(53114);
            this.attemptInterval_simpleLabelItem.OptionsTableLayoutItem.RowIndex = 3;
            this.attemptInterval_simpleLabelItem.Size = new System.Drawing.Size(214, 24);
            this.attemptInterval_simpleLabelItem.Text = ResourceStrings.GetString(53086);
            this.attemptInterval_simpleLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // attempts_simpleLabelItem
            // 
            this.attempts_simpleLabelItem.AllowHotTrack = false;
            this.attempts_simpleLabelItem.Location = new System.Drawing.Point(0, 96);
            this.attempts_simpleLabelItem.Name = ResourceStrings.GetString(53046);
            this.attempts_simpleLabelItem.OptionsTableLayoutItem.RowIndex = 4;
            this.attempts_simpleLabelItem.Size = new System.Drawing.Size(214, 24);
            this.attempts_simpleLabelItem.Text = ResourceStrings.GetString(53226);
            this.attempts_simpleLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // onlyNewDatetimes_checkEdit_layoutControlItem
            // 
            this.onlyNewDatetimes_checkEdit_layoutControlItem.Control = this.onlyNewDatetimes_checkEdit;
            this.onlyNewDatetimes_checkEdit_layoutControlItem.Location = new System.Drawing.Point(0, 120);
            this.onlyNewDatetimes_checkEdit_layoutControlItem.Name = ResourceStrings.GetString(53239);
            this.onlyNewDatetimes_checkEdit_layoutControlItem.OptionsTableLayoutItem.ColumnSpan = 2;
            this.onlyNewDatetimes_checkEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 5;
            this.onlyNewDatetimes_checkEdit_layoutControlItem.Size = new System.Drawing.Size(895, 24);
            this.onlyNewDatetimes_checkEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.onlyNewDatetimes_checkEdit_layoutControlItem.TextVisible = false;
            // 
            // periodLength_simpleLabelItem
            // 
            this.periodLength_simpleLabelItem.AllowHotTrack = false;
            this.periodLength_simpleLabelItem.Location = new System.Drawing.Point(0, 0);
            this.periodLength_simpleLabelItem.Name = ResourceStrings.GetString(53166);
            this.periodLength_simpleLabelItem.Size = new System.Drawing.Size(214, 24);
            this.periodLength_simpleLabelItem.Text = ResourceStrings.GetString(51207);
            this.periodLength_simpleLabelItem.TextSize = new System.Drawing.Size(196, 13);
            // 
            // main_emptySpaceItem
            // 
            this.main_emptySpaceItem.AllowHotTrack = false;
            this.main_emptySpaceItem.CustomizationFormText = ResourceStrings.GetString(53129);
            this.main_emptySpaceItem.Location = new System.Drawing.Point(314, 0);
            this.main_emptySpaceItem.MinSize = new System.Drawing.Size(1, 1);
            this.main_emptySpaceItem.Name = ResourceStrings.GetString(53129);
            this.main_emptySpaceItem.OptionsTableLayoutItem.ColumnSpan = 2;
            this.main_emptySpaceItem.OptionsTableLayoutItem.RowIndex = 7;
            this.main_emptySpaceItem.Size = new System.Drawing.Size(581, 120);
            this.main_emptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.main_emptySpaceItem.Text = ResourceStrings.GetString(51296);
            this.main_emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // periodLength_lookUpEdit_layoutControlItem
            // 
            this.periodLength_lookUpEdit_layoutControlItem.Control = this.periodLength_lookUpEdit;
            this.periodLength_lookUpEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(51238);
            this.periodLength_lookUpEdit_layoutControlItem.Location = new System.Drawing.Point(214, 0);
            this.periodLength_lookUpEdit_layoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this.periodLength_lookUpEdit_layoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this.periodLength_lookUpEdit_layoutControlItem.Name = ResourceStrings.GetString(51238);
            this.periodLength_lookUpEdit_layoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.periodLength_lookUpEdit_layoutControlItem.Size = new System.Drawing.Size(100, 24);
            this.periodLength_lookUpEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.periodLength_lookUpEdit_layoutControlItem.Text = ResourceStrings.GetString(51207);
            this.periodLength_lookUpEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.periodLength_lookUpEdit_layoutControlItem.TextVisible = false;
            // 
            // ageOfOldData_spinEdit_layoutControlItem
            // 
            this.ageOfOldData_spinEdit_layoutControlItem.Control = this.ageOfOldData_spinEdit;
            this.ageOfOldData_spinEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(51223);
            this.ageOfOldData_spinEdit_layoutControlItem.Location = new System.Drawing.Point(214, 24);
            this.ageOfOldData_spinEdit_layoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this.ageOfOldData_spinEdit_layoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this.ageOfOldData_spinEdit_layoutControlItem.Name = ResourceStrings.GetString(51223);
            this.ageOfOldData_spinEdit_layoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.ageOfOldData_spinEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            this.ageOfOldData_spinEdit_layoutControlItem.Size = new System.Drawing.Size(100, 24);
            this.ageOfOldData_spinEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ageOfOldData_spinEdit_layoutControlItem.Text = ResourceStrings.GetString(51632);
            this.ageOfOldData_spinEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ageOfOldData_spinEdit_layoutControlItem.TextVisible = false;
            // 
            // fromProfile_spinEdit_layoutControlItem
            // 
            this.fromProfile_spinEdit_layoutControlItem.Control = this.fromProfile_spinEdit;
            this.fromProfile_spinEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(51440);
            this.fromProfile_spinEdit_layoutControlItem.Location = new System.Drawing.Point(214, 48);
            this.fromProfile_spinEdit_layoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this.fromProfile_spinEdit_layoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this.fromProfile_spinEdit_layoutControlItem.Name = ResourceStrings.GetString(51413);
            this.fromProfile_spinEdit_layoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.fromProfile_spinEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 2;
            this.fromProfile_spinEdit_layoutControlItem.Size = new System.Drawing.Size(100, 24);
            this.fromProfile_spinEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.fromProfile_spinEdit_layoutControlItem.Text = ResourceStrings.GetString(51339);
            this.fromProfile_spinEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.fromProfile_spinEdit_layoutControlItem.TextVisible = false;
            // 
            // attemptInterval_spinEdit_layoutControlItem
            // 
            this.attemptInterval_spinEdit_layoutControlItem.Control = this.attemptInterval_spinEdit;
            this.attemptInterval_spinEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(51346);
            this.attemptInterval_spinEdit_layoutControlItem.Location = new System.Drawing.Point(214, 72);
            this.attemptInterval_spinEdit_layoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this.attemptInterval_spinEdit_layoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this.attemptInterval_spinEdit_layoutControlItem.Name = ResourceStrings.GetString(51346);
            this.attemptInterval_spinEdit_layoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.attemptInterval_spinEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 3;
            this.attemptInterval_spinEdit_layoutControlItem.Size = new System.Drawing.Size(100, 24);
            this.attemptInterval_spinEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.attemptInterval_spinEdit_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.attemptInterval_spinEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.attemptInterval_spinEdit_layoutControlItem.TextVisible = false;
            // 
            // attempts_spinEdit_layoutControlItem
            // 
            this.attempts_spinEdit_layoutControlItem.Control = this.attempts_spinEdit;
            this.attempts_spinEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52084);
            this.attempts_spinEdit_layoutControlItem.Location = new System.Drawing.Point(214, 96);
            this.attempts_spinEdit_layoutControlItem.MaxSize = new System.Drawing.Size(100, 0);
            this.attempts_spinEdit_layoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this.attempts_spinEdit_layoutControlItem.Name = ResourceStrings.GetString(52084);
            this.attempts_spinEdit_layoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.attempts_spinEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 4;
            this.attempts_spinEdit_layoutControlItem.Size = new System.Drawing.Size(100, 24);
            this.attempts_spinEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.attempts_spinEdit_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.attempts_spinEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.attempts_spinEdit_layoutControlItem.TextVisible = false;
            // 
            // period_layoutControl
            // 
            this.period_layoutControl.AutoSize = true;
            this.period_layoutControl.Controls.Add(this.weekDays_panelControl);
            this.period_layoutControl.Controls.Add(this.byDays_radioBtn);
            this.period_layoutControl.Controls.Add(this.periodicity_spinEdit);
            this.period_layoutControl.Controls.Add(this.byMonthDays_radioBtn);
            this.period_layoutControl.Controls.Add(this.byWeekDays_radioBtn);
            this.period_layoutControl.Controls.Add(this.monthNumbers_popupContainerEdit);
            this.period_layoutControl.Controls.Add(this.time_timeSpanEdit);
            this.period_layoutControl.Controls.Add(this.downloadOldData_checkEdit);
            this.period_layoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.period_layoutControl.Location = new System.Drawing.Point(0, 144);
            this.period_layoutControl.Name = ResourceStrings.GetString(49451);
            this.period_layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(909, 157, 848, 679);
            this.period_layoutControl.Root = this.period_layoutControlGroup;
            this.period_layoutControl.Size = new System.Drawing.Size(895, 151);
            this.period_layoutControl.TabIndex = 7;
            // 
            // weekDays_panelControl
            // 
            this.weekDays_panelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.weekDays_panelControl.Appearance.Options.UseBackColor = true;
            this.weekDays_panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.weekDays_panelControl.Controls.Add(this.sunday_checkEdit);
            this.weekDays_panelControl.Controls.Add(this.saturday_checkEdit);
            this.weekDays_panelControl.Controls.Add(this.friday_checkEdit);
            this.weekDays_panelControl.Controls.Add(this.thursday_checkEdit);
            this.weekDays_panelControl.Controls.Add(this.wednesday_checkEdit);
            this.weekDays_panelControl.Controls.Add(this.tuesday_checkEdit);
            this.weekDays_panelControl.Controls.Add(this.monday_checkEdit);
            this.weekDays_panelControl.Location = new System.Drawing.Point(140, 100);
            this.weekDays_panelControl.Name = ResourceStrings.GetString(51302);
            this.weekDays_panelControl.Size = new System.Drawing.Size(748, 20);
            this.weekDays_panelControl.TabIndex = 9;
            // 
            // sunday_checkEdit
            // 
            this.sunday_checkEdit.AutoSizeInLayoutControl = true;
            this.sunday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.sunday_checkEdit.Location = new System.Drawing.Point(208, 0);
            this.sunday_checkEdit.Name = ResourceStrings.GetString(51272);
            this.sunday_checkEdit.Properties.AllowGrayed = true;
            this.sunday_checkEdit.Properties.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
            this.sunday_checkEdit.Properties.Appearance.Options.UseForeColor = true;
            this.sunday_checkEdit.Properties.Caption = ResourceStrings.GetString(51295);
            this.sunday_checkEdit.Size = new System.Drawing.Size(34, 20);
            this.sunday_checkEdit.StyleController = this.period_layoutControl;
            this.sunday_checkEdit.TabIndex = 17;
            // 
            // saturday_checkEdit
            // 
            this.saturday_checkEdit.AutoSizeInLayoutControl = true;
            this.saturday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.saturday_checkEdit.Location = new System.Drawing.Point(174, 0);
            this.saturday_checkEdit.Name = ResourceStrings.GetString(51292);
            this.saturday_checkEdit.Properties.AllowGrayed = true;
            this.saturday_checkEdit.Properties.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
            this.saturday_checkEdit.Properties.Appearance.Options.UseForeColor = true;
            this.saturday_checkEdit.Properties.Caption = ResourceStrings.GetString(51233);
            this.saturday_checkEdit.Size = new System.Drawing.Size(34, 20);
            this.saturday_checkEdit.StyleController = this.period_layoutControl;
            this.saturday_checkEdit.TabIndex = 17;
            // 
            // friday_checkEdit
            // 
            this.friday_checkEdit.AutoSizeInLayoutControl = true;
            this.friday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.friday_checkEdit.Location = new System.Drawing.Point(142, 0);
            this.friday_checkEdit.Name = ResourceStrings.GetString(52673);
            this.friday_checkEdit.Properties.Caption = ResourceStrings.GetString(52688);
            this.friday_checkEdit.Size = new System.Drawing.Size(32, 20);
            this.friday_checkEdit.TabIndex = 17;
            // 
            // thursday_checkEdit
            // 
            this.thursday_checkEdit.AutoSizeInLayoutControl = true;
            this.thursday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.thursday_checkEdit.Location = new System.Drawing.Point(108, 0);
            this.thursday_checkEdit.Name = ResourceStrings.GetString(52693);
            this.thursday_checkEdit.Properties.Caption = ResourceStrings.GetString(52666);
            this.thursday_checkEdit.Size = new System.Drawing.Size(34, 20);
            this.thursday_checkEdit.TabIndex = 17;
            // 
            // wednesday_checkEdit
            // 
            this.wednesday_checkEdit.AutoSizeInLayoutControl = true;
            this.wednesday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.wednesday_checkEdit.Location = new System.Drawing.Point(70, 0);
            this.wednesday_checkEdit.Name = ResourceStrings.GetString(52671);
            this.wednesday_checkEdit.Properties.Caption = ResourceStrings.GetString(52611);
            this.wednesday_checkEdit.Size = new System.Drawing.Size(38, 20);
            this.wednesday_checkEdit.TabIndex = 17;
            // 
            // tuesday_checkEdit
            // 
            this.tuesday_checkEdit.AutoSizeInLayoutControl = true;
            this.tuesday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.tuesday_checkEdit.Location = new System.Drawing.Point(36, 0);
            this.tuesday_checkEdit.Name = ResourceStrings.GetString(52608);
            this.tuesday_checkEdit.Properties.Caption = ResourceStrings.GetString(52630);
            this.tuesday_checkEdit.Size = new System.Drawing.Size(34, 20);
            this.tuesday_checkEdit.TabIndex = 17;
            // 
            // monday_checkEdit
            // 
            this.monday_checkEdit.AutoSizeInLayoutControl = true;
            this.monday_checkEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.monday_checkEdit.Location = new System.Drawing.Point(0, 0);
            this.monday_checkEdit.Name = ResourceStrings.GetString(52331);
            this.monday_checkEdit.Properties.Caption = ResourceStrings.GetString(52790);
            this.monday_checkEdit.Size = new System.Drawing.Size(36, 20);
            this.monday_checkEdit.TabIndex = 17;
            // 
            // byDays_radioBtn
            // 
            this.byDays_radioBtn.AutoSizeInLayoutControl = true;
            this.byDays_radioBtn.Location = new System.Drawing.Point(7, 76);
            this.byDays_radioBtn.Name = ResourceStrings.GetString(52747);
            this.byDays_radioBtn.Properties.Caption = ResourceStrings.GetString(52753);
            this.byDays_radioBtn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.byDays_radioBtn.Properties.RadioGroupIndex = 0;
            this.byDays_radioBtn.Size = new System.Drawing.Size(102, 20);
            this.byDays_radioBtn.StyleController = this.period_layoutControl;
            this.byDays_radioBtn.TabIndex = 9;
            this.byDays_radioBtn.TabStop = false;
            this.byDays_radioBtn.EditValueChanged += new System.EventHandler(this.byPeriod_changed);
            // 
            // periodicity_spinEdit
            // 
            this.periodicity_spinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodicity_spinEdit.Location = new System.Drawing.Point(140, 76);
            this.periodicity_spinEdit.MaximumSize = new System.Drawing.Size(70, 0);
            this.periodicity_spinEdit.Name = ResourceStrings.GetString(52961);
            this.periodicity_spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.periodicity_spinEdit.Properties.MaxValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.periodicity_spinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodicity_spinEdit.Size = new System.Drawing.Size(70, 20);
            this.periodicity_spinEdit.StyleController = this.period_layoutControl;
            this.periodicity_spinEdit.TabIndex = 16;
            // 
            // byMonthDays_radioBtn
            // 
            this.byMonthDays_radioBtn.AutoSizeInLayoutControl = true;
            this.byMonthDays_radioBtn.Location = new System.Drawing.Point(7, 124);
            this.byMonthDays_radioBtn.Name = ResourceStrings.GetString(52981);
            this.byMonthDays_radioBtn.Properties.Caption = ResourceStrings.GetString(52945);
            this.byMonthDays_radioBtn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.byMonthDays_radioBtn.Properties.RadioGroupIndex = 0;
            this.byMonthDays_radioBtn.Size = new System.Drawing.Size(129, 20);
            this.byMonthDays_radioBtn.StyleController = this.period_layoutControl;
            this.byMonthDays_radioBtn.TabIndex = 11;
            this.byMonthDays_radioBtn.TabStop = false;
            this.byMonthDays_radioBtn.EditValueChanged += new System.EventHandler(this.byPeriod_changed);
            // 
            // byWeekDays_radioBtn
            // 
            this.byWeekDays_radioBtn.AutoSizeInLayoutControl = true;
            this.byWeekDays_radioBtn.Location = new System.Drawing.Point(7, 100);
            this.byWeekDays_radioBtn.Name = ResourceStrings.GetString(51867);
            this.byWeekDays_radioBtn.Properties.Caption = ResourceStrings.GetString(52576);
            this.byWeekDays_radioBtn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.byWeekDays_radioBtn.Properties.RadioGroupIndex = 0;
            this.byWeekDays_radioBtn.Size = new System.Drawing.Size(124, 20);
            this.byWeekDays_radioBtn.StyleController = this.period_layoutControl;
            this.byWeekDays_radioBtn.TabIndex = 10;
            this.byWeekDays_radioBtn.TabStop = false;
            this.byWeekDays_radioBtn.EditValueChanged += new System.EventHandler(this.byPeriod_changed);
            // 
            // monthNumbers_popupContainerEdit
            // 
            this.monthNumbers_popupContainerEdit.Location = new System.Drawing.Point(140, 124);
            this.monthNumbers_popupContainerEdit.Name = ResourceStrings.GetString(52596);
            this.monthNumbers_popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.monthNumbers_popupContainerEdit.Properties.PopupControl = this.monthDaysPopup_popupContainerControl;
            this.monthNumbers_popupContainerEdit.Properties.PopupSizeable = false;
            this.monthNumbers_popupContainerEdit.Properties.ShowPopupCloseButton = false;
            this.monthNumbers_popupContainerEdit.Properties.ShowPopupShadow = false;
            this.monthNumbers_popupContainerEdit.Size = new System.Drawing.Size(748, 20);
            this.monthNumbers_popupContainerEdit.StyleController = this.period_layoutControl;
            this.monthNumbers_popupContainerEdit.TabIndex = 23;
            this.monthNumbers_popupContainerEdit.BeforePopup += new System.EventHandler(this.monthNumbers_popupContainerEdit_BeforePopup);
            this.monthNumbers_popupContainerEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.monthNumbers_popupContainerEdit_CustomDisplayText);
            // 
            // monthDaysPopup_popupContainerControl
            // 
            this.monthDaysPopup_popupContainerControl.AutoSize = true;
            this.monthDaysPopup_popupContainerControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.monthDaysPopup_popupContainerControl.Controls.Add(this.unselectAllCheckBox_simpleButton);
            this.monthDaysPopup_popupContainerControl.Controls.Add(this.monthDays_checkedListBoxControl);
            this.monthDaysPopup_popupContainerControl.Location = new System.Drawing.Point(7, 295);
            this.monthDaysPopup_popupContainerControl.Name = ResourceStrings.GetString(51713);
            this.monthDaysPopup_popupContainerControl.Size = new System.Drawing.Size(253, 168);
            this.monthDaysPopup_popupContainerControl.TabIndex = 8;
            // 
            // unselectAllCheckBox_simpleButton
            // 
            this.unselectAllCheckBox_simpleButton.AutoSize = true;
            this.unselectAllCheckBox_simpleButton.Location = new System.Drawing.Point(2, 2);
            this.unselectAllCheckBox_simpleButton.Name = ResourceStrings.GetString(51942);
            this.unselectAllCheckBox_simpleButton.Size = new System.Drawing.Size(61, 22);
            this.unselectAllCheckBox_simpleButton.TabIndex = 2;
            this.unselectAllCheckBox_simpleButton.Text = ResourceStrings.GetString(51915);
            this.unselectAllCheckBox_simpleButton.Click += new System.EventHandler(this.unselectAllCheckBox_simpleButton_Click);
            // 
            // monthDays_checkedListBoxControl
            // 
            this.monthDays_checkedListBoxControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.monthDays_checkedListBoxControl.CheckOnClick = true;
            this.monthDays_checkedListBoxControl.HotTrackItems = true;
            this.monthDays_checkedListBoxControl.ItemAutoHeight = true;
            this.monthDays_checkedListBoxControl.Location = new System.Drawing.Point(0, 27);
            this.monthDays_checkedListBoxControl.MultiColumn = true;
            this.monthDays_checkedListBoxControl.Name = ResourceStrings.GetString(51910);
            this.monthDays_checkedListBoxControl.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.monthDays_checkedListBoxControl.Size = new System.Drawing.Size(253, 141);
            this.monthDays_checkedListBoxControl.TabIndex = 1;
            this.monthDays_checkedListBoxControl.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.monthDays_checkedListBoxControl_ItemCheck);
            // 
            // time_timeSpanEdit
            // 
            this.time_timeSpanEdit.EditValue = System.TimeSpan.Parse(ResourceStrings.GetString(51899));
            this.time_timeSpanEdit.Location = new System.Drawing.Point(140, 52);
            this.time_timeSpanEdit.MaximumSize = new System.Drawing.Size(70, 0);
            this.time_timeSpanEdit.Name = ResourceStrings.GetString(51890);
            this.time_timeSpanEdit.Properties.AllowEditDays = false;
            this.time_timeSpanEdit.Properties.AllowEditSeconds = false;
            this.time_timeSpanEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.time_timeSpanEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.time_timeSpanEdit.Properties.DisplayFormat.FormatString = ResourceStrings.GetString(52346);
            this.time_timeSpanEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.time_timeSpanEdit.Properties.EditFormat.FormatString = ResourceStrings.GetString(52346);
            this.time_timeSpanEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.time_timeSpanEdit.Properties.Mask.EditMask = ResourceStrings.GetString(52346);
            this.time_timeSpanEdit.Properties.MaxDays = 0;
            this.time_timeSpanEdit.Properties.MaxMilliseconds = 0;
            this.time_timeSpanEdit.Properties.MaxSeconds = 0;
            this.time_timeSpanEdit.Size = new System.Drawing.Size(70, 20);
            this.time_timeSpanEdit.StyleController = this.period_layoutControl;
            this.time_timeSpanEdit.TabIndex = 24;
            // 
            // downloadOldData_checkEdit
            // 
            this.downloadOldData_checkEdit.AutoSizeInLayoutControl = true;
            this.downloadOldData_checkEdit.Location = new System.Drawing.Point(7, 28);
            this.downloadOldData_checkEdit.Name = ResourceStrings.GetString(52348);
            this.downloadOldData_checkEdit.Properties.Caption = ResourceStrings.GetString(52293);
            this.downloadOldData_checkEdit.Size = new System.Drawing.Size(61, 20);
            this.downloadOldData_checkEdit.StyleController = this.period_layoutControl;
            this.downloadOldData_checkEdit.TabIndex = 15;
            this.downloadOldData_checkEdit.EditValueChanged += new System.EventHandler(this.ChangeEnablesControls);
            // 
            // period_layoutControlGroup
            // 
            this.period_layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.period_layoutControlGroup.GroupBordersVisible = false;
            this.period_layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lightViewGroup_layoutControlGroup});
            this.period_layoutControlGroup.Name = ResourceStrings.GetString(52317);
            this.period_layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.period_layoutControlGroup.Size = new System.Drawing.Size(895, 151);
            this.period_layoutControlGroup.Text = ResourceStrings.GetString(51296);
            this.period_layoutControlGroup.TextVisible = false;
            // 
            // lightViewGroup_layoutControlGroup
            // 
            this.lightViewGroup_layoutControlGroup.CustomizationFormText = ResourceStrings.GetString(52304);
            this.lightViewGroup_layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.group_layoutControlGroup,
            this.downloadOldData_checkEdit_layoutControlItem});
            this.lightViewGroup_layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.lightViewGroup_layoutControlGroup.Name = ResourceStrings.GetString(53139);
            this.lightViewGroup_layoutControlGroup.OptionsTableLayoutItem.ColumnSpan = 2;
            this.lightViewGroup_layoutControlGroup.OptionsTableLayoutItem.RowIndex = 6;
            this.lightViewGroup_layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lightViewGroup_layoutControlGroup.Size = new System.Drawing.Size(895, 151);
            this.lightViewGroup_layoutControlGroup.Text = ResourceStrings.GetString(52304);
            // 
            // group_layoutControlGroup
            // 
            this.group_layoutControlGroup.CustomizationFormText = ResourceStrings.GetString(52851);
            this.group_layoutControlGroup.GroupBordersVisible = false;
            this.group_layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.selectData_TableLayoutGroup,
            this.byDays_radioBtn_layoutControlItem,
            this.byWeekDays_radioBtn_layoutControlItem,
            this.byMonthDays_radioBtn_layoutControlItem,
            this.time_simpleLabelItem});
            this.group_layoutControlGroup.Location = new System.Drawing.Point(0, 24);
            this.group_layoutControlGroup.Name = ResourceStrings.GetString(52851);
            this.group_layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.group_layoutControlGroup.Size = new System.Drawing.Size(885, 96);
            this.group_layoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.group_layoutControlGroup.Text = ResourceStrings.GetString(51296);
            this.group_layoutControlGroup.TextVisible = false;
            // 
            // selectData_TableLayoutGroup
            // 
            this.selectData_TableLayoutGroup.CustomizationFormText = ResourceStrings.GetString(52779);
            this.selectData_TableLayoutGroup.GroupBordersVisible = false;
            this.selectData_TableLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.periodicty_spinEdit_layoutControlItem,
            this.weekDays_layoutControlGroup,
            this.monthNumbers_popupContainerEdit_layoutControlItem,
            this.time_timeSpanEdit_layoutControlItem});
            this.selectData_TableLayoutGroup.Location = new System.Drawing.Point(133, 0);
            this.selectData_TableLayoutGroup.Name = ResourceStrings.GetString(52779);
            this.selectData_TableLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.selectData_TableLayoutGroup.Size = new System.Drawing.Size(752, 96);
            this.selectData_TableLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.selectData_TableLayoutGroup.Text = ResourceStrings.GetString(51296);
            this.selectData_TableLayoutGroup.TextVisible = false;
            // 
            // periodicty_spinEdit_layoutControlItem
            // 
            this.periodicty_spinEdit_layoutControlItem.Control = this.periodicity_spinEdit;
            this.periodicty_spinEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52564);
            this.periodicty_spinEdit_layoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.periodicty_spinEdit_layoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.periodicty_spinEdit_layoutControlItem.MinSize = new System.Drawing.Size(54, 24);
            this.periodicty_spinEdit_layoutControlItem.Name = ResourceStrings.GetString(52564);
            this.periodicty_spinEdit_layoutControlItem.Size = new System.Drawing.Size(752, 24);
            this.periodicty_spinEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.periodicty_spinEdit_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.periodicty_spinEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.periodicty_spinEdit_layoutControlItem.TextVisible = false;
            // 
            // weekDays_layoutControlGroup
            // 
            this.weekDays_layoutControlGroup.CustomizationFormText = ResourceStrings.GetString(52535);
            this.weekDays_layoutControlGroup.GroupBordersVisible = false;
            this.weekDays_layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.weekDays_panelControl_layoutControlItem});
            this.weekDays_layoutControlGroup.Location = new System.Drawing.Point(0, 48);
            this.weekDays_layoutControlGroup.Name = ResourceStrings.GetString(52535);
            this.weekDays_layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.weekDays_layoutControlGroup.Size = new System.Drawing.Size(752, 24);
            this.weekDays_layoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.weekDays_layoutControlGroup.Text = ResourceStrings.GetString(51296);
            this.weekDays_layoutControlGroup.TextVisible = false;
            // 
            // weekDays_panelControl_layoutControlItem
            // 
            this.weekDays_panelControl_layoutControlItem.Control = this.weekDays_panelControl;
            this.weekDays_panelControl_layoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.weekDays_panelControl_layoutControlItem.Name = ResourceStrings.GetString(52499);
            this.weekDays_panelControl_layoutControlItem.Size = new System.Drawing.Size(752, 24);
            this.weekDays_panelControl_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.weekDays_panelControl_layoutControlItem.TextVisible = false;
            // 
            // monthNumbers_popupContainerEdit_layoutControlItem
            // 
            this.monthNumbers_popupContainerEdit_layoutControlItem.Control = this.monthNumbers_popupContainerEdit;
            this.monthNumbers_popupContainerEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52704);
            this.monthNumbers_popupContainerEdit_layoutControlItem.Location = new System.Drawing.Point(0, 72);
            this.monthNumbers_popupContainerEdit_layoutControlItem.Name = ResourceStrings.GetString(52704);
            this.monthNumbers_popupContainerEdit_layoutControlItem.OptionsTableLayoutItem.RowIndex = 7;
            this.monthNumbers_popupContainerEdit_layoutControlItem.Size = new System.Drawing.Size(752, 24);
            this.monthNumbers_popupContainerEdit_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.monthNumbers_popupContainerEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.monthNumbers_popupContainerEdit_layoutControlItem.TextVisible = false;
            // 
            // time_timeSpanEdit_layoutControlItem
            // 
            this.time_timeSpanEdit_layoutControlItem.Control = this.time_timeSpanEdit;
            this.time_timeSpanEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52900);
            this.time_timeSpanEdit_layoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.time_timeSpanEdit_layoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.time_timeSpanEdit_layoutControlItem.MinSize = new System.Drawing.Size(115, 24);
            this.time_timeSpanEdit_layoutControlItem.Name = ResourceStrings.GetString(52900);
            this.time_timeSpanEdit_layoutControlItem.Size = new System.Drawing.Size(752, 24);
            this.time_timeSpanEdit_layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.time_timeSpanEdit_layoutControlItem.Text = ResourceStrings.GetString(51781);
            this.time_timeSpanEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.time_timeSpanEdit_layoutControlItem.TextVisible = false;
            // 
            // byDays_radioBtn_layoutControlItem
            // 
            this.byDays_radioBtn_layoutControlItem.Control = this.byDays_radioBtn;
            this.byDays_radioBtn_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52864);
            this.byDays_radioBtn_layoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.byDays_radioBtn_layoutControlItem.Name = ResourceStrings.GetString(52864);
            this.byDays_radioBtn_layoutControlItem.Size = new System.Drawing.Size(133, 24);
            this.byDays_radioBtn_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.byDays_radioBtn_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.byDays_radioBtn_layoutControlItem.TextVisible = false;
            // 
            // byWeekDays_radioBtn_layoutControlItem
            // 
            this.byWeekDays_radioBtn_layoutControlItem.Control = this.byWeekDays_radioBtn;
            this.byWeekDays_radioBtn_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(49510);
            this.byWeekDays_radioBtn_layoutControlItem.Location = new System.Drawing.Point(0, 48);
            this.byWeekDays_radioBtn_layoutControlItem.Name = ResourceStrings.GetString(49510);
            this.byWeekDays_radioBtn_layoutControlItem.Size = new System.Drawing.Size(133, 24);
            this.byWeekDays_radioBtn_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.byWeekDays_radioBtn_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.byWeekDays_radioBtn_layoutControlItem.TextVisible = false;
            // 
            // byMonthDays_radioBtn_layoutControlItem
            // 
            this.byMonthDays_radioBtn_layoutControlItem.Control = this.byMonthDays_radioBtn;
            this.byMonthDays_radioBtn_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(52120);
            this.byMonthDays_radioBtn_layoutControlItem.Location = new System.Drawing.Point(0, 72);
            this.byMonthDays_radioBtn_layoutControlItem.Name = ResourceStrings.GetString(52120);
            this.byMonthDays_radioBtn_layoutControlItem.Size = new System.Drawing.Size(133, 24);
            this.byMonthDays_radioBtn_layoutControlItem.Text = ResourceStrings.GetString(51296);
            this.byMonthDays_radioBtn_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.byMonthDays_radioBtn_layoutControlItem.TextVisible = false;
            // 
            // time_simpleLabelItem
            // 
            this.time_simpleLabelItem.AllowHotTrack = false;
            this.time_simpleLabelItem.Location = new System.Drawing.Point(0, 0);
            this.time_simpleLabelItem.Name = ResourceStrings.GetString(51836);
            this.time_simpleLabelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 5);
            this.time_simpleLabelItem.Size = new System.Drawing.Size(133, 24);
            this.time_simpleLabelItem.Text = ResourceStrings.GetString(51781);
            this.time_simpleLabelItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // downloadOldData_checkEdit_layoutControlItem
            // 
            this.downloadOldData_checkEdit_layoutControlItem.Control = this.downloadOldData_checkEdit;
            this.downloadOldData_checkEdit_layoutControlItem.CustomizationFormText = ResourceStrings.GetString(51804);
            this.downloadOldData_checkEdit_layoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.downloadOldData_checkEdit_layoutControlItem.Name = ResourceStrings.GetString(51804);
            this.downloadOldData_checkEdit_layoutControlItem.Size = new System.Drawing.Size(885, 24);
            this.downloadOldData_checkEdit_layoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.downloadOldData_checkEdit_layoutControlItem.TextVisible = false;
            // 
            // LoadingSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.monthDaysPopup_popupContainerControl);
            this.Controls.Add(this.period_layoutControl);
            this.Controls.Add(this.mainLayoutControl);
            this.Name = ResourceStrings.GetString(51773);
            this.Size = new System.Drawing.Size(895, 658);
            this.Text = ResourceStrings.GetString(49499);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.LoadingSettingsForm_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.LoadingSettingsForm_GetControlSettings);
            this.VisibleChanged += new System.EventHandler(this.LoadingSettingsForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.onlyNewDatetimes_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attempts_spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attemptInterval_spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromProfile_spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ageOfOldData_spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLength_lookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disallowDownloadOldData_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disallowDownloadOldData_checkEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromProfile_simpleLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attemptInterval_simpleLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attempts_simpleLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyNewDatetimes_checkEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLength_simpleLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.main_emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLength_lookUpEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ageOfOldData_spinEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromProfile_spinEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attemptInterval_spinEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attempts_spinEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.period_layoutControl)).EndInit();
            this.period_layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weekDays_panelControl)).EndInit();
            this.weekDays_panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sunday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.friday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wednesday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monday_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byDays_radioBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodicity_spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byMonthDays_radioBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byWeekDays_radioBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumbers_popupContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthDaysPopup_popupContainerControl)).EndInit();
            this.monthDaysPopup_popupContainerControl.ResumeLayout(false);
            this.monthDaysPopup_popupContainerControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthDays_checkedListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.time_timeSpanEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadOldData_checkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.period_layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightViewGroup_layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectData_TableLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodicty_spinEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDays_layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDays_panelControl_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumbers_popupContainerEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.time_timeSpanEdit_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byDays_radioBtn_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byWeekDays_radioBtn_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byMonthDays_radioBtn_layoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.time_simpleLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadOldData_checkEdit_layoutControlItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;

        private DevExpress.XtraEditors.CheckEdit onlyNewDatetimes_checkEdit;
        /// <summary>
        /// Designer range 1 to 99999, with the maximum lowered to 8 in the constructor.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit attempts_spinEdit;
        private DevExpress.XtraEditors.SpinEdit attemptInterval_spinEdit;
        private DevExpress.XtraEditors.SpinEdit fromProfile_spinEdit;
        private DevExpress.XtraEditors.SpinEdit ageOfOldData_spinEdit;
        /// <summary>
        /// Hidden by the designer, and its DataSource comes from str_PeriodLengthItems.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit periodLength_lookUpEdit;
        /// <summary>
        /// Source of DisallowDownloadOldData and of the binding that drives ageOfOldData_spinEdit.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit disallowDownloadOldData_checkEdit;

        private DevExpress.XtraLayout.LayoutControlItem disallowDownloadOldData_checkEdit_layoutControlItem;
        private DevExpress.XtraLayout.SimpleLabelItem fromProfile_simpleLabelItem;
        private DevExpress.XtraLayout.SimpleLabelItem attemptInterval_simpleLabelItem;
        private DevExpress.XtraLayout.SimpleLabelItem attempts_simpleLabelItem;
        private DevExpress.XtraLayout.LayoutControlItem onlyNewDatetimes_checkEdit_layoutControlItem;
        private DevExpress.XtraLayout.SimpleLabelItem periodLength_simpleLabelItem;
        private DevExpress.XtraLayout.EmptySpaceItem main_emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem periodLength_lookUpEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem ageOfOldData_spinEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem fromProfile_spinEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem attemptInterval_spinEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem attempts_spinEdit_layoutControlItem;

        private DevExpress.XtraLayout.LayoutControl period_layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup period_layoutControlGroup;

        /// <summary>
        /// Holds the seven day boxes docked Left. The constructor sets their left-to-right order
        /// from the current culture.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl weekDays_panelControl;
        private DevExpress.XtraEditors.CheckEdit sunday_checkEdit;
        private DevExpress.XtraEditors.CheckEdit monday_checkEdit;
        private DevExpress.XtraEditors.CheckEdit tuesday_checkEdit;
        private DevExpress.XtraEditors.CheckEdit wednesday_checkEdit;
        private DevExpress.XtraEditors.CheckEdit thursday_checkEdit;
        private DevExpress.XtraEditors.CheckEdit friday_checkEdit;
        private DevExpress.XtraEditors.CheckEdit saturday_checkEdit;

        private DevExpress.XtraEditors.CheckEdit byDays_radioBtn;
        /// <summary>
        /// Daily repeat count, from 1 to 14 and defaulting to 1.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit periodicity_spinEdit;
        private DevExpress.XtraEditors.CheckEdit byMonthDays_radioBtn;
        private DevExpress.XtraEditors.CheckEdit byWeekDays_radioBtn;
        /// <summary>
        /// EditValue holds the uint[] of checked month-day values. CustomDisplayText formats it
        /// through ConvertUnit.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerEdit monthNumbers_popupContainerEdit;
        private DevExpress.XtraEditors.PopupContainerControl monthDaysPopup_popupContainerControl;
        private DevExpress.XtraEditors.SimpleButton unselectAllCheckBox_simpleButton;
        /// <summary>
        /// Item values are uint. Values 1 to 31 are month days and values of 32 or more stand for
        /// the last day.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl monthDays_checkedListBoxControl;
        /// <summary>
        /// Days and seconds cannot be edited. The value is copied into Time for every period
        /// subtype.
        /// </summary>
        private DevExpress.XtraEditors.TimeSpanEdit time_timeSpanEdit;
        /// <summary>
        /// When unchecked, GetSettingsFromForm returns null and group_layoutControlGroup is
        /// disabled.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit downloadOldData_checkEdit;

        private DevExpress.XtraLayout.LayoutControlGroup lightViewGroup_layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup group_layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup selectData_TableLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem periodicty_spinEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup weekDays_layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem weekDays_panelControl_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem monthNumbers_popupContainerEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem time_timeSpanEdit_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem byDays_radioBtn_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem byWeekDays_radioBtn_layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem byMonthDays_radioBtn_layoutControlItem;
        private DevExpress.XtraLayout.SimpleLabelItem time_simpleLabelItem;
        private DevExpress.XtraLayout.LayoutControlItem downloadOldData_checkEdit_layoutControlItem;
    }
}
