using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The bindings' AddRange that the area format sheet's designer calls (WinForms' collection adds one at a time).
    /// </summary>
    internal static class ControlBindingsExtenders
    {
        public static void AddRange(this ControlBindingsCollection bindings, Binding[] items)
        {
            foreach (var binding in items)
                bindings.Add(binding);
        }
    }
}
