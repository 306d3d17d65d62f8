/*
 * Adds an autosave checkbox tied to a shared option: on load it shows the stored flag, each toggle
 * writes it back, and after the base save it also saves the scheme in auto mode when checked.
 */
using System;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class SavableGroupEditingPropertiesForm : GroupEditingPropertiesForm
    {
				[Obsolete("Use constructor with parameters")]
        public SavableGroupEditingPropertiesForm()
        {
            InitializeComponent();
        }

        internal SavableGroupEditingPropertiesForm(GarraTix.IZennoDor shell, GarraTix.ElementType elementType, Guid groupGuid, GarraTix.RegistryProperty property, string componentName = null)
            : base(shell, elementType, groupGuid, property, componentName)
        {
            InitializeComponent();
        }

        private void SavableGroupEditingPropertiesForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer default of checked; setting Checked here also raises
            // CheckedChanged, which writes the same value back.
            autosaveCheckbox.Checked = AppBootstrap.SchemeRecovery.OptionsFormStore.autosaving;
        }

        private void autosaveCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            AppBootstrap.SchemeRecovery.OptionsFormStore.autosaving = autosaveCheckbox.Checked;        
        }

        protected override void Save()
        {
            base.Save();

            // Runs only after base.Save returns.
            if (autosaveCheckbox.Checked)
                AppBootstrap.SaveScheme(AppBootstrap.Settings, GarraTix.SchemeSaveMode.Auto);
        }
    }
}
