/*
 * Edits two registry properties of one device or group: an aging time from the spin editor (whole
 * numbers up to 86400 in steps of 5, or empty) and a weekday bitmask from seven check boxes. The
 * GetControlSettings handler stores the shell, element and guid, reads both properties into the
 * editors, and remembers the loaded values. The SetControlSettings handler then writes back only
 * the values that differ from those. The combo buttons on both editors open one popup menu. Its
 * three items write the property of the editor last pressed, either with the inherited flag or as
 * null, and they rely on the shell having been set by GetControlSettings first.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DryIoc;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// This panel forces the FixingSheet option on the group of devices
    /// user can choose the aging time and a list of WeekDay when force fixingSheet writing
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptGFFixingSheet : ModuleControl
    {
        #region Fields
        /// <summary>
        /// These three fields are set in GetControlSettings and name the target of every registry
        /// read and write.
        /// </summary>
        private IZennoDor _shell;
        private ElementType _element;
        private Guid _deviceOrGroupGuid;
        /// <summary>
        /// The array is kept in Sunday-to-Saturday order even after the on-screen reordering, so
        /// index i always maps to bit 1 &lt;&lt; i of the FDayOfWeek mask (Monday is index 1, bit
        /// value 2).
        /// </summary>
        private CheckEdit[] _daysOfTheWeek;

        /// <summary>
        /// These hold the values as last loaded; SavingControlSettings compares against them to
        /// skip writes that change nothing.
        /// </summary>
        FDayOfWeek _fDayOfWeek;
        int? _ageTime;
        DayOfWeek _firstDayOfWeek;

        /// <summary>
        /// This is true when the node has a parent; every popup menu item stays disabled without
        /// one.
        /// </summary>
        bool _isThereAParent = false;
        /// <summary>
        /// It is false until both properties are loaded, and it is false again while
        /// SettingProperties runs, so a SetControlSettings event raised meanwhile returns early.
        /// </summary>
        bool _canSetValueInProperties = false;
        /// <summary>
        /// This is the editor whose button opened the popup; the menu handlers choose the
        /// aging-time or weekday property by whether it is a SpinEdit.
        /// </summary>
        BaseEdit _currentEdit;
        #endregion

        #region Constructor

        public DeviceDataHandlerGrpComOptGFFixingSheet()
            : base()
        {
            InitializeComponent();

            // Determine the first day of the week
            CultureInfo cultureInfo = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale.getCultureInfoByTwoLetter();
            // With no culture, the code falls back to Sunday, which matches the designer layout.
            if (cultureInfo != null)
                _firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            else
                _firstDayOfWeek = DayOfWeek.Sunday;

            // Re order the controls giving automatically the first week day
            _daysOfTheWeek = new CheckEdit[] { groupDeviceFixingSheetForcedFill_cbSunday, groupDeviceFixingSheetForcedFill_cbMonday, groupDeviceFixingSheetForcedFill_cbTuesday, groupDeviceFixingSheetForcedFill_cbWednesday, groupDeviceFixingSheetForcedFill_cbThursday, groupDeviceFixingSheetForcedFill_cbFriday, groupDeviceFixingSheetForcedFill_cbSaturday };

            // Sunday is DayOfWeek 0, the default, so the designer order already fits and no
            // rotation is needed.
            if (_firstDayOfWeek != default)
            {
                // Every original slot is copied before any control moves, so the rotation reads
                // the designer positions and not ones already overwritten.
                Point[] points = new Point[_daysOfTheWeek.Length];
                int[] tabIndexes = new int[_daysOfTheWeek.Length];
                int i;
                for (i = 0; i < _daysOfTheWeek.Length; i++)
                {
                    CheckEdit control = _daysOfTheWeek[i];
                    tabIndexes[i] = control.TabIndex;
                    points[i] = control.Location;
                }
                for (i = 0; i < _daysOfTheWeek.Length; i++)
                {
                    CheckEdit control = _daysOfTheWeek[i];
                    // With Monday first (1), Sunday at i=0 gets slot (0+7-1)%7=6, the last one,
                    // and Monday at i=1 gets slot 0, the first.
                    int newIndex = (i + _daysOfTheWeek.Length - ((int)_firstDayOfWeek)) % _daysOfTheWeek.Length;
                    control.Location = points[newIndex];
                    control.TabIndex = tabIndexes[newIndex];
                }
            }

            // Connect the editors' buttons to the popup menu
            groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.ButtonPressed += groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_ButtonPressed;
            // Both buttons share one handler, and the sender tells it which editor was pressed.
            groupDeviceFixingSheetForcedFill_btnDaysMenu.ButtonPressed += groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_ButtonPressed;
        }

        #region SetControlSettings
        private void groupDeviceFixingSheetForcedFill_DeviceControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // This ignores save requests that come before GetControlSettings has loaded the
            // editors.
            if (!_canSetValueInProperties) return;
            SavingControlSettings();
        }
        #endregion
        #region GetControlSettings
        private void groupDeviceFixingSheetForcedFill_DeviceControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            _shell = e.ShellProvider;
            _element = e.Element;
            _deviceOrGroupGuid = e.Guid;
            GroupOrElementInfo groupOrElementInfo = _shell.GetElementNodeInfo(_element, _deviceOrGroupGuid);
            _isThereAParent = groupOrElementInfo.Parent != default;
            // The aging time loads first, then the weekday mask; both calls use the string
            // overload, which chooses the property by name.
            LoadingControlSettings(Properties.MSKAgingTime);
            LoadingControlSettings(Properties.GFFixingSheet);

            // Saving is enabled only after both editors hold loaded values.
            _canSetValueInProperties = true;
        }
        #endregion
        #region Methods


        /// <summary>
        /// Sets bit j for each checked box j; for example, Monday and Friday give 2 | 32 = 34, and
        /// no checked boxes give 0.
        /// </summary>
        private FDayOfWeek GetFDayOfWeekFromCheckEditButtons()
        {
            FDayOfWeek fDay = 0;
            int value = 1;

            CheckEdit[] checkboxList = _daysOfTheWeek;

            for (int j = 0; j < checkboxList.Length; j++)
            {
                if (checkboxList[j].Checked)
                {
                    fDay |= (FDayOfWeek)value;
                }
                value <<= 1;
            }
            return fDay;
        }
        /// <summary>
        /// An empty spin value gives null; otherwise the boxed decimal is unboxed and then cast to
        /// int.
        /// </summary>
        private int? GetAgeTimeFromSpinEdit()
        {
            object myValue = groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.EditValue;
            if (myValue == default)
            {
                return default;
            }
            return ((int)(decimal)groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.EditValue);
        }
        #endregion
        #endregion
        #region Methods

        /// <summary>
        /// Both writes are non-inherited because the isInherited parameter defaults to false.
        /// </summary>
        private void SavingControlSettings()
        {
            FDayOfWeek fDayOfWeek = GetFDayOfWeekFromCheckEditButtons();
            if (_fDayOfWeek != fDayOfWeek)
            {
                SettingProperties(Properties.GFFixingSheet, PropType.Bit, fDayOfWeek);
            }

            int? ageTime = GetAgeTimeFromSpinEdit();

            if (_ageTime != ageTime)
            {
                SettingProperties(Properties.MSKAgingTime, PropType.Int, ageTime);
            }
        }
        /// <summary>
        /// Marking the spin editor read-only for an inherited value is the state the menu handler
        /// later reads to choose which items to enable.
        /// </summary>
        private void LoadingControlSettings(int? value, bool inherited = false)
        {
            groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.EditValue = value;
            groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.ReadOnly = inherited;
        }
        /// <summary>
        /// This uses the same bit mapping as GetFDayOfWeekFromCheckEditButtons. An inherited mask
        /// disables the boxes and the toggle button, and the button's Enabled state then serves the
        /// menu handler as the inherited flag for the weekdays.
        /// </summary>
        private void LoadingControlSettings(FDayOfWeek fDayOfWeek, bool inherited = false)
        {
            int value = 1;
            for (int i = 0; i < _daysOfTheWeek.Length; i++)
            {
                _daysOfTheWeek[i].Checked = fDayOfWeek.HasFlag((FDayOfWeek)value);
                _daysOfTheWeek[i].Enabled = !inherited;
                value <<= 1;
            }
            simpleButton1.Enabled = !inherited;

        }

        /// <summary>
        /// Saving is switched off around the registry write, so events it raises cannot trigger a
        /// nested save.
        /// </summary>
        private void SettingProperties(string name, PropType type, object value, bool isInherited = default)
        {
            _canSetValueInProperties = false;
            RegistryProperty property = new RegistryProperty(name)
            {
                type = type,
                value = value,
                inherited = isInherited
            };
            _shell.PropertiesRegistry.SetProps(_element, _deviceOrGroupGuid, property, false, default);
            _canSetValueInProperties = true;
        }

        /// <summary>
        /// Any name other than MSKAgingTime is handled as GFFixingSheet.
        /// </summary>
        private void LoadingControlSettings(string name)
        {
            if (name.Equals(Properties.MSKAgingTime))
            {
                RegistryProperty RProp = new RegistryProperty(Properties.MSKAgingTime);
                _shell.PropertiesRegistry.GetProps(_element, _deviceOrGroupGuid, true, RProp, default);

                // Only an Int-typed, non-null value is used, unboxed as a decimal; anything else
                // loads as empty.
                _ageTime = RProp.type == PropType.Int && RProp.value != default ? (int?)(int)(decimal)RProp.value : default;
                LoadingControlSettings(_ageTime, RProp.inherited);
                return;
            }

            RegistryProperty prop = new RegistryProperty(Properties.GFFixingSheet);
            _shell.PropertiesRegistry.GetProps(_element, _deviceOrGroupGuid, true, prop, default);

            // A missing or non-Bit value falls back to FDayOfWeek.All.
            _fDayOfWeek = prop.type == PropType.Bit && prop.value != default ? (FDayOfWeek)prop.value : FDayOfWeek.All;
            LoadingControlSettings(_fDayOfWeek, prop.inherited);
        }
        /// <summary>
        /// Toggles all seven boxes: if every box is checked, all are cleared; otherwise, for
        /// example with six checked, all are checked.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            CheckEdit sun_cb = groupDeviceFixingSheetForcedFill_cbSunday;
            CheckEdit mo_cb = groupDeviceFixingSheetForcedFill_cbMonday;
            CheckEdit tu_cb = groupDeviceFixingSheetForcedFill_cbTuesday;
            CheckEdit we_cb = groupDeviceFixingSheetForcedFill_cbWednesday;
            CheckEdit th_cb = groupDeviceFixingSheetForcedFill_cbThursday;
            CheckEdit fr_cb = groupDeviceFixingSheetForcedFill_cbFriday;
            CheckEdit sa_cb = groupDeviceFixingSheetForcedFill_cbSaturday;

            bool check = !(mo_cb.Checked &&
                tu_cb.Checked &&
                we_cb.Checked &&
                th_cb.Checked &&
                fr_cb.Checked &&
                sa_cb.Checked &&
                sun_cb.Checked);

            mo_cb.Checked =
                tu_cb.Checked =
                we_cb.Checked =
                th_cb.Checked =
                fr_cb.Checked =
                sa_cb.Checked =
                sun_cb.Checked = check;
        }
        /// <summary>
        /// Each menu handler first saves pending edits, then writes the chosen property again. This
        /// one writes the editor's current value with inherited set to true.
        /// </summary>
        private void SetAllCBTo(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SavingControlSettings();
            if (_currentEdit is SpinEdit)
                SettingProperties(Properties.MSKAgingTime, PropType.Int, value: GetAgeTimeFromSpinEdit(), true);
            else
                SettingProperties(Properties.GFFixingSheet, PropType.Bit, value: GetFDayOfWeekFromCheckEditButtons(), true);
        }
        /// <summary>
        /// This writes the editor's current value with inherited set to false.
        /// </summary>
        private void SetNonAllCBTo(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SavingControlSettings();
            if (_currentEdit is SpinEdit)
                SettingProperties(Properties.MSKAgingTime, PropType.Int, value: GetAgeTimeFromSpinEdit(), false);
            else
                SettingProperties(Properties.GFFixingSheet, PropType.Bit, value: GetFDayOfWeekFromCheckEditButtons(), false);
        }
        /// <summary>
        /// This writes null with inherited set to false for the chosen property.
        /// </summary>
        private void SetAllCBToInherited(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SavingControlSettings();
            if (_currentEdit is SpinEdit)
                SettingProperties(Properties.MSKAgingTime, PropType.Int, null, false);
            else
                SettingProperties(Properties.GFFixingSheet, PropType.Bit, null, false);
        }

        /// <summary>
        /// With a parent, a read-only (inherited) editor enables only the second item and an
        /// editable one enables the first and third; the menu opens at the editor's bottom-right
        /// corner.
        /// </summary>
        private void groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            _currentEdit = (BaseEdit)sender;

            bool readOnly = (sender is SpinEdit) ? groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.ReadOnly : !simpleButton1.Enabled;
            groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters.Enabled = _isThereAParent && !readOnly;
            groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited.Enabled = _isThereAParent && readOnly;
            groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile.Enabled = _isThereAParent && !readOnly;
            bssGeneralOption_mnGroupDeviceFixingSheetForcedFill.ShowPopup(_currentEdit.PointToScreen(new Point(_currentEdit.Width, _currentEdit.Height)));
        }

        #endregion
    }
}
