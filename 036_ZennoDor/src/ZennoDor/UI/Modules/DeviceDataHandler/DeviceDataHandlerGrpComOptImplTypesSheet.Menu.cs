using DevExpress.XtraBars;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    // The editor menu's "copy" item, which the designer wires (shown for an inherited, read-only value; as the geofence
    // control sheet's "set" item): the inherited value becomes the implement's own.
    public partial class DeviceDataHandlerGrpComOptImplTypesSheet
    {
        private void DeviceDataHandlerGrpComOptImplTypesSheetCopy(object sender, ItemClickEventArgs e)
        {
            _lastMenuEdit = _ctrlClickProcessingMenuItem;
            _ctrlClickProcessingMenuItem.Properties.ReadOnly = false;
            HasGfNameChanged = false;
            RegistryValuesOnSelectedChanged(null);
        }
    }
}
