/*
 * Displays the point list of a geofence settings object in a two-column latitude and longitude
 * grid. When the host raises GetControlSettings with a GFIndSettings object, the grid is bound to
 * the points of its first geo object. Any other settings type leaves the grid as it was.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerElmGFComSheet : ModuleControl
    {
        // the bar manager the designer initializes (its InitializeComponent uses it, makes it not)
        private DevExpress.XtraBars.BarManager barManager1 = new DevExpress.XtraBars.BarManager();

        public DeviceDataHandlerElmGFComSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerElmGFComSheet_Load(object sender, System.EventArgs e)
        {
        }

        private void DeviceDataHandlerElmGFComSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
        }

        private void DeviceDataHandlerElmGFComSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GFIndSettings gfindsettings = e.SettingsObject as GFIndSettings;

            if (gfindsettings != null)
            {
                // With no geo objects the previous data source stays bound, and only the first
                // object's points are ever shown.
                if (gfindsettings.GeoFence.GeoObjects.Count > 0)
                    gridControl.DataSource = gfindsettings.GeoFence.GeoObjects[0].Points;
            }
        }
    }
}
