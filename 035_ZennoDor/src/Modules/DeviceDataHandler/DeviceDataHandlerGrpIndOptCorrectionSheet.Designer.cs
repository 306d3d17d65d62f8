namespace ZennoDor.Modules.DeviceDataHandler
{
    using GarraTix;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DeviceDataHandlerGrpIndOptCorrectionSheet : ModuleControl, IWebLookups
    {
        private RowStyle RemoteLookupRowStyle;
        private float RemoteLookupRowHeight;
        private int DistanceSectionMargin;
        private int DistanceSectionHeightWithOptions;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit distanceSpaceLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit distanceSpaceCheckEdit;
        private DevExpress.XtraEditors.LabelControl roundingLabelControl;
        private DevExpress.XtraEditors.LabelControl distanceLabelControl;
        private DevExpress.XtraEditors.SpinEdit distanceRoundingSpinEdit;
        private DevExpress.XtraEditors.SpinEdit timeRoundingSpinEdit;
        private DevExpress.XtraEditors.LabelControl timeRoundingHintNoteLabelControl;
        private DevExpress.XtraEditors.LabelControl timeLabelControl;
        private DevExpress.XtraEditors.LookUpEdit MapMarkersDistanceCalculationComboEdit;
        private DevExpress.XtraEditors.CheckEdit UseAddressesSearchEngineCheckEdit;
        private System.Windows.Forms.TableLayoutPanel mainTable;
        private CheckEdit UseAddressesCacheCheckEdit;
        private GroupControl remoteLookupGroupControl;
        private SpinEdit remoteLookupMaxLevelSpinEdit;
        private LabelControl remoteLookupMaxLevelLabel;
        private SpinEdit remoteLookupStartFromSpinEdit;
        private LabelControl remoteLookupStartFromLabel;
        private CheckEdit useRemoteLookupCheckEdit;
        private PanelControl remoteLookupPanel;
        private GroupControl dateGroupControl;
        private DateEdit IntervalDateStartDateEdit;
        private DateEdit IntervalEndDateEdit;
        private LabelControl IntervalEndDateLabel;
        private LabelControl IntervalStartDateLabel;
        private SpinEdit remoteLookupRetryDelaySpinEdit;
        private CheckEdit UseMultiThreadParkLookUpCheckEdit;
        private LabelControl remoteLookupRetryDelayLabel;
        private GroupControl distanceGroupControl;

        [Translatable]
        public LookUpEditItem[] parkSearchLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(ParksSearch.None, "Se per favore scegli la modalità di ricerca dei parcheggi"),
            new LookUpEditItem(ParksSearch.Fast, "Veloce"),
            new LookUpEditItem(ParksSearch.Best, "Dettagliata")
        };

        [Translatable]
        public LookUpEditItem[] distanceCalculationLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(DistanceCalculation.Fast, "Veloce"),
            new LookUpEditItem(DistanceCalculation.Best, "Dettagliata")
        };

        public DeviceDataHandlerGrpIndOptCorrectionSheet()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                this.RemoteLookupRowStyle = mainTable.RowStyles[5];
                RemoteLookupRowHeight = RemoteLookupRowStyle.Height;
                DistanceSectionMargin = this.remoteLookupGroupControl.Margin.Top;
                DistanceSectionHeightWithOptions = this.remoteLookupGroupControl.Height - this.remoteLookupPanel.Height - DistanceSectionMargin;
            }
        }

        private void DeviceDataHandlerGrpIndOptCorrectionSheet_Load(object sender, EventArgs e)
        {
            this.MapMarkersDistanceCalculationComboEdit.FillItems(distanceCalculationLookUpEditItems);
            this.MapMarkersDistanceCalculationComboEdit.ShowItems(distanceCalculationLookUpEditItems.Length);

            this.distanceSpaceLookUpEdit.FillItems(parkSearchLookUpEditItems);
            this.distanceSpaceLookUpEdit.ShowItems(parkSearchLookUpEditItems.Length);
        }

        private void distanceSpaceLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.distanceGroupControl.Visible = (ParksSearch)this.distanceSpaceLookUpEdit.EditValue != ParksSearch.None;
            this.RemoteLookupRowStyle.Height = this.distanceGroupControl.Visible ? RemoteLookupRowHeight : 0f;
        }

        private void useRemoteLookupCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.remoteLookupPanel.Visible = this.useRemoteLookupCheckEdit.Checked;
            this.remoteLookupGroupControl.Height = this.remoteLookupPanel.Visible ?
                this.remoteLookupPanel.Height + DistanceSectionMargin + DistanceSectionHeightWithOptions :
                DistanceSectionHeightWithOptions + 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.UseAddressesSearchEngineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.MapMarkersDistanceCalculationComboEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.timeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.distanceRoundingSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.distanceLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.timeRoundingSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.roundingLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.distanceSpaceLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.timeRoundingHintNoteLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.distanceSpaceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.mainTable = new System.Windows.Forms.TableLayoutPanel();
            this.remoteLookupGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.remoteLookupPanel = new DevExpress.XtraEditors.PanelControl();
            this.remoteLookupMaxLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.remoteLookupMaxLevelLabel = new DevExpress.XtraEditors.LabelControl();
            this.remoteLookupStartFromSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.remoteLookupStartFromLabel = new DevExpress.XtraEditors.LabelControl();
            this.useRemoteLookupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.dateGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.IntervalEndDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.IntervalEndDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.IntervalDateStartDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.IntervalStartDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.distanceGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.UseAddressesCacheCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.UseMultiThreadParkLookUpCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.remoteLookupRetryDelaySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.remoteLookupRetryDelayLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseAddressesSearchEngineCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MapMarkersDistanceCalculationComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceRoundingSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRoundingSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceSpaceLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceSpaceCheckEdit.Properties)).BeginInit();
            this.mainTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupGroupControl)).BeginInit();
            this.remoteLookupGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupPanel)).BeginInit();
            this.remoteLookupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupMaxLevelSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupStartFromSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useRemoteLookupCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGroupControl)).BeginInit();
            this.dateGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalEndDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalEndDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalDateStartDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalDateStartDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceGroupControl)).BeginInit();
            this.distanceGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UseAddressesCacheCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseMultiThreadParkLookUpCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupRetryDelaySpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // UseAddressesSearchEngineCheckEdit
            // 
            this.UseAddressesSearchEngineCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTable.SetColumnSpan(this.UseAddressesSearchEngineCheckEdit, 3);
            this.UseAddressesSearchEngineCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UseAddressesSearchEngine", true));
            this.UseAddressesSearchEngineCheckEdit.Location = new System.Drawing.Point(12, 239);
            this.UseAddressesSearchEngineCheckEdit.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.UseAddressesSearchEngineCheckEdit.Name = "UseAddressesSearchEngineCheckEdit";
            this.UseAddressesSearchEngineCheckEdit.Properties.Caption = "Usa il motore di ricerca degli indirizzi";
            this.UseAddressesSearchEngineCheckEdit.Size = new System.Drawing.Size(348, 19);
            this.UseAddressesSearchEngineCheckEdit.TabIndex = 10;
            // 
            // MapMarkersDistanceCalculationComboEdit
            // 
            this.MapMarkersDistanceCalculationComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MapMarkersDistanceCalculationComboEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MapMarkersDistanceCalculation", true));
            this.MapMarkersDistanceCalculationComboEdit.Location = new System.Drawing.Point(288, 215);
            this.MapMarkersDistanceCalculationComboEdit.Margin = new System.Windows.Forms.Padding(0);
            this.MapMarkersDistanceCalculationComboEdit.Name = "MapMarkersDistanceCalculationComboEdit";
            this.MapMarkersDistanceCalculationComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MapMarkersDistanceCalculationComboEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nome")});
            this.MapMarkersDistanceCalculationComboEdit.Properties.DisplayMember = "Name";
            this.MapMarkersDistanceCalculationComboEdit.Properties.NullText = "";
            this.MapMarkersDistanceCalculationComboEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.MapMarkersDistanceCalculationComboEdit.Properties.ShowFooter = false;
            this.MapMarkersDistanceCalculationComboEdit.Properties.ShowHeader = false;
            this.MapMarkersDistanceCalculationComboEdit.Properties.ValueMember = "Value";
            this.MapMarkersDistanceCalculationComboEdit.Size = new System.Drawing.Size(72, 20);
            this.MapMarkersDistanceCalculationComboEdit.TabIndex = 9;
            // 
            // timeLabelControl
            // 
            this.timeLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.mainTable.SetColumnSpan(this.timeLabelControl, 2);
            this.timeLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeLabelControl.Location = new System.Drawing.Point(0, 215);
            this.timeLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.timeLabelControl.Name = "timeLabelControl";
            this.timeLabelControl.Size = new System.Drawing.Size(288, 20);
            this.timeLabelControl.TabIndex = 8;
            this.timeLabelControl.Text = "Calcolo della distanza:";
            // 
            // distanceRoundingSpinEdit
            // 
            this.distanceRoundingSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.distanceRoundingSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DistanceRounding", true));
            this.distanceRoundingSpinEdit.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.distanceRoundingSpinEdit.Location = new System.Drawing.Point(278, 53);
            this.distanceRoundingSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.distanceRoundingSpinEdit.Name = "distanceRoundingSpinEdit";
            this.distanceRoundingSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.distanceRoundingSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.distanceRoundingSpinEdit.Properties.Mask.EditMask = "d";
            this.distanceRoundingSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.distanceRoundingSpinEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.distanceRoundingSpinEdit.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.distanceRoundingSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.distanceRoundingSpinEdit.TabIndex = 3;
            // 
            // distanceLabelControl
            // 
            this.distanceLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.distanceLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.distanceLabelControl.Location = new System.Drawing.Point(10, 53);
            this.distanceLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.distanceLabelControl.Name = "distanceLabelControl";
            this.distanceLabelControl.Size = new System.Drawing.Size(268, 20);
            this.distanceLabelControl.TabIndex = 2;
            this.distanceLabelControl.Text = "Arrotondamento della distanza:";
            // 
            // timeRoundingSpinEdit
            // 
            this.timeRoundingSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.timeRoundingSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TimeRounding", true));
            this.timeRoundingSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.timeRoundingSpinEdit.Location = new System.Drawing.Point(278, 29);
            this.timeRoundingSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.timeRoundingSpinEdit.Name = "timeRoundingSpinEdit";
            this.timeRoundingSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeRoundingSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.timeRoundingSpinEdit.Properties.Mask.EditMask = "d";
            this.timeRoundingSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.timeRoundingSpinEdit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.timeRoundingSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeRoundingSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.timeRoundingSpinEdit.TabIndex = 1;
            // 
            // roundingLabelControl
            // 
            this.roundingLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.roundingLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.roundingLabelControl.Location = new System.Drawing.Point(10, 29);
            this.roundingLabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.roundingLabelControl.Name = "roundingLabelControl";
            this.roundingLabelControl.Size = new System.Drawing.Size(268, 20);
            this.roundingLabelControl.TabIndex = 0;
            this.roundingLabelControl.Text = "Arrotondamento del tempo:";
            // 
            // distanceSpaceLookUpEdit
            // 
            this.distanceSpaceLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.distanceSpaceLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ParksSearch", true));
            this.distanceSpaceLookUpEdit.Location = new System.Drawing.Point(288, 100);
            this.distanceSpaceLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
            this.distanceSpaceLookUpEdit.Name = "distanceSpaceLookUpEdit";
            this.distanceSpaceLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.distanceSpaceLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nome")});
            this.distanceSpaceLookUpEdit.Properties.DisplayMember = "Name";
            this.distanceSpaceLookUpEdit.Properties.NullText = "";
            this.distanceSpaceLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.distanceSpaceLookUpEdit.Properties.ShowFooter = false;
            this.distanceSpaceLookUpEdit.Properties.ShowHeader = false;
            this.distanceSpaceLookUpEdit.Properties.ValueMember = "Value";
            this.distanceSpaceLookUpEdit.Size = new System.Drawing.Size(72, 20);
            this.distanceSpaceLookUpEdit.TabIndex = 6;
            this.distanceSpaceLookUpEdit.EditValueChanged += new System.EventHandler(this.distanceSpaceLookUpEdit_EditValueChanged);
            // 
            // timeRoundingHintNoteLabelControl
            // 
            this.timeRoundingHintNoteLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.mainTable.SetColumnSpan(this.timeRoundingHintNoteLabelControl, 2);
            this.timeRoundingHintNoteLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeRoundingHintNoteLabelControl.Location = new System.Drawing.Point(0, 100);
            this.timeRoundingHintNoteLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.timeRoundingHintNoteLabelControl.Name = "timeRoundingHintNoteLabelControl";
            this.timeRoundingHintNoteLabelControl.Size = new System.Drawing.Size(288, 20);
            this.timeRoundingHintNoteLabelControl.TabIndex = 5;
            this.timeRoundingHintNoteLabelControl.Text = "Ricerca dei parcheggi:";
            // 
            // distanceSpaceCheckEdit
            // 
            this.mainTable.SetColumnSpan(this.distanceSpaceCheckEdit, 3);
            this.distanceSpaceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DistanceSpace", true));
            this.distanceSpaceCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.distanceSpaceCheckEdit.Location = new System.Drawing.Point(0, 48);
            this.distanceSpaceCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.distanceSpaceCheckEdit.Name = "distanceSpaceCheckEdit";
            this.distanceSpaceCheckEdit.Properties.Caption = "Calcola la distanza tra i punti";
            this.distanceSpaceCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.distanceSpaceCheckEdit.TabIndex = 3;
            // 
            // mainTable
            // 
            this.mainTable.ColumnCount = 3;
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.mainTable.Controls.Add(this.remoteLookupGroupControl, 0, 9);
            this.mainTable.Controls.Add(this.dateGroupControl, 0, 8);
            this.mainTable.Controls.Add(this.UseAddressesSearchEngineCheckEdit, 0, 7);
            this.mainTable.Controls.Add(this.MapMarkersDistanceCalculationComboEdit, 2, 6);
            this.mainTable.Controls.Add(this.timeLabelControl, 0, 6);
            this.mainTable.Controls.Add(this.distanceGroupControl, 0, 5);
            this.mainTable.Controls.Add(this.distanceSpaceLookUpEdit, 2, 4);
            this.mainTable.Controls.Add(this.timeRoundingHintNoteLabelControl, 0, 4);
            this.mainTable.Controls.Add(this.UseAddressesCacheCheckEdit, 0, 3);
            this.mainTable.Controls.Add(this.distanceSpaceCheckEdit, 0, 2);
            this.mainTable.Controls.Add(this.UseMultiThreadParkLookUpCheckEdit, 0, 1);
            this.mainTable.Controls.Add(this.remoteLookupRetryDelaySpinEdit, 2, 0);
            this.mainTable.Controls.Add(this.remoteLookupRetryDelayLabel, 0, 0);
            this.mainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTable.Location = new System.Drawing.Point(0, 0);
            this.mainTable.Name = "mainTable";
            this.mainTable.RowCount = 10;
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTable.Size = new System.Drawing.Size(360, 500);
            this.mainTable.TabIndex = 0;
            // 
            // remoteLookupGroupControl
            // 
            this.mainTable.SetColumnSpan(this.remoteLookupGroupControl, 3);
            this.remoteLookupGroupControl.Controls.Add(this.remoteLookupPanel);
            this.remoteLookupGroupControl.Controls.Add(this.useRemoteLookupCheckEdit);
            this.remoteLookupGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.remoteLookupGroupControl.Location = new System.Drawing.Point(0, 358);
            this.remoteLookupGroupControl.Margin = new System.Windows.Forms.Padding(0);
            this.remoteLookupGroupControl.Name = "remoteLookupGroupControl";
            this.remoteLookupGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.remoteLookupGroupControl.Size = new System.Drawing.Size(360, 83);
            this.remoteLookupGroupControl.TabIndex = 12;
            // 
            // remoteLookupPanel
            // 
            this.remoteLookupPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteLookupPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.remoteLookupPanel.Controls.Add(this.remoteLookupMaxLevelSpinEdit);
            this.remoteLookupPanel.Controls.Add(this.remoteLookupMaxLevelLabel);
            this.remoteLookupPanel.Controls.Add(this.remoteLookupStartFromSpinEdit);
            this.remoteLookupPanel.Controls.Add(this.remoteLookupStartFromLabel);
            this.remoteLookupPanel.Location = new System.Drawing.Point(10, 29);
            this.remoteLookupPanel.Margin = new System.Windows.Forms.Padding(0);
            this.remoteLookupPanel.Name = "remoteLookupPanel";
            this.remoteLookupPanel.Size = new System.Drawing.Size(340, 44);
            this.remoteLookupPanel.TabIndex = 1;
            // 
            // remoteLookupMaxLevelSpinEdit
            // 
            this.remoteLookupMaxLevelSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteLookupMaxLevelSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RemoteLookupMaxLevel", true));
            this.remoteLookupMaxLevelSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.remoteLookupMaxLevelSpinEdit.Location = new System.Drawing.Point(268, 24);
            this.remoteLookupMaxLevelSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.remoteLookupMaxLevelSpinEdit.Name = "remoteLookupMaxLevelSpinEdit";
            this.remoteLookupMaxLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.remoteLookupMaxLevelSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remoteLookupMaxLevelSpinEdit.Properties.Mask.EditMask = "d";
            this.remoteLookupMaxLevelSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.remoteLookupMaxLevelSpinEdit.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.remoteLookupMaxLevelSpinEdit.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.remoteLookupMaxLevelSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.remoteLookupMaxLevelSpinEdit.TabIndex = 3;
            // 
            // remoteLookupMaxLevelLabel
            // 
            this.remoteLookupMaxLevelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteLookupMaxLevelLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.remoteLookupMaxLevelLabel.Location = new System.Drawing.Point(0, 24);
            this.remoteLookupMaxLevelLabel.Margin = new System.Windows.Forms.Padding(0);
            this.remoteLookupMaxLevelLabel.Name = "remoteLookupMaxLevelLabel";
            this.remoteLookupMaxLevelLabel.Size = new System.Drawing.Size(268, 20);
            this.remoteLookupMaxLevelLabel.TabIndex = 2;
            this.remoteLookupMaxLevelLabel.Text = "Livello massimo:";
            // 
            // remoteLookupStartFromSpinEdit
            // 
            this.remoteLookupStartFromSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteLookupStartFromSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RemoteLookupStartFrom", true));
            this.remoteLookupStartFromSpinEdit.EditValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.remoteLookupStartFromSpinEdit.Location = new System.Drawing.Point(268, 0);
            this.remoteLookupStartFromSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.remoteLookupStartFromSpinEdit.Name = "remoteLookupStartFromSpinEdit";
            this.remoteLookupStartFromSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.remoteLookupStartFromSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remoteLookupStartFromSpinEdit.Properties.Mask.EditMask = "d";
            this.remoteLookupStartFromSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.remoteLookupStartFromSpinEdit.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.remoteLookupStartFromSpinEdit.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.remoteLookupStartFromSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.remoteLookupStartFromSpinEdit.TabIndex = 1;
            // 
            // remoteLookupStartFromLabel
            // 
            this.remoteLookupStartFromLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteLookupStartFromLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.remoteLookupStartFromLabel.Location = new System.Drawing.Point(0, 0);
            this.remoteLookupStartFromLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.remoteLookupStartFromLabel.Name = "remoteLookupStartFromLabel";
            this.remoteLookupStartFromLabel.Size = new System.Drawing.Size(268, 20);
            this.remoteLookupStartFromLabel.TabIndex = 0;
            this.remoteLookupStartFromLabel.Text = "Inizia da:";
            // 
            // useRemoteLookupCheckEdit
            // 
            this.useRemoteLookupCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.useRemoteLookupCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UseRemoteLookup", true));
            this.useRemoteLookupCheckEdit.EditValue = true;
            this.useRemoteLookupCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.useRemoteLookupCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.useRemoteLookupCheckEdit.Name = "useRemoteLookupCheckEdit";
            this.useRemoteLookupCheckEdit.Properties.Caption = "Usa la ricerca remota";
            this.useRemoteLookupCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.useRemoteLookupCheckEdit.TabIndex = 0;
            this.useRemoteLookupCheckEdit.CheckedChanged += new System.EventHandler(this.useRemoteLookupCheckEdit_CheckedChanged);
            // 
            // dateGroupControl
            // 
            this.mainTable.SetColumnSpan(this.dateGroupControl, 3);
            this.dateGroupControl.Controls.Add(this.IntervalEndDateEdit);
            this.dateGroupControl.Controls.Add(this.IntervalEndDateLabel);
            this.dateGroupControl.Controls.Add(this.IntervalDateStartDateEdit);
            this.dateGroupControl.Controls.Add(this.IntervalStartDateLabel);
            this.dateGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateGroupControl.Location = new System.Drawing.Point(0, 267);
            this.dateGroupControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.dateGroupControl.Name = "dateGroupControl";
            this.dateGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.dateGroupControl.Size = new System.Drawing.Size(360, 83);
            this.dateGroupControl.TabIndex = 11;
            this.dateGroupControl.Text = "Intervallo";
            // 
            // IntervalEndDateEdit
            // 
            this.IntervalEndDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IntervalEndDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "IntervalEndDate", true));
            this.IntervalEndDateEdit.EditValue = new System.DateTime(2014, 10, 15, 0, 0, 0, 0);
            this.IntervalEndDateEdit.Location = new System.Drawing.Point(230, 53);
            this.IntervalEndDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.IntervalEndDateEdit.Name = "IntervalEndDateEdit";
            this.IntervalEndDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.IntervalEndDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.IntervalEndDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IntervalEndDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IntervalEndDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.IntervalEndDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.IntervalEndDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "T";
            this.IntervalEndDateEdit.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.IntervalEndDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.IntervalEndDateEdit.Properties.Mask.EditMask = "g";
            this.IntervalEndDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.IntervalEndDateEdit.Properties.ShowClear = false;
            this.IntervalEndDateEdit.Size = new System.Drawing.Size(120, 20);
            this.IntervalEndDateEdit.TabIndex = 3;
            // 
            // IntervalEndDateLabel
            // 
            this.IntervalEndDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.IntervalEndDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.IntervalEndDateLabel.Location = new System.Drawing.Point(10, 53);
            this.IntervalEndDateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.IntervalEndDateLabel.Name = "IntervalEndDateLabel";
            this.IntervalEndDateLabel.Size = new System.Drawing.Size(220, 20);
            this.IntervalEndDateLabel.TabIndex = 2;
            this.IntervalEndDateLabel.Text = "Fine:";
            // 
            // IntervalDateStartDateEdit
            // 
            this.IntervalDateStartDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IntervalDateStartDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "IntervalStartDate", true));
            this.IntervalDateStartDateEdit.EditValue = new System.DateTime(2014, 4, 15, 0, 0, 0, 0);
            this.IntervalDateStartDateEdit.Location = new System.Drawing.Point(230, 29);
            this.IntervalDateStartDateEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.IntervalDateStartDateEdit.Name = "IntervalDateStartDateEdit";
            this.IntervalDateStartDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.IntervalDateStartDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.IntervalDateStartDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IntervalDateStartDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IntervalDateStartDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.IntervalDateStartDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.IntervalDateStartDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "T";
            this.IntervalDateStartDateEdit.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.IntervalDateStartDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.IntervalDateStartDateEdit.Properties.Mask.EditMask = "g";
            this.IntervalDateStartDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.IntervalDateStartDateEdit.Properties.ShowClear = false;
            this.IntervalDateStartDateEdit.Size = new System.Drawing.Size(120, 20);
            this.IntervalDateStartDateEdit.TabIndex = 1;
            // 
            // IntervalStartDateLabel
            // 
            this.IntervalStartDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.IntervalStartDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.IntervalStartDateLabel.Location = new System.Drawing.Point(10, 29);
            this.IntervalStartDateLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.IntervalStartDateLabel.Name = "IntervalStartDateLabel";
            this.IntervalStartDateLabel.Size = new System.Drawing.Size(220, 20);
            this.IntervalStartDateLabel.TabIndex = 0;
            this.IntervalStartDateLabel.Text = "Inizio:";
            // 
            // distanceGroupControl
            // 
            this.mainTable.SetColumnSpan(this.distanceGroupControl, 3);
            this.distanceGroupControl.Controls.Add(this.distanceRoundingSpinEdit);
            this.distanceGroupControl.Controls.Add(this.distanceLabelControl);
            this.distanceGroupControl.Controls.Add(this.timeRoundingSpinEdit);
            this.distanceGroupControl.Controls.Add(this.roundingLabelControl);
            this.distanceGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.distanceGroupControl.Location = new System.Drawing.Point(0, 124);
            this.distanceGroupControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.distanceGroupControl.Name = "distanceGroupControl";
            this.distanceGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.distanceGroupControl.Size = new System.Drawing.Size(360, 83);
            this.distanceGroupControl.TabIndex = 7;
            this.distanceGroupControl.Text = "Parcheggi";
            // 
            // UseAddressesCacheCheckEdit
            // 
            this.mainTable.SetColumnSpan(this.UseAddressesCacheCheckEdit, 3);
            this.UseAddressesCacheCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UseAddressesCache", true));
            this.UseAddressesCacheCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.UseAddressesCacheCheckEdit.Location = new System.Drawing.Point(0, 72);
            this.UseAddressesCacheCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.UseAddressesCacheCheckEdit.Name = "UseAddressesCacheCheckEdit";
            this.UseAddressesCacheCheckEdit.Properties.Caption = "Usa la cache degli indirizzi";
            this.UseAddressesCacheCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.UseAddressesCacheCheckEdit.TabIndex = 4;
            // 
            // UseMultiThreadParkLookUpCheckEdit
            // 
            this.mainTable.SetColumnSpan(this.UseMultiThreadParkLookUpCheckEdit, 3);
            this.UseMultiThreadParkLookUpCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UseMultiThreadParkLookUp", true));
            this.UseMultiThreadParkLookUpCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.UseMultiThreadParkLookUpCheckEdit.Location = new System.Drawing.Point(0, 24);
            this.UseMultiThreadParkLookUpCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.UseMultiThreadParkLookUpCheckEdit.Name = "UseMultiThreadParkLookUpCheckEdit";
            this.UseMultiThreadParkLookUpCheckEdit.Properties.Caption = "Ricerca dei parcheggi in più thread";
            this.UseMultiThreadParkLookUpCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.UseMultiThreadParkLookUpCheckEdit.TabIndex = 2;
            // 
            // remoteLookupRetryDelaySpinEdit
            // 
            this.remoteLookupRetryDelaySpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteLookupRetryDelaySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RemoteLookupRetryDelay", true));
            this.remoteLookupRetryDelaySpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.remoteLookupRetryDelaySpinEdit.Location = new System.Drawing.Point(288, 0);
            this.remoteLookupRetryDelaySpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.remoteLookupRetryDelaySpinEdit.Name = "remoteLookupRetryDelaySpinEdit";
            this.remoteLookupRetryDelaySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.remoteLookupRetryDelaySpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remoteLookupRetryDelaySpinEdit.Properties.Mask.EditMask = "d";
            this.remoteLookupRetryDelaySpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.remoteLookupRetryDelaySpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.remoteLookupRetryDelaySpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.remoteLookupRetryDelaySpinEdit.Size = new System.Drawing.Size(72, 20);
            this.remoteLookupRetryDelaySpinEdit.TabIndex = 1;
            // 
            // remoteLookupRetryDelayLabel
            // 
            this.remoteLookupRetryDelayLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.mainTable.SetColumnSpan(this.remoteLookupRetryDelayLabel, 2);
            this.remoteLookupRetryDelayLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.remoteLookupRetryDelayLabel.Location = new System.Drawing.Point(0, 0);
            this.remoteLookupRetryDelayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.remoteLookupRetryDelayLabel.Name = "remoteLookupRetryDelayLabel";
            this.remoteLookupRetryDelayLabel.Size = new System.Drawing.Size(288, 20);
            this.remoteLookupRetryDelayLabel.TabIndex = 0;
            this.remoteLookupRetryDelayLabel.Text = "Ritardo tra i tentativi, ms:";
            // 
            // DeviceDataHandlerGrpIndOptCorrectionSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.mainTable);
            this.Name = "DeviceDataHandlerGrpIndOptCorrectionSheet";
            this.Size = new System.Drawing.Size(360, 500);
            this.Text = "Correzione";
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpIndOptCorrectionSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseAddressesSearchEngineCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MapMarkersDistanceCalculationComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceRoundingSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRoundingSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceSpaceLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceSpaceCheckEdit.Properties)).EndInit();
            this.mainTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupGroupControl)).EndInit();
            this.remoteLookupGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupPanel)).EndInit();
            this.remoteLookupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupMaxLevelSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupStartFromSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useRemoteLookupCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGroupControl)).EndInit();
            this.dateGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IntervalEndDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalEndDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalDateStartDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalDateStartDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceGroupControl)).EndInit();
            this.distanceGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UseAddressesCacheCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseMultiThreadParkLookUpCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteLookupRetryDelaySpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
