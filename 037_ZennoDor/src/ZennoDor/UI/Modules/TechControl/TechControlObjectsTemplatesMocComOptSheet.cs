/*
 * Edits, through a grid, the inspected objects kept in module settings. The settings-load handler
 * copies ModComSettings.InspectedObjects into a binding list. The Load handler binds that list to
 * the grid and sorts it by the number column. The settings-save handler writes the list back as a
 * new array. Both handlers ignore settings of any other type.
 */
using System.ComponentModel;
using System.Linq;

namespace ZennoDor.UI.Modules.TechControl
{
    using System;
    using GarraTix;
    using GarraTix.UI;
    using ZennoDor.Modules.TechControl;
    using DevExpress.XtraEditors.Controls;

    public partial class TechControlObjectsTemplatesMocComOptSheet : ModuleControl
    {
        /// <summary>
        /// Both settings handlers and the grid share this list, so rows added or edited in the grid
        /// are what gets saved.
        /// </summary>
        private readonly BindingList<InspectedObjectData> _bindingSource = new BindingList<InspectedObjectData>();
        public TechControlObjectsTemplatesMocComOptSheet()
        {
            InitializeComponent();
        }
        private void Module_LoadFromModuleSettings(object sender, ControlSettingsEventArgs e)
        {
            var settingsObject = e.SettingsObject as ModComSettings;

            if(settingsObject == null)
                return;

            if(settingsObject.InspectedObjects == null)
                return;

            foreach(var inspectedObject in settingsObject.InspectedObjects)
            {
                _bindingSource.Add(inspectedObject);
            }
        }
        private void Module_SaveToModuleSettings(object sender, ControlSettingsEventArgs e)
        {
            var settingsObject = e.SettingsObject as ModComSettings;

            if(settingsObject == null)
                return;

            settingsObject.InspectedObjects = _bindingSource.ToArray();
        }
        private void OnLoad(object sender, EventArgs e)
        {
            m_GridControl.DataSource = _bindingSource;

            m_NumberColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private void m_NumberEditor_CustomDrawButton(object sender, CustomDrawButtonEventArgs e)
        {
            // This reads the focused row rather than the row being drawn, so the button's
            // visibility follows focus. int.MinValue is the grid's invalid row handle, and the
            // new-item row gets no button either.
            var rowHandle = m_GridView.FocusedRowHandle;

            if(rowHandle == int.MinValue || rowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle)
                e.Info.Button.Visible = false;
        }
    }
}
