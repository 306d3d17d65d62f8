/*
 * A DevExpress user control edits one task condition. The user picks a parameter in a tree lookup,
 * and its ParameterType decides which of three panels is shown: GeoFence shows the geofence panel,
 * Numeric shows the panel with present/absent radio buttons and a duration, and Sensor shows the
 * comparison-operator panel. GetSettings reads every control into a TaskConditionsSettings,
 * whichever panel is visible. RestoreSettings writes those values back and calls the change
 * handlers directly, so panel visibility follows the restored data. After each visibility change
 * the control's height is recomputed and the parent container is asked to recalculate its own.
 */
using System;
using ModComSettings = ZennoDor.Modules.DeviceDataHandler.ModComSettings;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;

using GarraTix;
using GarraTix.UI;

using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class TaskConditionsUC : BasicTaskUC
    {
        /// <summary>
        /// Column captions kept as fields so they can be translated; the Load handler copies them
        /// onto the tree-list columns, replacing the designer's field-name captions.
        /// </summary>
        [Translatable]
        public string columnCaption = "Параметр";
        [Translatable]
        public string columnName = "Значение параметра";
        [Translatable]
        public string columnCountUsed = "Доступ";

        /// <summary>
        /// Each item pairs an Operator value with its display text; luElementOperator uses "Value"
        /// as its ValueMember, so its EditValue holds the Operator enum itself.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(Operator.Equal,          "равно (=)"),
            new LookUpEditItem(Operator.NotEqual,       "не равно (≠)"),
            new LookUpEditItem(Operator.GreaterOrEqual, "больше или равно (≥)"),
            new LookUpEditItem(Operator.Greater,        "больше (>)"),
            new LookUpEditItem(Operator.LessOrEqual,    "меньше или равно (≤)"),
            new LookUpEditItem(Operator.Less,           "меньше (<)"),
        };

        /// <summary>
        /// Data source of luParameter, stored by reference; RestoreSettings searches it by Name.
        /// </summary>
        private List<TaskParameterItem> m_ParamsList;
        /// <summary>
        /// Taken from the first settings entry returned for the device data handler; it stays null
        /// when GetMySettings returns null.
        /// </summary>
        internal GFTypeDescription[] gfTypes;
        /// <summary>
        /// Lookup items built from gfTypes and bound to luGFType.
        /// </summary>
        private LookUpEditItem[] gfTypeLookupItems;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TreeListLookUpEdit luParameter;
        private DevExpress.XtraTreeList.TreeList treelist;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParameterCaption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParameterValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParameterType;
        private DevExpress.XtraEditors.LabelControl labelParameter;
        private DevExpress.XtraEditors.PanelControl panelHeaderOperator;
        private DevExpress.XtraEditors.PanelControl panelSensor;
        private DevExpress.XtraEditors.PanelControl panelNumericParent;
        private DevExpress.XtraEditors.CheckEdit ceGeoFenceByType;
        private DevExpress.XtraEditors.LabelControl labelGeoFenceArrivingTime;
        private DevExpress.XtraEditors.SpinEdit tbGeoFenceArrivingTime;
        private DevExpress.XtraEditors.TreeListLookUpEdit luGeofence;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraEditors.LookUpEdit luGFType;
        private DevExpress.XtraEditors.CheckEdit ceGeoFenceIsSwitch;
        private DevExpress.XtraEditors.CheckEdit ceGeoFenceIsOn;
        private DevExpress.XtraEditors.LabelControl labelGeoFenceType;
        private DevExpress.XtraEditors.LabelControl labelDurationState;
        private DevExpress.XtraEditors.SpinEdit tbDurationFloat;
        private DevExpress.XtraEditors.CheckEdit cePresent;
        private DevExpress.XtraEditors.LabelControl labelParamState;
        private DevExpress.XtraEditors.CheckEdit ceDurationSwitch;
        private DevExpress.XtraEditors.LabelControl labelOperator;
        private DevExpress.XtraEditors.SpinEdit tbNumericValue;
        private DevExpress.XtraEditors.LookUpEdit luElementOperator;
        private DevExpress.XtraEditors.CheckEdit ceGeoFenceNew;
        private DevExpress.XtraEditors.CheckEdit ceGeoFenceIn;
        private DevExpress.XtraEditors.CheckEdit ceDurationDiscret;
        private DevExpress.XtraEditors.CheckEdit ceDontPresent;
        private DevExpress.XtraEditors.LabelControl labelGeofence;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCountUsed;
        public DevExpress.XtraEditors.PanelControl panelGeoFence;

        /// <summary>
        /// Конструктор для дизайнера
        /// </summary>
        public TaskConditionsUC()
        {
            InitializeComponent();

            // The designer leaves all three condition panels hidden, so this sums only the header
            // and, if visible, the bottom panel; the next lines then overwrite Height.
            UpdateHeight();
            luElementOperator.Properties.DataSource = operatorLookUpEditItems;
            luElementOperator.EditValue = Operator.Equal;

            // The control is sized for the tallest condition panel; with designer heights 121, 65
            // and 38 this takes 121, giving 38 + 121 + BottomPanel.Height + 5.
            int panelsHeightMax = Math.Max(panelGeoFence.Height, Math.Max(panelNumericParent.Height, panelSensor.Height));
            this.Height = panelHeaderOperator.Height + panelsHeightMax + BottomPanel.Height + 5;
        }

        public TaskConditionsUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList, BasicTaskContainer _ParentUC)
            :base(_baseShellProvider, _CurrGuid)
        {
            this.columnCaption = "Параметр";
            this.columnName = "Значение параметра";
            this.columnCountUsed = "Доступ";
            this.operatorLookUpEditItems = new LookUpEditItem[]
            {
                new LookUpEditItem(Operator.Equal,          "равно (=)"),
                new LookUpEditItem(Operator.NotEqual,       "не равно (≠)"),
                new LookUpEditItem(Operator.GreaterOrEqual, "больше или равно (≥)"),
                new LookUpEditItem(Operator.Greater,        "больше (>)"),
                new LookUpEditItem(Operator.LessOrEqual,    "меньше или равно (≤)"),
                new LookUpEditItem(Operator.Less,           "меньше (<)"),
            };

            // Controls exist only after this call, so every line below that touches them must stay
            // after it.
            InitializeComponent();

            this.ParentUC = _ParentUC;
            // Strips the borders from the header and all three condition panels in one chained
            // assignment.
            this.panelHeaderOperator.BorderStyle = this.panelGeoFence.BorderStyle = this.panelNumericParent.BorderStyle = this.panelSensor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            luElementOperator.Properties.DataSource = operatorLookUpEditItems;
            luElementOperator.EditValue = Operator.Equal;

            int panelsHeightMax = Math.Max(panelGeoFence.Height, Math.Max(panelNumericParent.Height, panelSensor.Height));
            this.Height = panelHeaderOperator.Height + panelsHeightMax + BottomPanel.Height + 5;

            this.m_ParamsList = _parametersList;

            luParameter.Properties.DataSource = m_ParamsList;
            // Expands every node so nested parameters show in the dropdown without manual
            // expansion.
            luParameter.Properties.TreeList.ExpandAll();

            // Only the first returned entry is used, and it is cast to ModComSettings to read its
            // geofence types.
            IAutoGRAPHSettings[] iags = baseShellProvider.GetMySettings(SettingsType.StControlSettings, ElementType.DeviceDataHandler);
            if (iags != null)
            {
                this.gfTypes = ((ModComSettings)iags[0]).types;
            }
            this.gfTypeLookupItems = ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(this.gfTypes);

            this.luGFType.Properties.DataSource = this.gfTypeLookupItems;
            // Caps the dropdown at 20 visible rows: 7 items show 7 rows, while 35 items show 20
            // with scrolling.
            this.luGFType.Properties.DropDownRows = gfTypeLookupItems.Length <= 20 ? gfTypeLookupItems.Length : 20;
            // A decimal zero matches the designer's initial value; GetSettings converts it with
            // Convert.ToInt32, and RestoreSettings assigns a decimal back.
            this.luGFType.EditValue = 0M;
        }

        private void TaskConditionUC_Load(object sender, EventArgs e) => SetColumnCaptions();

        private void SetColumnCaptions()
        {
            this.tlcParameterCaption.Caption = columnCaption;
            this.tlcParameterValue.Caption = columnName;
            this.tlcCountUsed.Caption = columnCountUsed;
        }

        private void treelist_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeListColumn col = e.Column;
            // Cells of the access column whose text is exactly "` " are drawn empty; other columns
            // and texts are left as they are.
            if (col == this.tlcCountUsed && e.CellText == "` ")
            {
                e.CellText = string.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on explicit disposal, then lets the base
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.luParameter = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treelist = new DevExpress.XtraTreeList.TreeList();
            this.tlcParameterCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParameterValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCountUsed = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParameterType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelParameter = new DevExpress.XtraEditors.LabelControl();
            this.panelHeaderOperator = new DevExpress.XtraEditors.PanelControl();
            this.panelGeoFence = new DevExpress.XtraEditors.PanelControl();
            this.labelGeofence = new DevExpress.XtraEditors.LabelControl();
            this.ceGeoFenceNew = new DevExpress.XtraEditors.CheckEdit();
            this.ceGeoFenceIn = new DevExpress.XtraEditors.CheckEdit();
            this.labelGeoFenceArrivingTime = new DevExpress.XtraEditors.LabelControl();
            this.tbGeoFenceArrivingTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelGeoFenceType = new DevExpress.XtraEditors.LabelControl();
            this.ceGeoFenceIsSwitch = new DevExpress.XtraEditors.CheckEdit();
            this.luGFType = new DevExpress.XtraEditors.LookUpEdit();
            this.luGeofence = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.ceGeoFenceByType = new DevExpress.XtraEditors.CheckEdit();
            this.ceGeoFenceIsOn = new DevExpress.XtraEditors.CheckEdit();
            this.panelSensor = new DevExpress.XtraEditors.PanelControl();
            this.tbNumericValue = new DevExpress.XtraEditors.SpinEdit();
            this.luElementOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.labelOperator = new DevExpress.XtraEditors.LabelControl();
            this.panelNumericParent = new DevExpress.XtraEditors.PanelControl();
            this.ceDurationDiscret = new DevExpress.XtraEditors.CheckEdit();
            this.ceDontPresent = new DevExpress.XtraEditors.CheckEdit();
            this.labelDurationState = new DevExpress.XtraEditors.LabelControl();
            this.tbDurationFloat = new DevExpress.XtraEditors.SpinEdit();
            this.cePresent = new DevExpress.XtraEditors.CheckEdit();
            this.labelParamState = new DevExpress.XtraEditors.LabelControl();
            this.ceDurationSwitch = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.luParameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treelist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeaderOperator)).BeginInit();
            this.panelHeaderOperator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGeoFence)).BeginInit();
            this.panelGeoFence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceIn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGeoFenceArrivingTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceIsSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luGFType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luGeofence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceByType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceIsOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensor)).BeginInit();
            this.panelSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumericValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luElementOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNumericParent)).BeginInit();
            this.panelNumericParent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceDurationDiscret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDontPresent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDurationFloat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePresent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDurationSwitch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // luParameter
            // 
            this.luParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.luParameter.Location = new System.Drawing.Point(119, 7);
            this.luParameter.Margin = new System.Windows.Forms.Padding(0);
            this.luParameter.Name = "luParameter";
            this.luParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luParameter.Properties.TreeList = this.treelist;
            this.luParameter.Size = new System.Drawing.Size(486, 20);
            this.luParameter.TabIndex = 8;
            this.luParameter.EditValueChanged += new System.EventHandler(this.luParameter_EditValueChanged);
            // 
            // treelist
            // 
            this.treelist.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcParameterCaption,
            this.tlcParameterValue,
            this.tlcCountUsed,
            this.tlcParameterType});
            this.treelist.Location = new System.Drawing.Point(0, 0);
            this.treelist.MinWidth = 23;
            this.treelist.Name = "treelist";
            this.treelist.OptionsBehavior.Editable = false;
            this.treelist.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treelist.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treelist.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treelist.OptionsView.ShowHorzLines = false;
            this.treelist.OptionsView.ShowIndentAsRowStyle = true;
            this.treelist.OptionsView.ShowIndicator = false;
            this.treelist.OptionsView.ShowVertLines = false;
            this.treelist.Size = new System.Drawing.Size(400, 200);
            this.treelist.TabIndex = 0;
            this.treelist.TreeLevelWidth = 21;
            this.treelist.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treelist_CustomDrawNodeCell);
            // 
            // tlcParameterCaption
            // 
            this.tlcParameterCaption.Caption = "objectName";
            this.tlcParameterCaption.FieldName = "objectName";
            this.tlcParameterCaption.MinWidth = 23;
            this.tlcParameterCaption.Name = "tlcParameterCaption";
            this.tlcParameterCaption.Visible = true;
            this.tlcParameterCaption.VisibleIndex = 0;
            this.tlcParameterCaption.Width = 87;
            // 
            // tlcParameterValue
            // 
            this.tlcParameterValue.Caption = "_value";
            this.tlcParameterValue.FieldName = "_value";
            this.tlcParameterValue.MinWidth = 23;
            this.tlcParameterValue.Name = "tlcParameterValue";
            this.tlcParameterValue.Visible = true;
            this.tlcParameterValue.VisibleIndex = 1;
            this.tlcParameterValue.Width = 87;
            // 
            // tlcCountUsed
            // 
            this.tlcCountUsed.Caption = "countUsed";
            this.tlcCountUsed.FieldName = "CountUsed";
            this.tlcCountUsed.MinWidth = 23;
            this.tlcCountUsed.Name = "tlcCountUsed";
            this.tlcCountUsed.Visible = true;
            this.tlcCountUsed.VisibleIndex = 2;
            this.tlcCountUsed.Width = 87;
            // 
            // tlcParameterType
            // 
            this.tlcParameterType.FieldName = "Type";
            this.tlcParameterType.MinWidth = 23;
            this.tlcParameterType.Name = "tlcParameterType";
            this.tlcParameterType.Width = 87;
            // 
            // labelParameter
            // 
            this.labelParameter.Location = new System.Drawing.Point(12, 10);
            this.labelParameter.Margin = new System.Windows.Forms.Padding(0);
            this.labelParameter.Name = "labelParameter";
            this.labelParameter.Size = new System.Drawing.Size(54, 13);
            this.labelParameter.TabIndex = 9;
            this.labelParameter.Text = "+Параметр";
            // 
            // panelHeaderOperator
            // 
            this.panelHeaderOperator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeaderOperator.Controls.Add(this.labelParameter);
            this.panelHeaderOperator.Controls.Add(this.luParameter);
            this.panelHeaderOperator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeaderOperator.Location = new System.Drawing.Point(0, 0);
            this.panelHeaderOperator.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeaderOperator.Name = "panelHeaderOperator";
            this.panelHeaderOperator.Size = new System.Drawing.Size(609, 38);
            this.panelHeaderOperator.TabIndex = 10;
            // 
            // panelGeoFence
            // 
            this.panelGeoFence.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGeoFence.Controls.Add(this.labelGeofence);
            this.panelGeoFence.Controls.Add(this.ceGeoFenceNew);
            this.panelGeoFence.Controls.Add(this.ceGeoFenceIn);
            this.panelGeoFence.Controls.Add(this.labelGeoFenceArrivingTime);
            this.panelGeoFence.Controls.Add(this.tbGeoFenceArrivingTime);
            this.panelGeoFence.Controls.Add(this.labelGeoFenceType);
            this.panelGeoFence.Controls.Add(this.ceGeoFenceIsSwitch);
            this.panelGeoFence.Controls.Add(this.luGFType);
            this.panelGeoFence.Controls.Add(this.luGeofence);
            this.panelGeoFence.Controls.Add(this.ceGeoFenceByType);
            this.panelGeoFence.Controls.Add(this.ceGeoFenceIsOn);
            this.panelGeoFence.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGeoFence.Location = new System.Drawing.Point(0, 38);
            this.panelGeoFence.Margin = new System.Windows.Forms.Padding(0);
            this.panelGeoFence.Name = "panelGeoFence";
            this.panelGeoFence.Size = new System.Drawing.Size(609, 121);
            this.panelGeoFence.TabIndex = 11;
            this.panelGeoFence.Visible = false;
            // 
            // labelGeofence
            // 
            this.labelGeofence.Location = new System.Drawing.Point(14, 10);
            this.labelGeofence.Margin = new System.Windows.Forms.Padding(0);
            this.labelGeofence.Name = "labelGeofence";
            this.labelGeofence.Size = new System.Drawing.Size(86, 13);
            this.labelGeofence.TabIndex = 19;
            this.labelGeofence.Text = "Есть ГеоЗ";
            // 
            // ceGeoFenceNew
            // 
            this.ceGeoFenceNew.Location = new System.Drawing.Point(461, 61);
            this.ceGeoFenceNew.Margin = new System.Windows.Forms.Padding(0);
            this.ceGeoFenceNew.Name = "ceGeoFenceNew";
            this.ceGeoFenceNew.Properties.Caption = "В геозоне";
            this.ceGeoFenceNew.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceGeoFenceNew.Properties.RadioGroupIndex = 1;
            this.ceGeoFenceNew.Size = new System.Drawing.Size(99, 20);
            this.ceGeoFenceNew.TabIndex = 18;
            this.ceGeoFenceNew.TabStop = false;
            // 
            // ceGeoFenceIn
            // 
            this.ceGeoFenceIn.Location = new System.Drawing.Point(355, 61);
            this.ceGeoFenceIn.Margin = new System.Windows.Forms.Padding(0);
            this.ceGeoFenceIn.Name = ResourceStrings.DecryptString("", 63215);
            this.ceGeoFenceIn.Properties.Caption = ResourceStrings.DecryptString("", 58541);
            this.ceGeoFenceIn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceGeoFenceIn.Properties.RadioGroupIndex = 1;
            this.ceGeoFenceIn.Size = new System.Drawing.Size(99, 20);
            this.ceGeoFenceIn.TabIndex = 17;
            this.ceGeoFenceIn.TabStop = false;
            // 
            // labelGeoFenceArrivingTime
            // 
            this.labelGeoFenceArrivingTime.Location = new System.Drawing.Point(14, 93);
            this.labelGeoFenceArrivingTime.Margin = new System.Windows.Forms.Padding(0);
            this.labelGeoFenceArrivingTime.Name = "labelGeoFenceArrivingTime";
            this.labelGeoFenceArrivingTime.Size = new System.Drawing.Size(57, 13);
            this.labelGeoFenceArrivingTime.TabIndex = 10;
            this.labelGeoFenceArrivingTime.Text = "Время (с):";
            // 
            // tbGeoFenceArrivingTime
            // 
            this.tbGeoFenceArrivingTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbGeoFenceArrivingTime.Location = new System.Drawing.Point(119, 88);
            this.tbGeoFenceArrivingTime.Margin = new System.Windows.Forms.Padding(0);
            this.tbGeoFenceArrivingTime.Name = "tbGeoFenceArrivingTime";
            this.tbGeoFenceArrivingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tbGeoFenceArrivingTime.Properties.IsFloatValue = false;
            this.tbGeoFenceArrivingTime.Properties.Mask.EditMask = "n0";
            this.tbGeoFenceArrivingTime.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.tbGeoFenceArrivingTime.Size = new System.Drawing.Size(105, 20);
            this.tbGeoFenceArrivingTime.TabIndex = 0;
            // 
            // labelGeoFenceType
            // 
            this.labelGeoFenceType.Location = new System.Drawing.Point(14, 67);
            this.labelGeoFenceType.Margin = new System.Windows.Forms.Padding(0);
            this.labelGeoFenceType.Name = "labelGeoFenceType";
            this.labelGeoFenceType.Size = new System.Drawing.Size(49, 13);
            this.labelGeoFenceType.TabIndex = 11;
            this.labelGeoFenceType.Text = "Параметр";
            // 
            // ceGeoFenceIsSwitch
            // 
            this.ceGeoFenceIsSwitch.Location = new System.Drawing.Point(225, 61);
            this.ceGeoFenceIsSwitch.Margin = new System.Windows.Forms.Padding(0);
            this.ceGeoFenceIsSwitch.Name = "ceGeoFenceIsSwitch";
            this.ceGeoFenceIsSwitch.Properties.Caption = "Переключение";
            this.ceGeoFenceIsSwitch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceGeoFenceIsSwitch.Properties.RadioGroupIndex = 1;
            this.ceGeoFenceIsSwitch.Size = new System.Drawing.Size(122, 20);
            this.ceGeoFenceIsSwitch.TabIndex = 16;
            this.ceGeoFenceIsSwitch.TabStop = false;
            // 
            // luGFType
            // 
            this.luGFType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.luGFType.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.luGFType.Enabled = false;
            this.luGFType.Location = new System.Drawing.Point(121, 35);
            this.luGFType.Margin = new System.Windows.Forms.Padding(0);
            this.luGFType.Name = "luGFType";
            this.luGFType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luGFType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Тип НС входящих в состав ГЗ", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.luGFType.Properties.DisplayMember = "Caption";
            this.luGFType.Properties.NullText = "";
            this.luGFType.Properties.ValueMember = "Value";
            this.luGFType.Size = new System.Drawing.Size(482, 20);
            this.luGFType.TabIndex = 14;
            this.luGFType.Tag = "Тип НС входящих в состав ГЗ";
            // 
            // luGeofence
            // 
            this.luGeofence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.luGeofence.Location = new System.Drawing.Point(121, 7);
            this.luGeofence.Margin = new System.Windows.Forms.Padding(0);
            this.luGeofence.Name = "luGeofence";
            this.luGeofence.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luGeofence.Properties.NullText = "";
            this.luGeofence.Properties.TreeList = this.treeList1;
            this.luGeofence.Size = new System.Drawing.Size(482, 20);
            this.luGeofence.TabIndex = 13;
            // 
            // treeList1
            // 
            this.treeList1.Location = new System.Drawing.Point(-3, -31);
            this.treeList1.MinWidth = 23;
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsMenu.ShowExpandCollapseItems = false;
            this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList1.Size = new System.Drawing.Size(400, 200);
            this.treeList1.TabIndex = 0;
            this.treeList1.TreeLevelWidth = 21;
            // 
            // ceGeoFenceByType
            // 
            this.ceGeoFenceByType.Location = new System.Drawing.Point(12, 33);
            this.ceGeoFenceByType.Margin = new System.Windows.Forms.Padding(0);
            this.ceGeoFenceByType.Name = ResourceStrings.DecryptString("", 60840);
            this.ceGeoFenceByType.Properties.Caption = ResourceStrings.DecryptString("", 62417);
            this.ceGeoFenceByType.Size = new System.Drawing.Size(88, 20);
            this.ceGeoFenceByType.TabIndex = 12;
            this.ceGeoFenceByType.TabStop = false;
            this.ceGeoFenceByType.CheckedChanged += new System.EventHandler(this.ceGeoFenceByType_CheckedChanged);
            // 
            // ceGeoFenceIsOn
            // 
            this.ceGeoFenceIsOn.EditValue = true;
            this.ceGeoFenceIsOn.Location = new System.Drawing.Point(119, 61);
            this.ceGeoFenceIsOn.Margin = new System.Windows.Forms.Padding(0);
            this.ceGeoFenceIsOn.Name = "ceGeoFenceIsOn";
            this.ceGeoFenceIsOn.Properties.Caption = "Вход в геозону";
            this.ceGeoFenceIsOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceGeoFenceIsOn.Properties.RadioGroupIndex = 1;
            this.ceGeoFenceIsOn.Size = new System.Drawing.Size(99, 20);
            this.ceGeoFenceIsOn.TabIndex = 15;
            // 
            // panelSensor
            // 
            this.panelSensor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSensor.Controls.Add(this.tbNumericValue);
            this.panelSensor.Controls.Add(this.luElementOperator);
            this.panelSensor.Controls.Add(this.labelOperator);
            this.panelSensor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSensor.Location = new System.Drawing.Point(0, 224);
            this.panelSensor.Margin = new System.Windows.Forms.Padding(0);
            this.panelSensor.Name = "panelSensor";
            this.panelSensor.Size = new System.Drawing.Size(609, 38);
            this.panelSensor.TabIndex = 13;
            this.panelSensor.Visible = false;
            // 
            // tbNumericValue
            // 
            this.tbNumericValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbNumericValue.Location = new System.Drawing.Point(203, 7);
            this.tbNumericValue.Margin = new System.Windows.Forms.Padding(0);
            this.tbNumericValue.Name = "tbNumericValue";
            this.tbNumericValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tbNumericValue.Size = new System.Drawing.Size(117, 20);
            this.tbNumericValue.TabIndex = 22;
            // 
            // luElementOperator
            // 
            this.luElementOperator.Location = new System.Drawing.Point(119, 7);
            this.luElementOperator.Margin = new System.Windows.Forms.Padding(0);
            this.luElementOperator.Name = "luElementOperator";
            this.luElementOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luElementOperator.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Оператор", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.luElementOperator.Properties.DisplayMember = "Caption";
            this.luElementOperator.Properties.KeyMember = "Value";
            this.luElementOperator.Properties.NullText = "";
            this.luElementOperator.Properties.ValueMember = "Value";
            this.luElementOperator.Size = new System.Drawing.Size(76, 20);
            this.luElementOperator.TabIndex = 21;
            // 
            // labelOperator
            // 
            this.labelOperator.Location = new System.Drawing.Point(12, 10);
            this.labelOperator.Margin = new System.Windows.Forms.Padding(0);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(49, 13);
            this.labelOperator.TabIndex = 20;
            this.labelOperator.Text = "Параметр";
            // 
            // panelNumericParent
            // 
            this.panelNumericParent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNumericParent.Controls.Add(this.ceDurationDiscret);
            this.panelNumericParent.Controls.Add(this.ceDontPresent);
            this.panelNumericParent.Controls.Add(this.labelDurationState);
            this.panelNumericParent.Controls.Add(this.tbDurationFloat);
            this.panelNumericParent.Controls.Add(this.cePresent);
            this.panelNumericParent.Controls.Add(this.labelParamState);
            this.panelNumericParent.Controls.Add(this.ceDurationSwitch);
            this.panelNumericParent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNumericParent.Location = new System.Drawing.Point(0, 159);
            this.panelNumericParent.Margin = new System.Windows.Forms.Padding(0);
            this.panelNumericParent.Name = "panelNumericParent";
            this.panelNumericParent.Size = new System.Drawing.Size(609, 65);
            this.panelNumericParent.TabIndex = 12;
            this.panelNumericParent.Visible = false;
            // 
            // ceDurationDiscret
            // 
            this.ceDurationDiscret.Location = new System.Drawing.Point(225, 7);
            this.ceDurationDiscret.Margin = new System.Windows.Forms.Padding(0);
            this.ceDurationDiscret.Name = "ceDurationDiscret";
            this.ceDurationDiscret.Properties.Caption = "Дискретное";
            this.ceDurationDiscret.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceDurationDiscret.Properties.RadioGroupIndex = 2;
            this.ceDurationDiscret.Size = new System.Drawing.Size(122, 20);
            this.ceDurationDiscret.TabIndex = 21;
            this.ceDurationDiscret.TabStop = false;
            // 
            // ceDontPresent
            // 
            this.ceDontPresent.EditValue = true;
            this.ceDontPresent.Location = new System.Drawing.Point(119, 7);
            this.ceDontPresent.Margin = new System.Windows.Forms.Padding(0);
            this.ceDontPresent.Name = "ceDontPresent";
            this.ceDontPresent.Properties.Caption = "Отсутствует";
            this.ceDontPresent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceDontPresent.Properties.RadioGroupIndex = 2;
            this.ceDontPresent.Size = new System.Drawing.Size(99, 20);
            this.ceDontPresent.TabIndex = 20;
            // 
            // labelDurationState
            // 
            this.labelDurationState.Location = new System.Drawing.Point(12, 36);
            this.labelDurationState.Margin = new System.Windows.Forms.Padding(0);
            this.labelDurationState.Name = "labelDurationState";
            this.labelDurationState.Size = new System.Drawing.Size(57, 13);
            this.labelDurationState.TabIndex = 18;
            this.labelDurationState.Text = "Время (с):";
            // 
            // tbDurationFloat
            // 
            this.tbDurationFloat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbDurationFloat.Location = new System.Drawing.Point(119, 32);
            this.tbDurationFloat.Margin = new System.Windows.Forms.Padding(0);
            this.tbDurationFloat.Name = "tbDurationFloat";
            this.tbDurationFloat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tbDurationFloat.Properties.IsFloatValue = false;
            this.tbDurationFloat.Properties.MaskSettings.Set("mask", "n0");
            this.tbDurationFloat.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.tbDurationFloat.Size = new System.Drawing.Size(105, 20);
            this.tbDurationFloat.TabIndex = 17;
            // 
            // cePresent
            // 
            this.cePresent.Location = new System.Drawing.Point(355, 7);
            this.cePresent.Margin = new System.Windows.Forms.Padding(0);
            this.cePresent.Name = "cePresent";
            this.cePresent.Properties.Caption = "Присутствует";
            this.cePresent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cePresent.Properties.RadioGroupIndex = 2;
            this.cePresent.Size = new System.Drawing.Size(99, 20);
            this.cePresent.TabIndex = 22;
            this.cePresent.TabStop = false;
            // 
            // labelParamState
            // 
            this.labelParamState.Location = new System.Drawing.Point(12, 10);
            this.labelParamState.Margin = new System.Windows.Forms.Padding(0);
            this.labelParamState.Name = "labelParamState";
            this.labelParamState.Size = new System.Drawing.Size(49, 13);
            this.labelParamState.TabIndex = 19;
            this.labelParamState.Text = "Параметр";
            // 
            // ceDurationSwitch
            // 
            this.ceDurationSwitch.Location = new System.Drawing.Point(461, 7);
            this.ceDurationSwitch.Margin = new System.Windows.Forms.Padding(0);
            this.ceDurationSwitch.Name = "ceDurationSwitch";
            this.ceDurationSwitch.Properties.Caption = "Переключение";
            this.ceDurationSwitch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceDurationSwitch.Properties.RadioGroupIndex = 2;
            this.ceDurationSwitch.Size = new System.Drawing.Size(99, 20);
            this.ceDurationSwitch.TabIndex = 23;
            this.ceDurationSwitch.TabStop = false;
            // 
            // TaskConditionsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelSensor);
            this.Controls.Add(this.panelNumericParent);
            this.Controls.Add(this.panelGeoFence);
            this.Controls.Add(this.panelHeaderOperator);
            this.Name = "TaskConditionsUC";
            this.Size = new System.Drawing.Size(672, 290);
            this.Load += new System.EventHandler(this.TaskConditionUC_Load);
            this.Controls.SetChildIndex(this.panelHeaderOperator, 0);
            this.Controls.SetChildIndex(this.panelGeoFence, 0);
            this.Controls.SetChildIndex(this.panelNumericParent, 0);
            this.Controls.SetChildIndex(this.panelSensor, 0);
            ((System.ComponentModel.ISupportInitialize)(this.luParameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treelist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeaderOperator)).EndInit();
            this.panelHeaderOperator.ResumeLayout(false);
            this.panelHeaderOperator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGeoFence)).EndInit();
            this.panelGeoFence.ResumeLayout(false);
            this.panelGeoFence.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceIn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGeoFenceArrivingTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceIsSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luGFType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luGeofence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceByType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceGeoFenceIsOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensor)).EndInit();
            this.panelSensor.ResumeLayout(false);
            this.panelSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumericValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luElementOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNumericParent)).EndInit();
            this.panelNumericParent.ResumeLayout(false);
            this.panelNumericParent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceDurationDiscret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDontPresent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDurationFloat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePresent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDurationSwitch.Properties)).EndInit();
            this.ResumeLayout(false);

        }		
        #endregion

        /// <summary>
        /// Метод возвращает настройки, соответствующие окну
        /// </summary>
        /// <returns></returns>
        public override TaskContainerSettings GetSettings()
        {
            // Every control is read regardless of which panel is visible, so hidden panels still
            // contribute their current values.
            TaskConditionsSettings _settings = new TaskConditionsSettings();

            _settings.Operator = (Operators)this.CategoryLookUp.EditValue;

            // When no parameter item is selected, ParamName keeps the default value of a new
            // TaskConditionsSettings.
            TaskParameterItem settingsPrmtr = luParameter.EditValue as TaskParameterItem;

            if (settingsPrmtr != null)
            {
                _settings.ParamName = settingsPrmtr.Name;
            }
            _settings.GFByName = !this.ceGeoFenceByType.Checked;
            // The geofence editor may hold a Guid, as set by RestoreSettings or fillTreelist, or
            // an ElementTreeListNode; any other value, including null, becomes Guid.Empty.
            _settings.GFGuid = this.luGeofence.EditValue is Guid ? (Guid)this.luGeofence.EditValue : this.luGeofence.EditValue is ElementTreeListNode ? ((ElementTreeListNode)this.luGeofence.EditValue).GUID : Guid.Empty;
            if (luGFType.EditValue != null)
            {
                _settings.GFType = Convert.ToInt32(this.luGFType.EditValue);
            }
            // The four radio buttons of group 1 are encoded as two flags: IsOn gives (arrival
            // true, switch true), In gives (true, false), IsSwitch gives (false, true) and New
            // gives (false, false). RestoreSettings decodes the same table.
            _settings.GFArrival = this.ceGeoFenceIsOn.Checked || this.ceGeoFenceIn.Checked;
            _settings.GFIsSwitch = this.ceGeoFenceIsOn.Checked || this.ceGeoFenceIsSwitch.Checked;
            // The spin value is a decimal with an n0 mask and a maximum of 86400, and the cast to
            // int drops any fraction.
            _settings.GFDuration = (int)Convert.ToDecimal(this.tbGeoFenceArrivingTime.EditValue);

            // Group 2 uses the same two-flag encoding: DontPresent gives (on true, switch true),
            // Present gives (true, false), DurationDiscret gives (false, true) and DurationSwitch
            // gives (false, false).
            _settings.SensorIsOn = this.cePresent.Checked || this.ceDontPresent.Checked;
            _settings.SensorIsSwitch = this.ceDontPresent.Checked || this.ceDurationDiscret.Checked;
            _settings.SensorDuration = (int)Convert.ToDecimal(this.tbDurationFloat.EditValue);

            if (luElementOperator.EditValue != null)
            {
                _settings.NumericOperator = (Operator)this.luElementOperator.EditValue;
            }
            // The sensor value is stored as a double whatever operator is chosen.
            _settings.NumericValue = Convert.ToDouble(tbNumericValue.EditValue);

            return _settings;
        }

        /// <summary>
        /// Метод восстанавливает настройки, соответствующие окну
        /// </summary>
        public override void RestoreSettings(TaskContainerSettings settings)
        {
            TaskConditionsSettings _settings = settings as TaskConditionsSettings;
            // Settings of any other type are ignored, and the controls keep their current state.
            if (_settings == null)
            {
                return;
            }
            // Matches on Name and takes the first hit; if none matches, the selected parameter and
            // the visible panels stay unchanged.
            TaskParameterItem deviceParameter = m_ParamsList.FirstOrDefault(dp => dp.Name == _settings.ParamName);
            if (deviceParameter != null)
            {
                this.luParameter.EditValue = deviceParameter;
                // Called explicitly so the panels and height are updated even when the assignment
                // did not change EditValue and so raised no event.
                luParameter_EditValueChanged(this.luParameter, EventArgs.Empty);
            }

            this.CategoryLookUp.EditValue = settings.Operator;

            this.ceGeoFenceByType.Checked = !_settings.GFByName;
            // Called directly so luGFType's enabled state follows the restored checkbox even if
            // CheckedChanged did not fire.
            ceGeoFenceByType_CheckedChanged(this.ceGeoFenceByType, EventArgs.Empty);
            this.luGeofence.EditValue = _settings.GFGuid;
            // Stored as a decimal, the same type the constructor assigns to this editor.
            this.luGFType.EditValue = (decimal)_settings.GFType;

            // The two flags select exactly one of the four radio buttons; for example, arrival
            // true with switch false checks only ceGeoFenceIn.
            this.ceGeoFenceIsOn.Checked = _settings.GFArrival && _settings.GFIsSwitch;
            this.ceGeoFenceIsSwitch.Checked = !_settings.GFArrival && _settings.GFIsSwitch;
            this.ceGeoFenceIn.Checked = _settings.GFArrival && !_settings.GFIsSwitch;
            this.ceGeoFenceNew.Checked = !_settings.GFArrival && !_settings.GFIsSwitch;
            this.tbGeoFenceArrivingTime.EditValue = _settings.GFDuration;

            // Decodes group 2 with the same table GetSettings uses; on true with switch true
            // checks ceDontPresent.
            this.ceDontPresent.Checked = _settings.SensorIsOn && _settings.SensorIsSwitch;
            this.ceDurationDiscret.Checked = !_settings.SensorIsOn && _settings.SensorIsSwitch;
            this.cePresent.Checked = _settings.SensorIsOn && !_settings.SensorIsSwitch;
            this.ceDurationSwitch.Checked = !_settings.SensorIsOn && !_settings.SensorIsSwitch;
            this.tbDurationFloat.EditValue = _settings.SensorDuration;

            this.luElementOperator.EditValue = _settings.NumericOperator;
            this.tbNumericValue.EditValue = _settings.NumericValue;
        }

        private void luParameter_EditValueChanged(object sender, EventArgs e)
        {
            // A null EditValue leaves the panels and height untouched, because both branches and
            // the height update require a selected item.
            TaskParameterItem m_SettingsParameter = luParameter.EditValue as TaskParameterItem;

            // An item with an empty Name hides all three condition panels.
            if ((m_SettingsParameter != null) && (String.IsNullOrEmpty(m_SettingsParameter.Name)))
            {
                this.panelGeoFence.Visible = false;
                this.panelNumericParent.Visible = false;
                this.panelSensor.Visible = false;
            }
            else if (m_SettingsParameter != null)
            {
                // For any other ParameterType the panels keep their previous visibility, but the
                // height is still recomputed below.
                switch (m_SettingsParameter.ParameterType)
                {
                    case TaskParameterType.GeoFence:
                        {
                            this.panelGeoFence.Visible = true;
                            this.panelNumericParent.Visible = false;
                            this.panelSensor.Visible = false;
                        } break;
                    case TaskParameterType.Numeric:
                        {
                            this.panelGeoFence.Visible = false;
                            this.panelNumericParent.Visible = true;
                            this.panelSensor.Visible = false;
                        } break;
                    case TaskParameterType.Sensor:
                        {
                            this.panelGeoFence.Visible = false;
                            this.panelNumericParent.Visible = false;
                            this.panelSensor.Visible = true;
                        } break;
                }
            }

            if (m_SettingsParameter != null)
            {
                UpdateHeight();
            }
        }

        private void UpdateHeight()
        {
            // Adds only the first visible condition panel, checked in the order geofence, numeric,
            // sensor. Unlike the constructors, no 5-pixel margin is added; for example, header 38
            // plus numeric 65 gives 103 before the bottom panel.
            int panelsHeightSum = panelHeaderOperator.Height;
            if (panelGeoFence.Visible)
            {
                panelsHeightSum += panelGeoFence.Height;
            }
            else if (panelNumericParent.Visible)
            {
                panelsHeightSum += panelNumericParent.Height;
            }
            else if (panelSensor.Visible)
            {
                panelsHeightSum += panelSensor.Height;
            }
            if (BottomPanel.Visible)
            {
                panelsHeightSum += BottomPanel.Height;
            }
            Height = panelsHeightSum;

            // The parent container is told so it can re-lay out after this control's height
            // changes.
            if (ParentUC != null)
            {
                ParentUC.RecalculateHeight();
            }
        }

        private void fillTreelist()
        {
            // Builds a repository for the GeoFence property type and copies its tree-lookup
            // settings into luGeofence; if the item is not a tree-list lookup, the method returns
            // and luGeofence is left as it was.
            RegistryValuePersistentRepository repository = new RegistryValuePersistentRepository(baseShellProvider, UserLookAndFeel.Default, new PropType[] { PropType.GeoFence }, true, null, false, false, true);
            RepositoryItemTreeListLookUpEdit rilTLU = repository.GetRepositoryItem(PropType.GeoFence, null) as RepositoryItemTreeListLookUpEdit;
            if (rilTLU == null)
                return;
            luGeofence.Properties.Assign(rilTLU);

            TreeList tl = luGeofence.Properties.TreeList;
            
            // Preselects only when nothing is chosen yet. It takes the first visible node and
            // stores its GUID rather than the node, which is a form GetSettings accepts.
            if (tl != null && (luGeofence.EditValue == null))
            {
                TreeListNode tln = tl.GetNodeByVisibleIndex(0);
                ElementTreeListNode settingsBaseElem = tl.GetDataRecordByNode(tln) as ElementTreeListNode;
                if (settingsBaseElem != null)
                {
                    luGeofence.EditValue = settingsBaseElem.GUID;
                }
            }
        }

        private void ceGeoFenceByType_CheckedChanged(object sender, EventArgs e)
        {
            // The type lookup is enabled only while filtering by type is checked; GetSettings
            // stores the inverse of this checkbox as GFByName.
            this.luGFType.Enabled = this.ceGeoFenceByType.Checked;
        }

        /// <summary>
        /// Overrides the base color hook with an empty body, so the control's colors do not change.
        /// </summary>
        public override void SetColor(System.Drawing.Color _color)
        {
        }

        /// <summary>
        /// Its body is empty, so the given panel and color are not applied.
        /// </summary>
        public void SetPanelColor(DevExpress.XtraEditors.PanelControl panelInfo, System.Drawing.Color _color)
        {
        }
    }
}
