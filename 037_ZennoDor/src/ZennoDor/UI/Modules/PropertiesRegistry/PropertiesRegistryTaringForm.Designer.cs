namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    using System;
    using DevExpress.XtraLayout;

    public partial class PropertiesRegistryTaringForm : DevExpress.XtraEditors.XtraForm
    {
        private void BuildLayout()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesRegistryTaringForm));
            DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY2 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.XYMarkerWidenAnimation xyMarkerWidenAnimation1 = new DevExpress.XtraCharts.XYMarkerWidenAnimation();
            DevExpress.XtraCharts.LinearEasingFunction linearEasingFunction1 = new DevExpress.XtraCharts.LinearEasingFunction();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.chartControl = new ZennoDor.UI.Modules.PropertiesRegistry.Controls.MovableLineChartControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.SelectAllCheck = new DevExpress.XtraEditors.CheckEdit();
            this.durationLabel = new DevExpress.XtraEditors.LabelControl();
            this.countLabel = new DevExpress.XtraEditors.LabelControl();
            this.durationTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.countTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.unitLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.clocResetScale = new DevExpress.XtraEditors.SimpleButton();
            this.dateIntervalSelector = new ZennoDor.UI.Modules.PropertiesRegistry.Controls.DateTimeIntervalSelector();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.outputLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.parametersLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.controlsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.noticeLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SecondColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OrderNumberRepositorySpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.FirstColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositorySpinXValueShift = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.SupplyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositorySpinYValueShift = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.UseApproximationCheck = new DevExpress.XtraEditors.CheckEdit();
            this.CloccVisibleAllData = new DevExpress.XtraEditors.LabelControl();
            this.ApproximationLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.cloccCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ErrorButton = new DevExpress.XtraEditors.SimpleButton();
            this.ChartPictureBox = new System.Windows.Forms.PictureBox();
            this.clocTab = new DevExpress.XtraTab.XtraTabControl();
            this.tpData = new DevExpress.XtraTab.XtraTabPage();
            this.tpClocSettings = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectAllCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.countTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.countTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIntervalSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIntervalSelector.PropertiesDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIntervalSelector.PropertiesTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametersLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noticeLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderNumberRepositorySpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinXValueShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinYValueShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseApproximationCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApproximationLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clocTab)).BeginInit();
            this.clocTab.SuspendLayout();
            this.tpData.SuspendLayout();
            this.tpClocSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.AllowEmptySelection = false;
            this.chartControl.CrosshairOptions.GroupHeaderPattern = "{V}";
            this.chartControl.CrosshairOptions.ValueSelectionMode = DevExpress.XtraCharts.CrosshairValueSelectionMode.Sharp;
            xyDiagram2.AxisX.DateTimeScaleOptions.AggregateFunction = DevExpress.XtraCharts.AggregateFunction.None;
            xyDiagram2.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Second;
            xyDiagram2.AxisX.Label.TextPattern = "{A}";
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.GridLines.Visible = false;
            xyDiagram2.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            xyDiagram2.EnableAxisXScrolling = true;
            xyDiagram2.EnableAxisXZooming = true;
            xyDiagram2.EnableAxisYScrolling = true;
            xyDiagram2.EnableAxisYZooming = true;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = "LeftAxis_1";
            secondaryAxisY1.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            secondaryAxisY1.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY1.VisibleInPanesSerializable = "-1";
            secondaryAxisY2.AxisID = 1;
            secondaryAxisY2.Name = "RightAxis_1";
            secondaryAxisY2.NumericScaleOptions.AutoGrid = false;
            secondaryAxisY2.NumericScaleOptions.GridSpacing = 3D;
            secondaryAxisY2.Title.Text = "Šířka";
            secondaryAxisY2.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY2.VisibleInPanesSerializable = "-1";
            xyDiagram2.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1,
            secondaryAxisY2});
            this.chartControl.Diagram = xyDiagram2;
            this.chartControl.Legend.Name = "Default Legend";
            this.chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl.LineSelectionPixelAccuracy = 7;
            this.chartControl.Location = new System.Drawing.Point(5, 164);
            this.chartControl.Name = "TestChart";
            this.chartControl.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Point;
            series1.ArgumentDataMember = "TimeUtc";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series1.LegendName = "Default Legend";
            series1.Name = "Hmotnost";
            series1.ValueDataMembersSerializable = "ValueMember";
            lineSeriesView1.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView1.LineMarkerOptions.Size = 5;
            lineSeriesView1.LineStyle.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            xyMarkerWidenAnimation1.EasingFunction = linearEasingFunction1;
            lineSeriesView1.SeriesPointAnimation = xyMarkerWidenAnimation1;
            series1.View = lineSeriesView1;
            series2.ArgumentDataMember = "TimeUtc";
            series2.Name = "Sirka";
            series2.ValueDataMembersSerializable = "Val1";
            series2.View = lineSeriesView2;
            series3.ArgumentDataMember = "TimeUtc";
            series3.Name = "Oboustranne";
            series3.ValueDataMembersSerializable = "Value";
            lineSeriesView3.AxisYName = "LeftAxis_1";
            series3.View = lineSeriesView3;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series4.Name = "UsedByCalculating";
            lineSeriesView4.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView4.AxisYName = "LeftAxis_1";
            series4.View = lineSeriesView4;
            series4.Visible = false;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3,
        series4};
            this.chartControl.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            this.chartControl.Size = new System.Drawing.Size(508, 233);
            this.chartControl.TabIndex = 16;
            this.chartControl.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.OnCustomDrawCrosshair);
            this.chartControl.Click += new System.EventHandler(this.OnChartMouseUp);
            this.chartControl.DoubleClick += new System.EventHandler(this.OnChartMouseClick);
            this.chartControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.chartControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
            this.chartControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseWheel);
            this.chartControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.SelectAllCheck);
            this.layoutControl.Controls.Add(this.durationLabel);
            this.layoutControl.Controls.Add(this.countLabel);
            this.layoutControl.Controls.Add(this.durationTrackBar);
            this.layoutControl.Controls.Add(this.countTrackBar);
            this.layoutControl.Controls.Add(this.unitLookUp);
            this.layoutControl.Controls.Add(this.clocResetScale);
            this.layoutControl.Controls.Add(this.dateIntervalSelector);
            this.layoutControl.Controls.Add(this.chartControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1200, 678, 450, 400);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(518, 419);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // SelectAllCheck
            // 
            this.SelectAllCheck.AutoSizeInLayoutControl = true;
            this.SelectAllCheck.EditValue = true;
            this.SelectAllCheck.Location = new System.Drawing.Point(339, 138);
            this.SelectAllCheck.Name = "CloccBoxAllParameters";
            this.SelectAllCheck.Properties.Caption = "Všechny parametry";
            this.SelectAllCheck.Size = new System.Drawing.Size(103, 20);
            this.SelectAllCheck.StyleController = this.layoutControl;
            this.SelectAllCheck.TabIndex = 14;
            this.SelectAllCheck.ToolTip = "Zobrazit pouze používané parametry";
            this.SelectAllCheck.CheckedChanged += new System.EventHandler(this.OnAutoUpdateChanged);
            // 
            // durationLabel
            // 
            this.durationLabel.Location = new System.Drawing.Point(509, 79);
            this.durationLabel.Name = "clocShiftValue";
            this.durationLabel.Size = new System.Drawing.Size(0, 13);
            this.durationLabel.StyleController = this.layoutControl;
            this.durationLabel.TabIndex = 14;
            // 
            // countLabel
            // 
            this.countLabel.Location = new System.Drawing.Point(509, 30);
            this.countLabel.Name = global::ResourceStrings.Decrypt("", 63015);
            this.countLabel.Size = new System.Drawing.Size(0, 13);
            this.countLabel.StyleController = this.layoutControl;
            this.countLabel.TabIndex = 13;
            // 
            // durationTrackBar
            // 
            this.durationTrackBar.EditValue = 10;
            this.durationTrackBar.Location = new System.Drawing.Point(382, 79);
            this.durationTrackBar.Name = "clocTrackBarShiftValue";
            this.durationTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.durationTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.durationTrackBar.Properties.LargeChange = 10;
            this.durationTrackBar.Properties.Maximum = 120;
            this.durationTrackBar.Properties.Minimum = 10;
            this.durationTrackBar.Properties.SmallChange = 5;
            this.durationTrackBar.Properties.TickFrequency = 5;
            this.durationTrackBar.Size = new System.Drawing.Size(123, 45);
            this.durationTrackBar.StyleController = this.layoutControl;
            this.durationTrackBar.TabIndex = 13;
            this.durationTrackBar.Value = 10;
            this.durationTrackBar.EditValueChanged += new System.EventHandler(this.OnDurationTrackChanged);
            this.durationTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnDurationTrackChanging);
            // 
            // countTrackBar
            // 
            this.countTrackBar.EditValue = 1;
            this.countTrackBar.Location = new System.Drawing.Point(382, 30);
            this.countTrackBar.Name = "clocTrackBarScale";
            this.countTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.countTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.countTrackBar.Properties.Maximum = 20;
            this.countTrackBar.Properties.Minimum = 1;
            this.countTrackBar.Size = new System.Drawing.Size(123, 45);
            this.countTrackBar.StyleController = this.layoutControl;
            this.countTrackBar.TabIndex = 12;
            this.countTrackBar.Value = 1;
            this.countTrackBar.EditValueChanged += new System.EventHandler(this.OnCountTrackChanged);
            // 
            // unitLookUp
            // 
            this.unitLookUp.Location = new System.Drawing.Point(44, 110);
            this.unitLookUp.Name = "clocParam";
            this.unitLookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.unitLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.unitLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name 1")});
            this.unitLookUp.Properties.DisplayMember = "Name";
            this.unitLookUp.Properties.NullText = "";
            this.unitLookUp.Properties.ShowFooter = false;
            this.unitLookUp.Properties.ShowHeader = false;
            this.unitLookUp.Properties.ShowLines = false;
            this.unitLookUp.Properties.ValueMember = "ValueMember";
            this.unitLookUp.Size = new System.Drawing.Size(190, 20);
            this.unitLookUp.StyleController = this.layoutControl;
            this.unitLookUp.TabIndex = 11;
            this.unitLookUp.EditValueChanged += new System.EventHandler(this.OnFormLoad);
            // 
            // clocResetScale
            // 
            this.clocResetScale.AutoWidthInLayoutControl = true;
            this.clocResetScale.Location = new System.Drawing.Point(446, 138);
            this.clocResetScale.Name = "clocResetScale";
            this.clocResetScale.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.clocResetScale.Size = new System.Drawing.Size(67, 22);
            this.clocResetScale.StyleController = this.layoutControl;
            this.clocResetScale.TabIndex = 15;
            this.clocResetScale.Text = "Vrátit zpět";
            this.clocResetScale.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // dateIntervalSelector
            // 
            this.dateIntervalSelector.CurrentPresetIndex = -1;
            this.dateIntervalSelector.DateTimeFrom = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dateIntervalSelector.DateTimeFromUtc = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dateIntervalSelector.DateTimeTo = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.dateIntervalSelector.DateTimeToUtc = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.dateIntervalSelector.ExcludePeriodEnd = false;
            this.dateIntervalSelector.GroupTextVisible = true;
            this.dateIntervalSelector.Location = new System.Drawing.Point(9, 30);
            this.dateIntervalSelector.MaxIntervalLength = System.TimeSpan.Parse("365.00:00:00");
            this.dateIntervalSelector.Name = "ucDateSelector";
            this.dateIntervalSelector.PresetSelectorEnabled = false;
            this.dateIntervalSelector.PresetSelectorVisible = false;
            this.dateIntervalSelector.PropertiesDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIntervalSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIntervalSelector.PropertiesDate.EditValueChangedDelay = 400;
            this.dateIntervalSelector.PropertiesDate.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dateIntervalSelector.PropertiesDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateIntervalSelector.PropertiesTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIntervalSelector.PropertiesTime.EditValueChangedDelay = 400;
            this.dateIntervalSelector.PropertiesTime.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateIntervalSelector.Size = new System.Drawing.Size(225, 76);
            this.dateIntervalSelector.TabIndex = 10;
            this.dateIntervalSelector.TimeZone = ((System.TimeZoneInfo)(resources.GetObject("ucDateSelector.TimeZone")));
            this.dateIntervalSelector.WithTime = true;
            this.dateIntervalSelector.IntervalChanged += new System.EventHandler(this.OnFormLoad);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.outputLayoutItem,
            this.layoutControlItem3,
            this.parametersLayoutGroup,
            this.controlsLayoutGroup,
            this.layoutControlItem7,
            this.emptySpaceItem2,
            this.noticeLabelItem});
            this.Root.Name = "layoutLeft";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Root.Size = new System.Drawing.Size(518, 419);
            this.Root.Text = "layoutLeft";
            this.Root.TextVisible = false;
            // 
            // outputLayoutItem
            // 
            this.outputLayoutItem.Control = this.chartControl;
            this.outputLayoutItem.CustomizationFormText = global::ResourceStrings.Decrypt("", 61407);
            this.outputLayoutItem.Location = new System.Drawing.Point(0, 159);
            this.outputLayoutItem.Name = global::ResourceStrings.Decrypt("", 61407);
            this.outputLayoutItem.Size = new System.Drawing.Size(512, 237);
            this.outputLayoutItem.Text = "Balances";
            this.outputLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.outputLayoutItem.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.clocResetScale;
            this.layoutControlItem3.CustomizationFormText = global::ResourceStrings.Decrypt("", 61534);
            this.layoutControlItem3.FillControlToClientArea = false;
            this.layoutControlItem3.Location = new System.Drawing.Point(441, 133);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(71, 26);
            this.layoutControlItem3.Text = global::ResourceStrings.Decrypt("", 58358);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // parametersLayoutGroup
            // 
            this.parametersLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem5});
            this.parametersLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.parametersLayoutGroup.Name = global::ResourceStrings.Decrypt("", 59245);
            this.parametersLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.parametersLayoutGroup.Size = new System.Drawing.Size(237, 133);
            this.parametersLayoutGroup.Text = global::ResourceStrings.Decrypt("", 63492);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.unitLookUp;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(229, 24);
            this.layoutControlItem2.Text = "Parametr:";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(30, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.dateIntervalSelector;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(229, 80);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            this.layoutControlItem5.TrimClientAreaToControl = false;
            // 
            // controlsLayoutGroup
            // 
            this.controlsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem25,
            this.layoutControlItem18,
            this.layoutControlItem24});
            this.controlsLayoutGroup.Location = new System.Drawing.Point(237, 0);
            this.controlsLayoutGroup.Name = "layoutControlGroup3";
            this.controlsLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.controlsLayoutGroup.Size = new System.Drawing.Size(275, 133);
            this.controlsLayoutGroup.Text = "Paralélní zobrazení";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.countTrackBar;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(263, 49);
            this.layoutControlItem1.Text = "Měřítko parametru:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(124, 13);
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.durationTrackBar;
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(263, 55);
            this.layoutControlItem25.Text = "Hodnota posunutí";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(124, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.countLabel;
            this.layoutControlItem18.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem18.FillControlToClientArea = false;
            this.layoutControlItem18.Location = new System.Drawing.Point(263, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(4, 49);
            this.layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem18.Text = "emptySpaceItem3";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.durationLabel;
            this.layoutControlItem24.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem24.FillControlToClientArea = false;
            this.layoutControlItem24.Location = new System.Drawing.Point(263, 49);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(4, 55);
            this.layoutControlItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem24.Text = global::ResourceStrings.Decrypt("", 58358);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.SelectAllCheck;
            this.layoutControlItem7.CustomizationFormText = "emptySpaceItem1";
            this.layoutControlItem7.Location = new System.Drawing.Point(334, 133);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(107, 26);
            this.layoutControlItem7.Text = "emptySpaceItem1";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 133);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(334, 26);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // noticeLabelItem
            // 
            this.noticeLabelItem.AllowHotTrack = false;
            this.noticeLabelItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.noticeLabelItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.noticeLabelItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.noticeLabelItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.noticeLabelItem.Location = new System.Drawing.Point(0, 396);
            this.noticeLabelItem.Name = "layoutControlItem17";
            this.noticeLabelItem.OptionsPrint.AppearanceItem.Options.UseTextOptions = true;
            this.noticeLabelItem.OptionsPrint.AppearanceItem.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.noticeLabelItem.OptionsPrint.AppearanceItem.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.noticeLabelItem.Size = new System.Drawing.Size(512, 17);
            this.noticeLabelItem.Text = "{0}";
            this.noticeLabelItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.noticeLabelItem.TextSize = new System.Drawing.Size(359, 13);
            this.noticeLabelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridControl.Location = new System.Drawing.Point(9, 56);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 9);
            this.gridControl.Name = "allResultsGridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.OrderNumberRepositorySpin,
            this.repositorySpinXValueShift,
            this.repositorySpinYValueShift});
            this.gridControl.Size = new System.Drawing.Size(286, 420);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SecondColumn,
            this.FirstColumn,
            this.SupplyColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "allResultsGridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.DrawRowIndicator);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.AllResultsGridView_SelectionChanged);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridViewRecords_CellValueChanged);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AllResultsGridView_KeyDown);
            // 
            // SecondColumn
            // 
            this.SecondColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SecondColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SecondColumn.Caption = global::ResourceStrings.Decrypt("", 59485);
            this.SecondColumn.ColumnEdit = this.OrderNumberRepositorySpin;
            this.SecondColumn.FieldName = global::ResourceStrings.Decrypt("", 58788);
            this.SecondColumn.Name = "TownLabel";
            this.SecondColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.SecondColumn.Visible = true;
            this.SecondColumn.VisibleIndex = 0;
            // 
            // OrderNumberRepositorySpin
            // 
            this.OrderNumberRepositorySpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.OrderNumberRepositorySpin.AutoHeight = false;
            this.OrderNumberRepositorySpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.OrderNumberRepositorySpin.DisplayFormat.FormatString = "n2";
            this.OrderNumberRepositorySpin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.OrderNumberRepositorySpin.EditFormat.FormatString = "n2";
            this.OrderNumberRepositorySpin.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.OrderNumberRepositorySpin.Mask.UseMaskAsDisplayFormat = true;
            this.OrderNumberRepositorySpin.Name = "LTypeRepositorySpin";
            this.OrderNumberRepositorySpin.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            this.OrderNumberRepositorySpin.EditValueChanged += new System.EventHandler(this.RefreshEditorSelection);
            // 
            // FirstColumn
            // 
            this.FirstColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FirstColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FirstColumn.Caption = "Ref. hodnota";
            this.FirstColumn.ColumnEdit = this.repositorySpinXValueShift;
            this.FirstColumn.DisplayFormat.FormatString = "n2";
            this.FirstColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FirstColumn.FieldName = "RefValue";
            this.FirstColumn.Name = "colMass";
            this.FirstColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.FirstColumn.Visible = true;
            this.FirstColumn.VisibleIndex = 1;
            // 
            // repositorySpinXValueShift
            // 
            this.repositorySpinXValueShift.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositorySpinXValueShift.AutoHeight = false;
            this.repositorySpinXValueShift.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositorySpinXValueShift.DisplayFormat.FormatString = "n2";
            this.repositorySpinXValueShift.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinXValueShift.EditFormat.FormatString = "n2";
            this.repositorySpinXValueShift.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinXValueShift.Mask.UseMaskAsDisplayFormat = true;
            this.repositorySpinXValueShift.Name = global::ResourceStrings.Decrypt("", 57977);
            this.repositorySpinXValueShift.EditValueChanged += new System.EventHandler(this.RefreshEditorSelection);
            // 
            // SupplyColumn
            // 
            this.SupplyColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SupplyColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SupplyColumn.Caption = "Y hodnota";
            this.SupplyColumn.ColumnEdit = this.repositorySpinYValueShift;
            this.SupplyColumn.FieldName = "YValue";
            this.SupplyColumn.Name = "colWidth";
            this.SupplyColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SupplyColumn.Visible = true;
            this.SupplyColumn.VisibleIndex = 2;
            // 
            // repositorySpinYValueShift
            // 
            this.repositorySpinYValueShift.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositorySpinYValueShift.AutoHeight = false;
            this.repositorySpinYValueShift.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositorySpinYValueShift.DisplayFormat.FormatString = "n2";
            this.repositorySpinYValueShift.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinYValueShift.EditFormat.FormatString = "n2";
            this.repositorySpinYValueShift.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinYValueShift.Mask.UseMaskAsDisplayFormat = true;
            this.repositorySpinYValueShift.Name = "repSpinWidth";
            this.repositorySpinYValueShift.EditValueChanged += new System.EventHandler(this.RefreshEditorSelection);
            // 
            // UseApproximationCheck
            // 
            this.UseApproximationCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UseApproximationCheck.Location = new System.Drawing.Point(9, 9);
            this.UseApproximationCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.UseApproximationCheck.Name = "cloccReloadData";
            this.UseApproximationCheck.Properties.Caption = "Načíst data";
            this.UseApproximationCheck.Size = new System.Drawing.Size(810, 20);
            this.UseApproximationCheck.TabIndex = 0;
            this.UseApproximationCheck.CheckedChanged += new System.EventHandler(this.AllResultsGridLookUpEdit_EditValueChanged);
            // 
            // CloccVisibleAllData
            // 
            this.CloccVisibleAllData.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.CloccVisibleAllData.Location = new System.Drawing.Point(9, 32);
            this.CloccVisibleAllData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.CloccVisibleAllData.Name = "cloccVisibleAllData";
            this.CloccVisibleAllData.Size = new System.Drawing.Size(106, 20);
            this.CloccVisibleAllData.TabIndex = 1;
            this.CloccVisibleAllData.Text = "Zobrazit všechny záznamy";
            // 
            // ApproximationLookUp
            // 
            this.ApproximationLookUp.Location = new System.Drawing.Point(115, 32);
            this.ApproximationLookUp.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.ApproximationLookUp.Name = "cloccAllResultsGridLookUpEdit";
            this.ApproximationLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ApproximationLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LabelRegion", "Název")});
            this.ApproximationLookUp.Properties.DisplayMember = "LabelRegion";
            this.ApproximationLookUp.Properties.NullText = "";
            this.ApproximationLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.ApproximationLookUp.Properties.PopupSizeable = false;
            this.ApproximationLookUp.Properties.ShowFooter = false;
            this.ApproximationLookUp.Properties.ShowHeader = false;
            this.ApproximationLookUp.Properties.ValueMember = global::ResourceStrings.Decrypt("", 61989);
            this.ApproximationLookUp.Size = new System.Drawing.Size(180, 20);
            this.ApproximationLookUp.TabIndex = 2;
            this.ApproximationLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnLookUpPopup);
            this.ApproximationLookUp.EditValueChanged += new System.EventHandler(this.AllResultsGridLookUpEdit_EditValueChanged);
            // 
            // cloccCancel
            // 
            this.cloccCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cloccCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cloccCancel.Location = new System.Drawing.Point(739, 485);
            this.cloccCancel.Margin = new System.Windows.Forms.Padding(0);
            this.cloccCancel.Name = "cloccCancel";
            this.cloccCancel.Size = new System.Drawing.Size(80, 23);
            this.cloccCancel.TabIndex = 100;
            this.cloccCancel.Text = "Zrušit";
            // 
            // ErrorButton
            // 
            this.ErrorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ErrorButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.ErrorButton.Location = new System.Drawing.Point(655, 485);
            this.ErrorButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.ErrorButton.Name = "cloccOk";
            this.ErrorButton.Size = new System.Drawing.Size(80, 23);
            this.ErrorButton.TabIndex = 99;
            this.ErrorButton.Text = "Uložit";
            // 
            // ChartPictureBox
            // 
            this.ChartPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartPictureBox.Location = new System.Drawing.Point(0, 0);
            this.ChartPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.ChartPictureBox.Name = "resultParams";
            this.ChartPictureBox.Size = new System.Drawing.Size(518, 419);
            this.ChartPictureBox.TabIndex = 6;
            this.ChartPictureBox.TabStop = false;
            this.ChartPictureBox.SizeChanged += new System.EventHandler(this.OnRefreshRequested);
            this.ChartPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Box_MouseDown);
            this.ChartPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Box_MouseDown);
            // 
            // clocTab
            // 
            this.clocTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clocTab.Location = new System.Drawing.Point(299, 32);
            this.clocTab.Name = global::ResourceStrings.Decrypt("", 58603);
            this.clocTab.SelectedTabPage = this.tpData;
            this.clocTab.Size = new System.Drawing.Size(520, 444);
            this.clocTab.TabIndex = 7;
            this.clocTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpData,
            this.tpClocSettings});
            // 
            // tpData
            // 
            this.tpData.Controls.Add(this.ChartPictureBox);
            this.tpData.Name = global::ResourceStrings.Decrypt("", 60624);
            this.tpData.Size = new System.Drawing.Size(518, 419);
            this.tpData.Text = global::ResourceStrings.Decrypt("", 58086);
            // 
            // tpClocSettings
            // 
            this.tpClocSettings.Controls.Add(this.layoutControl);
            this.tpClocSettings.Name = global::ResourceStrings.Decrypt("", 61376);
            this.tpClocSettings.Size = new System.Drawing.Size(518, 419);
            this.tpClocSettings.Text = global::ResourceStrings.Decrypt("", 61588);
            // 
            // PropertiesRegistryTaringForm
            // 
            this.AcceptButton = this.ErrorButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cloccCancel;
            this.ClientSize = new System.Drawing.Size(828, 517);
            this.Controls.Add(this.clocTab);
            this.Controls.Add(this.cloccCancel);
            this.Controls.Add(this.ErrorButton);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.ApproximationLookUp);
            this.Controls.Add(this.CloccVisibleAllData);
            this.Controls.Add(this.UseApproximationCheck);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 240);
            this.Name = global::ResourceStrings.Decrypt("", 58944);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::ResourceStrings.Decrypt("", 57895);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SelectAllCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.countTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.countTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIntervalSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIntervalSelector.PropertiesDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIntervalSelector.PropertiesTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametersLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noticeLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderNumberRepositorySpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinXValueShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinYValueShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseApproximationCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApproximationLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clocTab)).EndInit();
            this.clocTab.ResumeLayout(false);
            this.tpData.ResumeLayout(false);
            this.tpClocSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
