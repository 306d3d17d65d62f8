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
            InitializeComponent();
        }

        /// <summary>
        /// Включает или отключает элементы настройки СКО в зависимости от флажка
        /// </summary>
        private void FilterSettingsEditProperChange(object e, EventArgs f)
        {
            bool v = sdFiltrationEnabled.Checked;

            ValuesCountEditLabel.Enabled = v;
            ValuesCountEdit.Enabled = v;
            SDValueEditLabel.Enabled = v;
            SDValueEdit.Enabled = v;
        }

        private void sdFiltOutlyCheckChanged(object e, EventArgs f)
        {
            SDValueMaxValueEdit.Enabled = sdFiltOutlyEnabled.Checked;
        }

        private void WhenDeviationEstimatedCheckChanged(object e, EventArgs f)
        {
            WhenDeviationEstimated.Enabled = WhenDeviationEstimatedCheckEdit.Checked;
        }

        private void ErrorNotIncreaseCheckChanged(object e, EventArgs f)
        {
            ErrorNotIncrease.Enabled = ErrorNotIncreaseCheckEdit.Checked;
        }

        /// <summary>
        /// Активирует текущие настройки конкретной вкладки
        /// </summary>
        private void FiltrationSheetControlSettings(object e,
        ControlSettingsEventArgs f)
        {
            if ((f.SettingsObject is FltrCorrSettings v))
            {
                TimeFiltrationSettings w = v.timeFiltrationSettings;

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
        private void FiltrationSheetGetControlSettings(object e,
        ControlSettingsEventArgs f)
        {
            if ((f.SettingsObject is FltrCorrSettings v))
            {
                TimeFiltrationSettings w = v.timeFiltrationSettings;

                if (w == null)
                    return;

                timeFiltrationEnabled.Checked = v.timeFiltrationSettings.timeFiltrationByFCT;

                skipTimeUntilCD.Checked = v.timeFiltrationSettings.skipTimeUntilCD;
                experimentalFiltration.Checked = v.timeFiltrationSettings.experimentalFiltration;
            }
        }
    }
}
