/*
 * Module sheet whose constructor builds one data-bound OrderBy check box.
 */
using System.Windows.Forms;

using GarraTix;

namespace AutoGRAPHVehicleCard
{
    public partial class VehicleCardModComOptSheet : ModuleControl {
        public VehicleCardModComOptSheet() {
            InitializeComponent();
        }
    }
}
