using System;
using System.Linq;
using GarraTix;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI
{
    // The handlers the form's designer names, joined to the methods that hold them under other names, and the
    // designer's expression label
    public partial class ConstructorForm
    {
        private LabelControl expressionLabel;

        private void OnCellValueChangedAsync(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) => gridView1_CellValueChanged(sender, e);

        private void OnInstalledModulesKeyDown(object sender, KeyEventArgs e) => gridView_Events_KeyDown(sender, e);

        private void OnButtonEditorClick(object sender, ButtonPressedEventArgs e) => OnModuleButtonClick(sender, e);

        private void ButtonEditor_ButtonPressed(object sender, ButtonPressedEventArgs e) => OnModuleButtonClick(sender, e);

        private void OnModuleLookUpValueChanged(object sender, EventArgs e) => ModuleLookUp_EditValueChanged(sender, e);

        private void currentRow_EditValueChanging(object sender, EventArgs e) => ModuleLookUp_EditValueChanged(sender, e);

        private void OnLinkBrowseButtonPressed(object sender, ButtonPressedEventArgs e) => OnModuleButtonPressed(sender, e);

        /// <summary>
        /// A link chosen in the properties' list: the links, the main window and the modules' link settings follow, as
        /// after the installation wizard's links
        /// </summary>
        private void OnLinkCellValueChangedAsync(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            UpdateModuleLinks();
            RebuildPropertyLinks(true);
            AppBootstrap.RefreshMainFormState();
            ApplyModuleSettings(globalSettings.installedModules.Cast<Classes.InstalledModule>(), SettingsType.Type_Link);
        }

        /// <summary>
        /// Leaving the window ends the edits open in its lists, so that they are not lost
        /// </summary>
        private void HandleFormDeactivate(object sender, EventArgs e)
        {
            modulesGridView.PostEditor();
            modulesGridView2.PostEditor();
            propertiesView.PostEditor();
        }

        // the modules' list is drawn and filtered as the grid does by default
        private void OnModulesCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) { }

        private void OnModulesCustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e) { }

        /// <summary>
        /// A panel's shortcut or full-screen flag edited in the panels' list goes to the panel's view, and the scheme's
        /// module settings are saved as when its caption is edited
        /// </summary>
        private void OnPanelCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (modulesGridView2.GetRow(e.RowHandle) is not ModulePanelProps props || props.multiCaption is not ModuleCaption caption)
                return;
            caption.ModuleView.ShowHideShortcutKeys = props.showHideShortcut;
            caption.ModuleView.ShowInFullScreen = props.showInFullScreen;
            AppBootstrap.RefreshMainFormState();
            ApplyModuleSettings(globalSettings.installedModules.Cast<Classes.InstalledModule>(), SettingsType.ProjectProperties);
        }
    }
}
