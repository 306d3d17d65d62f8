using System;
using System.Collections.Generic;

namespace RennoNo.UI.Module
{
  /// <summary>Данные события изменения порядка колонок.</summary>
  public class ColumnPositionChangedEventArgs : EventArgs
  {
    /// <summary>Позиции колонок по их именам.</summary>
    public Dictionary<string, int> ColumnsPositions { get; private set; }

    /// <summary>
    /// Stores the dictionary itself, so later changes by the caller are visible through the
    /// property.
    /// </summary>
    public ColumnPositionChangedEventArgs(Dictionary<string, int> columnsPositions)
    {
      this.ColumnsPositions = columnsPositions;
    }
  }

  /// <summary>Данные события изменения ширины колонки.</summary>
  public class ColumnWidthChangedEventsArgs : EventArgs
  {
    /// <summary>Имя колонки.</summary>
    public string ColumnName { get; private set; }

    /// <summary>Ширина колонки.</summary>
    public int ColumnWidth { get; private set; }

    /// <summary>
    /// Carries the name and new width of a single column after a resize.
    /// </summary>
    public ColumnWidthChangedEventsArgs(string columnName, int columnWidth)
    {
      this.ColumnName = columnName;
      this.ColumnWidth = columnWidth;
    }
  }
}
