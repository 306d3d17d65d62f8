/*
 * Holds a fixed palette of twelve colors and a factory that returns a new TripSharer after
 * ResetSharerDefaults has run on it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One array is shared by every instance of the control.
        /// </summary>
        private static readonly Color[] GroupColors = new Color[12]
        {
            Color.Red, Color.Yellow, Color.Lime, Color.Aqua, Color.Maroon,
            Color.Orange, Color.Green, Color.Blue, Color.Magenta, Color.Purple,
            Color.Teal, Color.Gray
        };

        private ZennoDor.Modules.TripsSelector.TripSharer CreateTripSharer()
        {
            ZennoDor.Modules.TripsSelector.TripSharer vbbnl = new ZennoDor.Modules.TripsSelector.TripSharer();
            // Defaults are applied before returning, so callers of this factory get a configured
            // sharer.
            ResetSharerDefaults(vbbnl);
            return vbbnl;
        }
    }
}
