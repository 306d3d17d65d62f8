/*
 * Draws a bar chart of parameter values per group, with a checked combo for picking trip
 * parameters. LoadParameterGroups calls the base loader first and then fills the combo from
 * parmTrips, so the combo only has items after that call. Changing the combo's checked items hands
 * the selected names, with data and configType, to the base selection handler. Hovering a bar
 * finds its GroupItem in series and shows a hint of that group's values; Y-axis labels use the
 * same formatters[valueKind] entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraCharts;
using GarraTix;
using System.Windows.Forms;
using DevExpress.Utils;

namespace AutoGRAPHKPI {
  public partial class ParameterBarElements : ParameterBaseControl {

    private Dictionary<GroupItem, Dictionary<string, double>> series; // имена серий, значения по всем элементам, выбранным для серии

    private Dictionary<GroupOrElementInfo, DataArrays> data;
    private ByType configType;

    public ParameterBarElements() {
      InitializeComponent();
    }

    internal override void LoadParameterGroups(DevPrmsGroupInfo[] tripData, DevPrmsGroupInfo[] dfsData) {
      base.LoadParameterGroups(tripData, dfsData);
      var repositoryItemCheckedComboBoxEdit = comboParm.Properties;
      // Each item stores the parameter name as its value and shows "caption (returnType)", sorted
      // by caption.
      repositoryItemCheckedComboBoxEdit
        .DataSource = parmTrips.Values.OrderBy(t => t.caption)
          .Select(t => new LookUpEditItem(t.name, $"{t.caption} ({t.returnType})"))
          .ToArray();
    }

    #region Events

    /// <summary>
    /// The designer wires this to Load, so the first chart title is set to Caption when the control
    /// loads.
    /// </summary>
    private void ParameterBarElements_SizeChanged(object sender, EventArgs e) {
      if (DesignMode) return;
      (chartControl.Titles[0] as ChartTitle).Text = this.Caption;
    }


    private void chartControl_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e) {
      if (!(e.Item.Axis is AxisY)) return;
      e.Item.Text = formatters[valueKind]((double)e.Item.AxisValue, false);
    }

    private void chartControl_ObjectHotTracked(object sender, HotTrackEventArgs e) {
      // Cancelling turns off the chart's own hot-track highlight; only the hint below reacts to
      // hovering.
      e.Cancel = true;
      if (e.HitInfo.InSeries && e.HitInfo.SeriesPoint != null && series != null) {
        var group = e.HitInfo.SeriesPoint.Tag as GroupItem;
        if (group == null) return;
        var parmValues = series[group];
        var sb = new StringBuilder();
        // Parameters missing from parmTrips are skipped; if none are left, the hint is hidden.
        foreach (var parm in parmValues.Where(t => parmTrips.ContainsKey(t.Key))) {
          var info = parmTrips[parm.Key];
          sb.AppendFormat(@"{0}: {1}", info.description, formatters[valueKind](parm.Value, true));
        }
        if (sb.Length > 0) toolTipController.ShowHint(sb.ToString(), group.Name, chartControl.PointToScreen(e.HitInfo.HitPoint));
        else toolTipController.HideHint();
      } else toolTipController.HideHint();
    }

    public override void SetPalette(string name) {
      chartControl.PaletteName = name;
    }

    private void comboDfsGroups_EditValueChanging(object sender, ChangingEventArgs e) {
      // The event fires before EditValue changes, so the checked names are read from NewValue,
      // which joins them with ", ".
      var newPrms = (e.NewValue as string).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
      ParameterBarElements_OnSelectionParameterChanged(data, configType, newPrms.Select(t => t.Trim()).ToArray());
    }

    #endregion

  }

  /// <summary>
  /// Set as each series point's Tag and used as the key of series; Name becomes the hint title.
  /// </summary>
  public class GroupItem {

    public GroupItem() { }

    string name;

    public string Name {
      get { return name; }
      set { name = value; }
    }
  }
}
