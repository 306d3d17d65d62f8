namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	// The editor menu's "add" and "clear" items, which InitializeComponent wires (written from the menu's states in
	// Edit_ButtonPressed and from RemoveBarButtonItem_ItemClick; 035's copy of the sheet does the same).
	public partial class DeviceDataHandlerGrpComOptGFPropsSheet
	{
		// the geofence types as 036's DeviceDataHandler hands them in (it names them gfTypeDescriptions)
		internal global::ZennoDor.Modules.DeviceDataHandler.GFTypeDescription[] gfTypeDescriptions
		{
			get => this.GfTypeDescriptions;
			set => this.GfTypeDescriptions = value;
		}

		// Add: the edited value goes back to the one inherited from the group.
		private void AddBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.selectedEdit = this.activeEdit;
			this.isModified = false;
			this.SaveProperties(this.activeEdit);
		}

		// Clear: the inherited (read-only) value becomes the element's own value.
		private void ClearBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.selectedEdit = this.activeEdit;
			this.activeEdit.Properties.ReadOnly = false;
			this.isModified = false;
			this.SaveProperties((DevExpress.XtraEditors.BaseEdit)null);
		}
	}
}
