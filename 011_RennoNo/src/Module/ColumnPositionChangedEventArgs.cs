using System;
using System.Collections.Generic;

namespace RennoNo.Module
{
    /// <summary>
    ///     Args события изменения позиции столбца.
    /// </summary>
    public class ColumnPositionChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     Конструктор <see cref="ColumnPositionChangedEventArgs" />.
        /// </summary>
        /// <param name="columnsPositions">Новая позиция столбца.</param>
        public ColumnPositionChangedEventArgs(Dictionary<string, int> columnsPositions)
        {
            // The dictionary is kept by reference, not copied, so later changes the caller makes
            // to it show through ColumnsPositions.
            ColumnsPositions = columnsPositions;
        }

        /// <summary>
        ///     Позиция столбца(key::value).
        /// </summary>
        public Dictionary<string, int> ColumnsPositions { get; private set; }
    }
}
