/*
 * Trips list view options: sharing, grouping and column flags, a Guid-to-Guid map and the last
 * bounds of the column settings form. The constructor switches on shareTrips and fixedColumns,
 * groups by area, and selects the normal group item view and htm quick reports. showIndexColumn
 * starts true through its initializer, the other flags start false and the form bounds start at
 * zero.
 */
using GarraTix;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZennoDor.Modules.TripsSelector
{
  public sealed class ViewSettings : IAutoGRAPHSettings
  {
    /// <summary>
    /// Public and null, unlike the explicit Descriptions arrays of the other settings classes.
    /// </summary>
    public string[] Descriptions => null;

    public Image Image => null;

    public Dictionary<Guid, Guid> DeviceSplittersPelrimex { get; set; }
    public AreaGrouping areaGrouping { get; set; }

    public string mainSelectorModuleName { get; set; }
    public bool shareTrips { get; set; }
    public bool multiTrips { get; set; }
    public bool areaMode { get; set; }

    public bool fixedColumns { get; set; }

    public bool groupTrips { get; set; }
    public GroupItemView groupItemView { get; set; }

    public bool showSharerColumns { get; set; }

    public bool showIndexColumn { get; set; } = true;

    public bool showGroupsExpanded { get; set; }

    public bool showTotalRow { get; set; }

    public Extension quickReportDest { get; set; }

    // расположение и размеры окна настройки столбцов
    public int columnsEditFormTop { get; set; }
    public int columnsEditFormLeft { get; set; }
    public int columnsEditFormWidth { get; set; }
    public int columnsEditFormHeight { get; set; }

    public ViewSettings()
    {
      areaGrouping = AreaGrouping.ByArea;
      shareTrips = fixedColumns = true;

      // Starts empty rather than null, so entries can be added without a check.
      DeviceSplittersPelrimex = new Dictionary<Guid, Guid>();

      groupItemView = GroupItemView.Normal;

      //Экспортировать "Быстрый отчет" в формат
      quickReportDest = Extension.htm;
    }
  }
}
