using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZennoDor.Extenders
{
    /// <summary>
    /// A dialog's place and size as kept in the user's registry (HKCU\Software\&lt;product&gt;\Forms\&lt;form name&gt;, value
    /// "Bounds"); ShellSettingsForm restores them when it opens.
    /// </summary>
    public static class FormLayoutExtenders
    {
        public static void RestoreLayoutFromRegistry(this Form form)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + Application.ProductName + @"\Forms\" + form.Name))
            {
                if (key?.GetValue("Bounds") is string bounds && new RectangleConverter().ConvertFromInvariantString(bounds) is Rectangle rectangle)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = rectangle;
                }
            }
        }
    }
}
