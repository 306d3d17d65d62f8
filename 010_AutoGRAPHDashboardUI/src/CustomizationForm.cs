/*
 * Edits one selected dashboard layout item from a side panel. For a gauge it sets the bound
 * parameter, the scale range and divider, the tick counts, the digital display mode, the color,
 * the image, and the caption text and position; for a plain label item it sets only the text.
 * SelectItem is the entry point: it shows the hint, then SetCurrentItem stores the item and either
 * fills the text editor from the label or calls ChCurrentPanelControlChanged. That method shows or
 * hides rows by gauge type, loads the parameters that suit the gauge, and fills the editors from
 * the gauge and its GaugeTag. Each editor's change handler first checks the shared current-item
 * fields and returns early when no gauge is current. Otherwise it writes raw values, the divider
 * index, the parameter name or the text into the GaugeTag, and scaled values into the gauge's
 * first scale. MarkRefreshMinMax rebuilds the caption label after parameter, divider or text
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Point = System.Drawing.Point;

namespace AutoGRAPHDashboard.UI
{
    public partial class CustomizationForm
    {
        private const string CustomLabelName = "CustomLabel";

        /// <summary>
        /// The layout item being edited. Its control's SizeChanged keeps the width and height
        /// spinners in step, and those spinners resize this item.
        /// </summary>
        private LayoutControlItem currentLayoutItem;
        /// <summary>
        /// Null whenever the selection is not a gauge; nearly every gauge handler tests this first
        /// and does nothing while it is null.
        /// </summary>
        private GaugeControl currentGaugeControl;
        /// <summary>
        /// Always the first gauge of currentGaugeControl, set in ChCurrentPanelControlChanged; its
        /// runtime type decides which rows and scale code apply.
        /// </summary>
        private IGauge currentGauge;
        /// <summary>
        /// Set only when the selection is a SimpleLabelItem; the text editor writes to it only
        /// while no gauge is current.
        /// </summary>
        private SimpleLabelItem currentLabelItem;
        /// <summary>
        /// Host services used for translating the state dialog, querying the viewer for parameters
        /// and locating the image folder; LoadParameters and the image button dereference it
        /// without a null check.
        /// </summary>
        public GarraTix.UI.IZennoDor ShellProvider;
        /// <summary>
        /// Called with the gauge control after the user picks a new parameter, so the owner can
        /// rebind the gauge.
        /// </summary>
        public Action<GaugeControl> UpdateParameter;
        /// <summary>
        /// Per-step offsets subtracted from the caption position, so a positive X moves left and a
        /// positive Y moves up; each arrow handler sets one of them to plus or minus one and the
        /// other to zero.
        /// </summary>
        private float moveDeltaX;
        private float moveDeltaY;
        /// <summary>
        /// Environment.TickCount at the moment an arrow was pressed; MoveCurrentItem uses the
        /// elapsed time since then to grow the step.
        /// </summary>
        private int moveStartTicks;
        /// <summary>
        /// The same list instance is the lookup's DataSource (set in the constructor), so
        /// LoadParameters clears and refills it in place rather than replacing it.
        /// </summary>
        private readonly List<DevPrmInfo> parameters = new List<DevPrmInfo>();

        /// <summary>
        /// Caption put on the image editor's button each time a gauge is shown.
        /// </summary>
        [Translatable]
        public string ImageChangeCaption = ResourceStrings.GetString(29173);
        /// <summary>
        /// Text placed before a fixed pattern suffix to form the image dialog's file filter.
        /// </summary>
        [Translatable]
        public string FilterOpenFileDialog = ResourceStrings.GetString(29182);
        /// <summary>
        /// Text HideLayout shows in the full-size label while no editable item is selected.
        /// </summary>
        [Translatable]
        public string Hint = ResourceStrings.GetString(28944);
        /// <summary>
        /// Data source of the display mode lookup, pairing each digital display mode with its shown
        /// name; CbDisplayModeSelectedItemChanged expects the lookup's EditValue to be one of these
        /// modes.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] DisplayMode = new LookUpEditItem[]
        {
            new LookUpEditItem(DigitalGaugeDisplayMode.SevenSegment, ResourceStrings.GetString(28996)),
            new LookUpEditItem(DigitalGaugeDisplayMode.FourteenSegment, ResourceStrings.GetString(29046)),
            new LookUpEditItem(DigitalGaugeDisplayMode.Matrix5x8, ResourceStrings.GetString(29029)),
            new LookUpEditItem(DigitalGaugeDisplayMode.Matrix8x14, ResourceStrings.GetString(28818))
        };

        /// <summary>
        /// Divisors by cbDivider index, in the same order as its items "/1" to "/1000". The scale
        /// handlers compute the same numbers as 10 to the power of the index, so index 2 gives 100
        /// either way.
        /// </summary>
        private readonly int[] dividers = new int[] { 1, 10, 100, 1000 };

        /// <summary>
        /// Chooses which parameter return types may be offered for a gauge. LoadParameters looks up
        /// the gauge's exact runtime type here, so any gauge type reaching it must be a key or the
        /// lookup throws.
        /// </summary>
        private readonly Dictionary<Type, Func<ReturnType, bool>> returnTypeFilters = new Dictionary<Type, Func<ReturnType, bool>>
        {
            { typeof(LinearGauge), IsScaleReturnType },
            { typeof(CircularGauge), IsScaleReturnType },
            { typeof(DigitalGauge), IsDigitalReturnType },
            { typeof(StateIndicatorGauge), IsStateReturnType }
        };

        /// <summary>
        /// Applies the chosen display mode to a digital gauge; other gauge types and non-mode
        /// values are ignored.
        /// </summary>
        private void CbDisplayModeSelectedItemChanged(object sender, EventArgs e) {
            if (!(this.currentGauge is DigitalGauge digitalGauge)) return;

            LookUpEdit lookUpEdit = sender as LookUpEdit;

            if (lookUpEdit == null) return;

            if (!(lookUpEdit.EditValue is DigitalGaugeDisplayMode displayMode)) return;

            digitalGauge.DisplayMode = displayMode;
        }

        /// <summary>
        /// Pressing an arrow sets the direction, records the start time and starts the repeat
        /// timer; each timer tick then moves the caption again until the matching MouseUp stops the
        /// timer.
        /// </summary>
        private void BtUpMouseDown(object sender, MouseEventArgs e) {
            this.moveDeltaX = 0;
            this.moveDeltaY = 1;
            this.moveStartTicks = Environment.TickCount;
            this.moveTimer.Start();
        }

        /// <summary>
        /// Releasing any arrow stops the repeat timer, so the caption stays where the last tick
        /// left it.
        /// </summary>
        private void BtUpMouseUp(object sender, MouseEventArgs e) {
            this.moveTimer.Stop();
        }

        private void BtDownMouseUp(object sender, MouseEventArgs e) {
            this.moveTimer.Stop();
        }

        private void BtPrevMouseUp(object sender, MouseEventArgs e) {
            this.moveTimer.Stop();
        }

        private void BtNextMouseDown(object sender, MouseEventArgs e) {
            this.moveDeltaX = -1;
            this.moveDeltaY = 0;
            this.moveStartTicks = Environment.TickCount;
            this.moveTimer.Start();
        }

        private void BtNextMouseUp(object sender, MouseEventArgs e) {
            this.moveTimer.Stop();
        }

        /// <summary>
        /// A key press on an arrow button moves the caption one step at once, without the timer;
        /// the step size still comes from moveStartTicks.
        /// </summary>
        private void BtUpKeyDown(object sender, KeyEventArgs e) {
            this.moveDeltaX = 0;
            this.moveDeltaY = 1;
            this.MoveCurrentItem();
        }

        private void BtDownKeyDown(object sender, KeyEventArgs e) {
            this.moveDeltaX = 0;
            this.moveDeltaY = -1;
            this.MoveCurrentItem();
        }

        private void BtPrevKeyDown(object sender, KeyEventArgs e) {
            this.moveDeltaX = 1;
            this.moveDeltaY = 0;
            this.MoveCurrentItem();
        }

        private void BtNextKeyDown(object sender, KeyEventArgs e) {
            this.moveDeltaX = -1;
            this.moveDeltaY = 0;
            this.MoveCurrentItem();
        }

        private void BtDownMouseDown(object sender, MouseEventArgs e) {
            this.moveDeltaX = 0;
            this.moveDeltaY = -1;
            this.moveStartTicks = Environment.TickCount;
            this.moveTimer.Start();
        }

        private void BtPrevMouseDown(object sender, MouseEventArgs e) {
            this.moveDeltaX = 1;
            this.moveDeltaY = 0;
            this.moveStartTicks = Environment.TickCount;
            this.moveTimer.Start();
        }

        /// <summary>
        /// Moves the gauge's caption label by the step, the step growing by one unit for every 250 ms
        /// the button is held.
        /// </summary>
        private void MoveCurrentItem() {
            LabelComponent label = this.GetIndicatorLayoutControlItem();
            if (label == null) return;
            // Worked example: holding Up (moveDeltaY 1) for 500 ms gives zoom 1 + 500/250 = 3, so
            // this tick lowers Y by 3 and the caption moves up.
            float zoom = 1f + (Environment.TickCount - this.moveStartTicks) / 250f;
            label.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(label.Position.X - this.moveDeltaX * zoom, label.Position.Y - this.moveDeltaY * zoom);
        }

        private void MoveTimerTick(object sender, EventArgs e) {
            this.MoveCurrentItem();
        }

        /// <summary>
        /// HideLayout runs first, so the hint stays visible unless SetCurrentItem reaches a label
        /// or a gauge whose control carries a GaugeTag; both of those paths make the layout visible
        /// again.
        /// </summary>
        internal void SelectItem(LayoutControlItem currentItem)
        {
            this.HideLayout();
            this.SetCurrentItem(currentItem);
        }

        private void SetCurrentItem(LayoutControlItem currentItem) {
            // Clearing or unselecting drops the gauge but leaves currentLayoutItem and its size
            // subscription as they were.
            if (currentItem == null || !currentItem.Selected) {
                this.currentGaugeControl = null;
                this.currentGauge = null;
                return;
            }

            // The handler is detached from the previous control so its later resizes no longer
            // overwrite the spinners meant for the new item.
            if (this.currentLayoutItem != null && this.currentLayoutItem.Control != null)
                this.currentLayoutItem.Control.SizeChanged -= this.ChClientSizeChanged;

            // Must be assigned before the direct call below, because ChClientSizeChanged reads
            // currentLayoutItem to fill the width and height spinners.
            this.currentLayoutItem = currentItem;
            this.ChClientSizeChanged(null, null);

            if (currentItem.Control != null)
                currentItem.Control.SizeChanged += this.ChClientSizeChanged;

            // A label item takes the label path and drops any previous gauge.
            if ((this.currentLabelItem = currentItem as SimpleLabelItem) != null) {
                this.currentGaugeControl = null;
                this.currentGauge = null;
                this.ShowLabelItem(this.currentLabelItem);
                return;
            }

            // An item whose control is not a GaugeControl leaves the gauge fields null and the
            // editors hidden behind the hint.
            this.currentGaugeControl = currentItem.Control as GaugeControl;

            if (this.currentGaugeControl != null) {
                this.ChCurrentPanelControlChanged();
            }

        }

        /// <summary>
        /// A label only edits its text, so every gauge row is hidden.
        /// </summary>
        private void ShowLabelItem(SimpleLabelItem label) {
            this.lbHint.Hide();
            this.layoutControl.BeginUpdate();
            this.liText.Visibility = LayoutVisibility.Always;
            // Every row except text, width and height is hidden, since a label has nothing else to
            // edit.
            this.liParameter.Visibility = this.liMajorTickCount.Visibility = this.liMinorTickCount.Visibility = this.liMin.Visibility = this.liMax.Visibility = this.liDivider.Visibility = this.liSetMinMaxFromParameter.Visibility = this.liBtUp.Visibility = this.liBtDown.Visibility = this.liBtPrev.Visibility = this.liBtNext.Visibility = this.siHint.Visibility = this.liImage.Visibility = this.liColor.Visibility = this.liDisplayMode.Visibility = this.liDigitCount.Visibility = LayoutVisibility.Never;
            this.layoutControl.EndUpdate();
            this.meText.Text = label.Text;
            this.layoutControl.Visible = true;
        }

        /// <summary>
        /// Copies the current layout item's size into the spinners; it is also called directly with
        /// null arguments right after an item is selected.
        /// </summary>
        private void ChClientSizeChanged(object sender, EventArgs e) {
            this.spItemWidth.Value = this.currentLayoutItem.Width;
            this.spItemHeight.Value = this.currentLayoutItem.Height;
        }

        private void ChCurrentPanelControlChanged() {
            // Assumes the gauge control holds at least one gauge; only the first is edited.
            this.currentGauge = this.currentGaugeControl.Gauges[0];
            this.lbHint.Hide();
            this.beImageIndicatorComponent.Properties.Buttons[0].Caption = this.ImageChangeCaption;

            this.layoutControl.BeginUpdate();
            this.liParameter.Visibility = LayoutVisibility.Always;
            bool isScaleGauge = this.currentGauge is CircularGauge || this.currentGauge is LinearGauge;
            // Scale settings (range, divider, ticks) belong only to circular and linear gauges.
            this.liMajorTickCount.Visibility = this.liMinorTickCount.Visibility = this.liMin.Visibility = this.liMax.Visibility = this.liDivider.Visibility = this.liSetMinMaxFromParameter.Visibility = ToVisibility(isScaleGauge);
            // Caption text, arrows and hint are hidden for state gauges; MarkRefreshMinMax can
            // later hide the arrows and hint again for other gauges.
            this.liText.Visibility = this.liBtUp.Visibility = this.liBtDown.Visibility = this.liBtPrev.Visibility = this.liBtNext.Visibility = this.siHint.Visibility = ToVisibility(!(this.currentGauge is StateIndicatorGauge));
            this.liImage.Visibility = this.liColor.Visibility = ToVisibility(this.currentGauge is CircularGauge);
            this.liDisplayMode.Visibility = this.liDigitCount.Visibility = ToVisibility(this.currentGauge is DigitalGauge);
            // Must follow the assignment of currentGauge, because the parameter filter is chosen
            // by the gauge's type.
            this.LoadParameters();

            IGauge gauge = this.currentGauge;

            if (gauge is CircularGauge circularGauge)
            {
                if (circularGauge.Scales.Any()) {
                  ArcScaleComponent arcScale = circularGauge.Scales[0];
                  this.spMajorTickCount.Value = arcScale.MajorTickCount;
                  this.spMinorTickCount.Value = arcScale.MinorTickCount;
                }

                // The color editor is filled only when some label is named other than
                // "indicatorCaption"; otherwise the image and color rows are hidden again even
                // though they were just made visible.
                if (circularGauge.Labels.FirstOrDefault(el => el.Name != "indicatorCaption") != null)
                {
                    this.ceColor.Color = this.currentGaugeControl.ColorScheme.Color;
                }
                else
                {
                    this.liImage.Visibility = this.liColor.Visibility = LayoutVisibility.Never;
                }
            }
            else if (gauge is DigitalGauge digitalGauge)
            {
                // Selects the DisplayMode row whose ReturnIndex field equals the gauge's current
                // mode.
                this.leDisplayMode.ItemIndex = this.leDisplayMode.Properties.GetDataSourceRowIndex("ReturnIndex", digitalGauge.DisplayMode);
                this.spDigitCount.Value = digitalGauge.DigitCount;
            } else if (gauge is LinearGauge linearGauge) {
              if (linearGauge.Scales.Any()) {
                LinearScaleComponent linearScale = linearGauge.Scales[0];
                this.spMajorTickCount.Value = linearScale.MajorTickCount;
                this.spMinorTickCount.Value = linearScale.MinorTickCount;
              }
            }

            this.layoutControl.EndUpdate();

            GaugeTag tag = this.currentGaugeControl.Tag as GaugeTag;

            if (tag == null)
                return;

            // Reselects the bound parameter by name among the freshly loaded list; a name that no
            // longer passes the filter leaves the lookup empty.
            this.leParameter.EditValue = this.parameters.FirstOrDefault(ai => ai.name == tag.Parameter);

            // Without a matching parameter the check box keeps whatever state it had before.
            if (this.leParameter.EditValue != null)
                this.ceSetMinMaxFromParameter.Checked = tag.SetMinMaxFromParameter;

            // Setting these editors can raise their change handlers, which write the same values
            // back into the tag and the scale. The divider factor stays 1 because the selected
            // index already equals tag.Devider.
            this.spMinValue.Value = (decimal)tag.MinValue;
            this.spMaxValue.Value = (decimal)tag.MaxValue;
            this.cbDivider.SelectedIndex = tag.Devider;
            this.meText.Text = tag.Text;

            this.MarkRefreshMinMax();
            this.layoutControl.Visible = true;
        }

        private void CustomizationFormLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the raw minimum in the tag, then applies it to the first scale unless an enabled,
        /// checked box says the range comes from the parameter. Example: a raw min of 500 with
        /// divider index 2 sets the scale minimum to 500 / 100 = 5, then the three colored bands
        /// are recomputed.
        /// </summary>
        private void MinPanelIndexChanged(object sender, EventArgs e) {
            GaugeControl tsPicture = this.currentGaugeControl;
            if (tsPicture == null) return;

            float minValue = (float)this.spMinValue.Value;
            GaugeTag tag = tsPicture.Tag as GaugeTag;
            if (tag == null) return;

            tag.MinValue = minValue;
            // A disabled check box does not block the spinner, even if it is checked.
            if (this.ceSetMinMaxFromParameter.Enabled && this.ceSetMinMaxFromParameter.Checked) return;

            var divider = (float)Math.Pow(10, tag.Devider);
            IGauge currentIndicator = this.currentGauge;

            if (currentIndicator is CircularGauge circularGauge) {
                ArcScaleComponent arcScale = circularGauge.Scales.FirstOrDefault();
                if (arcScale == null) return;
                arcScale.MinValue = minValue / divider;
                UpdateRanges(arcScale.Ranges, arcScale.MinValue, arcScale.MaxValue);
                return;
            }

            if (!(currentIndicator is LinearGauge linearGauge)) return;
            LinearScaleComponent linearScale = linearGauge.Scales.FirstOrDefault();
            if (linearScale == null) return;
            linearScale.MinValue = minValue / divider;
            UpdateRanges(linearScale.Ranges, linearScale.MinValue, linearScale.MaxValue);
        }

        /// <summary>
        /// Mirror of the minimum handler for the upper bound. For example, a raw max of 9000 with
        /// divider index 3 becomes a scale maximum of 9.
        /// </summary>
        private void MaxPanelIndexChanged(object sender, EventArgs e) {
            GaugeControl tsPicture = this.currentGaugeControl;
            if (tsPicture == null) return;

            float maxValue = (float)this.spMaxValue.Value;
            GaugeTag tag = tsPicture.Tag as GaugeTag;
            if (tag == null) return;

            tag.MaxValue = maxValue;
            if (this.ceSetMinMaxFromParameter.Enabled && this.ceSetMinMaxFromParameter.Checked) return;

            var divider = (float)Math.Pow(10, tag.Devider);
            IGauge currentIndicator = this.currentGauge;

            if (currentIndicator is CircularGauge circularGauge) {
                ArcScaleComponent arcScale = circularGauge.Scales.FirstOrDefault();
                if (arcScale == null) return;
                arcScale.MaxValue = maxValue / divider;
                UpdateRanges(arcScale.Ranges, arcScale.MinValue, arcScale.MaxValue);
                return;
            }

            if (!(currentIndicator is LinearGauge linearGauge)) return;
            LinearScaleComponent linearScale = linearGauge.Scales.FirstOrDefault();
            if (linearScale == null) return;
            linearScale.MaxValue = maxValue / divider;
            UpdateRanges(linearScale.Ranges, linearScale.MinValue, linearScale.MaxValue);
        }

        private static void UpdateRanges(DevExpress.XtraGauges.Core.Base.BaseReadOnlyList<IRange> ranges, float min, float max) {
            // Scales with fewer than three ranges keep their ranges untouched.
            if (ranges.Count() < 3) return;
            // The scale is split into three equal bands. With min 0 and max 90, delta is 30 and
            // the bands are 0–30, 30–60 and 60–90.
            var delta = (max - min)/3f;
            ranges[0].StartValue = min;
            ranges[0].EndValue = ranges[1].StartValue = delta + min;
            ranges[1].EndValue = ranges[2].StartValue = delta*2 + min;
            ranges[2].EndValue = max;
        }

        /// <summary>
        /// The tick-count editors index Scales[0] directly, so a circular or linear gauge needs at
        /// least one scale here; their designer limits are 9 minor and 30 major ticks.
        /// </summary>
        private void ChMinorTickCountValueChanged(object sender, EventArgs e) {
            GaugeControl gaugeControl = this.currentGaugeControl;
            if (gaugeControl == null) return;

            IGauge gauge = this.currentGauge;

            if (gauge is CircularGauge circularGauge)
                circularGauge.Scales[0].MinorTickCount = (int)this.spMinorTickCount.Value;
            else if (gauge is LinearGauge linearGauge)
                linearGauge.Scales[0].MinorTickCount = (int)this.spMinorTickCount.Value;
        }

        private void ChMajorTickCountValueChanged(object sender, EventArgs e) {
            GaugeControl gaugeControl = this.currentGaugeControl;
            if (gaugeControl == null) return;

            IGauge gauge = this.currentGauge;

            if (gauge is CircularGauge circularGauge)
                circularGauge.Scales[0].MajorTickCount = (int)this.spMajorTickCount.Value;
            else if (gauge is LinearGauge linearGauge)
                linearGauge.Scales[0].MajorTickCount = (int)this.spMajorTickCount.Value;
        }

        /// <summary>
        /// For a state gauge this opens the picker and replaces the whole gauge. For other gauges
        /// it opens the style chooser and then copies the scale's tick text brush to the first
        /// label, so the caption matches the restyled scale.
        /// </summary>
        private void ChStateIndicatorImageIndexChanged(object sender, EventArgs e) {
            if (this.currentGauge is StateIndicatorGauge)
            {
                StateIndicators dialog = new StateIndicators();
                this.ShellProvider?.TranslateForm(dialog);

                if (dialog.ShowDialog(this) != DialogResult.OK) return;

                // The picked gauge is set to state index 2 before it replaces every gauge in the
                // control.
                dialog.SelectedItem.Indicators[0].StateIndex = 2;
                this.currentGaugeControl.Gauges.Clear();
                this.currentGaugeControl.Gauges.Add(dialog.SelectedItem);
                this.currentGaugeControl.Refresh();
                return;
            }

            DevExpress.XtraGauges.Core.StyleChooser.Show(this.currentGauge);

            IGauge gauge = this.currentGauge;

            if (gauge is CircularGauge circularGauge)
            {
              if (!circularGauge.Labels.Any() || !circularGauge.Scales.Any()) return;
              circularGauge.Labels[0].AppearanceText.TextBrush = circularGauge.Scales[0].AppearanceTickmarkText.TextBrush;
            }
            else if (gauge is LinearGauge linearGauge)
            {
              if (!linearGauge.Labels.Any() || !linearGauge.Scales.Any()) return;
              linearGauge.Labels[0].AppearanceText.TextBrush = linearGauge.Scales[0].AppearanceTickmarkText.TextBrush;
            }
        }

        /// <summary>
        /// Rebuilds the parameter list for the current gauge: it fetches parameter groups from the
        /// viewer, keeps the entries whose return type passes the gauge's filter, sorts them and
        /// sizes the drop-down.
        /// </summary>
        private void LoadParameters()
        {
            this.parameters.Clear();

            Guid groupOrDevice = ((IViewerProvider)this.ShellProvider.Viewer).GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
            DevPrmsGroupInfo[] groups;

            // When the viewer reports a non-empty group or device from GetCurrentTSGroupOrDevice,
            // and either source info came back or the group from GetCurrentDSGroupOrDevice is
            // empty, every parameter group is requested. Otherwise only the device parameters for
            // that group are requested.
            if (((IViewerProvider)this.ShellProvider.Viewer).GetCurrentTSGroupOrDevice() != Guid.Empty
                && (sourceInfo != null || groupOrDevice == Guid.Empty))
            {
                groups = ((IViewerProvider)this.ShellProvider.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.All, ImagesSize.Small);
            }
            else
            {
                groups = this.ShellProvider.Viewer.GetDevPrmsGroupInfoArray(groupOrDevice, DevPrmsType.Device, ImagesSize.Small);
            }

            // A null result leaves the list empty, since it was cleared above.
            if (groups == null) return;

            Type gaugeType = this.currentGauge.GetType();

            foreach (DevPrmsGroupInfo group in groups)
            {
                // An entry may itself be a single parameter, which is tested directly; any other
                // group is flattened through its parameter array.
                if (group is DevPrmInfo parameter)
                {
                    if (this.returnTypeFilters[gaugeType](parameter.returnType))
                        this.parameters.Add(parameter);
                }
                else
                {
                    foreach (DevPrmInfo item in group.devPrmInfoArray.Where(p => this.returnTypeFilters[gaugeType](p.returnType)))
                        this.parameters.Add(item);
                }
            }

            // Ordinal comparison on the param field gives a culture-independent order.
            this.parameters.Sort((x, y) => string.CompareOrdinal(x.param, y.param));
            // The drop-down is capped at 20 rows: 35 parameters show 20 rows, 7 show 7.
            this.leParameter.Properties.DropDownRows = this.parameters.Count < 20 ? this.parameters.Count : 20;
        }

        private static bool IsDigitalReturnType(ReturnType returnType)
        {
            // Digital gauges accept every return type except String.
            return returnType != ReturnType.String;
        }

        private static bool IsScaleReturnType(ReturnType returnType)
        {
            // Scale gauges accept the integer and floating types.
            return returnType == ReturnType.Short
                || returnType == ReturnType.Int
                || returnType == ReturnType.Single
                || returnType == ReturnType.Double;
        }

        private static bool IsStateReturnType(ReturnType returnType)
        {
            // State gauges accept Bool, Byte, Short and Int.
            return returnType == ReturnType.Bool
                || returnType == ReturnType.Byte
                || returnType == ReturnType.Short
                || returnType == ReturnType.Int;
        }
        
        /// <summary>
        /// Runs when the parameter changes. It enables the min/max check box only for scale gauges
        /// with a parameter whose min and max are not both zero (for example 0 and 100 enables it,
        /// 0 and 0 does not). It then stores the parameter name, notifies the owner and rebuilds
        /// the caption.
        /// </summary>
        private void ChDashboardItemDataTypePanelIndexChanged(object sender, EventArgs e)
        {
            
            GaugeControl gaugeControl = this.currentGaugeControl;
            if (gaugeControl == null)
            {
                return;
            }
            
            DevPrmInfo tsProperities = this.leParameter.EditValue as DevPrmInfo;
            if (this.currentGauge is CircularGauge || this.currentGauge is LinearGauge)
            {
                this.ceSetMinMaxFromParameter.Enabled = this.leParameter.EditValue != null && tsProperities != null
                    && !(tsProperities.min.Equals(0d) && tsProperities.max.Equals(0d));
            }
            else
            {
                this.ceSetMinMaxFromParameter.Enabled = false;
            }
            if (tsProperities == null || this.leParameter.EditValue == null)
            {
                return;
            }
            GaugeTag tag = this.currentGaugeControl.Tag as GaugeTag;
            
            if (tag != null)
            {

                tag.Parameter = tsProperities.name;
            }
            this.UpdateParameter?.Invoke(this.currentGaugeControl);
            this.MarkRefreshMinMax();
        }

        /// <summary>
        /// A current gauge takes priority: the text goes into its tag and the caption is rebuilt.
        /// The label item receives the text only when no gauge is current.
        /// </summary>
        private void MemoExTextEditedValueChanged(object sender, EventArgs e)
        {
            MemoExEdit textMemo = (MemoExEdit)sender;
            if (this.currentGaugeControl != null)
            {
                GaugeTag tag = this.currentGaugeControl.Tag as GaugeTag;

                if (tag != null)
                {
                    tag.Text = textMemo.Text;

                }
                this.MarkRefreshMinMax();
                return;
            }

            if (this.currentLabelItem != null)
            {
                this.currentLabelItem.Text = textMemo.Text;
            }

        }

        /// <summary>
        /// Runs when the check box toggles. When it is checked, the range comes from the selected
        /// parameter's min and max; otherwise it comes from the spinners. Either way the range is
        /// divided by 10 to the power of the divider index and the bands are recomputed. Unlike the
        /// spinner handlers this indexes Scales[0] directly.
        /// </summary>
        private void LePanelIndexChanged(object sender, EventArgs e)
        {
            GaugeControl tsPicture = this.currentGaugeControl;
            if (tsPicture == null) return;

            GaugeTag tag = tsPicture.Tag as GaugeTag;
            if (tag == null) return;

            tag.SetMinMaxFromParameter = this.ceSetMinMaxFromParameter.Checked;

            float min, max;
            if (this.ceSetMinMaxFromParameter.Checked)
            {
                DevPrmInfo tsProperities = this.leParameter.GetSelectedDataRow() as DevPrmInfo;
                if (tsProperities == null)
                {
                    return;
                }
                min = (float)tsProperities.min;
                max = (float)tsProperities.max;
            } else {
                min = (float)this.spMinValue.Value;
                max = (float)this.spMaxValue.Value;
            }

            var divider = (float)Math.Pow(10, tag.Devider);
            IGauge currentIndicator = this.currentGauge;

            if (currentIndicator is CircularGauge circularGauge) {
                ArcScaleComponent arcScale = circularGauge.Scales[0];
                arcScale.MinValue = min / divider;
                arcScale.MaxValue = max / divider;
                UpdateRanges(arcScale.Ranges, arcScale.MinValue, arcScale.MaxValue);
                return;
            }

            if (!(currentIndicator is LinearGauge linearGauge)) return;
            LinearScaleComponent linearScale = linearGauge.Scales[0];
            linearScale.MinValue = min / divider;
            linearScale.MaxValue = max / divider;
            UpdateRanges(linearScale.Ranges, linearScale.MinValue, linearScale.MaxValue);
        }

        /// <summary>
        /// Fits the form to the layout's minimum width plus the window frame. For example, a form
        /// 239 wide around a 223-wide layout client has a 16-pixel frame, so a root minimum of 200
        /// gives a width of 216.
        /// </summary>
        private void CustomizationFormShown(object sender, EventArgs e)
        {
            int borderWidth = this.Width - this.layoutControl.ClientWidth;
            this.Width = this.layoutControl.Root.MinSize.Width + borderWidth;
        }

        private void CbDividerEditValueChanged(object sender, EventArgs e)
        {
            GaugeTag tag = this.currentGaugeControl?.Tag as GaugeTag;
            if (tag == null) return;

            this.MarkRefreshMinMax();

            // Rescales the existing scale from the old divider to the new one. Going from index 0
            // (÷1) to index 2 (÷100) gives a factor of 1/100, so a maximum of 500 becomes 5.
            float factor = (float)this.dividers[tag.Devider] / this.dividers[this.cbDivider.SelectedIndex];
            IGauge gauge = this.currentGauge;

            if (gauge is CircularGauge circularGauge)
            {
                ArcScaleComponent arcScale = circularGauge.Scales[0];
                arcScale.MinValue *= factor;
                arcScale.MaxValue *= factor;
                arcScale.Value *= factor;
                UpdateRanges(arcScale.Ranges, arcScale.MinValue, arcScale.MaxValue);
            }
            else if (gauge is LinearGauge linearGauge)
            {
                LinearScaleComponent linearScale = linearGauge.Scales[0];
                linearScale.MinValue *= factor;
                linearScale.MaxValue *= factor;
                linearScale.Value *= factor;
                UpdateRanges(linearScale.Ranges, linearScale.MinValue, linearScale.MaxValue);
            }

            // Updated only after the factor is computed, because the factor needs the old index.
            tag.Devider = this.cbDivider.SelectedIndex;
        }

        /// <summary>
        /// Finds the caption label that the arrows move and MarkRefreshMinMax writes, searching by
        /// a type-specific name. State gauges, and gauges without labels, yield null, so those
        /// features then do nothing.
        /// </summary>
        private LabelComponent GetIndicatorLayoutControlItem()
        {
            IGauge mainGauge = this.currentGauge;

            if (mainGauge is CircularGauge cInd)
            {
                if (cInd.Labels == null || !cInd.Labels.Any()) return null;
                return cInd.Labels.FirstOrDefault(label => label.Name == ResourceStrings.GetString(30413));
            }

            if (mainGauge is LinearGauge mInd)
            {
                if (mInd.Labels == null || !mInd.Labels.Any()) return null;
                return mInd.Labels.FirstOrDefault(label => label.Name == ResourceStrings.GetString(30457));
            }

            if (mainGauge is DigitalGauge dInd)
            {
                if (dInd.Labels == null || !dInd.Labels.Any()) return null;
                return dInd.Labels.FirstOrDefault(label => label.Name == ResourceStrings.GetString(30437));
            }

            return null;
        }

        /// <summary>
        /// Builds the caption from the divider text (skipped for index 0, "/1"), then a space and
        /// the parameter unit, then a line break before the user text. For example, "/100", "km/h"
        /// and "Speed" give "/100 km/h" on one line and "Speed" on the next; index 0 with no unit
        /// gives just "Speed".
        /// </summary>
        private void MarkRefreshMinMax() {
            GaugeControl gaugeControl = this.currentGaugeControl;
            if (gaugeControl == null)
            {
                return;
            }
            
            LabelComponent minmax = this.GetIndicatorLayoutControlItem();

            if (minmax != null)
            {
                string labelText = null;

                if (this.cbDivider.SelectedIndex > 0)
                {
                    labelText = this.cbDivider.Text;
                }
                DevPrmInfo tsProperities = this.leParameter.EditValue as DevPrmInfo;
                if (tsProperities != null)
                {
                    if (!string.IsNullOrWhiteSpace(tsProperities.unit))
                    {
                        if (!string.IsNullOrWhiteSpace(labelText))
                        {
                            labelText += " ";
                        }

                        labelText += tsProperities.unit;
                    }
                }

                if (string.IsNullOrWhiteSpace(labelText) == false)
                {
                    labelText += Environment.NewLine;
                }
                minmax.Text = labelText + this.meText.Text;
            }
         
            this.layoutControl.BeginUpdate();

            // Arrows and hint are shown only when the caption has visible text; a missing caption
            // label counts as blank.
            LayoutVisibility nVisibleItems = ToVisibility(!string.IsNullOrWhiteSpace(minmax?.Text));
            
            this.liBtUp.Visibility = this.liBtDown.Visibility = this.liBtPrev.Visibility = this.liBtNext.Visibility = this.siHint.Visibility = nVisibleItems;

            this.layoutControl.EndUpdate();

        }

        /// <summary>
        /// Resets every editor hosted by a layout item to an empty value by editor kind. Other
        /// editor kinds, and items that are not LayoutControlItem such as the empty space item, are
        /// left as they are.
        /// </summary>
        private void ClearEditors()
        {
            foreach (BaseLayoutItem baseItem in this.root.Items)
            {
                LayoutControlItem item = baseItem as LayoutControlItem;
                if (item == null) continue;

                System.Windows.Forms.Control control = item.Control;

                if (control is LookUpEdit lookUpEdit)
                    lookUpEdit.EditValue = null;
                else if (control is CheckEdit checkEdit)
                    checkEdit.Checked = false;
                else if (control is SpinEdit spinEdit)
                    spinEdit.Value = decimal.Zero;
                else if (control is ComboBoxEdit comboBoxEdit)
                    comboBoxEdit.SelectedIndex = 0;
                else if (control is MemoExEdit memoExEdit)
                    memoExEdit.Text = string.Empty;
            }
        }

        /// <summary>
        /// With no gauge current this only clears the editors. Otherwise it reloads the parameters
        /// and reselects the bound one, so a changed parameter set shows up without reselecting the
        /// item.
        /// </summary>
        public override void Refresh()
        {
            if (this.currentGaugeControl == null)
            {
                this.ClearEditors();
                return;
            }

            this.LoadParameters();

            GaugeTag tag = this.currentGaugeControl.Tag as GaugeTag;
            if (tag == null) return;

            this.leParameter.EditValue = this.parameters.FirstOrDefault(p => p.name == tag.Parameter);

            if (this.leParameter.EditValue != null)
                this.ceSetMinMaxFromParameter.Checked = tag.SetMinMaxFromParameter;
        }

        /// <summary>
        /// The designer caps this spinner at 64 digits.
        /// </summary>
        private void SpDigitCountEditValueChanged(object sender, EventArgs e)
        {
            if (!(this.currentGauge is DigitalGauge digitalGauge)) return;

            if (sender is SpinEdit spinEdit)
                digitalGauge.DigitCount = (int)spinEdit.Value;
        }

        private static LayoutVisibility ToVisibility(bool visible)
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// The color applies to the whole gauge control's color scheme, not to one gauge.
        /// </summary>
        private void CeColorColorChanged(object sender, EventArgs e)
        {
            if (this.currentGaugeControl == null) return;

            if (sender is ColorEdit colorEdit)
                this.currentGaugeControl.ColorScheme.Color = colorEdit.Color;
        }

        /// <summary>
        /// Matches the popup memo's width to the editor each time before it opens.
        /// </summary>
        private void MeTextQueryPopUp(object sender, CancelEventArgs e)
        {
            MemoExEdit memoEdit = (MemoExEdit)sender;
            memoEdit.Properties.PopupFormWidth = memoEdit.Width;
        }

        private void SpItemWidthValueChanged(object sender, EventArgs e)
        {
            if (this.currentLayoutItem == null) return;

            SpinEdit spinEdit = (SpinEdit)sender;
            int width = (int)spinEdit.Value;

            // The equality check ends the loop in which resizing the item raises SizeChanged,
            // which refills this spinner and raises this handler again.
            if (this.currentLayoutItem.Width == width) return;

            this.currentLayoutItem.Width = width;
            // Writes back the width the layout actually applied, in case it adjusted the requested
            // value.
            spinEdit.Value = this.currentLayoutItem.Width;
        }

        private void SpItemHeightValueChanged(object sender, EventArgs e)
        {
            if (this.currentLayoutItem == null) return;

            SpinEdit spinEdit = (SpinEdit)sender;
            int height = (int)spinEdit.Value;

            if (this.currentLayoutItem.Height == height) return;

            this.currentLayoutItem.Height = height;
            spinEdit.Value = this.currentLayoutItem.Height;
        }

        /// <summary>
        /// Loads a picture from the shell's image folder into the first image component of a
        /// circular gauge. Nothing changes if the dialog is cancelled, or if the gauge or the image
        /// component is missing.
        /// </summary>
        private void BeImageIndicatorComponentButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.openFileDialog.InitialDirectory = Path.Combine(this.ShellProvider.ShellFolder, ResourceStrings.GetString(28806));
            this.openFileDialog.Filter = this.FilterOpenFileDialog + ResourceStrings.GetString(28855);
            this.openFileDialog.FileName = string.Empty;

            if (this.openFileDialog.ShowDialog(this) != DialogResult.OK) return;

            using (Stream stream = this.openFileDialog.OpenFile())
            {
                CircularGauge circularGauge = this.currentGaugeControl.Gauges.FirstOrDefault() as CircularGauge;
                if (circularGauge == null) return;

                ImageIndicatorComponent imageIndicator = circularGauge.Images.FirstOrDefault();
                if (imageIndicator == null) return;

                // A Bitmap made from a stream needs that stream for its whole life, so a copy is
                // stored and the stream-backed bitmap is disposed with the stream.
                using (Bitmap loadedImage = new Bitmap(stream))
                {
                    imageIndicator.Image = new Bitmap(loadedImage);
                }

                if (sender is ButtonEdit buttonEdit)
                    buttonEdit.Text = this.openFileDialog.FileName;
            }
        }
    }
}
