/*
 * Builds the columns and bands of a DevExpress banded grid for stage parameters, then paints the
 * grid with colours taken from the module settings and the current skin. AddStageColumn is called
 * once per parameter, in display order. Its ref arguments carry the current band, the previous
 * parameter name and the add-value state from one call to the next, so each column either joins
 * the previous band as a second row or opens a new band. On a skin change, OnLookAndFeelChanged
 * runs LoadColorSettings to build pens and blended colours, then RefreshStatusColors to build
 * per-status colour arrays from stageData. OnGroupRowCustomDraw reads those arrays to colour and
 * caption group rows by status number.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;

using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;


namespace ZennoDor.UI.Modules.StagesViewer
   {
   public partial class StagesViewerControl : UserControl
      {
      /// <summary>
      /// Adds one column for the parameter to g and puts it in a band of f. Pass the same ref
      /// variables for every parameter of one grid, in display order, because chaining depends on
      /// the previous call. s must already hold a band unless this call opens one. i receives a
      /// custom summary item when one is needed. Both the on-status and off-status infos are passed
      /// to updateImageSize together with x.
      /// </summary>
      void AddStageColumn (DevPrmInfo e, GridBandCollection f, BandedGridColumnCollection g, GridGroupSummaryItemCollection i, ref Int32 n, ref AddValueType p, ref String r, ref GridBand s, ref Size x)
         {
         // Parameters with no row placement get no column, and the ref state is left untouched.
         if (e.row == ValueRow.NONE) return;

         // With auto band height, the two captions of a merged band go on separate lines;
         // otherwise they share one line.
         String captionSeparator = AutoBandHeight ? Environment.NewLine : " ";

         // The field name joins the parameter name and the add-value type, so one parameter can
         // appear as MAIN, VALUE and ERROR columns without clashing. The summary item below uses
         // the same key.
         BandedGridColumn bgc = g.AddField(e.name + "|" + e.addValueType.ToString());
         bgc.Caption = String.IsNullOrWhiteSpace(e.alias) ? e.name + arr_columnNameAdd[(Int32)e.addValueType] : "[" + e.alias + "] " + arr_columnNameAdd[(Int32)e.addValueType];
         bgc.OptionsColumn.ShowCaption = true;

         bgc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         switch (e.hAlignment)
            {
            case HAlignment.AUTO:
               {
               DevExpress.Utils.HorzAlignment alignment;
               // Binary values are centred and string or text values are left-aligned. Other
               // values are right-aligned unless their format both starts with '[' and ends with
               // ']'. For example, format "0.00" gives Far, an empty format gives Far, and "[x]"
               // gives Near.
               if (e.returnType == ReturnType.BINARY) alignment = DevExpress.Utils.HorzAlignment.Center;
               else if (e.returnType == ReturnType.STRING || e.returnType == ReturnType.TEXT) alignment = DevExpress.Utils.HorzAlignment.Near;
               else if (String.IsNullOrEmpty(e.format) || e.format.First() != '[' || e.format.Last() != ']') alignment = DevExpress.Utils.HorzAlignment.Far;
               else alignment = DevExpress.Utils.HorzAlignment.Near;
               bgc.AppearanceCell.TextOptions.HAlignment = alignment;
               } break;
            case HAlignment.LEFT: bgc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near; break;
            case HAlignment.CENTER: bgc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; break;
            case HAlignment.RIGHT: bgc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; break;
            }

         bgc.Caption = e.caption + arr_columnNameAdd[(Int32)e.addValueType];
         // A custom summary is registered when either an add-value type or a total type is set, so
         // the value comes from custom summary code rather than a built-in aggregate.
         if (e.addValueType != AddValueType.OFF || e.totalValueType != TotalValueType.OFF)
            {
            bgc.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            i.Add(DevExpress.Data.SummaryItemType.Custom, e.name + "|" + e.addValueType.ToString(), bgc);
            }

         bgc.Width = e.columnWidth;
         // END_ROW placement is kept only when the previous parameter name differs, so two
         // consecutive END_ROW entries of the same parameter do not merge into each other.
         ValueRow vr = ValueRow.SINGLE_ROW;

         if (e.row == ValueRow.END_ROW)
            if (r != e.name)
               vr = e.row;

         // p moves from MAIN to VALUE to ERROR only while consecutive calls share the parameter
         // name held in r; any break resets it to OFF. For example, A MAIN, A VALUE, A ERROR gives
         // MAIN, VALUE, ERROR, while A MAIN followed by B VALUE gives OFF for B.
         switch (e.addValueType)
            {
            case AddValueType.MAIN: p = e.addValueType; break;
            case AddValueType.VALUE: p = p == AddValueType.MAIN && (r == e.name) ? e.addValueType : AddValueType.OFF; break;
            // ERROR and all other types keep the parameter's own row placement instead of the
            // single-row default.
            case AddValueType.ERROR: p = p == AddValueType.VALUE && (r == e.name) ? e.addValueType : AddValueType.OFF; vr = e.row; break;

            default: p = AddValueType.OFF; vr = e.row; break;
            }

         Boolean bSingleRow = false;
         switch (p)
            {
            // A VALUE that follows its MAIN goes into row 1 of the current band, under the MAIN
            // column. The band caption becomes the plain parameter caption and n is set to 2.
            case AddValueType.VALUE:
               {
               s.Caption = e.caption;
               bgc.RowIndex = 1;
               n = 2;
               bSingleRow = true;
               } break;

            case AddValueType.ERROR:
               {
               // An ERROR column spans two rows.
               bgc.RowCount = 2;
               } break;
            }

         if (!bSingleRow)
            {
            switch (vr)
               {
               case ValueRow.DOUBLE_ROW:
                  {
                  bgc.RowCount = 2;
                  } break;

               // An END_ROW column drops into the second row of the last band only when that
               // band's last column sits in row 0 and spans one row. The band caption then joins
               // the two captions with the separator. If the band does not qualify, a new band is
               // opened below.
               case ValueRow.END_ROW:
                  {
                  if (s != null)
                     {
                     BandedGridColumn bgc2 = s.Columns[s.Columns.Count - 1];
                     if (bgc2.RowIndex == 0 && bgc2.RowCount == 1)
                        {
                        DevPrmInfo dpi2 = bgc2.Tag is TagObject ? ((TagObject)bgc2.Tag).devPrmInfo : null;
                        s.Caption = String.Format("{0}{1}{2}", dpi2.caption + arr_columnNameAdd[(Int32)dpi2.addValueType], captionSeparator, e.caption + arr_columnNameAdd[(Int32)e.addValueType]);
                        bgc.RowIndex = 1;
                        n = 2;
                        bSingleRow = true;
                        if (e.toolTip != null)
                           {
                           // The first tooltip also sets ImageIndex 0 on the band; later tooltips
                           // are appended on a new line after
                           // ToolTipMultiHeader.multiHeaderLineSeparator.
                           if (String.IsNullOrEmpty(s.ToolTip)) { s.ToolTip = e.toolTip; s.ImageIndex = 0; }
                           else
                              s.ToolTip += String.Format("{0}{1}{2}", ToolTipMultiHeader.multiHeaderLineSeparator, Environment.NewLine, e.toolTip);
                           }
                        }
                     }
                  } break;
               }

            // Every column not merged into an existing band starts a new band. Its header stays on
            // one line and is centred, and the image is aligned far and shown only when the
            // parameter has a tooltip.
            if (!bSingleRow)
               {
               s = f.AddBand(e.caption + arr_columnNameAdd[(Int32)e.addValueType]);
               s.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
               s.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
               s.ImageAlignment = StringAlignment.Far;
               if (e.toolTip != null)
                  {
                  s.ToolTip = e.toolTip;
                  s.ImageIndex = 0;
                  }
               }
            }

         // The name is remembered for the next call's chaining checks.
         r = e.name;

         bgc.Visible = true;
         // The Tag keeps the DevPrmInfo so that a later END_ROW call can read this column's
         // caption back from the band's last column.
         bgc.Tag = new TagObject(e, null);
         s.Columns.Add(bgc);

         DevSwitchPrmStatusInfo[] infos = null;
         // The static onStatusesInfo is used unless the parameter has dynamic statuses and
         // stageData exists. In that case gfString uses gfArray, the detected types look up
         // valArrays by parameter name, and any other type leaves infos null. A missing key also
         // leaves infos null.
         if (!e.hasDynamicStatuses || stageData == null) infos = e.onStatusesInfo;
         else
            switch (e.onStatusesDefined)
               {
               case StatusesDefinedType.gfString: infos = stageData.gfArray; break;

               case StatusesDefinedType.OnDetectedEngineStages:
               case StatusesDefinedType.OnDetectedCompressorStages:
               case StatusesDefinedType.OnDetectedBrakeStages:
               case StatusesDefinedType.OnDetectedEngineStagesAllTypes:
               case StatusesDefinedType.OnDetectedCompressorStagesAllTypes:
               case StatusesDefinedType.OnDetectedBrakeStagesAllTypes:
               case StatusesDefinedType.OnDetectedVIT:
               case StatusesDefinedType.OnDetectedVST:
               case StatusesDefinedType.OnDetectedVAT:
               case StatusesDefinedType.gfStageName: if (stageData.valArrays == null) break; stageData.valArrays.TryGetValue(e.name, out infos); break;
               }

         DevSwitchPrmStatusInfoExtender.updateImageSize(infos, ref x);
         DevSwitchPrmStatusInfoExtender.updateImageSize(e.offStatusInfo, ref x);
         }

      private void OnRowCellCustomDraw (object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
         {
         CustomDrawRowCell (sender, e, aga2Object);
         }

      /// <summary>
      /// Settings colours must be loaded before the status arrays are rebuilt for the view.
      /// </summary>
      private void OnLookAndFeelChanged (object sender, EventArgs e)
         {
         LoadColorSettings ((DevExpress.LookAndFeel.UserLookAndFeel)sender, ZennoDor);
         RefreshStatusColors (bandedGridView);
         }

      private void LoadColorSettings (DevExpress.LookAndFeel.UserLookAndFeel lookAndFeelInfo, IZennoDor iagsh)
         {
         // все настройки
         ModComSettings mcs = (ModComSettings)iagsh.GetMySettings(SettingsType.MODULE_COMPONENT, ElementType.OBJECT_ELEMENT, Guid.Empty, InheritType.INHERIT)[0];

         // пользовательские настройки
         lastSearchText = mcs.stageColorPrmName;
         addValueType = mcs.stageColorPrmType;
         coloringColumns = mcs.coloringColumns;
         AutoBandHeight = mcs.autoheightHeaders;

         // цвета
         Color colorOn = Color.FromArgb(mcs.colors[0]);
         Color colorOffTriangle = Color.FromArgb(mcs.colors[1]);
         // Index 3 feeds the dark pen and index 2 the light pen.
         Color gridPenDarkColor = Color.FromArgb(mcs.colors[3]);
         Color gridPenLightColor = Color.FromArgb(mcs.colors[2]);

         // skins
         Skin skin = CommonSkins.GetSkin(lookAndFeelInfo);
         Color colorHighlighttext = skin.Colors[CommonColors.HighlightText];

         // Selection colours blend the skin's highlight text colour with each settings colour
         // through mixedColor with weight 40. The light pen also gets alpha 0x60, which is 96 out
         // of 255.
         highlightColor = colorHighlighttext.mixedColor(colorOn, 40);
         highlightMixColor = colorHighlighttext.mixedColor(colorOffTriangle, 40);
         dashedSelectionPen = new Pen(colorHighlighttext.mixedColor(gridPenDarkColor, 40)) { DashStyle = DashStyle.Dot };
         alphaSelectionPen = new Pen(Color.FromArgb(0x60, colorHighlighttext.mixedColor(gridPenLightColor, 40)));

         Skin gridSkin = GridSkins.GetSkin(lookAndFeelInfo);
         Color colorRow = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
         // Unless the grid row text colour equals Color.White, the common window text colour is
         // used instead. The header and drag colours below repeat the selection blends against
         // this row colour.
         if (colorRow != Color.White)
            {
            colorRow = skin.Colors[CommonColors.WindowText];
            }

         headerMixColor = colorRow.mixedColor(colorOn, 40);
         dragColor = colorRow.mixedColor(colorOffTriangle, 40);

         headerDashedPen = new Pen(colorRow.mixedColor(gridPenDarkColor, 40)) { DashStyle = DashStyle.Dot };
         dragPen = new Pen(Color.FromArgb(0x60, colorRow.mixedColor(gridPenLightColor, 40)));

         Color gridSkinColor = gridSkin[GridSkins.SkinGridLine].Color.BackColor;
         // Grid lines are drawn in the skin's grid line back colour.
         gridLinePen = new Pen(gridSkinColor);
         }

      private void RefreshStatusColors (DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView)
         {
         // With no attached grid control, the method returns and the arrays keep their previous
         // contents.
         if (gridView.GridControl == null) return;
         DevExpress.LookAndFeel.UserLookAndFeel lookAndFeelInfo = gridView.GridControl.LookAndFeel;
         Skin skin = CommonSkins.GetSkin(lookAndFeelInfo);
         Color colorHighlight = skin.Colors[CommonColors.HighlightText];
         Color colorRow = GridSkins.GetSkin(lookAndFeelInfo)[GridSkins.SkinGridRow].Color.ForeColor;

         if (colorRow != Color.White) colorRow = skin.Colors[CommonColors.WindowText];

         // Three parallel arrays hold one entry per on-status: the raw colour, a blend for
         // selected rows and a blend for other rows. Entry i serves status number i+1 in group
         // rows.
         if (stageData != null && stageData.onStatusesInfo != null)
            {
            gradientStartColors = new Color[stageData.onStatusesInfo.Length];
            lineColors = new Color[stageData.onStatusesInfo.Length];
            onStatusMixedColors = new Color[stageData.onStatusesInfo.Length];
            for (Int32 i = 0; i < stageData.onStatusesInfo.Length; i++)
               {
               Color color = Color.FromArgb(stageData.onStatusesInfo[i].color);
               gradientStartColors[i] = color;
               lineColors[i] = colorHighlight.mixedColor(color, 40);
               onStatusMixedColors[i] = colorRow.mixedColor(color, 40);
               }
            }
         else gradientStartColors = lineColors = onStatusMixedColors = null;

         // Off-status arrays are built only while hideOffState is set; otherwise all three become
         // null.
         if (hideOffState && stageData != null && stageData.offStatusInfo != null)
            {
            gradientEndColors = new Color[stageData.offStatusInfo.Length];
            fillColors = new Color[stageData.offStatusInfo.Length];
            borderColors = new Color[stageData.offStatusInfo.Length];
            for (Int32 i = 0; i < stageData.offStatusInfo.Length; i++)
               {
               Color color = Color.FromArgb(stageData.offStatusInfo[i].color);
               gradientEndColors[i] = color;
               fillColors[i] = colorHighlight.mixedColor(color, 40);
               borderColors[i] = colorRow.mixedColor(color, 40);
               }
            }
         else gradientEndColors = fillColors = borderColors = null;
         }

      private void OnGroupRowCustomDraw (object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
         {
         GridView gridView = (GridView)sender;
         GridGroupRowInfo info = (GridGroupRowInfo)e.Info;
         // After the first failure, every group row shows str_Error without trying again.
         if (displayFailed)
            {
            info.GroupText = str_Error;
            return;
            }
         // Any exception in this block, for example when the group value is not an Int32, sets
         // displayFailed and shows str_Error.
         try
            {
            bool bSelected = gridView.IsRowSelected(e.RowHandle);
            // A group value from 1 to N selects onStatusesInfo at index value minus 1, so 3 uses
            // entry 2. Values above N keep the default text. Zero or less uses the first
            // off-status while hideOffState is set.
            Int32 numText = (Int32)info.EditValue;

            String statusName = null;
            if (numText > 0)
               {
               if (stageData.onStatusesInfo != null && numText <= stageData.onStatusesInfo.Length)
                  {
                  statusName = stageData.onStatusesInfo[numText - 1].description;
                  e.Appearance.ForeColor = bSelected ? lineColors[numText - 1] : onStatusMixedColors[numText - 1];
                  }
               }
            else if (hideOffState && stageData.offStatusInfo != null)
               {
               statusName = stageData.offStatusInfo[0].description;
               e.Appearance.ForeColor = bSelected ? fillColors[0] : borderColors[0];
               }

            // When a status name is found, str_stgvgroup formats it with the child row count;
            // otherwise str_spsgroup shows only the count.
            info.GroupText = String.IsNullOrEmpty(statusName) ? String.Format(Resource.str_spsgroup, gridView.GetChildRowCount(info.RowHandle)) : String.Format(Resource.str_stgvgroup, statusName, gridView.GetChildRowCount(info.RowHandle));
            }
         catch { displayFailed = true; info.GroupText = str_Error; }
         }
      }
   }
