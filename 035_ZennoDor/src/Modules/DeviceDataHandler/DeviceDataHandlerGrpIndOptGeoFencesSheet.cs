/*
 * A module sheet whose only work is laying out two spin editors bound through bs to
 * geo_fence_min_rdus and geo_fence_rdus_inc_by_speed.
 */
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace ZennoDor.Modules.DeviceDataHandler {
    public partial class DeviceDataHandlerGrpIndOptGeoFencesSheet : GarraTix.ModuleControl {
        public DeviceDataHandlerGrpIndOptGeoFencesSheet() {
            InitializeComponent();
        }
    }
}
