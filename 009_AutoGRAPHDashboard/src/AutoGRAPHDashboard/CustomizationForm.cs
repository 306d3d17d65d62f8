/*
 * Provides the side panel that edits whichever dashboard layout item is selected: only the caption
 * for plain label items, and for gauge controls the bound parameter, scale bounds, tick counts,
 * decimal divider, digital display settings, colour, background image, caption offset and item
 * size. The host calls UpdateLayoutItemPosition with the selected item. That hides the panel, then
 * shows just the editors that suit the item and loads them from the gauge and its GaugeTag. Each
 * editor's change handler writes the new value back into the tag and into the first gauge or first
 * scale, so selectedItem, selectedGauge and selectedIGauge must describe the same selection. The
 * tag keeps raw bounds, while scales receive them divided by ten to the power of the tag's
 * Devider. ShellProvider must be set before a gauge is selected, because filling the parameter
 * list queries its Viewer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using A;
using GarraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Core.Styles;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHDashboard
{
  public class CustomizationForm: UserCustomizationForm
  {
    /// <summary>
    /// Bound once as the parameter lookup's data source; FillParameterList clears and refills this
    /// same instance instead of replacing it.
    /// </summary>
    readonly List<DevPrmInfo> devicesInfoList = new List<DevPrmInfo>();
    /// <summary>
    /// Current selection. selectedItem feeds the size spinners; selectedGauge or selectedLabelItem
    /// decides which handlers act; selectedIGauge is the first gauge inside selectedGauge.
    /// </summary>
    LayoutControlItem selectedItem;
    GaugeControl selectedGauge;
    IGauge selectedIGauge;
    SimpleLabelItem selectedLabelItem;
    /// <summary>
    /// Host services: FillParameterList reads parameter lists from its Viewer, the style dialog is
    /// translated through it, and the image picker starts in a folder under its ShellFolder.
    /// </summary>
    public IZennoDor ShellProvider;
    /// <summary>
    /// Called after the bound parameter name is written to the tag, so the host can refresh the
    /// gauge's data.
    /// </summary>
    public Action<GaugeControl> UpdateParameter;
    /// <summary>
    /// Direction of the caption nudge, kept between handler calls: UpdateLabel subtracts xIndent
    /// and yIndent (times zoom) from the label position, so 1 lowers a coordinate and -1 raises it.
    /// </summary>
    float xIndent;
    float yIndent;
    /// <summary>
    /// Environment.TickCount at the last mouse press on an arrow button; UpdateLabel uses it to
    /// speed the nudge up the longer a button is held.
    /// </summary>
    int startTime;
    System.ComponentModel.IContainer components;
    System.Windows.Forms.Timer timer;
    SpinEdit spnMinValue;
    LayoutControl MainLayoutControl;
    CheckEdit chkSettingsFromParameter;
    SimpleButton btnRight;
    SimpleButton btnLeft;
    SimpleButton btnDown;
    SimpleButton btnUp;
    LookUpEdit lueParameter;
    SimpleButton btnStyle;
    SpinEdit spnMinor;
    SpinEdit spnMajor;
    SpinEdit spnMaxValue;
    LayoutControlGroup layoutControlGroup;
    LayoutControlItem lciMinValue;
    LayoutControlItem lciArcMajor;
    LayoutControlItem lciStyle;
    LayoutControlItem lciLabel;
    LayoutControlItem lciArcMinor;
    LayoutControlItem lciMaxValue;
    LayoutControlItem lciParameter;
    LayoutControlItem lciUp;
    LayoutControlItem lciDown;
    LayoutControlItem lciLeft;
    LayoutControlItem lciRight;
    LayoutControlItem lciSettingsFromParameter;
    EmptySpaceItem emptySpaceItem;
    LabelControl lblOffsets;
    LayoutControlItem lciOffsets;
    LayoutControlItem lciOffsetsLabel;
    MemoExEdit txtLabel;
    LayoutControlItem lciDecimalDivider;
    ComboBoxEdit cmbDevider;
    SpinEdit spnDecimals;
    LayoutControlItem lciDecimals;
    LayoutControlItem lciDisplayMode;
    LookUpEdit cmbDisplayMode;
    ColorEdit bgrColor;
    LayoutControlItem lciBgrColor;
    ButtonEdit btnImageURI;
    LayoutControlItem lciImageURI;
    OpenFileDialog openFileDialog;
    LabelControl lblHint;
    SpinEdit spnItemHeight;
    SpinEdit spnItemWidth;
    LayoutControlItem lciItemWidth;
    LayoutControlItem lciItemHeight;
    [Translatable]
    public string ImageChangeCaption = f.gw(425);
    [Translatable]
    public string FilterOpenFileDialog = f.gw(3016);
    [Translatable]
    public string Hint = f.gw(3059);
    [Translatable]
    public LookUpEditItem[] DisplayMode = new LookUpEditItem[]
    {
      new LookUpEditItem(DigitalGaugeDisplayMode.SevenSegment, f.gw(3227)),
      new LookUpEditItem(DigitalGaugeDisplayMode.FourteenSegment, f.gw(3254)),
      new LookUpEditItem(DigitalGaugeDisplayMode.Matrix5x8, f.gw(3287)),
      new LookUpEditItem(DigitalGaugeDisplayMode.Matrix8x14, f.gw(3308))
    };
    /// <summary>
    /// Powers of ten indexed by Devider; entries 0 to 3 line up with the four items of cmbDevider,
    /// so both indexes must stay in 0..3.
    /// </summary>
    readonly int[] decimalTable = new int[]{1, 10, 100, 1000};
    /// <summary>
    /// Chooses, by the gauge's runtime type, which parameter return types may be bound.
    /// CircularGauge shares the linear predicate. A gauge type missing here makes the lookup in
    /// FillParameterList throw KeyNotFoundException.
    /// </summary>
    readonly Dictionary<Type, Func<ReturnType, bool>> typeTable = new Dictionary<Type, Func<ReturnType, bool>>
    {
      {typeof(LinearGauge), IsReturnTypeSupportedByLinearGauge},
      {typeof(CircularGauge), IsReturnTypeSupportedByLinearGauge},
      {typeof(DigitalGauge), IsReturnTypeSupportedByDigitalGauge},
      {typeof(StateIndicatorGauge), IsReturnTypeSupportedByStateIndicatorGauge}
    };
    public CustomizationForm()
    {
      InitializeComponent();
      // The lookup shows devicesInfoList directly, so later Clear/Add calls change what it lists
      // without a new binding.
      lueParameter.Properties.DataSource = devicesInfoList;
      cmbDisplayMode.Properties.DataSource = DisplayMode;
    }
    /// <summary>
    /// Shows the hint label in place of the editors; this is the panel's state while nothing
    /// editable is selected.
    /// </summary>
    public void HideLayout()
    {
      MainLayoutControl.Visible = false;
      lblHint.Text = Hint;
      lblHint.Show();
    }
    /// <summary>
    /// Entry point from the host: the panel is hidden first and is only made visible again by
    /// ShowLabelSettings or ShowGaugeSettings when the item qualifies.
    /// </summary>
    internal void UpdateLayoutItemPosition(LayoutControlItem item)
    {
      HideLayout();
      UpdateLayoutItemPositionCore(item);
    }
    void UpdateLayoutItemPositionCore(LayoutControlItem item)
    {
      // A null or deselected item drops the gauge selection but leaves selectedItem and
      // selectedLabelItem as they were.
      if (item == null || !item.Selected)
      {
        selectedGauge = null;
        return;
      }
      // The SizeChanged subscription moves from the old item's control to the new one, so the size
      // spinners only follow the current item and no handler stays attached to a control no longer
      // selected.
      if (selectedItem?.Control != null)
        selectedItem.Control.SizeChanged -= UpdateItemSizeSpinners;
      selectedItem = item;
      // Spinners are loaded before the new subscription; their ValueChanged handlers write the
      // same size back, and the equality check there stops at once.
      UpdateItemSizeSpinners(null, null);
      if (item.Control != null)
        item.Control.SizeChanged += UpdateItemSizeSpinners;
      // Label items are checked before gauges, so a label item never reaches ShowGaugeSettings
      // even if it hosts a control.
      selectedLabelItem = item as SimpleLabelItem;
      if (selectedLabelItem != null)
      {
        selectedGauge = null;
        ShowLabelSettings(selectedLabelItem);
        return;
      }
      selectedGauge = item.Control as GaugeControl;
      if (selectedGauge != null)
        this.ShowGaugeSettings();
    }
    /// <summary>
    /// Runs both on selection and whenever the item's control resizes. Setting the spinners fires
    /// OnItemWidthChanged/OnItemHeightChanged, which return early because the sizes already match.
    /// </summary>
    void UpdateItemSizeSpinners(object sender, EventArgs e)
    {
      spnItemWidth.Value = selectedItem.Width;
      spnItemHeight.Value = selectedItem.Height;
    }
    void ShowLabelSettings(BaseLayoutItem label)
    {
      lblHint.Hide();
      MainLayoutControl.BeginUpdate();
      lciLabel.Visibility = LayoutVisibility.Always;
      // Everything except the caption and size editors is hidden; lciStyle is left alone and so
      // keeps whatever visibility it had.
      lciDecimals.Visibility = lciParameter.Visibility = lciDisplayMode.Visibility = lciBgrColor.Visibility = lciImageURI.Visibility = lciOffsets.Visibility = lciRight.Visibility = lciLeft.Visibility = lciDown.Visibility = lciUp.Visibility = lciSettingsFromParameter.Visibility = lciDecimalDivider.Visibility = lciMaxValue.Visibility = lciMinValue.Visibility = lciArcMinor.Visibility = lciArcMajor.Visibility = LayoutVisibility.Never;
      MainLayoutControl.EndUpdate();
      txtLabel.Text = label.Text;
      MainLayoutControl.Visible = true;
    }
    void ShowGaugeSettings()
    {
      // Only the first gauge in the control is edited; a GaugeControl with an empty Gauges
      // collection would throw here.
      selectedIGauge = selectedGauge.Gauges[0];
      lblHint.Hide();
      btnImageURI.Properties.Buttons[0].Caption = ImageChangeCaption;
      MainLayoutControl.BeginUpdate();
      lciParameter.Visibility = LayoutVisibility.Always;
      // Bounds, ticks, divider and the from-parameter checkbox apply only to circular and linear
      // scales; caption and offset controls apply to every type except state indicators; image and
      // colour only to circular gauges; display mode and digit count only to digital gauges.
      lciArcMajor.Visibility = lciArcMinor.Visibility = lciMinValue.Visibility = lciMaxValue.Visibility = lciDecimalDivider.Visibility = lciSettingsFromParameter.Visibility = GetLayoutVisibility((selectedIGauge is CircularGauge) || (selectedIGauge is LinearGauge));
      lciLabel.Visibility = lciUp.Visibility = lciDown.Visibility = lciLeft.Visibility = lciRight.Visibility = lciOffsets.Visibility = GetLayoutVisibility(!(selectedIGauge is StateIndicatorGauge));
      lciImageURI.Visibility = lciBgrColor.Visibility = GetLayoutVisibility(selectedIGauge is CircularGauge);
      lciDisplayMode.Visibility = lciDecimals.Visibility = GetLayoutVisibility(selectedIGauge is DigitalGauge);
      // The list is filtered by the gauge's type, so it must be rebuilt for each selection before
      // the tag's parameter is looked up in it.
      FillParameterList();
      var circular = selectedIGauge as CircularGauge;
      if (circular != null)
      {
        var arcScale = circular.Scales.FirstOrDefault();
        if (arcScale != null)
        {
          spnMajor.Value = arcScale.MajorTickCount;
          spnMinor.Value = arcScale.MinorTickCount;
        }
        // Colour and image editors stay visible only when the circular gauge has some label other
        // than the caption label named f.gw(3451); otherwise they are hidden again.
        var label = circular.Labels.FirstOrDefault(l => l.Name != f.gw(3451));
        if (label != null)
        {
          bgrColor.Color = selectedGauge.ColorScheme.Color;
        }
        else
        {
          lciImageURI.Visibility = lciBgrColor.Visibility = LayoutVisibility.Never;
        }
      }
      var digital = selectedIGauge as DigitalGauge;
      if (digital != null)
      {
        // Finds the display-mode row whose value member matches the gauge's current mode; a mode
        // absent from DisplayMode gives no match.
        cmbDisplayMode.ItemIndex = cmbDisplayMode.Properties.GetDataSourceRowIndex(f.gw(1), digital.DisplayMode);
        spnDecimals.Value = digital.DigitCount;
      }
      var linear = selectedIGauge as LinearGauge;
      if (linear != null)
      {
        var scale = linear.Scales.FirstOrDefault();
        if (scale != null)
        {
          spnMajor.Value = scale.MajorTickCount;
          spnMinor.Value = scale.MinorTickCount;
        }
      }
      MainLayoutControl.EndUpdate();
      var tag = selectedGauge.Tag as GaugeTag;
      // Without a GaugeTag the method returns before the layout is made visible again, so the
      // panel stays hidden for that gauge.
      if (tag == null)
        return;
      lueParameter.EditValue = devicesInfoList.FirstOrDefault(x => x.name == tag.Parameter);
      // The checkbox is restored only when the tag's parameter is in the filtered list; otherwise
      // it keeps its previous state.
      if (lueParameter.EditValue != null)
      {
        chkSettingsFromParameter.Checked = tag.SetMinMaxFromParameter;
      }
      // Assigning the spinners and the divider fires their change handlers, which write the same
      // values back into the tag and rescale the first scale. The parameter is set first so the
      // checkbox state those handlers test is already correct.
      spnMinValue.Value = (decimal) tag.MinValue;
      spnMaxValue.Value = (decimal) tag.MaxValue;
      cmbDevider.SelectedIndex = tag.Devider;
      txtLabel.Text = tag.Text;
      UpdateLabelTextPreview();
      MainLayoutControl.Visible = true;
    }
    void OnMinValueChanged(object sender, EventArgs e)
    {
      if (selectedGauge == null)
        return;
      float value = (float) spnMinValue.Value;
      GaugeTag tag = selectedGauge.Tag as GaugeTag;
      if (tag == null)
        return;
      // The raw value is always stored in the tag, even when the scale is left unchanged below.
      tag.MinValue = value;
      // When scale bounds come from the parameter (checkbox enabled and checked), the typed
      // minimum is only remembered, not applied.
      if (chkSettingsFromParameter.Enabled)
        if (chkSettingsFromParameter.Checked)
          return;
      // Example: Devider 2 and a typed minimum of 1500 give pow 100 and a scale minimum of 15.
      float pow = (float) Math.Pow(10, tag.Devider);
      var cast = selectedIGauge;
      if (cast != null)
      {
        var circular = cast as CircularGauge;
        if (circular != null)
        {
          var cast1 = circular.Scales.FirstOrDefault();
          if (cast1 != null)
          {
            var scale = cast1;
            {
              scale.MinValue = value/pow;
              ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
              // A circular gauge ends here, so the linear branch below only runs for linear gauges
              // or circular gauges without scales.
              return;
            }
          }
        }
      }
      var cast2 = selectedIGauge;
      if (cast2 != null)
      {
        var linear = cast2 as LinearGauge;
        if (linear != null)
        {
          var cast3 = linear.Scales.FirstOrDefault();
          if (cast3 != null)
          {
            var scale = cast3;
            {
              scale.MinValue = value/pow;
              ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
            }
          }
        }
      }
    }
    void OnMaxValueChanged(object sender, EventArgs e)
    {
      if (selectedGauge == null)
        return;
      float value = (float) spnMaxValue.Value;
      GaugeTag tag = selectedGauge.Tag as GaugeTag;
      if (tag == null)
        return;
      // Same path as OnMinValueChanged, applied to the upper bound.
      tag.MaxValue = value;
      if (chkSettingsFromParameter.Enabled)
        if (chkSettingsFromParameter.Checked)
          return;
      float pow = (float) Math.Pow(10, tag.Devider);
      var cast = selectedIGauge;
      if (cast != null)
      {
        var circular = cast as CircularGauge;
        if (circular != null)
        {
          var cast1 = circular.Scales.FirstOrDefault();
          if (cast1 != null)
          {
            var scale =cast1;
            {
              scale.MaxValue = value/pow;
              ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
              return;
            }
          }
        }
      }
      var cast2 = selectedIGauge;
      if (cast2 != null)
      {
        var linear = cast2 as LinearGauge;
        if (linear != null)
        {
          var cast3 = linear.Scales.FirstOrDefault();
          if (cast3 != null)
          {
            var scale =cast3;
            {
              scale.MaxValue = value/pow;
              ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
            }
          }
        }
      }
    }
    /// <summary>
    /// Splits the scale into three equal bands. Example: min 0, max 90 gives a step of 30 and
    /// ranges 0–30, 30–60, 60–90. Only the first three ranges are moved; any further ranges keep
    /// their values.
    /// </summary>
    static void ResetRanges(BaseReadOnlyList<IRange> ranges, float min, float max)
    {
      // A scale with fewer than three ranges keeps its range list untouched.
      if (ranges.Count() < 3)
      {
        return;
      }
      float step = (max - min)/3;
      ranges[0].StartValue = min;
      ranges[0].EndValue = ranges[1].StartValue = step + min;
      ranges[1].EndValue = ranges[2].StartValue = step*2 + min;
      ranges[2].EndValue = max;
    }
    /// <summary>
    /// First() requires at least one scale; with none it throws InvalidOperationException. The
    /// spinner caps the count at 30.
    /// </summary>
    void OnMajorChanged(object sender, EventArgs e)
    {
      if (selectedGauge == null)
        return;
      var cast = selectedIGauge;
      if (cast != null)
      {
        var circular = cast as CircularGauge;
        if (circular != null)
        {
          var cast1 = circular.Scales.First();
          {
            cast1.MajorTickCount = (int) spnMajor.Value;
            return;
          }
        }
      }
      var cast2 = selectedIGauge;
      if (cast2 != null)
      {
        var linear = cast2 as LinearGauge;
        if (linear != null)
        {
          var cast3 = linear.Scales.First();
          {
            cast3.MajorTickCount = (int) spnMajor.Value;
          }
        }
      }
    }
    /// <summary>
    /// Same as OnMajorChanged for minor ticks, which the spinner caps at 9.
    /// </summary>
    void OnMinorChanged(object sender, EventArgs e)
    {
      if (selectedGauge == null)
        return;
      var cast = selectedIGauge;
      if (cast != null)
      {
        var circular = cast as CircularGauge;
        if (circular != null)
        {
          var cast1 = circular.Scales.First();
          {
            cast1.MinorTickCount = (int) spnMinor.Value;
            return;
          }
        }
      }
      var cast2 = selectedIGauge;
      if (cast2 != null)
      {
        var linear = cast2 as LinearGauge;
        if (linear != null)
        {
          var cast3 = linear.Scales.First();
          {
            cast3.MinorTickCount = (int) spnMinor.Value;
          }
        }
      }
    }
    /// <summary>
    /// State indicators are replaced wholesale by the gauge picked in the StateIndicators dialog,
    /// with its first indicator's StateIndex set to 2. Other gauges are restyled in place by
    /// StyleChooser.
    /// </summary>
    void OnStyleButtonClick(object sender, EventArgs e)
    {
      var cast = selectedIGauge as StateIndicatorGauge;
      if (cast != null)
      {
        var selector = new StateIndicators();
        ShellProvider?.TranslateForm(selector);
        if (selector.ShowDialog(this) != DialogResult.OK)
          return;
        (selector.SelectedItem.Indicators.First()).StateIndex = 2;
        // The control's old gauge is removed before the chosen one is added, so the control keeps
        // exactly one gauge.
        selectedGauge.Gauges.Clear();
        selectedGauge.Gauges.Add(selector.SelectedItem);
        selectedGauge.Refresh();
      }
      else
      {
        var changed = StyleChooser.Show(selectedIGauge);
        var cast1 = selectedIGauge;
        if (cast1 != null)
        {
          var circular = cast1 as CircularGauge;
          if (circular != null)
          {
            var coreCircular = circular;
            if (coreCircular != null && coreCircular.Labels.Any() && coreCircular.Scales.Any())
            {
              // After restyling, the first label takes the tick text brush of the first scale, so
              // the caption colour follows the new style.
              coreCircular.Labels[0].AppearanceText.TextBrush = coreCircular.Scales[0].AppearanceTickmarkText.TextBrush;
            }
            return;
          }
        }
        var cast3 = selectedIGauge;
        if (cast3 != null)
        {
          var linear = cast3 as LinearGauge;
          if (linear != null)
          {
            var coreLinear = linear;
            if (coreLinear.Labels.Any())
            {
              if (coreLinear.Scales.Any())
              {
                coreLinear.Labels[0].AppearanceText.TextBrush = coreLinear.Scales[0].AppearanceTickmarkText.TextBrush;
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Rebuilds the parameters that the selected gauge type can display, sorted by param.
    /// </summary>
    void FillParameterList()
    {
      devicesInfoList.Clear();
      // The current data-source group or device id; info comes back alongside it and steers the
      // source choice below.
      var id = ShellProvider.Viewer.GetCurrentDSGroupOrDevice(out var info);
      DevPrmsGroupInfo[] prmGroup;
      // Time-series parameters are used when a time-series group or device is current and either
      // info came back or no data-source id is set; otherwise the access parameter list of the
      // current id is used.
      if (ShellProvider.Viewer.GetCurrentTSGroupOrDevice() != Guid.Empty &&
          (info != null || id == Guid.Empty))
      {
        prmGroup = ShellProvider.Viewer.GetDevPrmsGroupInfoArray(DevPrmsType.PrmsTS, ImagesSize.ImageList16x16);
      }
      else
      {
        prmGroup = ShellProvider.Viewer.GetDevPrmsGroupInfoArray(id, DevPrmsType.AccessParamList, ImagesSize.ImageList16x16);
      }
      // A null result leaves the list empty, so the lookup offers nothing.
      if (prmGroup == null)
        return;
      var gType = selectedIGauge.GetType();
      foreach (var grpInfo in prmGroup)
      {
        // Entries are either single parameters or groups; groups are flattened through
        // devPrmInfoArray, and both paths go through the same type filter.
        var dev = grpInfo as DevPrmInfo;
        if (dev != null)
        {
          if (typeTable[gType](dev.returnType))
            devicesInfoList.Add(dev);
        }
        else
        {
          foreach (var infoItem in grpInfo.devPrmInfoArray.Where(x => typeTable[gType](x.returnType)))
            devicesInfoList.Add(infoItem);
        }
      }
      // Ordinal comparison orders by character codes, so case and culture do not affect the order.
      devicesInfoList.Sort((x, y) => string.CompareOrdinal(x.param, y.param));
      // Example: 7 parameters give 7 drop-down rows, 35 give 20; an empty list gives 0.
      lueParameter.Properties.DropDownRows = devicesInfoList.Count < 20 ? devicesInfoList.Count : 20;
    }
    static bool IsReturnTypeSupportedByLinearGauge(ReturnType returnType)
    {
      switch (returnType)
      {
        case ReturnType.Int16:
        case ReturnType.Int32:
        case ReturnType.Single:
        case ReturnType.Double:
          return true;
        default:
          return false;
      }
    }
    /// <summary>
    /// Every return type except Bool can be shown as digits.
    /// </summary>
    static bool IsReturnTypeSupportedByDigitalGauge(ReturnType returnType)
    {
      return returnType != ReturnType.Bool;
    }
    /// <summary>
    /// Unlike the linear predicate, Byte is accepted here and Double is not.
    /// </summary>
    static bool IsReturnTypeSupportedByStateIndicatorGauge(ReturnType returnType)
    {
      switch (returnType)
      {
        case ReturnType.Byte:
        case ReturnType.Int16:
        case ReturnType.Int32:
        case ReturnType.Single:
          return true;
        default:
          return false;
      }
    }
    void OnParameterChanged(object sender, EventArgs e)
    {
      if (selectedGauge == null)
        return;
      var selected = lueParameter.EditValue as DevPrmInfo;
      var circular = this.selectedIGauge;
      // The checkbox is usable only for circular or linear gauges whose chosen parameter has a
      // non-zero min or max; a parameter with both 0 leaves no bounds to copy.
      chkSettingsFromParameter.Enabled = ((circular) is CircularGauge || (circular) is LinearGauge) && lueParameter.EditValue != null && selected != null && (selected.min != 0 || selected.max != 0);
      if (selected == null)
        return;
      if (lueParameter.EditValue == null)
        return;
      var tag = selectedGauge.Tag as GaugeTag;
      if (tag != null)
      {
        // Only the parameter's name is stored, and ShowGaugeSettings and Refresh find the entry
        // again by that name.
        tag.Parameter = selected.name;
      }
      UpdateParameter?.Invoke(selectedGauge);
      // The preview reads the parameter's unit, so it must run after EditValue has changed.
      UpdateLabelTextPreview();
    }
    /// <summary>
    /// Moves the caption label (the one named f.gw(3451)) on circular, linear or digital gauges;
    /// other gauge types have no caption to move.
    /// </summary>
    void UpdateLabel()
    {
      LabelComponent label = null;
      var cast = this.selectedIGauge;
      if (cast != null)
      {
        var circular = cast as CircularGauge;
        if (circular != null)
        {
          var cast1 = circular;
          if (cast1.Labels.Any())
          {
            label = cast1.Labels.FirstOrDefault(AppearanceText => AppearanceText.Name == f.gw(3451));
          }
        }
      }
      var cast1a = this.selectedIGauge;
      if (cast1a != null)
      {
        var linear = cast1a as LinearGauge;
        if (linear != null)
        {
          var cast2 = linear;
          if (cast2.Labels.Any())
          {
            label = cast2.Labels.FirstOrDefault(AppearanceText => AppearanceText.Name == f.gw(3451));
          }
        }
      }
      var cast3 = this.selectedIGauge;
      if (cast3 != null)
      {
        var digital = cast3 as DigitalGauge;
        if (digital != null)
        {
          var cast4 = digital;
          if (cast4.Labels.Any())
          {
            label = cast4.Labels.FirstOrDefault(AppearanceText => AppearanceText.Name == f.gw(3451));
          }
        }
      }
      if (label == null)
        return;
      // Speed grows with hold time. Example: 500 ms after the press, zoom is 1 + 500/250 = 3, so
      // one tick with yIndent 1 moves the label 3 units toward smaller y.
      float zoom = 1f + (Environment.TickCount - startTime)/250f;
      float x = label.Position.X - xIndent*zoom;
      float y = label.Position.Y - yIndent*zoom;
      label.Position = new PointF2D(x, y);
    }
    /// <summary>
    /// While a gauge is selected, the text goes into the tag and the preview rebuilds the caption
    /// with its divider and unit prefix; for a plain label item it becomes the item's text as
    /// typed.
    /// </summary>
    void OnTextChanged(object sender, EventArgs e)
    {
      var memo = (MemoExEdit) sender;
      if (selectedGauge != null)
      {
        GaugeTag tag = selectedGauge.Tag as GaugeTag;
        if (tag != null)
        {
          tag.Text = memo.Text;
        }
        UpdateLabelTextPreview();
        return;
      }
      if (selectedLabelItem != null)
      {
        selectedLabelItem.Text = memo.Text;
      }
    }
    void OnTimerTick(object sender, EventArgs e)
    {
      UpdateLabel();
    }
    /// <summary>
    /// Pressing starts the designer timer, which sets no Interval and so ticks at the WinForms
    /// default of 100 ms, calling UpdateLabel until the button is released.
    /// </summary>
    void OnTextMouseDown(object sender, MouseEventArgs e)
    {
      xIndent = 0;
      yIndent = 1;
      startTime = Environment.TickCount;
      timer.Start();
    }
    void OnTextMouseUp(object sender, MouseEventArgs e)
    {
      this.timer.Stop();
    }
    /// <summary>
    /// Wired to btnDown in InitializeComponent: yIndent -1 makes UpdateLabel increase the label's
    /// y.
    /// </summary>
    void OnUpperLeftMouseDown(object sender, MouseEventArgs e)
    {
      xIndent = 0;
      yIndent = -1;
      startTime = Environment.TickCount;
      timer.Start();
    }
    void OnUpperLeftMouseUp(object sender, MouseEventArgs e)
    {
      this.timer.Stop();
    }
    /// <summary>
    /// Wired to btnLeft: xIndent 1 makes UpdateLabel decrease the label's x.
    /// </summary>
    void OnUpperRightMouseDown(object sender, MouseEventArgs e)
    {
      xIndent = 1;
      yIndent = 0;
      startTime = Environment.TickCount;
      timer.Start();
    }
    void OnUpperRightMouseUp(object sender, MouseEventArgs e)
    {
      this.timer.Stop();
    }
    /// <summary>
    /// Wired to btnRight: xIndent -1 makes UpdateLabel increase the label's x.
    /// </summary>
    void OnDownLeftMouseDown(object sender, MouseEventArgs e)
    {
      xIndent = -1;
      yIndent = 0;
      startTime = Environment.TickCount;
      timer.Start();
    }
    void OnDownLeftMouseUp(object sender, MouseEventArgs e)
    {
      this.timer.Stop();
    }
    /// <summary>
    /// Key handlers move the label one step per key event without the timer. They leave startTime
    /// as set by the last mouse press, so zoom here grows with the time since that press.
    /// </summary>
    void OnTextKeyDown(object sender, KeyEventArgs e)
    {
      xIndent = 0;
      yIndent = 1;
      UpdateLabel();
    }
    void OnTextKeyUp(object sender, KeyEventArgs e)
    {
      xIndent = 0;
      yIndent = -1;
      UpdateLabel();
    }
    void OnUpperLeftKeyDown(object sender, KeyEventArgs e)
    {
      xIndent = 1;
      yIndent = 0;
      UpdateLabel();
    }
    void OnDownLeftKeyUp(object sender, KeyEventArgs e)
    {
      xIndent = -1;
      yIndent = 0;
      UpdateLabel();
    }
    void OnSettingsFromParameterChanged(object sender, EventArgs e)
    {
      if (selectedGauge == null)
        return;
      var tag = selectedGauge.Tag as GaugeTag;
      if (tag == null)
        return;
      tag.SetMinMaxFromParameter = chkSettingsFromParameter.Checked;
      if (selectedGauge == null)
        return;
      float min;
      float max;
      // Checked: bounds come from the selected parameter's min and max; unchecked: the spinner
      // values are applied again. Either way the scale gets the value divided by 10^Devider.
      if (chkSettingsFromParameter.Checked)
      {
        var v = lueParameter.GetSelectedDataRow() as DevPrmInfo;
        if (v == null)
          return;
        min = (float) v.min;
        max = (float) v.max;
      }
      else
      {
        min = (float) spnMinValue.Value;
        max = (float) spnMaxValue.Value;
      }
      float pow = (float) Math.Pow(10, tag.Devider);
      var cast = selectedIGauge;
      if (cast != null)
      {
        var circular = cast as CircularGauge;
        if (circular != null)
        {
          // The Scales[0] indexer assumes the gauge has at least one scale.
          var scale = (circular).Scales[0];
          {
            scale.MinValue = min/pow;
            scale.MaxValue = max/pow;
            ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
            return;
          }
        }
      }
      var cast1 = selectedIGauge;
      if (cast1 != null)
      {
        var linear = cast1 as LinearGauge;
        if (linear != null)
        {
          var scale = (linear).Scales[0];
          {
            scale.MinValue = min/pow;
            scale.MaxValue = max/pow;
            ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
          }
        }
      }
    }
    /// <summary>
    /// Wired to the form's Shown event: indent is the width the form adds around the layout's
    /// client area. Example: width 240 and client width 223 give indent 17; with a root minimum of
    /// 200 the form shrinks to 217.
    /// </summary>
    void OnHide(object sender, EventArgs e)
    {
      int indent = Width - MainLayoutControl.ClientWidth;
      this.Width = MainLayoutControl.Root.MinSize.Width + indent;
    }
    void OnDevisionChanged(object sender, EventArgs e)
    {
      GaugeTag gaugeTag;
      if ((gaugeTag = selectedGauge?.Tag as GaugeTag) == null)
        return;
      UpdateLabelTextPreview();
      // k converts scale values from the old divider to the new one. Example: old index 0 (1) and
      // new index 2 (100) give k = 0.01, so a maximum of 500 becomes 5. Equal indexes give k = 1.
      float k = decimalTable[gaugeTag.Devider]/(float) decimalTable[cmbDevider.SelectedIndex];
      switch (selectedIGauge)
      {
        case CircularGauge circular:
        {
          var scale = circular.Scales[0];
          scale.MinValue *= k;
          scale.MaxValue *= k;
          // The current value is rescaled along with the bounds, so the needle keeps the same
          // position relative to the scale.
          scale.Value *= k;
          ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
          break;
        }
        case LinearGauge linear:
        {
          var scale = linear.Scales[0];
          scale.MinValue *= k;
          scale.MaxValue *= k;
          scale.Value *= k;
          ResetRanges(scale.Ranges, scale.MinValue, scale.MaxValue);
          break;
        }
      }
      // The tag takes the new divider only after rescaling, because k needs the old index; later
      // min/max edits then divide by the new power.
      gaugeTag.Devider = cmbDevider.SelectedIndex;
    }
    /// <summary>
    /// Builds the caption as [divider text][separator][unit] on one line, then the user's text.
    /// Example: divider chosen, unit set and text typed give "divider separator unit", a newline,
    /// then the text. With no divider and no unit the text stands alone.
    /// </summary>
    void UpdateLabelTextPreview()
    {
      if (selectedGauge == null)
        return;
      var label = GetCustomLabel();
      if (label != null)
      {
        string s = null;
        // Index 0 means no divider, so nothing is prefixed for it.
        if (cmbDevider.SelectedIndex > 0)
        {
          s = cmbDevider.Text;
        }
        var param = lueParameter.EditValue as DevPrmInfo;
        if (param != null)
        {
          if (!string.IsNullOrWhiteSpace(param.unit))
          {
            if (!string.IsNullOrWhiteSpace(s))
            {
              s += f.gw(12);
            }
            s += param.unit;
          }
        }
        if (!string.IsNullOrWhiteSpace(s))
        {
          s += Environment.NewLine;
        }
        label.Text = s + txtLabel.Text;
      }
      MainLayoutControl.BeginUpdate();
      // The offset arrows are shown only when there is caption text to move; a gauge without a
      // caption label hides them.
      lciUp.Visibility = lciDown.Visibility = lciLeft.Visibility = lciRight.Visibility = lciOffsets.Visibility = GetLayoutVisibility(!string.IsNullOrWhiteSpace(label?.Text));
      MainLayoutControl.EndUpdate();
    }
    /// <summary>
    /// Same lookup as UpdateLabel, but returns the first match directly for the first matching
    /// gauge type.
    /// </summary>
    LabelComponent GetCustomLabel()
    {
      var circular = selectedIGauge as CircularGauge;
      if (circular != null)
      {
        if (circular.Labels != null && circular.Labels.Any())
          return circular.Labels.FirstOrDefault(l => l.Name == f.gw(3451));
        return null;
      }
      var linear = selectedIGauge as LinearGauge;
      if (linear != null)
      {
        if (linear.Labels != null && linear.Labels.Any())
          return linear.Labels.FirstOrDefault(l => l.Name == f.gw(3451));
        return null;
      }
      var digital = selectedIGauge as DigitalGauge;
      if (digital != null)
      {
        if (digital.Labels != null && digital.Labels.Any())
          return digital.Labels.FirstOrDefault(l => l.Name == f.gw(3451));
      }
      return null;
    }
    void OnDigitCountChanged(object sender, EventArgs e)
    {
      if (selectedGauge != null && selectedIGauge is DigitalGauge digital)
      {
        if (sender is SpinEdit edit)
        {
          digital.DigitCount = (int) edit.Value;
        }
      }
    }
    void OnDisplayModeChanged(object sender, EventArgs e)
    {
      if (selectedGauge != null && selectedIGauge is DigitalGauge digital)
      {
        if (sender is LookUpEdit edit)
        {
          digital.DisplayMode = (DigitalGaugeDisplayMode)(edit.EditValue);
        }
      }
    }
    static LayoutVisibility GetLayoutVisibility(bool visibilityCondition)
    {
      if (!visibilityCondition)
      {
        return LayoutVisibility.Never;
      }
      return LayoutVisibility.Always;
    }
    /// <summary>
    /// Writes the picked colour into the whole control's ColorScheme, not only the first gauge.
    /// </summary>
    void OnColorChanged(object sender, EventArgs e)
    {
      if (selectedGauge != null)
      {
        if (sender is ColorEdit edit)
        {
          selectedGauge.ColorScheme.Color = edit.Color;
        }
      }
    }
    /// <summary>
    /// Matches the drop-down memo's width to the editor so the popup lines up with the field.
    /// </summary>
    void OnTextEditQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
      MemoExEdit memo = (MemoExEdit)sender;
      memo.Properties.PopupFormWidth = memo.Width;
    }
    /// <summary>
    /// The equality guard stops the loop between this handler and UpdateItemSizeSpinners, since
    /// each one sets what the other reacts to.
    /// </summary>
    void OnItemWidthChanged(object sender, EventArgs e)
    {
      if (selectedItem == null)
        return;
      SpinEdit spEditor = (SpinEdit)sender;
      int width = (int) spEditor.Value;
      if (selectedItem.Width == width)
        return;
      selectedItem.Width = width;
      // The layout may not grant the requested size, so the spinner is set to the width actually
      // applied.
      spEditor.Value = selectedItem.Width;
    }
    void OnItemHeightChanged(object sender, EventArgs e)
    {
      if (selectedItem == null)
        return;
      SpinEdit spEditor = (SpinEdit)sender;
      int height = (int) spEditor.Value;
      if (selectedItem.Height == height)
        return;
      selectedItem.Height = height;
      spEditor.Value = selectedItem.Height;
    }
    void OnImageURIButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // The dialog opens in a subfolder of the shell folder and starts with no file name, so a
      // previous choice is not preselected.
      openFileDialog.InitialDirectory = Path.Combine(ShellProvider.ShellFolder, f.gw(15));
      openFileDialog.Filter = FilterOpenFileDialog + f.gw(44);
      openFileDialog.FileName = string.Empty;
      if (openFileDialog.ShowDialog(this) != DialogResult.OK)
        return;
      using (var s = openFileDialog.OpenFile())
      {
        CircularGauge cg;
        // Only the first image component of a circular gauge is replaced; other gauges leave the
        // dialog's choice unused.
        if ((cg = selectedGauge.Gauges.FirstOrDefault() as CircularGauge) == null)
          return;
        ImageIndicatorComponent img = cg.Images.FirstOrDefault();
        if (img == null)
          return;
        // GDI+ needs the source stream for as long as a stream-based bitmap lives, so a copy is
        // assigned and the original is disposed with the stream.
        using (var loaded = new System.Drawing.Bitmap(s))
          img.Image = new System.Drawing.Bitmap(loaded);
        if (sender is ButtonEdit btn)
        {
          // The chosen path is shown in the button editor as a reminder of the current image.
          btn.Text = openFileDialog.FileName;
        }
      }
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Without a selected gauge every editor is reset; otherwise the parameter list is reloaded and
    /// the tag's parameter and checkbox state are selected again.
    /// </summary>
    public override void Refresh()
    {
      if (selectedGauge == null)
      {
        ClearAllSettingsControls();
        return;
      }
      FillParameterList();
      var tag = selectedGauge.Tag as GaugeTag;
      if (tag == null)
        return;
      lueParameter.EditValue = devicesInfoList.FirstOrDefault(x => { return x.name == tag.Parameter; });
      if (lueParameter.EditValue != null)
      {
        chkSettingsFromParameter.Checked = tag.SetMinMaxFromParameter;
      }
    }
    /// <summary>
    /// Only items directly in layoutControlGroup are visited, and only lookup, check, spin, combo
    /// and memo editors are reset; colour and button editors keep their values. Each reset fires
    /// that editor's change handler.
    /// </summary>
    void ClearAllSettingsControls()
    {
      foreach (var layoutControlItem in layoutControlGroup.Items)
      {
        if (layoutControlItem is LayoutControlItem item)
        {
          var control = item.Control;
          if (control != null)
          {
            switch (control)
            {
              case LookUpEdit lookup:
              {
                lookup.EditValue = null;
                continue;
              }
              case CheckEdit check:
              {
                check.Checked = false;
                continue;
              }
              case SpinEdit spin:
              {
                spin.Value = 0;
                continue;
              }
              case ComboBoxEdit box:
              {
                box.SelectedIndex = 0;
                continue;
              }
              case MemoExEdit memo:
              {
                memo.Text = string.Empty;
                continue;
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Wiring to note when editing handlers: btnUp uses OnTextMouseDown/Up and OnTextKeyDown,
    /// btnDown uses OnUpperLeftMouseDown/Up and OnTextKeyUp, btnLeft uses OnUpperRightMouseDown/Up
    /// and OnUpperLeftKeyDown, btnRight uses OnDownLeftMouseDown/Up and OnDownLeftKeyUp. The form's
    /// Shown event runs OnHide.
    /// </summary>
    void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizationForm));
      this.timer = new System.Windows.Forms.Timer(this.components);
      this.spnMinValue = new DevExpress.XtraEditors.SpinEdit();
      this.MainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.spnItemHeight = new DevExpress.XtraEditors.SpinEdit();
      this.spnItemWidth = new DevExpress.XtraEditors.SpinEdit();
      this.btnImageURI = new DevExpress.XtraEditors.ButtonEdit();
      this.bgrColor = new DevExpress.XtraEditors.ColorEdit();
      this.lblOffsets = new DevExpress.XtraEditors.LabelControl();
      this.chkSettingsFromParameter = new DevExpress.XtraEditors.CheckEdit();
      this.btnRight = new DevExpress.XtraEditors.SimpleButton();
      this.btnLeft = new DevExpress.XtraEditors.SimpleButton();
      this.btnDown = new DevExpress.XtraEditors.SimpleButton();
      this.btnUp = new DevExpress.XtraEditors.SimpleButton();
      this.lueParameter = new DevExpress.XtraEditors.LookUpEdit();
      this.btnStyle = new DevExpress.XtraEditors.SimpleButton();
      this.spnMinor = new DevExpress.XtraEditors.SpinEdit();
      this.spnMajor = new DevExpress.XtraEditors.SpinEdit();
      this.spnMaxValue = new DevExpress.XtraEditors.SpinEdit();
      this.txtLabel = new DevExpress.XtraEditors.MemoExEdit();
      this.cmbDevider = new DevExpress.XtraEditors.ComboBoxEdit();
      this.spnDecimals = new DevExpress.XtraEditors.SpinEdit();
      this.cmbDisplayMode = new DevExpress.XtraEditors.LookUpEdit();
      this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.lciMinValue = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciArcMajor = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciStyle = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciLabel = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciArcMinor = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciMaxValue = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciParameter = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciUp = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciDown = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciLeft = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciRight = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciSettingsFromParameter = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
      this.lciOffsets = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciDecimalDivider = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciDecimals = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciDisplayMode = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciImageURI = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciBgrColor = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciItemWidth = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciItemHeight = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciOffsetsLabel = new DevExpress.XtraLayout.LayoutControlItem();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.lblHint = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.spnMinValue.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.MainLayoutControl)).BeginInit();
      this.MainLayoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spnItemHeight.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnItemWidth.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnImageURI.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bgrColor.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSettingsFromParameter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lueParameter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnMinor.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnMajor.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnMaxValue.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLabel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbDevider.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnDecimals.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbDisplayMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciMinValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciArcMajor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciStyle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciArcMinor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciMaxValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciParameter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciUp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciRight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciSettingsFromParameter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciOffsets)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDecimalDivider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDecimals)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDisplayMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciImageURI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciBgrColor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciItemWidth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciItemHeight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciOffsetsLabel)).BeginInit();
      this.SuspendLayout();
      // 
      // timer
      // 
      this.timer.Tick += new System.EventHandler(this.OnTimerTick);
      // 
      // spnMinValue
      // 
      this.spnMinValue.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnMinValue.Location = new System.Drawing.Point(85, 75);
      this.spnMinValue.Name = f.gw(234);
      this.spnMinValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnMinValue.Size = new System.Drawing.Size(136, 20);
      this.spnMinValue.StyleController = this.MainLayoutControl;
      this.spnMinValue.TabIndex = 4;
      this.spnMinValue.ValueChanged += new System.EventHandler(this.OnMinValueChanged);
      // 
      // MainLayoutControl
      // 
      this.MainLayoutControl.AllowCustomization = false;
      this.MainLayoutControl.Controls.Add(this.spnItemHeight);
      this.MainLayoutControl.Controls.Add(this.spnItemWidth);
      this.MainLayoutControl.Controls.Add(this.btnImageURI);
      this.MainLayoutControl.Controls.Add(this.bgrColor);
      this.MainLayoutControl.Controls.Add(this.lblOffsets);
      this.MainLayoutControl.Controls.Add(this.chkSettingsFromParameter);
      this.MainLayoutControl.Controls.Add(this.btnRight);
      this.MainLayoutControl.Controls.Add(this.btnLeft);
      this.MainLayoutControl.Controls.Add(this.btnDown);
      this.MainLayoutControl.Controls.Add(this.btnUp);
      this.MainLayoutControl.Controls.Add(this.lueParameter);
      this.MainLayoutControl.Controls.Add(this.btnStyle);
      this.MainLayoutControl.Controls.Add(this.spnMinor);
      this.MainLayoutControl.Controls.Add(this.spnMajor);
      this.MainLayoutControl.Controls.Add(this.spnMaxValue);
      this.MainLayoutControl.Controls.Add(this.spnMinValue);
      this.MainLayoutControl.Controls.Add(this.txtLabel);
      this.MainLayoutControl.Controls.Add(this.cmbDevider);
      this.MainLayoutControl.Controls.Add(this.spnDecimals);
      this.MainLayoutControl.Controls.Add(this.cmbDisplayMode);
      this.MainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainLayoutControl.Location = new System.Drawing.Point(0, 0);
      this.MainLayoutControl.Name = f.gw(269);
      this.MainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(612, 297, 262, 339);
      this.MainLayoutControl.Root = this.layoutControlGroup;
      this.MainLayoutControl.Size = new System.Drawing.Size(223, 399);
      this.MainLayoutControl.TabIndex = 0;
      this.MainLayoutControl.Text = f.gw(296);
      // 
      // spnItemHeight
      // 
      this.spnItemHeight.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnItemHeight.Location = new System.Drawing.Point(85, 365);
      this.spnItemHeight.Name = f.gw(325);
      this.spnItemHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnItemHeight.Properties.IsFloatValue = false;
      this.spnItemHeight.Properties.Mask.EditMask = f.gw(356);
      this.spnItemHeight.Size = new System.Drawing.Size(136, 20);
      this.spnItemHeight.StyleController = this.MainLayoutControl;
      this.spnItemHeight.TabIndex = 19;
      this.spnItemHeight.ValueChanged += new System.EventHandler(this.OnItemHeightChanged);
      // 
      // spnItemWidth
      // 
      this.spnItemWidth.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnItemWidth.Location = new System.Drawing.Point(85, 341);
      this.spnItemWidth.Name = f.gw(363);
      this.spnItemWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnItemWidth.Properties.IsFloatValue = false;
      this.spnItemWidth.Properties.Mask.EditMask = f.gw(356);
      this.spnItemWidth.Size = new System.Drawing.Size(136, 20);
      this.spnItemWidth.StyleController = this.MainLayoutControl;
      this.spnItemWidth.TabIndex = 2;
      this.spnItemWidth.ValueChanged += new System.EventHandler(this.OnItemWidthChanged);
      // 
      // btnImageURI
      // 
      this.btnImageURI.EditValue = "";
      this.btnImageURI.Location = new System.Drawing.Point(85, 243);
      this.btnImageURI.Name = f.gw(392);
      this.btnImageURI.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, f.gw(425), -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
      this.btnImageURI.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.btnImageURI.Size = new System.Drawing.Size(136, 20);
      this.btnImageURI.StyleController = this.MainLayoutControl;
      this.btnImageURI.TabIndex = 1;
      this.btnImageURI.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnImageURIButtonPressed);
      // 
      // bgrColor
      // 
      this.bgrColor.EditValue = System.Drawing.Color.Empty;
      this.bgrColor.Location = new System.Drawing.Point(85, 267);
      this.bgrColor.Name = f.gw(438);
      this.bgrColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.bgrColor.Size = new System.Drawing.Size(136, 20);
      this.bgrColor.StyleController = this.MainLayoutControl;
      this.bgrColor.TabIndex = 1;
      this.bgrColor.ColorChanged += new System.EventHandler(this.OnColorChanged);
      // 
      // lblOffsets
      // 
      this.lblOffsets.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblOffsets.Location = new System.Drawing.Point(83, 313);
      this.lblOffsets.Margin = new System.Windows.Forms.Padding(0);
      this.lblOffsets.Name = f.gw(457);
      this.lblOffsets.Size = new System.Drawing.Size(20, 26);
      this.lblOffsets.StyleController = this.MainLayoutControl;
      this.lblOffsets.TabIndex = 1;
      this.lblOffsets.Visible = false;
      // 
      // chkSettingsFromParameter
      // 
      this.chkSettingsFromParameter.Location = new System.Drawing.Point(2, 52);
      this.chkSettingsFromParameter.Name = f.gw(496);
      this.chkSettingsFromParameter.Properties.Caption = f.gw(529);
      this.chkSettingsFromParameter.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkSettingsFromParameter.Size = new System.Drawing.Size(219, 19);
      this.chkSettingsFromParameter.StyleController = this.MainLayoutControl;
      this.chkSettingsFromParameter.TabIndex = 1;
      this.chkSettingsFromParameter.CheckedChanged += new System.EventHandler(this.OnSettingsFromParameterChanged);
      // 
      // btnRight
      // 
      this.btnRight.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.btnRight.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.btnRight.AutoWidthInLayoutControl = true;
      this.btnRight.Image = global::AutoGRAPHDashboard.Properties.Resources.right;
      this.btnRight.Location = new System.Drawing.Point(195, 315);
      this.btnRight.Name = f.gw(604);
      this.btnRight.Size = new System.Drawing.Size(26, 22);
      this.btnRight.StyleController = this.MainLayoutControl;
      this.btnRight.TabIndex = 18;
      this.btnRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDownLeftKeyUp);
      this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDownLeftMouseDown);
      this.btnRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnDownLeftMouseUp);
      // 
      // btnLeft
      // 
      this.btnLeft.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.btnLeft.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.btnLeft.AutoWidthInLayoutControl = true;
      this.btnLeft.Image = global::AutoGRAPHDashboard.Properties.Resources.left;
      this.btnLeft.Location = new System.Drawing.Point(165, 315);
      this.btnLeft.Name = f.gw(641);
      this.btnLeft.Size = new System.Drawing.Size(26, 22);
      this.btnLeft.StyleController = this.MainLayoutControl;
      this.btnLeft.TabIndex = 17;
      this.btnLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnUpperLeftKeyDown);
      this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUpperRightMouseDown);
      this.btnLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUpperRightMouseUp);
      // 
      // btnDown
      // 
      this.btnDown.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.btnDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.btnDown.AutoWidthInLayoutControl = true;
      this.btnDown.Image = global::AutoGRAPHDashboard.Properties.Resources.down;
      this.btnDown.Location = new System.Drawing.Point(135, 315);
      this.btnDown.Name = f.gw(676);
      this.btnDown.Size = new System.Drawing.Size(26, 22);
      this.btnDown.StyleController = this.MainLayoutControl;
      this.btnDown.TabIndex = 16;
      this.btnDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextKeyUp);
      this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUpperLeftMouseDown);
      this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUpperLeftMouseUp);
      // 
      // btnUp
      // 
      this.btnUp.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.btnUp.AutoWidthInLayoutControl = true;
      this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject(f.gw(711))));
      this.btnUp.Location = new System.Drawing.Point(105, 315);
      this.btnUp.Name = f.gw(754);
      this.btnUp.Size = new System.Drawing.Size(26, 22);
      this.btnUp.StyleController = this.MainLayoutControl;
      this.btnUp.TabIndex = 15;
      this.btnUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextKeyDown);
      this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTextMouseDown);
      this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTextMouseUp);
      // 
      // lueParameter
      // 
      this.lueParameter.Location = new System.Drawing.Point(85, 28);
      this.lueParameter.Name = f.gw(785);
      this.lueParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lueParameter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo(f.gw(814), f.gw(825))});
      this.lueParameter.Properties.DisplayMember = f.gw(814);
      this.lueParameter.Properties.NullText = "";
      this.lueParameter.Properties.ShowFooter = false;
      this.lueParameter.Properties.ShowHeader = false;
      this.lueParameter.Properties.ShowLines = false;
      this.lueParameter.Size = new System.Drawing.Size(136, 20);
      this.lueParameter.StyleController = this.MainLayoutControl;
      this.lueParameter.TabIndex = 14;
      this.lueParameter.EditValueChanged += new System.EventHandler(this.OnParameterChanged);
      // 
      // btnStyle
      // 
      this.btnStyle.Location = new System.Drawing.Point(2, 2);
      this.btnStyle.Name = f.gw(834);
      this.btnStyle.Size = new System.Drawing.Size(219, 22);
      this.btnStyle.StyleController = this.MainLayoutControl;
      this.btnStyle.TabIndex = 12;
      this.btnStyle.Text = f.gw(885);
      this.btnStyle.Click += new System.EventHandler(this.OnStyleButtonClick);
      // 
      // spnMinor
      // 
      this.spnMinor.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnMinor.Location = new System.Drawing.Point(85, 171);
      this.spnMinor.Name = f.gw(912);
      this.spnMinor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnMinor.Properties.IsFloatValue = false;
      this.spnMinor.Properties.Mask.EditMask = f.gw(356);
      this.spnMinor.Properties.MaxValue = new decimal(new int[] {9, 0, 0, 0});
      this.spnMinor.Size = new System.Drawing.Size(136, 20);
      this.spnMinor.StyleController = this.MainLayoutControl;
      this.spnMinor.TabIndex = 7;
      this.spnMinor.ValueChanged += new System.EventHandler(this.OnMinorChanged);
      // 
      // spnMajor
      // 
      this.spnMajor.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnMajor.Location = new System.Drawing.Point(85, 147);
      this.spnMajor.Name = f.gw(959);
      this.spnMajor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnMajor.Properties.IsFloatValue = false;
      this.spnMajor.Properties.Mask.EditMask = f.gw(356);
      this.spnMajor.Properties.MaxValue = new decimal(new int[] {30, 0, 0, 0});
      this.spnMajor.Size = new System.Drawing.Size(136, 20);
      this.spnMajor.StyleController = this.MainLayoutControl;
      this.spnMajor.TabIndex = 6;
      this.spnMajor.ValueChanged += new System.EventHandler(this.OnMajorChanged);
      // 
      // spnMaxValue
      // 
      this.spnMaxValue.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnMaxValue.Location = new System.Drawing.Point(85, 99);
      this.spnMaxValue.Name = f.gw(1006);
      this.spnMaxValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnMaxValue.Size = new System.Drawing.Size(136, 20);
      this.spnMaxValue.StyleController = this.MainLayoutControl;
      this.spnMaxValue.TabIndex = 5;
      this.spnMaxValue.ValueChanged += new System.EventHandler(this.OnMaxValueChanged);
      // 
      // txtLabel
      // 
      this.txtLabel.Location = new System.Drawing.Point(85, 291);
      this.txtLabel.Name = f.gw(1041);
      this.txtLabel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.txtLabel.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
      this.txtLabel.Properties.ShowIcon = false;
      this.txtLabel.Size = new System.Drawing.Size(136, 20);
      this.txtLabel.StyleController = this.MainLayoutControl;
      this.txtLabel.TabIndex = 13;
      this.txtLabel.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnTextEditQueryPopUp);
      this.txtLabel.EditValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // cmbDevider
      // 
      this.cmbDevider.EditValue = "";
      this.cmbDevider.Location = new System.Drawing.Point(85, 123);
      this.cmbDevider.Name = f.gw(1070);
      this.cmbDevider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbDevider.Properties.DropDownRows = 4;
      this.cmbDevider.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
      this.cmbDevider.Properties.Items.AddRange(new object[] {
        f.gw(1111),
        f.gw(1116),
        f.gw(1123),
        f.gw(1132)});
      this.cmbDevider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cmbDevider.Size = new System.Drawing.Size(136, 20);
      this.cmbDevider.StyleController = this.MainLayoutControl;
      this.cmbDevider.TabIndex = 6;
      this.cmbDevider.EditValueChanged += new System.EventHandler(this.OnDevisionChanged);
      // 
      // spnDecimals
      // 
      this.spnDecimals.EditValue = new decimal(new int[] {0, 0, 0, 0});
      this.spnDecimals.Location = new System.Drawing.Point(85, 195);
      this.spnDecimals.Name = f.gw(1143);
      this.spnDecimals.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spnDecimals.Properties.IsFloatValue = false;
      this.spnDecimals.Properties.Mask.EditMask = f.gw(356);
      this.spnDecimals.Properties.MaxValue = new decimal(new int[] {64, 0, 0, 0});
      this.spnDecimals.Size = new System.Drawing.Size(136, 20);
      this.spnDecimals.StyleController = this.MainLayoutControl;
      this.spnDecimals.TabIndex = 4;
      this.spnDecimals.EditValueChanged += new System.EventHandler(this.OnDigitCountChanged);
      // 
      // cmbDisplayMode
      // 
      this.cmbDisplayMode.EditValue = "";
      this.cmbDisplayMode.Location = new System.Drawing.Point(85, 219);
      this.cmbDisplayMode.Name = f.gw(1182);
      this.cmbDisplayMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbDisplayMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo(f.gw(1227), f.gw(1227))});
      this.cmbDisplayMode.Properties.DisplayMember = f.gw(1227);
      this.cmbDisplayMode.Properties.DropDownRows = 4;
      this.cmbDisplayMode.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
      this.cmbDisplayMode.Properties.NullText = "";
      this.cmbDisplayMode.Properties.PopupSizeable = false;
      this.cmbDisplayMode.Properties.ShowFooter = false;
      this.cmbDisplayMode.Properties.ShowHeader = false;
      this.cmbDisplayMode.Properties.ShowLines = false;
      this.cmbDisplayMode.Properties.ValueMember = f.gw(1);
      this.cmbDisplayMode.Size = new System.Drawing.Size(136, 20);
      this.cmbDisplayMode.StyleController = this.MainLayoutControl;
      this.cmbDisplayMode.TabIndex = 6;
      this.cmbDisplayMode.EditValueChanged += new System.EventHandler(this.OnDisplayModeChanged);
      // 
      // layoutControlGroup
      // 
      this.layoutControlGroup.CustomizationFormText = f.gw(1242);
      this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup.GroupBordersVisible = false;
      this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.lciMinValue,
        this.lciArcMajor,
        this.lciStyle,
        this.lciLabel,
        this.lciArcMinor,
        this.lciMaxValue,
        this.lciParameter,
        this.lciUp,
        this.lciDown,
        this.lciLeft,
        this.lciRight,
        this.lciSettingsFromParameter,
        this.emptySpaceItem,
        this.lciOffsets,
        this.lciDecimalDivider,
        this.lciDecimals,
        this.lciDisplayMode,
        this.lciImageURI,
        this.lciBgrColor,
        this.lciItemWidth,
        this.lciItemHeight});
      this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup.Name = f.gw(1242);
      this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup.Size = new System.Drawing.Size(223, 399);
      this.layoutControlGroup.TextVisible = false;
      // 
      // lciMinValue
      // 
      this.lciMinValue.Control = this.spnMinValue;
      this.lciMinValue.CustomizationFormText = f.gw(1251);
      this.lciMinValue.Location = new System.Drawing.Point(0, 73);
      this.lciMinValue.Name = f.gw(1272);
      this.lciMinValue.Size = new System.Drawing.Size(223, 24);
      this.lciMinValue.Text = f.gw(1251);
      this.lciMinValue.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciArcMajor
      // 
      this.lciArcMajor.Control = this.spnMajor;
      this.lciArcMajor.CustomizationFormText = f.gw(1325);
      this.lciArcMajor.Location = new System.Drawing.Point(0, 145);
      this.lciArcMajor.Name = f.gw(1360);
      this.lciArcMajor.Size = new System.Drawing.Size(223, 24);
      this.lciArcMajor.Text = f.gw(1325);
      this.lciArcMajor.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciStyle
      // 
      this.lciStyle.Control = this.btnStyle;
      this.lciStyle.CustomizationFormText = f.gw(1425);
      this.lciStyle.Location = new System.Drawing.Point(0, 0);
      this.lciStyle.Name = f.gw(1462);
      this.lciStyle.Size = new System.Drawing.Size(223, 26);
      this.lciStyle.TextSize = new System.Drawing.Size(0, 0);
      this.lciStyle.TextVisible = false;
      this.lciStyle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // lciLabel
      // 
      this.lciLabel.Control = this.txtLabel;
      this.lciLabel.CustomizationFormText = f.gw(1523);
      this.lciLabel.Location = new System.Drawing.Point(0, 289);
      this.lciLabel.Name = f.gw(1536);
      this.lciLabel.Size = new System.Drawing.Size(223, 24);
      this.lciLabel.Text = f.gw(1523);
      this.lciLabel.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciArcMinor
      // 
      this.lciArcMinor.Control = this.spnMinor;
      this.lciArcMinor.CustomizationFormText = f.gw(1583);
      this.lciArcMinor.Location = new System.Drawing.Point(0, 169);
      this.lciArcMinor.Name = f.gw(1618);
      this.lciArcMinor.Size = new System.Drawing.Size(223, 24);
      this.lciArcMinor.Text = f.gw(1583);
      this.lciArcMinor.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciMaxValue
      // 
      this.lciMaxValue.Control = this.spnMaxValue;
      this.lciMaxValue.CustomizationFormText = f.gw(1683);
      this.lciMaxValue.Location = new System.Drawing.Point(0, 97);
      this.lciMaxValue.Name = f.gw(1702);
      this.lciMaxValue.Size = new System.Drawing.Size(223, 24);
      this.lciMaxValue.Text = f.gw(1755);
      this.lciMaxValue.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciParameter
      // 
      this.lciParameter.Control = this.lueParameter;
      this.lciParameter.CustomizationFormText = f.gw(1776);
      this.lciParameter.Location = new System.Drawing.Point(0, 26);
      this.lciParameter.Name = f.gw(1797);
      this.lciParameter.Size = new System.Drawing.Size(223, 24);
      this.lciParameter.Text = f.gw(1776);
      this.lciParameter.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciUp
      // 
      this.lciUp.Control = this.btnUp;
      this.lciUp.CustomizationFormText = f.gw(1840);
      this.lciUp.Location = new System.Drawing.Point(103, 313);
      this.lciUp.Name = f.gw(1875);
      this.lciUp.Size = new System.Drawing.Size(30, 26);
      this.lciUp.TextSize = new System.Drawing.Size(0, 0);
      this.lciUp.TextVisible = false;
      // 
      // lciDown
      // 
      this.lciDown.Control = this.btnDown;
      this.lciDown.CustomizationFormText = f.gw(1916);
      this.lciDown.Location = new System.Drawing.Point(133, 313);
      this.lciDown.Name = f.gw(1953);
      this.lciDown.Size = new System.Drawing.Size(30, 26);
      this.lciDown.TextSize = new System.Drawing.Size(0, 0);
      this.lciDown.TextVisible = false;
      // 
      // lciLeft
      // 
      this.lciLeft.Control = this.btnLeft;
      this.lciLeft.CustomizationFormText = f.gw(1998);
      this.lciLeft.Location = new System.Drawing.Point(163, 313);
      this.lciLeft.Name = f.gw(2035);
      this.lciLeft.Size = new System.Drawing.Size(30, 26);
      this.lciLeft.TextSize = new System.Drawing.Size(0, 0);
      this.lciLeft.TextVisible = false;
      // 
      // lciRight
      // 
      this.lciRight.Control = this.btnRight;
      this.lciRight.CustomizationFormText = f.gw(2080);
      this.lciRight.Location = new System.Drawing.Point(193, 313);
      this.lciRight.Name = f.gw(2117);
      this.lciRight.Size = new System.Drawing.Size(30, 26);
      this.lciRight.TextSize = new System.Drawing.Size(0, 0);
      this.lciRight.TextVisible = false;
      // 
      // lciSettingsFromParameter
      // 
      this.lciSettingsFromParameter.Control = this.chkSettingsFromParameter;
      this.lciSettingsFromParameter.CustomizationFormText = f.gw(2164);
      this.lciSettingsFromParameter.Location = new System.Drawing.Point(0, 50);
      this.lciSettingsFromParameter.Name = f.gw(2201);
      this.lciSettingsFromParameter.Size = new System.Drawing.Size(223, 23);
      this.lciSettingsFromParameter.TextSize = new System.Drawing.Size(0, 0);
      this.lciSettingsFromParameter.TextVisible = false;
      // 
      // emptySpaceItem
      // 
      this.emptySpaceItem.AllowHotTrack = false;
      this.emptySpaceItem.CustomizationFormText = f.gw(2264);
      this.emptySpaceItem.Location = new System.Drawing.Point(0, 387);
      this.emptySpaceItem.Name = f.gw(2264);
      this.emptySpaceItem.Size = new System.Drawing.Size(223, 12);
      this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
      // 
      // lciOffsets
      // 
      this.lciOffsets.Control = this.lblOffsets;
      this.lciOffsets.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.lciOffsets.CustomizationFormText = f.gw(2295);
      this.lciOffsets.Location = new System.Drawing.Point(0, 313);
      this.lciOffsets.MinSize = new System.Drawing.Size(83, 13);
      this.lciOffsets.Name = f.gw(2326);
      this.lciOffsets.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.lciOffsets.Size = new System.Drawing.Size(103, 26);
      this.lciOffsets.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.lciOffsets.Text = f.gw(2295);
      this.lciOffsets.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciDecimalDivider
      // 
      this.lciDecimalDivider.Control = this.cmbDevider;
      this.lciDecimalDivider.CustomizationFormText = f.gw(2379);
      this.lciDecimalDivider.Location = new System.Drawing.Point(0, 121);
      this.lciDecimalDivider.Name = f.gw(2394);
      this.lciDecimalDivider.Size = new System.Drawing.Size(223, 24);
      this.lciDecimalDivider.Text = f.gw(2379);
      this.lciDecimalDivider.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciDecimals
      // 
      this.lciDecimals.Control = this.spnDecimals;
      this.lciDecimals.CustomizationFormText = f.gw(2445);
      this.lciDecimals.Location = new System.Drawing.Point(0, 193);
      this.lciDecimals.Name = f.gw(2470);
      this.lciDecimals.Size = new System.Drawing.Size(223, 24);
      this.lciDecimals.Text = f.gw(2445);
      this.lciDecimals.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciDisplayMode
      // 
      this.lciDisplayMode.Control = this.cmbDisplayMode;
      this.lciDisplayMode.CustomizationFormText = f.gw(2379);
      this.lciDisplayMode.Location = new System.Drawing.Point(0, 217);
      this.lciDisplayMode.Name = f.gw(2527);
      this.lciDisplayMode.Size = new System.Drawing.Size(223, 24);
      this.lciDisplayMode.Text = f.gw(2586);
      this.lciDisplayMode.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciImageURI
      // 
      this.lciImageURI.Control = this.btnImageURI;
      this.lciImageURI.Location = new System.Drawing.Point(0, 241);
      this.lciImageURI.Name = f.gw(2613);
      this.lciImageURI.Size = new System.Drawing.Size(223, 24);
      this.lciImageURI.Text = f.gw(2660);
      this.lciImageURI.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciBgrColor
      // 
      this.lciBgrColor.Control = this.bgrColor;
      this.lciBgrColor.Location = new System.Drawing.Point(0, 265);
      this.lciBgrColor.Name = f.gw(2673);
      this.lciBgrColor.Size = new System.Drawing.Size(223, 24);
      this.lciBgrColor.Text = f.gw(2720);
      this.lciBgrColor.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciItemWidth
      // 
      this.lciItemWidth.Control = this.spnItemWidth;
      this.lciItemWidth.Location = new System.Drawing.Point(0, 339);
      this.lciItemWidth.Name = f.gw(2733);
      this.lciItemWidth.Size = new System.Drawing.Size(223, 24);
      this.lciItemWidth.Text = f.gw(2780);
      this.lciItemWidth.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciItemHeight
      // 
      this.lciItemHeight.Control = this.spnItemHeight;
      this.lciItemHeight.Location = new System.Drawing.Point(0, 363);
      this.lciItemHeight.Name = f.gw(2793);
      this.lciItemHeight.Size = new System.Drawing.Size(223, 24);
      this.lciItemHeight.Text = f.gw(2842);
      this.lciItemHeight.TextSize = new System.Drawing.Size(80, 13);
      // 
      // lciOffsetsLabel
      // 
      this.lciOffsetsLabel.Control = this.lblOffsets;
      this.lciOffsetsLabel.CustomizationFormText = f.gw(2855);
      this.lciOffsetsLabel.Location = new System.Drawing.Point(0, 193);
      this.lciOffsetsLabel.Name = f.gw(2855);
      this.lciOffsetsLabel.Size = new System.Drawing.Size(73, 26);
      this.lciOffsetsLabel.TextSize = new System.Drawing.Size(0, 0);
      this.lciOffsetsLabel.TextVisible = false;
      // 
      // openFileDialog
      // 
      this.openFileDialog.FileName = f.gw(2892);
      // 
      // lblHint
      // 
      this.lblHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.lblHint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lblHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.lblHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblHint.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblHint.Location = new System.Drawing.Point(0, 0);
      this.lblHint.Name = f.gw(2923);
      this.lblHint.Size = new System.Drawing.Size(223, 399);
      this.lblHint.TabIndex = 1;
      // 
      // CustomizationForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(223, 399);
      this.Controls.Add(this.MainLayoutControl);
      this.Controls.Add(this.lblHint);
      this.MinimumSize = new System.Drawing.Size(200, 96);
      this.Name = f.gw(2942);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = f.gw(2977);
      this.Shown += new System.EventHandler(this.OnHide);
      ((System.ComponentModel.ISupportInitialize)(this.spnMinValue.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.MainLayoutControl)).EndInit();
      this.MainLayoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.spnItemHeight.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnItemWidth.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnImageURI.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bgrColor.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSettingsFromParameter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lueParameter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnMinor.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnMajor.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnMaxValue.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLabel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbDevider.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spnDecimals.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbDisplayMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciMinValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciArcMajor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciStyle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciArcMinor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciMaxValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciParameter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciUp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciLeft)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciRight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciSettingsFromParameter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciOffsets)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDecimalDivider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDecimals)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciDisplayMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciImageURI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciBgrColor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciItemWidth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciItemHeight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciOffsetsLabel)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
