using System;

namespace RennoNo.Module
{
    /// <summary>
    ///     Args события шмены ширины столбца.
    /// </summary>
    public class ColumnWidthChangedEventsArgs : EventArgs
    {
        /// <summary>
        ///     Конструктор <see cref="ColumnWidthChangedEventsArgs" />.
        /// </summary>
        /// <param name="columnName">Имя столбца.</param>
        /// <param name="columnWidth">Ширина столбца.</param>
        public ColumnWidthChangedEventsArgs(string columnName, int columnWidth)
        {
            // Both values are stored as given with no checks, so a null or empty name and a zero
            // or negative width pass through unchanged.
            ColumnName = columnName;
            ColumnWidth = columnWidth;
        }

        /// <summary>
        ///     Имя столбца.
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        ///     Ширина столбца.
        /// </summary>
        public int ColumnWidth { get; private set; }
    }
}
