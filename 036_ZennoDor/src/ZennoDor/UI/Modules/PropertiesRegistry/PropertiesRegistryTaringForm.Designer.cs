using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using System.Drawing.Printing;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram diagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY2 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.Series lineSeries1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.XYMarkerWidenAnimation markerWidenAnimation1 = new DevExpress.XtraCharts.XYMarkerWidenAnimation();
            DevExpress.XtraCharts.LinearEasingFunction linearEasingFunction1 = new DevExpress.XtraCharts.LinearEasingFunction();
            DevExpress.XtraCharts.Series lineSeries2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series lineSeries3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series lineSeries4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesRegistryTaringForm));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lineChart = new ZennoDor.UI.Modules.PropertiesRegistry.Controls.MovableLineChartControl();
            this.autoLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ResetCheck = new DevExpress.XtraEditors.CheckEdit();
            this.approximationMinLabel = new DevExpress.XtraEditors.LabelControl();
            this.approximationMaxLabel = new DevExpress.XtraEditors.LabelControl();
            this.durationTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.approximationTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.deviceInputLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.autoApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.dateTimeSelector = new ZennoDor.UI.Modules.PropertiesRegistry.Controls.DateTimeIntervalSelector();
            this.autoGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.autoGroupItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.approximationItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chartGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.deviceInputItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.periodSelectorItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.approximationTrackItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ratioTrackItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.periodItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.autoTaringItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.chartTitleItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.dataGrid = new DevExpress.XtraGrid.GridControl();
            this.DataGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SecondaryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tareCountSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.PrimaryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chartScaleSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.SupplyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tareCountSpinB = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.DependsOnSupplyCheck = new DevExpress.XtraEditors.CheckEdit();
            this.infoLabel = new DevExpress.XtraEditors.LabelControl();
            this.ApproximationLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.ErrorButton = new DevExpress.XtraEditors.SimpleButton();
            this.ChartPictureBox = new System.Windows.Forms.PictureBox();
            this.settingsTabs = new DevExpress.XtraTab.XtraTabControl();
            this.manualTab = new DevExpress.XtraTab.XtraTabPage();
            this.autoTab = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.lineChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoLayout)).BeginInit();
            this.autoLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResetCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoGroupItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodSelectorItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioTrackItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTitleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tareCountSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartScaleSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tareCountSpinB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DependsOnSupplyCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApproximationLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsTabs)).BeginInit();
            this.settingsTabs.SuspendLayout();
            this.manualTab.SuspendLayout();
            this.autoTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // lineChart
            // 
            this.lineChart.AllowEmptySelection = false;
            this.lineChart.CrosshairOptions.GroupHeaderPattern = "{A:0.00}";
            this.lineChart.CrosshairOptions.ValueSelectionMode = DevExpress.XtraCharts.CrosshairValueSelectionMode.Hover;
            // 
            // 
            // 
            diagram1.AxisX.DateTimeScaleOptions.AggregateFunction = DevExpress.XtraCharts.AggregateFunction.None;
            diagram1.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Second;
            diagram1.AxisX.Label.TextPattern = "{A:0.00}";
            diagram1.AxisX.VisibleInPanesSerializable = "-1";
            diagram1.AxisY.GridLines.Visible = false;
            diagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            diagram1.AxisY.VisibleInPanesSerializable = "-1";
            diagram1.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            diagram1.EnableAxisXScrolling = true;
            diagram1.EnableAxisXZooming = true;
            diagram1.EnableAxisYScrolling = true;
            diagram1.EnableAxisYZooming = true;
            // 
            // 
            // 
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = "secondaryAxisY1";
            secondaryAxisY1.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            secondaryAxisY1.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY1.VisibleInPanesSerializable = "-1";
            // 
            // 
            // 
            secondaryAxisY2.AxisID = 1;
            secondaryAxisY2.Name = "secondaryAxisY2";
            secondaryAxisY2.NumericScaleOptions.AutoGrid = false;
            secondaryAxisY2.NumericScaleOptions.GridSpacing = 3D;
            secondaryAxisY2.Title.Text = "AuxHorT, K°";
            secondaryAxisY2.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY2.VisibleInPanesSerializable = "-1";
            diagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1,
            secondaryAxisY2});
            this.lineChart.Diagram = diagram1;
            this.lineChart.Legend.Name = "Default Legend";
            this.lineChart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.lineChart.LineSelectionPixelAccuracy = 7;
            this.lineChart.Location = new System.Drawing.Point(5, 164);
            this.lineChart.Name = "lineChart";
            this.lineChart.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Point;
            // 
            // 
            // 
            lineSeries1.ArgumentDataMember = "DateTime";
            lineSeries1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            lineSeries1.LegendName = "Default Legend";
            lineSeries1.Name = "AxHorP";
            lineSeries1.ValueDataMembersSerializable = "AxHorP";
            lineSeriesView1.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView1.LineMarkerOptions.Size = 5;
            lineSeriesView1.LineStyle.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            markerWidenAnimation1.EasingFunction = linearEasingFunction1;
            lineSeriesView1.SeriesPointAnimation = markerWidenAnimation1;
            lineSeries1.View = lineSeriesView1;
            lineSeries2.ArgumentDataMember = "DateTime";
            lineSeries2.Name = "AxHorT";
            lineSeries2.ValueDataMembersSerializable = "AxHorT";
            lineSeries2.View = lineSeriesView2;
            lineSeries3.ArgumentDataMember = "DateTime";
            lineSeries3.Name = "AxVerT";
            lineSeries3.ValueDataMembersSerializable = "AxVerT";
            lineSeriesView3.AxisYName = "secondaryAxisY1";
            lineSeries3.View = lineSeriesView3;
            lineSeries4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            lineSeries4.Name = "AuxHorT";
            lineSeriesView4.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView4.AxisYName = "secondaryAxisY2";
            lineSeries4.View = lineSeriesView4;
            lineSeries4.Visible = false;
            this.lineChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            lineSeries1,
            lineSeries2,
            lineSeries3,
            lineSeries4};
            this.lineChart.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            this.lineChart.Size = new System.Drawing.Size(508, 233);
            this.lineChart.TabIndex = 16;
            this.lineChart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.OnCustomDrawCrosshair);
            this.lineChart.Click += new System.EventHandler(this.OnChartMouseUp);
            this.lineChart.DoubleClick += new System.EventHandler(this.OnChartDateClick);
            this.lineChart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown2);
            this.lineChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
            this.lineChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
            this.lineChart.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown2);
            this.lineChart.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnChartPreviewKeyDown);
            // 
            // autoLayout
            // 
            this.autoLayout.AllowCustomization = false;
            this.autoLayout.Controls.Add(this.ResetCheck);
            this.autoLayout.Controls.Add(this.approximationMinLabel);
            this.autoLayout.Controls.Add(this.approximationMaxLabel);
            this.autoLayout.Controls.Add(this.durationTrackBar);
            this.autoLayout.Controls.Add(this.approximationTrackBar);
            this.autoLayout.Controls.Add(this.deviceInputLookUp);
            this.autoLayout.Controls.Add(this.autoApplyButton);
            this.autoLayout.Controls.Add(this.dateTimeSelector);
            this.autoLayout.Controls.Add(this.lineChart);
            this.autoLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoLayout.Location = new System.Drawing.Point(0, 0);
            this.autoLayout.Name = "autoLayout";
            this.autoLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1200, 678, 450, 400);
            this.autoLayout.Root = this.autoGroup;
            this.autoLayout.Size = new System.Drawing.Size(518, 419);
            this.autoLayout.TabIndex = 1;
            this.autoLayout.Text = "";
            // 
            // ResetCheck
            // 
            this.ResetCheck.AutoSizeInLayoutControl = true;
            this.ResetCheck.EditValue = true;
            this.ResetCheck.Location = new System.Drawing.Point(339, 138);
            this.ResetCheck.Name = "ResetCheck";
            this.ResetCheck.Properties.Caption = "Сбросить";
            this.ResetCheck.Size = new System.Drawing.Size(103, 20);
            this.ResetCheck.StyleController = this.autoLayout;
            this.ResetCheck.TabIndex = 14;
            this.ResetCheck.ToolTip = "Сбросить масштаб по умолчанию";
            this.ResetCheck.CheckedChanged += new System.EventHandler(this.OnAutoUpdateCheckedChanged);
            // 
            // approximationMinLabel
            // 
            this.approximationMinLabel.Location = new System.Drawing.Point(509, 79);
            this.approximationMinLabel.Name = "approximationMinLabel";
            this.approximationMinLabel.Size = new System.Drawing.Size(0, 13);
            this.approximationMinLabel.StyleController = this.autoLayout;
            this.approximationMinLabel.TabIndex = 14;
            // 
            // approximationMaxLabel
            // 
            this.approximationMaxLabel.Location = new System.Drawing.Point(509, 30);
            this.approximationMaxLabel.Name = "approximationMaxLabel";
            this.approximationMaxLabel.Size = new System.Drawing.Size(0, 13);
            this.approximationMaxLabel.StyleController = this.autoLayout;
            this.approximationMaxLabel.TabIndex = 13;
            // 
            // durationTrackBar
            // 
            this.durationTrackBar.EditValue = 10;
            this.durationTrackBar.Location = new System.Drawing.Point(382, 79);
            this.durationTrackBar.Name = "durationTrackBar";
            this.durationTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.durationTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.durationTrackBar.Properties.LargeChange = 10;
            this.durationTrackBar.Properties.Maximum = 120;
            this.durationTrackBar.Properties.Minimum = 10;
            this.durationTrackBar.Properties.SmallChange = 5;
            this.durationTrackBar.Properties.TickFrequency = 5;
            this.durationTrackBar.Size = new System.Drawing.Size(123, 45);
            this.durationTrackBar.StyleController = this.autoLayout;
            this.durationTrackBar.TabIndex = 13;
            this.durationTrackBar.Value = 10;
            this.durationTrackBar.EditValueChanged += new System.EventHandler(this.OnValueEditChanged);
            this.durationTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTrackBarChanging);
            // 
            // approximationTrackBar
            // 
            this.approximationTrackBar.EditValue = 1;
            this.approximationTrackBar.Location = new System.Drawing.Point(382, 30);
            this.approximationTrackBar.Name = "approximationTrackBar";
            this.approximationTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.approximationTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.approximationTrackBar.Properties.Maximum = 20;
            this.approximationTrackBar.Properties.Minimum = 1;
            this.approximationTrackBar.Size = new System.Drawing.Size(123, 45);
            this.approximationTrackBar.StyleController = this.autoLayout;
            this.approximationTrackBar.TabIndex = 12;
            this.approximationTrackBar.Value = 1;
            this.approximationTrackBar.EditValueChanged += new System.EventHandler(this.OnScaleEditChanged);
            // 
            // deviceInputLookUp
            // 
            this.deviceInputLookUp.Location = new System.Drawing.Point(44, 110);
            this.deviceInputLookUp.Name = "deviceInputLookUp";
            this.deviceInputLookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deviceInputLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deviceInputLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "")});
            this.deviceInputLookUp.Properties.DisplayMember = "Name";
            this.deviceInputLookUp.Properties.NullText = "";
            this.deviceInputLookUp.Properties.ShowFooter = false;
            this.deviceInputLookUp.Properties.ShowHeader = false;
            this.deviceInputLookUp.Properties.ShowLines = false;
            this.deviceInputLookUp.Properties.ValueMember = "Preset";
            this.deviceInputLookUp.Size = new System.Drawing.Size(190, 20);
            this.deviceInputLookUp.StyleController = this.autoLayout;
            this.deviceInputLookUp.TabIndex = 11;
            this.deviceInputLookUp.EditValueChanged += new System.EventHandler(this.OnFormRefreshRequested);
            // 
            // autoApplyButton
            // 
            this.autoApplyButton.AutoWidthInLayoutControl = true;
            this.autoApplyButton.Location = new System.Drawing.Point(446, 138);
            this.autoApplyButton.Name = "autoApplyButton";
            this.autoApplyButton.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.autoApplyButton.Size = new System.Drawing.Size(67, 22);
            this.autoApplyButton.StyleController = this.autoLayout;
            this.autoApplyButton.TabIndex = 15;
            this.autoApplyButton.Text = "Сбросить";
            this.autoApplyButton.Click += new System.EventHandler(this.OnChartRedrawRequested);
            // 
            // dateTimeSelector
            // 
            this.dateTimeSelector.CurrentPresetIndex = -1;
            this.dateTimeSelector.DateTimeFrom = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dateTimeSelector.DateTimeFromUtc = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dateTimeSelector.DateTimeTo = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.dateTimeSelector.DateTimeToUtc = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.dateTimeSelector.ExcludePeriodEnd = false;
            this.dateTimeSelector.GroupTextVisible = true;
            this.dateTimeSelector.Location = new System.Drawing.Point(9, 30);
            this.dateTimeSelector.MaxIntervalLength = System.TimeSpan.Parse("23:59:59.9990000");
            this.dateTimeSelector.Name = "dateTimeSelector";
            this.dateTimeSelector.PresetSelectorEnabled = false;
            this.dateTimeSelector.PresetSelectorVisible = false;
            // 
            // 
            // 
            this.dateTimeSelector.PropertiesDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTimeSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTimeSelector.PropertiesDate.EditValueChangedDelay = 400;
            this.dateTimeSelector.PropertiesDate.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dateTimeSelector.PropertiesDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            // 
            // 
            // 
            this.dateTimeSelector.PropertiesTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTimeSelector.PropertiesTime.EditValueChangedDelay = 400;
            this.dateTimeSelector.PropertiesTime.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateTimeSelector.Size = new System.Drawing.Size(225, 76);
            this.dateTimeSelector.TabIndex = 10;
            this.dateTimeSelector.TimeZone = ((System.TimeZoneInfo)(resources.GetObject("dateTimeSelector.TimeZone")));
            this.dateTimeSelector.WithTime = true;
            this.dateTimeSelector.IntervalChanged += new System.EventHandler(this.OnFormRefreshRequested);
            // 
            // autoGroup
            // 
            this.autoGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.autoGroup.GroupBordersVisible = false;
            this.autoGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.autoGroupItem,
            this.approximationItem,
            this.chartGroup,
            this.gridGroup,
            this.autoTaringItem,
            this.spacerItem,
            this.chartTitleItem});
            this.autoGroup.Name = "Root";
            this.autoGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.autoGroup.Size = new System.Drawing.Size(518, 419);
            this.autoGroup.Text = "";
            this.autoGroup.TextVisible = false;
            // 
            // autoGroupItem
            // 
            this.autoGroupItem.Control = this.lineChart;
            this.autoGroupItem.CustomizationFormText = "Chart";
            this.autoGroupItem.Location = new System.Drawing.Point(0, 159);
            this.autoGroupItem.Name = "Chart";
            this.autoGroupItem.Size = new System.Drawing.Size(512, 237);
            this.autoGroupItem.Text = "";
            this.autoGroupItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoGroupItem.TextVisible = false;
            // 
            // approximationItem
            // 
            this.approximationItem.Control = this.autoApplyButton;
            this.approximationItem.CustomizationFormText = "approximationItem";
            this.approximationItem.FillControlToClientArea = false;
            this.approximationItem.Location = new System.Drawing.Point(441, 133);
            this.approximationItem.Name = "approximationItem";
            this.approximationItem.Size = new System.Drawing.Size(71, 26);
            this.approximationItem.Text = "";
            this.approximationItem.TextSize = new System.Drawing.Size(0, 0);
            this.approximationItem.TextVisible = false;
            // 
            // chartGroup
            // 
            this.chartGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.deviceInputItem,
            this.periodSelectorItem});
            this.chartGroup.Location = new System.Drawing.Point(0, 0);
            this.chartGroup.Name = "chartGroup";
            this.chartGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.chartGroup.Size = new System.Drawing.Size(237, 133);
            this.chartGroup.Text = "Шаг шкалы времени, сек";
            // 
            // deviceInputItem
            // 
            this.deviceInputItem.Control = this.deviceInputLookUp;
            this.deviceInputItem.Location = new System.Drawing.Point(0, 80);
            this.deviceInputItem.Name = "deviceInputItem";
            this.deviceInputItem.Size = new System.Drawing.Size(229, 24);
            this.deviceInputItem.Text = "Состояние";
            this.deviceInputItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.deviceInputItem.TextSize = new System.Drawing.Size(30, 13);
            this.deviceInputItem.TextToControlDistance = 5;
            // 
            // periodSelectorItem
            // 
            this.periodSelectorItem.Control = this.dateTimeSelector;
            this.periodSelectorItem.Location = new System.Drawing.Point(0, 0);
            this.periodSelectorItem.Name = "periodSelectorItem";
            this.periodSelectorItem.Size = new System.Drawing.Size(229, 80);
            this.periodSelectorItem.TextSize = new System.Drawing.Size(0, 0);
            this.periodSelectorItem.TextVisible = false;
            this.periodSelectorItem.TrimClientAreaToControl = false;
            // 
            // gridGroup
            // 
            this.gridGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.approximationTrackItem,
            this.ratioTrackItem,
            this.periodItem,
            this.checkItem});
            this.gridGroup.Location = new System.Drawing.Point(237, 0);
            this.gridGroup.Name = "gridGroup";
            this.gridGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.gridGroup.Size = new System.Drawing.Size(275, 133);
            this.gridGroup.Text = "Шаг масштабирования";
            // 
            // approximationTrackItem
            // 
            this.approximationTrackItem.Control = this.approximationTrackBar;
            this.approximationTrackItem.Location = new System.Drawing.Point(0, 0);
            this.approximationTrackItem.Name = "approximationTrackItem";
            this.approximationTrackItem.Size = new System.Drawing.Size(263, 49);
            this.approximationTrackItem.Text = "State";
            this.approximationTrackItem.TextSize = new System.Drawing.Size(124, 13);
            // 
            // ratioTrackItem
            // 
            this.ratioTrackItem.Control = this.durationTrackBar;
            this.ratioTrackItem.Location = new System.Drawing.Point(0, 49);
            this.ratioTrackItem.Name = "ratioTrackItem";
            this.ratioTrackItem.Size = new System.Drawing.Size(263, 55);
            this.ratioTrackItem.Text = "State";
            this.ratioTrackItem.TextSize = new System.Drawing.Size(124, 13);
            // 
            // periodItem
            // 
            this.periodItem.Control = this.approximationMaxLabel;
            this.periodItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.periodItem.FillControlToClientArea = false;
            this.periodItem.Location = new System.Drawing.Point(263, 0);
            this.periodItem.Name = "periodItem";
            this.periodItem.Size = new System.Drawing.Size(4, 49);
            this.periodItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.periodItem.Text = "";
            this.periodItem.TextSize = new System.Drawing.Size(0, 0);
            this.periodItem.TextVisible = false;
            // 
            // checkItem
            // 
            this.checkItem.Control = this.approximationMinLabel;
            this.checkItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkItem.FillControlToClientArea = false;
            this.checkItem.Location = new System.Drawing.Point(263, 49);
            this.checkItem.Name = "checkItem";
            this.checkItem.Size = new System.Drawing.Size(4, 55);
            this.checkItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.checkItem.Text = "";
            this.checkItem.TextSize = new System.Drawing.Size(0, 0);
            this.checkItem.TextVisible = false;
            // 
            // autoTaringItem
            // 
            this.autoTaringItem.Control = this.ResetCheck;
            this.autoTaringItem.CustomizationFormText = "autoTaringItem";
            this.autoTaringItem.Location = new System.Drawing.Point(334, 133);
            this.autoTaringItem.Name = "autoTaringItem";
            this.autoTaringItem.Size = new System.Drawing.Size(107, 26);
            this.autoTaringItem.Text = "";
            this.autoTaringItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoTaringItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.CustomizationFormText = "spacerItem";
            this.spacerItem.Location = new System.Drawing.Point(0, 133);
            this.spacerItem.MinSize = new System.Drawing.Size(1, 1);
            this.spacerItem.Name = "spacerItem";
            this.spacerItem.Size = new System.Drawing.Size(334, 26);
            this.spacerItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.spacerItem.Text = "";
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // chartTitleItem
            // 
            this.chartTitleItem.AllowHotTrack = false;
            this.chartTitleItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.chartTitleItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chartTitleItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.chartTitleItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chartTitleItem.Location = new System.Drawing.Point(0, 396);
            this.chartTitleItem.Name = "chartTitleItem";
            this.chartTitleItem.OptionsPrint.AppearanceItem.Options.UseTextOptions = true;
            this.chartTitleItem.OptionsPrint.AppearanceItem.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chartTitleItem.OptionsPrint.AppearanceItem.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.chartTitleItem.Size = new System.Drawing.Size(512, 17);
            this.chartTitleItem.Text = "График отображения тарировки";
            this.chartTitleItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.chartTitleItem.TextSize = new System.Drawing.Size(359, 13);
            this.chartTitleItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // dataGrid
            // 
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGrid.Location = new System.Drawing.Point(9, 56);
            this.dataGrid.MainView = this.DataGrid;
            this.dataGrid.Margin = new System.Windows.Forms.Padding(0, 0, 4, 9);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tareCountSpin,
            this.chartScaleSpin,
            this.tareCountSpinB});
            this.dataGrid.Size = new System.Drawing.Size(286, 420);
            this.dataGrid.TabIndex = 3;
            this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataGrid});
            // 
            // DataGrid
            // 
            this.DataGrid.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SecondaryColumn,
            this.PrimaryColumn,
            this.SupplyColumn});
            this.DataGrid.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.DataGrid.GridControl = this.dataGrid;
            this.DataGrid.Name = "DataGrid";
            this.DataGrid.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.DataGrid.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.DataGrid.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.DataGrid.OptionsBehavior.FocusLeaveOnTab = true;
            this.DataGrid.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.DataGrid.OptionsCustomization.AllowColumnMoving = false;
            this.DataGrid.OptionsCustomization.AllowFilter = false;
            this.DataGrid.OptionsCustomization.AllowGroup = false;
            this.DataGrid.OptionsCustomization.AllowQuickHideColumns = false;
            this.DataGrid.OptionsMenu.EnableColumnMenu = false;
            this.DataGrid.OptionsMenu.EnableFooterMenu = false;
            this.DataGrid.OptionsMenu.EnableGroupPanelMenu = false;
            this.DataGrid.OptionsMenu.ShowAutoFilterRowItem = false;
            this.DataGrid.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.DataGrid.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.DataGrid.OptionsNavigation.UseTabKey = false;
            this.DataGrid.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.DataGrid.OptionsSelection.MultiSelect = true;
            this.DataGrid.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.DataGrid.OptionsView.ShowGroupPanel = false;
            this.DataGrid.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.DataGrid.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.DataGrid.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.OnRowIndicatorDraw);
            this.DataGrid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.DataGrid.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.DataGrid.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.DataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            // 
            // SecondaryColumn
            // 
            this.SecondaryColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SecondaryColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SecondaryColumn.Caption = "Точка";
            this.SecondaryColumn.ColumnEdit = this.tareCountSpin;
            this.SecondaryColumn.FieldName = "outputVal";
            this.SecondaryColumn.Name = "SecondaryColumn";
            this.SecondaryColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.SecondaryColumn.Visible = true;
            this.SecondaryColumn.VisibleIndex = 0;
            // 
            // tareCountSpin
            // 
            this.tareCountSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.tareCountSpin.AutoHeight = false;
            this.tareCountSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.tareCountSpin.DisplayFormat.FormatString = "N";
            this.tareCountSpin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tareCountSpin.EditFormat.FormatString = "N";
            this.tareCountSpin.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tareCountSpin.Mask.UseMaskAsDisplayFormat = true;
            this.tareCountSpin.Name = "tareCountSpin";
            this.tareCountSpin.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDeleteRowButtonPressed);
            this.tareCountSpin.EditValueChanged += new System.EventHandler(this.PreserveEditorSelection);
            // 
            // PrimaryColumn
            // 
            this.PrimaryColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.PrimaryColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PrimaryColumn.Caption = "Отсчёт АЦП";
            this.PrimaryColumn.ColumnEdit = this.chartScaleSpin;
            this.PrimaryColumn.DisplayFormat.FormatString = "N";
            this.PrimaryColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PrimaryColumn.FieldName = "inputVal";
            this.PrimaryColumn.Name = "PrimaryColumn";
            this.PrimaryColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.PrimaryColumn.Visible = true;
            this.PrimaryColumn.VisibleIndex = 1;
            // 
            // chartScaleSpin
            // 
            this.chartScaleSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.chartScaleSpin.AutoHeight = false;
            this.chartScaleSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chartScaleSpin.DisplayFormat.FormatString = "N";
            this.chartScaleSpin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.chartScaleSpin.EditFormat.FormatString = "N";
            this.chartScaleSpin.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.chartScaleSpin.Mask.UseMaskAsDisplayFormat = true;
            this.chartScaleSpin.Name = "chartScaleSpin";
            this.chartScaleSpin.EditValueChanged += new System.EventHandler(this.PreserveEditorSelection);
            // 
            // SupplyColumn
            // 
            this.SupplyColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SupplyColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SupplyColumn.Caption = "Значение, hex";
            this.SupplyColumn.ColumnEdit = this.tareCountSpinB;
            this.SupplyColumn.FieldName = "supplyVal";
            this.SupplyColumn.Name = "SupplyColumn";
            this.SupplyColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SupplyColumn.Visible = true;
            this.SupplyColumn.VisibleIndex = 2;
            // 
            // tareCountSpinB
            // 
            this.tareCountSpinB.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.tareCountSpinB.AutoHeight = false;
            this.tareCountSpinB.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tareCountSpinB.DisplayFormat.FormatString = "N";
            this.tareCountSpinB.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tareCountSpinB.EditFormat.FormatString = "N";
            this.tareCountSpinB.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tareCountSpinB.Mask.UseMaskAsDisplayFormat = true;
            this.tareCountSpinB.Name = "tareCountSpinB";
            this.tareCountSpinB.EditValueChanged += new System.EventHandler(this.PreserveEditorSelection);
            // 
            // DependsOnSupplyCheck
            // 
            this.DependsOnSupplyCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DependsOnSupplyCheck.Location = new System.Drawing.Point(9, 9);
            this.DependsOnSupplyCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.DependsOnSupplyCheck.Name = "DependsOnSupplyCheck";
            this.DependsOnSupplyCheck.Properties.Caption = "РЕДАКТИРОВАНИЕ ТАРИРОВКИ";
            this.DependsOnSupplyCheck.Size = new System.Drawing.Size(810, 20);
            this.DependsOnSupplyCheck.TabIndex = 0;
            this.DependsOnSupplyCheck.CheckedChanged += new System.EventHandler(this.OnDependsOnSupplyChanged);
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.infoLabel.Location = new System.Drawing.Point(9, 32);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(106, 20);
            this.infoLabel.TabIndex = 1;
            this.infoLabel.Text = "ПАРАМЕТР:";
            // 
            // ApproximationLookup
            // 
            this.ApproximationLookup.Location = new System.Drawing.Point(115, 32);
            this.ApproximationLookup.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.ApproximationLookup.Name = "ApproximationLookup";
            this.ApproximationLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ApproximationLookup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.ApproximationLookup.Properties.DisplayMember = "Name";
            this.ApproximationLookup.Properties.NullText = "";
            this.ApproximationLookup.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.ApproximationLookup.Properties.PopupSizeable = false;
            this.ApproximationLookup.Properties.ShowFooter = false;
            this.ApproximationLookup.Properties.ShowHeader = false;
            this.ApproximationLookup.Properties.ValueMember = "Preset";
            this.ApproximationLookup.Size = new System.Drawing.Size(180, 20);
            this.ApproximationLookup.TabIndex = 2;
            this.ApproximationLookup.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnApproximationPopupOpening);
            this.ApproximationLookup.EditValueChanged += new System.EventHandler(this.OnDependsOnSupplyChanged);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.DialogResult = DialogResult.Cancel;
            this.addButton.Location = new System.Drawing.Point(739, 485);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(80, 23);
            this.addButton.TabIndex = 100;
            this.addButton.Text = "Отмена";
            // 
            // ErrorButton
            // 
            this.ErrorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorButton.DialogResult = DialogResult.OK;
            this.ErrorButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.ErrorButton.Location = new System.Drawing.Point(655, 485);
            this.ErrorButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.ErrorButton.Name = "ErrorButton";
            this.ErrorButton.Size = new System.Drawing.Size(80, 23);
            this.ErrorButton.TabIndex = 99;
            this.ErrorButton.Text = "OK";
            // 
            // ChartPictureBox
            // 
            this.ChartPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartPictureBox.Location = new System.Drawing.Point(0, 0);
            this.ChartPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.ChartPictureBox.Name = "ChartPictureBox";
            this.ChartPictureBox.Size = new System.Drawing.Size(518, 419);
            this.ChartPictureBox.TabIndex = 6;
            this.ChartPictureBox.TabStop = false;
            this.ChartPictureBox.SizeChanged += new System.EventHandler(this.OnApproximationChanged);
            this.ChartPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartPictureMouse);
            this.ChartPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartPictureMouse);
            // 
            // settingsTabs
            // 
            this.settingsTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsTabs.Location = new System.Drawing.Point(299, 32);
            this.settingsTabs.Name = "settingsTabs";
            this.settingsTabs.SelectedTabPage = this.manualTab;
            this.settingsTabs.Size = new System.Drawing.Size(520, 444);
            this.settingsTabs.TabIndex = 7;
            this.settingsTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.manualTab,
            this.autoTab});
            // 
            // manualTab
            // 
            this.manualTab.Controls.Add(this.ChartPictureBox);
            this.manualTab.Name = "manualTab";
            this.manualTab.Size = new System.Drawing.Size(518, 419);
            this.manualTab.Text = "График";
            // 
            // autoTab
            // 
            this.autoTab.Controls.Add(this.autoLayout);
            this.autoTab.Name = "autoTab";
            this.autoTab.Size = new System.Drawing.Size(518, 419);
            this.autoTab.Text = "Графическое изображение";
            // 
            // PropertiesRegistryTaringForm
            // 
            this.AcceptButton = this.ErrorButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.addButton;
            this.ClientSize = new System.Drawing.Size(828, 517);
            this.Controls.Add(this.settingsTabs);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.ErrorButton);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.ApproximationLookup);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.DependsOnSupplyCheck);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 240);
            this.Name = "PropertiesRegistryTaringForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактирование тарировки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeries4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoLayout)).EndInit();
            this.autoLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResetCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoGroupItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodSelectorItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioTrackItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTitleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tareCountSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartScaleSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tareCountSpinB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DependsOnSupplyCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApproximationLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsTabs)).EndInit();
            this.settingsTabs.ResumeLayout(false);
            this.manualTab.ResumeLayout(false);
            this.autoTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
