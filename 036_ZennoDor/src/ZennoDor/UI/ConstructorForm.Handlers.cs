using System;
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
    }
}
