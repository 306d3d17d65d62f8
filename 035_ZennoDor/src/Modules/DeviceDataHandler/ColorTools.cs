using System.Drawing;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Colour helpers of the handler's forms.
    /// </summary>
    internal static class ColorTools
    {
        /// <summary>The first colour with the given percent of the second mixed in (alpha included).</summary>
        public static Color Mix(Color first, Color second, int percent)
        {
            int mix(int a, int b) => (a * (100 - percent) + b * percent) / 100;
            return Color.FromArgb(mix(first.A, second.A), mix(first.R, second.R), mix(first.G, second.G), mix(first.B, second.B));
        }
    }

    /// <summary>
    /// Fills a look-up editor with items (their Value is the edit value, their Display the text).
    /// </summary>
    internal static class LookUpEditExtenders
    {
        public static void FillEnumItems(this DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edit, GarraTix.LookUpEditItem[] items)
        {
            edit.DataSource = items;
            edit.ValueMember = nameof(GarraTix.LookUpEditItem.Value);
            edit.DisplayMember = nameof(GarraTix.LookUpEditItem.Display);
        }
    }
}
