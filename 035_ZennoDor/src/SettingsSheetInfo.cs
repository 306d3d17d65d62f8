/*
 * Describes a settings sheet by role, element type, settings type and name, and gives it a total
 * order for sorting.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.SchemeStorage;

namespace ZennoDor
{
    public class SettingsSheetInfo : IComparer<SettingsSheetInfo>, IComparable<SettingsSheetInfo>
    {
        public string role { get; set; }

        public ElementType elementType { get; set; }

        public SettingsType settingsType { get; set; }

        public string sheetName { get; set; }



        public SettingsSheetInfo() { }

        /// <summary>
        /// Copies the four fields one by one.
        /// </summary>
        public SettingsSheetInfo(SettingsSheetInfo sheetInfo)
        {
            this.role = sheetInfo.role;
            this.elementType = sheetInfo.elementType;
            this.settingsType = sheetInfo.settingsType;
            this.sheetName = sheetInfo.sheetName;
        }

        public SettingsSheetInfo(string role, ElementType elementType, SettingsType settingsType, string sheetName)
        {
            this.role = role;
            this.settingsType = settingsType;
            this.elementType = elementType;
            this.sheetName = sheetName;
        }


        // IComparer

        public int Compare(SettingsSheetInfo x, SettingsSheetInfo y)
        {
            // Delegates to x, so a null x throws.
            return x.CompareTo(y);
        }

        public int CompareTo(SettingsSheetInfo other)
        {
            // Role ignores case but sheet name does not. "Main"/"a" and "main"/"b" tie on role,
            // then on element and settings type, so "a" sorts first.
            int result = String.Compare(this.role, other.role, StringComparison.OrdinalIgnoreCase);
            if (result == 0)
                result = this.elementType.CompareTo(other.elementType);
            if (result == 0)
                result = this.settingsType.CompareTo(other.settingsType);
            if (result == 0)
                result = String.Compare(this.sheetName, other.sheetName, StringComparison.Ordinal);
            return result;
        }
    }
}
