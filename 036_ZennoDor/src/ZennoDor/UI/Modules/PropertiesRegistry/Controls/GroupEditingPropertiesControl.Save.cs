using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class TableDeviceProperty
    {
        // The elements the table rows were made for, each once, in the order of their first row: the table's columns by
        // element, as the group editor's save numbers them.
        private static readonly List<Guid> columnPelriMex = new List<Guid>();

        public static Guid[] GetColumnPelriMex()
        {
            lock (columnPelriMex)
                return columnPelriMex.ToArray();
        }

        private static void AddColumn(Guid id)
        {
            lock (columnPelriMex)
                if (!columnPelriMex.Contains(id))
                    columnPelriMex.Add(id);
        }

        /// <summary>The row's value as the table shows it (empty without a value).</summary>
        public string StrValue() => Value == null ? string.Empty : Value is IFormattable formattable
            ? formattable.ToString(null, System.Globalization.CultureInfo.CurrentCulture) : Value.ToString();
    }
}
