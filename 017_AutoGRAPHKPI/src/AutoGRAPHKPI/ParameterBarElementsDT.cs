/*
 * A user control that charts status segments for one parameter, chosen in a lookup editor above
 * the chart. LoadParameterGroups refills the lookup with parameters that have status information,
 * sorted by caption, while isLoading keeps the change handler quiet. Picking a parameter rebuilds
 * the status series from the stored data, grouping and date-range fields. Hovering over a point
 * tagged with a ValueSegment shows a hint with start, end, duration and status. Y-axis date labels
 * show a time or a date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using AssemblyLoading;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHKPI
{
	public partial class ParameterBarElementsDT : ParameterBaseControl
	{
		/// <summary>
		/// Set only while LoadParameterGroups replaces the lookup's DataSource and puts back its
		/// value, so that OnParameterChanging does not rebuild the chart in between.
		/// </summary>
		private bool isLoading;

		/// <summary>
		/// The comparison is strict: a segment of exactly 2:00 fails the check and one of 2:01
		/// passes.
		/// </summary>
		private TimeSpan minimumSpan = TimeSpan.FromMinutes(2);

		private Dictionary<GroupOrElementInfo, DataArrays> data;

		private ByType groupBy;

		private string currentParameter;
		private DateTime dateFrom;

		private DateTime dateTo;

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraCharts.ChartControl chartControl;

		private DevExpress.Utils.ToolTipController toolTipController;

		private DevExpress.XtraEditors.LookUpEdit parameterLookUpEdit;

		public ParameterBarElementsDT()
		{
			InitializeComponent();
			var _ = DesignMode;
		}

		internal override void LoadParameterGroups(DevPrmsGroupInfo[] groups, DevPrmsGroupInfo[] otherGroups)
		{
			base.LoadParameterGroups(groups, otherGroups);
			isLoading = true;
			// The selection is saved before DataSource is replaced and assigned again afterwards.
			var selectedValue = parameterLookUpEdit.EditValue;
			var properties = parameterLookUpEdit.Properties;
			var parameters = parmTabular;
			// Only parameters whose onStatusesInfo is non-null and non-empty are offered.
			Func<KeyValuePair<string, DevPrmInfo>, bool> hasStatuses = item =>
				item.Value.onStatusesInfo != null && item.Value.onStatusesInfo.Length > 0;
			properties.DataSource =
				parameters.Where(hasStatuses)
					.OrderBy(item => item.Value.caption)
					.Select(item => new LookUpEditItem(item.Value.name, item.Value.caption))
					.ToArray();
			parameterLookUpEdit.EditValue = selectedValue;
			isLoading = false;
		}

		private void OnParameterChanging(object sender, ChangingEventArgs e)
		{
			if (isLoading)
				return;
			var parameterName = e.NewValue as string;
			if (parameterName == null)
			{
				// A null or non-string new value cancels the edit, so the editor keeps its
				// previous parameter and the chart is not rebuilt.
				e.Cancel = true;
				return;
			}
			BuildStatusSeries(data, groupBy, parameterName, dateFrom, dateTo);
		}

		private void OnLoad(object sender, EventArgs e)
		{
			if (DesignMode)
				return;
			chartControl.Titles[0].Text = Caption;
		}

		private void OnCustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
		{
			// Only DateTime labels on the Y axis are rewritten. All other labels keep their
			// default text.
			if (!(e.Item.Axis is AxisY) || !(e.Item.AxisValue is DateTime)) return;
			var value = (DateTime) e.Item.AxisValue;
			// A label at 14:30 shows "14:30". A label at exactly midnight shows the short date
			// instead.
			e.Item.Text = value.Hour != 0 || value.Minute != 0 ? value.ToString("HH:mm") : value.ToString("d");
		}

		private bool IsLongerThanMinimum(ValueSegment segment)
		{
			return segment.Span > minimumSpan;
		}

		private bool ExceedsMinimumSpan(ValueSegment segment)
		{
			return segment.Span > minimumSpan;
		}

		private void OnObjectHotTracked(object sender, HotTrackEventArgs e)
		{
			// Cancelling turns off the chart's own hot-track handling. The hint below is shown or
			// hidden by hand instead.
			e.Cancel = true;
			if (e.HitInfo.InSeries && e.HitInfo.SeriesPoint != null)
				if (e.HitInfo.SeriesPoint.Tag is ValueSegment)
				{
					var segment = (ValueSegment) e.HitInfo.SeriesPoint.Tag;
					var text = new StringBuilder();
					// ByDevice shows full start and end dates. ByDay shows only the two HH:mm
					// times. Any other grouping leaves the text empty, but ShowHint still runs.
					switch (GroupBy)
					{
						case ByType.ByDevice:
							// The end time is computed as Start plus Span, and both are converted
							// with ToLocalTime before formatting.
							text.AppendFormat("Время старта: {0}", segment.Start.ToLocalTime().ToString("g"));
							text.AppendFormat("\nВремя конца: {0}", segment.Start.Add(segment.Span).ToLocalTime().ToString("g"));
							text.AppendFormat("\nПродолжительность: {0}", TimeSpanToString(segment.Span.TotalSeconds, true));
							if (segment.Status != null)
								text.AppendFormat("\nГруппа: {0}", segment.Status.description);
							break;
						case ByType.ByDay:
							text.AppendFormat("Время старта: {0} {1}", segment.Start.ToLocalTime().ToString("HH:mm"),
								segment.Start.Add(segment.Span).ToLocalTime().ToString("HH:mm"));
							text.AppendFormat("\nПродолжительность: {0}", TimeSpanToString(segment.Span.TotalSeconds, true));
							if (segment.Status != null)
								text.AppendFormat("\nГруппа: {0}", segment.Status.description);
							break;
					}
					toolTipController.ShowHint(text.ToString(), e.HitInfo.SeriesPoint.Argument, chartControl.PointToScreen(e.HitInfo.HitPoint));
				}
				else
				{
					// Points without a ValueSegment tag, and hits outside a series, hide the hint.
					toolTipController.HideHint();
				}
			else
				toolTipController.HideHint();
		}

		public override void SetPalette(string name)
		{
			chartControl.PaletteName = name;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The single title added here is the Titles[0] that OnLoad sets to Caption. The lookup
		/// uses "Value" as its value member, which OnParameterChanging receives as e.NewValue.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraCharts.ChartTitle chartTitle = new DevExpress.XtraCharts.ChartTitle();
			this.chartControl = new DevExpress.XtraCharts.ChartControl();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.parameterLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterLookUpEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// chartControl
			// 
			this.chartControl.CrosshairOptions.HighlightPoints = false;
			this.chartControl.CrosshairOptions.ShowArgumentLine = false;
			this.chartControl.CrosshairOptions.ShowCrosshairLabels = false;
			this.chartControl.CrosshairOptions.ShowGroupHeaders = false;
			this.chartControl.CrosshairOptions.ShowOnlyInFocusedPane = false;
			this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartControl.EmptyChartText.Text = "Нет данных";
			this.chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
			this.chartControl.Location = new System.Drawing.Point(0, 0);
			this.chartControl.Name = "chartControl";
			this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
			this.chartControl.Size = new System.Drawing.Size(548, 458);
			this.chartControl.TabIndex = 1;
			chartTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			chartTitle.Indent = 0;
			this.chartControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle});
			this.chartControl.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
			this.chartControl.ToolTipOptions.ShowForPoints = false;
			this.chartControl.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.OnObjectHotTracked);
			this.chartControl.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.OnCustomDrawAxisLabel);
			// 
			// parameterLookUpEdit
			// 
			this.parameterLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.parameterLookUpEdit.Location = new System.Drawing.Point(422, 3);
			this.parameterLookUpEdit.Name = "parameterLookUpEdit";
			this.parameterLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.parameterLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Caption")});
			this.parameterLookUpEdit.Properties.DisplayMember = "Caption";
			this.parameterLookUpEdit.Properties.ShowFooter = false;
			this.parameterLookUpEdit.Properties.ShowHeader = false;
			this.parameterLookUpEdit.Properties.ShowLines = false;
			this.parameterLookUpEdit.Properties.ValueMember = "Value";
			this.parameterLookUpEdit.Size = new System.Drawing.Size(123, 20);
			this.parameterLookUpEdit.TabIndex = 2;
			this.parameterLookUpEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnParameterChanging);
			// 
			// ParameterBarElementsDT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.parameterLookUpEdit);
			this.Controls.Add(this.chartControl);
			this.Name = "ParameterBarElementsDT";
			this.Size = new System.Drawing.Size(548, 458);
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterLookUpEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
