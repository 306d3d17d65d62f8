using DevExpress.XtraBars;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
  // The editor menu's "set" and "restore" items, which the designer wires (written from the menu's states in
  // ButtonEdit_ButtonPressed and from ClearButtonItem_ItemClick; 035's copy of the sheet does the same).
  public partial class DeviceDataHandlerGrpComOptGFControlSheet
  {
    // Set: the inherited (read-only) value becomes the element's own value.
    private void SetButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      this._activeEdit = this._popupEdit;
      this._popupEdit.Properties.ReadOnly = false;
      this._isSetButtonClicked = false;
      this.SaveProperties((DevExpress.XtraEditors.BaseEdit) null);
    }

    // Restore: the element's own value is dropped (the default applies).
    private void InitializeButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      this._activeEdit = this._popupEdit;
      this._popupEdit.EditValue = null;
      this._isSetButtonClicked = false;
      this.SaveProperties((DevExpress.XtraEditors.BaseEdit) null);
    }
  }
}
