/*
 * Copies three panel display options between a ModIndSettings object and this page's controls: the
 * GetControlSettings event fills the controls, and SetControlSettings writes them back.
 */
using GarraTix;
using RennoNo.Module.Settings;

namespace RennoNo.Module.Form.Settings
{
    /// <summary>
    /// Настройки вида панели задач
    /// </summary>
    public partial class PanelViewModeForm : ModuleControl
    {
        public PanelViewModeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Установить настройки 
        /// </summary>
        private void ApplySettingsToControls(object sender, ControlSettingsEventArgs e)
        {
            // The as-cast skips any settings object that is not ModIndSettings, leaving the
            // controls unchanged.
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            if (settings != null)
            {
                // The radio group items carry the values 0 and 1, so the enum is stored as int to
                // select the matching item.
                viewModeToggleSwitch.EditValue = (int)settings.PanelViewMode;
                displayCheckEditRole.Checked = settings.DisplayRole;
                displayCheckEditVersion.Checked = settings.DisplayServerVersion;
            }
        }

        /// <summary>
        /// Получить настройки из формы
        /// </summary>
        private void ReadSettingsFromControls(object sender, ControlSettingsEventArgs e)
        { 
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            if (settings != null)
            {
                // The cast unboxes the selected item's int value back into ViewMode, mirroring the
                // conversion when the controls are filled.
                settings.PanelViewMode = (ModIndSettings.ViewMode)viewModeToggleSwitch.EditValue;
                settings.DisplayRole = displayCheckEditRole.Checked;
                settings.DisplayServerVersion = displayCheckEditVersion.Checked;
            }
        }
    }
}
