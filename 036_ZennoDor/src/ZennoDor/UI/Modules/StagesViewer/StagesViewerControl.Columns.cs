/*
 * Lays out and colours the stage grid: it builds banded columns from parameter descriptions,
 * regroups the view, and derives drawing colours from the active skin and saved settings.
 * AddParameterColumn is called once per parameter and threads its ref arguments from one call to
 * the next, so column order decides how bands and rows are stacked. RebuildGridGrouping rebinds
 * the data to apply grouping and then restores the focused row. LoadColorSettings and
 * ComputeStatusColors fill the pens and colour arrays that cell drawing reads, and both run again
 * whenever the look and feel changes.
 */
using ZennoDor.Modules.StagesViewer;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.UI.Modules.TripsSelector;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.LookAndFeel;

namespace ZennoDor.UI.Modules.StagesViewer {
  public partial class StagesViewerControl : UserControl
  {
    private void RebuildGridGrouping(
      BandedGridView viw,
      FocusedRowChangedEventHandler action)
    {
      int rowHandle = 0;
      GridControl gridControl = viw.GridControl;
      gridControl.BeginUpdate();
      // The focus is saved as a data-source index rather than a row handle, because handles change
      // when grouping changes; a group row or no focus falls back to index 0.
      int num1 = viw.IsDataRow(viw.FocusedRowHandle) ? viw.GetDataSourceRowIndex(viw.FocusedRowHandle) : 0;
      object dataSource = gridControl.DataSource;
      // The handler is detached so that the focus changes caused by rebinding and restoring the
      // row do not reach the caller's handler; it is attached again only after the focus has been
      // restored.
      viw.FocusedRowChanged -= action;
      // Setting DataSource to null and then back forces the grid to rebuild its grouping with the
      // new GroupIndex.
      gridControl.DataSource = null;
      this.ValueColumn.GroupIndex = this.GroupStages ? 1 : -1;
      gridControl.DataSource = dataSource;
      if (this.expandGroupsItem.Checked)
        viw.ExpandAllGroups();
      else
        viw.CollapseAllGroups();
      gridControl.EndUpdate();
      // The value column is the measured width plus 4, but never less than 23; for example a width
      // of 30 gives 34, and a width of 0 gives 23.
      int height = Math.Max(this.gridSize.Width > 0 ? this.gridSize.Width + 4 : 0, 23);
      this.ValueColumn.Width = height;
      this.ValueColumn.Visible = !this.GroupStages && this.gridSize.Width > 0;
      // The name column takes whatever part of availableWidth the visible value column leaves
      // over, so together they fill the first band exactly.
      this.NameColumn.Width = this.availableWidth - (this.ValueColumn.Visible ? height : 0);
      this.firstBand.Width = this.availableWidth;
      if (num1 >= 0)
      {
        rowHandle = viw.GetRowHandle(num1);
        // A negative handle means the saved index no longer maps to a row, and in that case the
        // selection is left as it is.
        if (rowHandle >= 0)
        {
          viw.ClearSelection();
          viw.FocusedRowHandle = rowHandle;
          viw.SelectRow(rowHandle);
        }
      }
      viw.FocusedRowChanged += action;
      this.UpdateStagePosition();
    }

    private void AddParameterColumn(
      DevPrmInfo prmInfo,
      GridBandCollection bands,
      BandedGridColumnCollection columns,
      GridGroupSummaryItemCollection Summary,
      ref int rowcounter,
      ref AddValueType rowAdd,
      ref string lastname,
      ref GridBand parentBand,
      ref Size fixedColumnSize)
    {
      // Hidden parameters get no column, no band and no summary, and lastname and rowAdd keep
      // their values from the earlier call.
      if (prmInfo.row == ValueRow.Hide)
        return;
      string separator = this.AutoBandHeight ? Environment.NewLine : global::ResourceStrings.DecryptString("", 58356);
      // The field name combines the parameter name and its addValueType, so the plain value and
      // its derived values of one parameter get different fields; the custom summary below uses
      // the same key.
      BandedGridColumn col = columns.AddField(prmInfo.name + global::ResourceStrings.DecryptString("", 61832) + prmInfo.addValueType.ToString());
      col.Caption = string.IsNullOrWhiteSpace(prmInfo.alias) ? prmInfo.name + this.arr_columnNameAdd[(int) prmInfo.addValueType] : global::ResourceStrings.DecryptString("", 61229) + prmInfo.alias + global::ResourceStrings.DecryptString("", 57673) + this.arr_columnNameAdd[(int) prmInfo.addValueType];
      col.OptionsColumn.ShowCaption = true;
      col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      switch (prmInfo.hAlignment)
      {
        case GarraTix.HAlignment.Default:
          HorzAlignment cellAlignment;
          // With default alignment, booleans are centred, while strings, enums and values whose
          // format is enclosed in square brackets are left-aligned; all other values are
          // right-aligned.
          if (prmInfo.returnType == ReturnType.Bool)
            cellAlignment = HorzAlignment.Center;
          else if (prmInfo.returnType == ReturnType.String || prmInfo.returnType == ReturnType.Enum || !string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']')
            cellAlignment = HorzAlignment.Near;
          else
            cellAlignment = HorzAlignment.Far;
          col.AppearanceCell.TextOptions.HAlignment = cellAlignment;
          break;
        case GarraTix.HAlignment.Left:
          col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
          break;
        case GarraTix.HAlignment.Center:
          col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
          break;
        case GarraTix.HAlignment.Right:
          col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
          break;
      }
      col.Caption = prmInfo.caption + this.arr_columnNameAdd[(int) prmInfo.addValueType];
      // A custom group summary is added only for derived values or for parameters that have a
      // total type.
      if (prmInfo.addValueType != AddValueType.None || prmInfo.totalValueType != TotalValueType.None)
      {
        col.SummaryItem.SummaryType = SummaryItemType.Custom;
        Summary.Add(SummaryItemType.Custom, prmInfo.name + global::ResourceStrings.DecryptString("", 61832) + prmInfo.addValueType.ToString(), col);
      }
      col.Width = prmInfo.columnWidth;
      ValueRow valueRow = ValueRow.Normal;
      // A shared row applies only when the parameter name differs from the one before; for an
      // Average or Duration entry this choice stands, while Integral and other entries take
      // prmInfo.row directly.
      if (prmInfo.row == ValueRow.Shared && lastname != prmInfo.name)
        valueRow = prmInfo.row;
      // rowAdd tracks a Duration, Average, Integral sequence of one name: for parameter P in that
      // order, Duration opens a band, Average joins it on row 1 and takes the band caption, and
      // Integral opens its own band two rows high. A break in the sequence or a name change resets
      // rowAdd to None.
      switch (prmInfo.addValueType)
      {
        case AddValueType.Duration:
          rowAdd = prmInfo.addValueType;
          break;
        case AddValueType.Average:
          rowAdd = rowAdd == AddValueType.Duration && lastname == prmInfo.name ? prmInfo.addValueType : AddValueType.None;
          break;
        case AddValueType.Integral:
          rowAdd = rowAdd == AddValueType.Average && lastname == prmInfo.name ? prmInfo.addValueType : AddValueType.None;
          valueRow = prmInfo.row;
          break;
        default:
          rowAdd = AddValueType.None;
          valueRow = prmInfo.row;
          break;
      }
      bool changeCaptionHead = false;
      switch (rowAdd)
      {
        case AddValueType.Average:
          parentBand.Caption = prmInfo.caption;
          col.RowIndex = 1;
          rowcounter = 2;
          changeCaptionHead = true;
          break;
        case AddValueType.Integral:
          col.RowCount = 2;
          break;
      }
      if (!changeCaptionHead)
      {
        switch (valueRow)
        {
          case ValueRow.Double:
            col.RowCount = 2;
            break;
          case ValueRow.Shared:
            if (parentBand != null)
            {
              // A shared value is stacked under the band's last column only if that column has the
              // top row to itself; otherwise a new band is created below.
              BandedGridColumn column = parentBand.Columns[parentBand.Columns.Count - 1];
              if (column.RowIndex == 0 && column.RowCount == 1)
              {
                DevPrmInfo prevPrmInfo = column.Tag is TagObject ? ((TagObject) column.Tag).devPrmInfo : null;
                // The band caption joins both captions with the separator, which is a line break
                // when headers auto-size their height.
                parentBand.Caption = string.Format(global::ResourceStrings.DecryptString("", 59429), prevPrmInfo.caption + this.arr_columnNameAdd[(int)prevPrmInfo.addValueType], separator, prmInfo.caption + this.arr_columnNameAdd[(int)prmInfo.addValueType]);
                col.RowIndex = 1;
                rowcounter = 2;
                changeCaptionHead = true;
                if (prmInfo.toolTip != null)
                {
                  if (string.IsNullOrEmpty(parentBand.ToolTip))
                  {
                    parentBand.ToolTip = prmInfo.toolTip;
                    // The band shows its image, index 0, only when it has a tooltip; a second
                    // tooltip is added to the text that is already there.
                    parentBand.ImageIndex = 0;
                  }
                  else
                    parentBand.ToolTip += string.Format(global::ResourceStrings.DecryptString("", 59429), global::ResourceStrings.DecryptString("", 59754), Environment.NewLine, prmInfo.toolTip);
                }
              }
            }
            break;
        }
      }
      if (!changeCaptionHead)
      {
        parentBand = bands.AddBand(prmInfo.caption + this.arr_columnNameAdd[(int) prmInfo.addValueType]);
        parentBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
        parentBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        parentBand.ImageAlignment = StringAlignment.Far;
        if (prmInfo.toolTip != null)
        {
          parentBand.ToolTip = prmInfo.toolTip;
          parentBand.ImageIndex = 0;
        }
      }
      // lastname is set for the next call, which relies on it to tell consecutive entries of one
      // parameter apart.
      lastname = prmInfo.name;
      col.Visible = true;
      col.Tag = new TagObject(prmInfo, null);
      parentBand.Columns.Add(col);
      DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfoArray = null;
      // Fixed status lists are used unless statuses are dynamic and stage data is loaded; dynamic
      // statuses then come from the common array or from a per-name lookup, and a name that isn't
      // found leaves the array null.
      if (!prmInfo.hasDynamicStatuses || this.stageData == null)
      {
        devSwitchPrmStatusInfoArray = prmInfo.onStatusesInfo;
      }
      else
      {
        switch (prmInfo.onStatusesDefined)
        {
          case StatusesDefinedType.None:
            break;
          case StatusesDefinedType.Common:
            devSwitchPrmStatusInfoArray = this.stageData.gfArray;
            break;
          default:
            if (this.stageData.valArrays != null)
              this.stageData.valArrays.TryGetValue(prmInfo.name, out devSwitchPrmStatusInfoArray);
            break;
        }
      }
      // fixedColumnSize is passed by reference for both the on-status array and offStatusInfo, so
      // every column added can change it.
      DevSwitchPrmStatusInfoExtenders.updateImageSize(devSwitchPrmStatusInfoArray, ref fixedColumnSize);
      DevSwitchPrmStatusInfoExtenders.updateImageSize(prmInfo.offStatusInfo, ref fixedColumnSize);
    }

    private void OnRowCellCustomDraw(
      object sender,
      RowCellCustomDrawEventArgs e)
    {
      // Each cell is drawn by DrawStageCell with aga2Object as its last argument.
      this.DrawStageCell(sender, e, this.aga2Object);
    }

    private void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      // The colours are loaded first because ComputeStatusColors mixes its status colours with the
      // new skin.
      this.LoadColorSettings((UserLookAndFeel) sender, this.Shell);
      this.ComputeStatusColors(this.bandedGridView);
    }

    private void LoadColorSettings(UserLookAndFeel lookAndFeel, IZennoDor shell)
    {
      // Only the first settings object returned for the element view is read.
      ModComSettings mySettings = (ModComSettings) shell.GetMySettings(SettingsType.ElementView, ElementType.None, new Guid(), InheritType.None)[0];
      this.filterCaption = mySettings.stageColorPrmName;
      this.addValueMode = mySettings.stageColorPrmType;
      this.coloringColumns = mySettings.coloringColumns;
      this.AutoBandHeight = mySettings.autoheightHeaders;
      // The settings colours are read in the order index 0, 1, 3, 2: the highlight, selection,
      // dotted grid and translucent line colours.
      Color color2 = Color.FromArgb(mySettings.colors[0]);
      Color color3 = Color.FromArgb(mySettings.colors[1]);
      Color color5 = Color.FromArgb(mySettings.colors[3]);
      Color color4 = Color.FromArgb(mySettings.colors[2]);
      Skin skin = CommonSkins.GetSkin(lookAndFeel);
      Color color1 = skin.Colors[CommonColors.HighlightText];
      this.highlightColor = color1.mixedColor(color2, 40);
      this.selectedBackColor = color1.mixedColor(color3, 40);
      // Each colour is combined with the skin's highlight text colour through mixedColor with 40,
      // and new pens are made on every call.
      this.gridPen = new Pen(color1.mixedColor(color5, 40))
      {
        DashStyle = DashStyle.Dot
      };
      this.linePen = new Pen(Color.FromArgb(96, color1.mixedColor(color4, 40)));
      Skin gridSkin = GridSkins.GetSkin(lookAndFeel);
      Color mixedColor1 = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
      // Any row text colour other than pure white is replaced by the skin's window text colour,
      // and the marker and border colours are derived from that result.
      if (mixedColor1 != Color.White)
        mixedColor1 = skin.Colors[CommonColors.WindowText];
      this.markerColor = mixedColor1.mixedColor(color2, 40);
      this.borderColor = mixedColor1.mixedColor(color3, 40);
      this.markerPen = new Pen(mixedColor1.mixedColor(color5, 40))
      {
        DashStyle = DashStyle.Dot
      };
      // Alpha 96 makes the border pen translucent, just as the line pen is.
      this.borderPen = new Pen(Color.FromArgb(96, mixedColor1.mixedColor(color4, 40)));
      Color color6 = gridSkin[GridSkins.SkinGridLine].Color.BackColor;
      this.gridLinePen = new Pen(color6);
    }

    private void ComputeStatusColors(BandedGridView view)
    {
      GridControl gridControl = view.GridControl;
      // A view that is not yet attached to a grid control leaves every colour array unchanged.
      if (gridControl == null)
        return;
      UserLookAndFeel lookAndFeel = view.GridControl.LookAndFeel;
      Skin skin = CommonSkins.GetSkin(lookAndFeel);
      Color color1 = skin.Colors[CommonColors.HighlightText];
      Color color2 = GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
      if (color2 != Color.White)
        color2 = skin.Colors[CommonColors.WindowText];

      if (this.stageData != null && this.stageData.onStatusesInfo != null)
      {
        // Three arrays are built in parallel, with the same length and order as the on-status
        // list, so that one status index picks its raw, line and band colour.
        this.onStatusColors = new Color[this.stageData.onStatusesInfo.Length];
        this.lineColors = new Color[this.stageData.onStatusesInfo.Length];
        this.bandColors = new Color[this.stageData.onStatusesInfo.Length];
        for (int val = 0; val < this.stageData.onStatusesInfo.Length; ++val)
        {
          Color mixedColor = Color.FromArgb(this.stageData.onStatusesInfo[val].color);
          this.onStatusColors[val] = mixedColor;
          this.lineColors[val] = color1.mixedColor(mixedColor, 40);
          this.bandColors[val] = color2.mixedColor(mixedColor, 40);
        }
      }
      else
      {
        // Null arrays mean there is no status colouring, which is the case when stage data or its
        // on statuses are missing.
        this.onStatusColors = null;
        this.lineColors = null;
        this.bandColors = null;
      }
      // Off-status colours are built only when ShowOffStatus is set and off statuses exist;
      // otherwise all three arrays are cleared.
      if (!this.ShowOffStatus || this.stageData == null || this.stageData.offStatusInfo == null)
      {
        this.offStatusColors = null;
        this.footerColors = null;
        this.offColors = null;
      }
      else
      {
        this.offStatusColors = new Color[this.stageData.offStatusInfo.Length];
        this.footerColors = new Color[this.stageData.offStatusInfo.Length];
        this.offColors = new Color[this.stageData.offStatusInfo.Length];
        for (int val = 0; val < this.stageData.offStatusInfo.Length; ++val)
        {
          Color mixedColor = Color.FromArgb(this.stageData.offStatusInfo[val].color);
          this.offStatusColors[val] = mixedColor;
          // Footer colours follow the highlight base and off colours follow the row text base,
          // just as line and band colours do for on statuses.
          this.footerColors[val] = color1.mixedColor(mixedColor, 40);
          this.offColors[val] = color2.mixedColor(mixedColor, 40);
        }
      }
    }
  }
}
