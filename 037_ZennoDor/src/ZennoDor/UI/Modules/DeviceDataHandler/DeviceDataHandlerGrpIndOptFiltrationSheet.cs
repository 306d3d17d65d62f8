/*
 * Copies three time-filtration checkboxes between this sheet and a FltrCorrSettings object. The
 * SetControlSettings handler writes the controls' checked states into the settings, creating the
 * time sub-object if needed, while the GetControlSettings handler loads them back into the
 * controls. Four CheckedChanged handlers enable or disable the editors that belong to each
 * checkbox.
 */
using GarraTix.UI;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ModuleControl = GarraTix.ModuleControl;
using ZennoDor.Modules.DeviceDataHandler;
using System;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Фильтрация показаний для ячейки обработки канала данных устройства
    /// </summary>
    public partial class DeviceDataHandlerGrpIndOptFiltrationSheet : ModuleControl
    {
        public DeviceDataHandlerGrpIndOptFiltrationSheet()
        {
            // This also subscribes the settings and CheckedChanged handlers, so none of them fire
            // before construction finishes.
            InitializeComponent();
        }

        /// <summary>
        /// Включает или отключает элементы настройки СКО в зависимости от флажка
        /// </summary>
        private void FilterSettingsEditProperChange(object sender, EventArgs e)
        {
            // One flag drives the measurement-count and SD editors and both their labels, which
            // all start disabled, so they stay off until this box is checked.
            bool v = sdFiltrationEnabled.Checked;

            ValuesCountEditLabel.Enabled = v;
            ValuesCountEdit.Enabled = v;
            SDValueEditLabel.Enabled = v;
            SDValueEdit.Enabled = v;
        }

        private void sdFiltOutlyCheckChanged(object sender, EventArgs e)
        {
            SDValueMaxValueEdit.Enabled = sdFiltOutlyEnabled.Checked;
        }

        private void WhenDeviationEstimatedCheckChanged(object sender, EventArgs e)
        {
            WhenDeviationEstimated.Enabled = WhenDeviationEstimatedCheckEdit.Checked;
        }

        private void ErrorNotIncreaseCheckChanged(object sender, EventArgs e)
        {
            ErrorNotIncrease.Enabled = ErrorNotIncreaseCheckEdit.Checked;
        }

        /// <summary>
        /// Активирует текущие настройки конкретной вкладки
        /// </summary>
        private void FiltrationSheetControlSettings(object sender,
        ControlSettingsEventArgs e)
        {
            // Any other settings object type leaves the settings untouched without error.
            if ((e.SettingsObject is FltrCorrSettings v))
            {
                TimeFiltrationSettings w = v.timeFiltrationSettings;

                // Creating the missing sub-object lets the three assignments below always succeed.
                if (w == null)
                    v.timeFiltrationSettings = new TimeFiltrationSettings();

                v.timeFiltrationSettings.timeFiltrationByFCT = timeFiltrationEnabled.Checked;

                v.timeFiltrationSettings.skipTimeUntilCD = skipTimeUntilCD.Checked;
                v.timeFiltrationSettings.experimentalFiltration = experimentalFiltration.Checked;
            }
        }

        /// <summary>
        /// Загружает настройки в элементы конкретной вкладки
        /// </summary>
        private void FiltrationSheetGetControlSettings(object sender,
        ControlSettingsEventArgs e)
        {
            if ((e.SettingsObject is FltrCorrSettings v))
            {
                TimeFiltrationSettings w = v.timeFiltrationSettings;

                // Without a time sub-object the checkboxes keep whatever state they already had
                // instead of being cleared.
                if (w == null)
                    return;

                timeFiltrationEnabled.Checked = v.timeFiltrationSettings.timeFiltrationByFCT;

                skipTimeUntilCD.Checked = v.timeFiltrationSettings.skipTimeUntilCD;
                experimentalFiltration.Checked = v.timeFiltrationSettings.experimentalFiltration;
            }
        }
    }
}
