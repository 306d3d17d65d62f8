/*
 * Supports the taring form's chart: it shows or hides the raw and filtered series with the
 * filtered series' Y axis, clears selection on selectable constant lines, tests modifier keys and
 * button inputs, and disposes the form's components.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Client;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Components;
using BINParser;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        private void ApplySeriesVisibility(bool visible)
        {
            // The axis takes a three-state DefaultBoolean, so the bool is mapped explicitly.
            DefaultBoolean axisVisibility = visible ? DefaultBoolean.True : DefaultBoolean.False;
            rawSeries.Visible = visible;
            ((LineSeriesView)filteredSeries.View).AxisY.Visibility = axisVisibility;
            filteredSeries.Visible = visible;
        }

        /// <summary>
        /// Sets Selected to false on the constant line of every selectable chart item and leaves
        /// non-selectable items unchanged.
        /// </summary>
        private void SelectMatchingLines()
            { foreach(var l in ChartItems.Where(item => item.Selectable).Select(item => item.ConstantLine)) { l.Selected = false; } }

        /// <summary>
        /// Exact match: with Control+Shift held, IsModifierKeyDown(Keys.Control) returns false.
        /// </summary>
        private static bool IsModifierKeyDown(Keys keys) => ModifierKeys == keys;

        /// <summary>
        /// Both bounds are inclusive and follow the enum's declared order.
        /// </summary>
        private static bool IsWithinDeviceRange(DeviceInput input) => input >= DeviceInput.BTT_1 && input <= DeviceInput.BTT_8;

        protected override void Dispose(bool disposing)
        { if(disposing && (components is object))
            components.Dispose(); base.Dispose(disposing); }
    }
}
