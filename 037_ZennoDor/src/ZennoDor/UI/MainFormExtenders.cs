/*
 * Adds an array extension that finds the first file item belonging to a named scheme object.
 */
using System;
using System.IO;
using System.Linq;

namespace ZennoDor.UI
{
    public static class MainFormExtenders
    {
        internal static GetFileItem FindFirstSchemeFile<GetFileItem>(this GetFileItem[] getFileItem, string fileName, string obectName) where GetFileItem : DataLoader.GetFileItem
        {
            // An item matches when its FileName starts with fileName plus the DSC character
            // (current culture, ignoring case) and its bare file name equals obectName's, also
            // ignoring case. If nothing matches, it returns default.
            return getFileItem.FirstOrDefault(f =>
            f.FileName.StartsWith(fileName + ZennoDor.Classes.GlobalSettings.DSC.ToString(), StringComparison.CurrentCultureIgnoreCase)
            && (string.Compare(Path.GetFileName(f.FileName), Path.GetFileName(obectName), true) == 0));
        }
    }
}
