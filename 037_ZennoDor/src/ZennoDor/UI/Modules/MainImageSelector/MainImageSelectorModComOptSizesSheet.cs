/*
 * Hosts three icon-size lookups bound to settings, whose option lists are filled when the control
 * loads.
 */
namespace ZennoDor.UI.Modules.MainImageSelector
{
    public partial class MainImageSelectorModComOptSizesSheet : GarraTix.UI.ModuleControl
    {
        public MainImageSelectorModComOptSizesSheet()
        {
            InitializeComponent();
        }
    }
}
