/*
 * Builds the editor for one task condition: a parameter picker at the top and three option panels
 * below it, of which at most one is shown, chosen by the picked parameter's type. The full
 * constructor fills the picker from the supplied parameter list and fills the type lookup from
 * settings fetched through the shell provider. GetSettings reads the controls into a
 * TaskConditionsSettings, and RestoreSettings writes one back. After restoring, RestoreSettings
 * replays the picker and checkbox handlers so that panel visibility and the type lookup's enabled
 * state match the restored values. RecalculateHeight sizes the control to the visible panels and
 * asks the parent container to redo its layout.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using ZennoDor.UI.Classes;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

public class TaskConditionsUC : BasicTaskUC
{
    /// <summary>
    /// Data source of the parameter picker, also searched by Name in RestoreSettings; only the full
    /// constructor assigns it, so an instance built with the parameterless constructor holds null
    /// here.
    /// </summary>
    private List<TaskParameterItem>  parametersList;
    /// <summary>
    /// Filled from the first element of the fetched settings array when that array is non-null;
    /// otherwise it stays null when handed to getGFTypeDescriptions.
    /// </summary>
    internal GFTypeDescription[]     gfTypeDescriptions;
    private  LookUpEditItem[]        gfLookUpEditItems;

    /// <summary>
    /// Translatable caption texts; rootLoad copies them onto the tree columns when the control
    /// loads.
    /// </summary>
    [Translatable] public string columnCaption   = StringRepository.columnCaption;
    [Translatable] public string columnName      = StringRepository.columnName;
    [Translatable] public string columnCountUsed = StringRepository.columnCountUsed;

    /// <summary>
    /// Pairs each Operator with its display text; the operator lookup uses TaggedValue as
    /// ValueMember, so its EditValue is the Operator itself, which GetSettings casts back.
    /// </summary>
    public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[] {
        new(Operator.EQUAL,         StringRepository.operatorsEQUAL),
        new(Operator.GREATER,       StringRepository.operatorsGREATER),
        new(Operator.GREATER_EQUAL, StringRepository.operatorsGREATEREQUAL),
        new(Operator.LESS,          StringRepository.operatorsLESS),
        new(Operator.LESS_EQUAL,    StringRepository.operatorsLESSEQUAL),
        new(Operator.NOT_EQUAL,     StringRepository.operatorsNOTEQUAL)
    };

    public TaskConditionsUC()
    {
        InitializeComponent();
        //--
        RecalculateHeight();
        piNumericOperatorLookUpEdit.Properties.DataSource = operatorLookUpEditItems;
        piNumericOperatorLookUpEdit.EditValue             = Operator.EQUAL;
        // Reserves room for the tallest option panel so any one of them fits; with the designer
        // sizes 121, 65 and 38 this gives 121, so Height = 38 + 121 + lookUpPanel.Height + 5. It
        // overrides the height RecalculateHeight just set.
        var maxHeight = Math.Max(panelGeoFence.Height, Math.Max(panelTimer.Height, panelNumeric.Height));
        base.Height = piValue.Height + maxHeight + lookUpPanel.Height + 5;
    }

    public TaskConditionsUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList, BasicTaskContainer _ParentUC)
        : base(_baseShellProvider, _CurrGuid)
    {
        // ParentUC is assigned before anything else so that later height recalculations can reach
        // the parent's RefreshLayout.
        ParentUC = _ParentUC;
        //--
        InitializeComponent();
        //--
        piValue.BorderStyle = panelGeoFence.BorderStyle = panelTimer.BorderStyle = panelNumeric.BorderStyle = BorderStyles.NoBorder;
        piNumericOperatorLookUpEdit.Properties.DataSource = operatorLookUpEditItems;
        piNumericOperatorLookUpEdit.EditValue             = Operator.EQUAL;
        var maxHeight = Math.Max(panelGeoFence.Height, Math.Max(panelTimer.Height, panelNumeric.Height));
        base.Height = piValue.Height + maxHeight + lookUpPanel.Height + 5;
        //--
        parametersList                                      = _parametersList;
        SchemeChannelsListEdit.Properties.DataSource                            = parametersList;
        // Opens every group node so the picker's dropdown shows all parameters without manual
        // expanding.
        SchemeChannelsListEdit.Properties.TreeList.ExpandAll();
        // Only the first returned element is used, and it is cast to ModComSettings.
        var gettedSettings = baseShellProvider.GetMySettings(SettingsType.sCommon, ElementType.etDataExport, default(Guid), InheritType.sViboe);
        if (gettedSettings != null)
        {
            gfTypeDescriptions = ((ModComSettings)gettedSettings[0]).types;
        }
        gfLookUpEditItems = global::ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(gfTypeDescriptions);
        gfTypeLookUpEdit.Properties.DataSource   = gfLookUpEditItems;
        // Caps the visible dropdown rows at 20: 35 items show 20 rows with scrolling, while 7
        // items show 7.
        gfTypeLookUpEdit.Properties.DropDownRows = gfLookUpEditItems.Length <= 20 ? gfLookUpEditItems.Length : 20;
        // Kept as a decimal zero, like the designer default; GetSettings turns it into an int with
        // Convert.ToInt32.
        gfTypeLookUpEdit.EditValue               = decimal.Zero;
    }
    private void rootLoad(object sender, EventArgs e)
    {
        piNameColumn.Caption     = columnCaption;
        piEntityColumn.Caption   = columnName;
        columnCountUsed1.Caption = columnCountUsed;
    }
    /// <summary>
    /// Blanks the "SC_ITEM" marker text in the address column; only the drawn text changes, not the
    /// node's data.
    /// </summary>
    private void columnTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        TreeListColumn c = e.Column;
        if (c == columnCountUsed1)
        {
            if (e.CellText == "SC_ITEM")
            {
                e.CellText = string.Empty;
            }
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        //--
        base.Dispose(disposing);
    }
    /// <summary>
    /// Метод используется в конструкторе для инициализации компонентов User-Control'а.
    /// </summary>
    private void InitializeComponent()
    {
        SchemeChannelsListEdit = new DevExpress.XtraEditors.TreeListLookUpEdit();
        piTreeParameters = new DevExpress.XtraTreeList.TreeList();
        piNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        piEntityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        columnCountUsed1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        columnCountUsed2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        piHeaderPanel = new DevExpress.XtraEditors.LabelControl();
        piValue = new DevExpress.XtraEditors.PanelControl();
        panelGeoFence = new DevExpress.XtraEditors.PanelControl();
        panelWorkType = new DevExpress.XtraEditors.LabelControl();
        gfWorkTypeOffCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        gfWorkTypeOnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        panelEvent = new DevExpress.XtraEditors.LabelControl();
        gfDurationSpinEdit = new DevExpress.XtraEditors.SpinEdit();
        panelDuration = new DevExpress.XtraEditors.LabelControl();
        gfRemoveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        gfTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
        gfNameRO = new DevExpress.XtraEditors.TreeListLookUpEdit();
        gfTreeDeviceParameters = new DevExpress.XtraTreeList.TreeList();
        gfOrCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        gfInsertCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        panelNumeric = new DevExpress.XtraEditors.PanelControl();
        piNumericSpinEdit = new DevExpress.XtraEditors.SpinEdit();
        piNumericOperatorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
        labelControlOperator = new DevExpress.XtraEditors.LabelControl();
        panelTimer = new DevExpress.XtraEditors.PanelControl();
        gfEventSwitchCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        piStateElementOffCheckBoxEdit = new DevExpress.XtraEditors.CheckEdit();
        labelControlStateTime = new DevExpress.XtraEditors.LabelControl();
        gfEventOffSpinEdit = new DevExpress.XtraEditors.SpinEdit();
        piStateSignalElementOnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        labelControlByParam = new DevExpress.XtraEditors.LabelControl();
        gfEventOnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
        ((System.ComponentModel.ISupportInitialize)(SchemeChannelsListEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(piTreeParameters)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(piValue)).BeginInit();
        piValue.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelGeoFence)).BeginInit();
        panelGeoFence.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(gfWorkTypeOffCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfWorkTypeOnCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfDurationSpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfRemoveCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfTypeLookUpEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfNameRO.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfTreeDeviceParameters)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfOrCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfInsertCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelNumeric)).BeginInit();
        panelNumeric.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(piNumericSpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(piNumericOperatorLookUpEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelTimer)).BeginInit();
        panelTimer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(gfEventSwitchCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(piStateElementOffCheckBoxEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfEventOffSpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(piStateSignalElementOnCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gfEventOnCheckEdit.Properties)).BeginInit();
        SuspendLayout();
        // 
        // SchemeChannelsListEdit
        // 
        SchemeChannelsListEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        SchemeChannelsListEdit.Location = new System.Drawing.Point(119, 7);
        SchemeChannelsListEdit.Margin = new System.Windows.Forms.Padding(0);
        SchemeChannelsListEdit.Name = "SchemeChannelsListEdit";
        SchemeChannelsListEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        SchemeChannelsListEdit.Properties.TreeList = piTreeParameters;
        SchemeChannelsListEdit.Size = new System.Drawing.Size(486, 20);
        SchemeChannelsListEdit.TabIndex = 8;
        SchemeChannelsListEdit.EditValueChanged += new System.EventHandler(parameterNameEditValueChanged);
        // 
        // piTreeParameters
        // 
        piTreeParameters.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { piNameColumn, piEntityColumn, columnCountUsed1, columnCountUsed2 });
        piTreeParameters.Location = new System.Drawing.Point(0, 0);
        piTreeParameters.MinWidth = 23;
        piTreeParameters.Name = "piTreeParameters";
        piTreeParameters.OptionsBehavior.Editable = false;
        piTreeParameters.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
        piTreeParameters.OptionsSelection.EnableAppearanceFocusedCell = false;
        piTreeParameters.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
        piTreeParameters.OptionsView.ShowHorzLines = false;
        piTreeParameters.OptionsView.ShowIndentAsRowStyle = true;
        piTreeParameters.OptionsView.ShowIndicator = false;
        piTreeParameters.OptionsView.ShowVertLines = false;
        piTreeParameters.Size = new System.Drawing.Size(400, 200);
        piTreeParameters.TabIndex = 0;
        piTreeParameters.TreeLevelWidth = 21;
        piTreeParameters.CustomDrawNodeCell += columnTreeList_CustomDrawNodeCell;
        // 
        // piNameColumn
        // 
        piNameColumn.Caption = "Группа параметра";
        piNameColumn.FieldName = "Группа параметра";
        piNameColumn.MinWidth = 23;
        piNameColumn.Name = "piNameColumn";
        piNameColumn.Visible = true;
        piNameColumn.VisibleIndex = 0;
        piNameColumn.Width = 87;
        // 
        // piEntityColumn
        // 
        piEntityColumn.Caption = "№ Параметра";
        piEntityColumn.FieldName = "№ Параметра";
        piEntityColumn.MinWidth = 23;
        piEntityColumn.Name = "piEntityColumn";
        piEntityColumn.Visible = true;
        piEntityColumn.VisibleIndex = 1;
        piEntityColumn.Width = 87;
        // 
        // columnCountUsed1
        // 
        columnCountUsed1.Caption = "Адрес Параметра";
        columnCountUsed1.FieldName = "колонка4";
        columnCountUsed1.MinWidth = 23;
        columnCountUsed1.Name = "columnCountUsed1";
        columnCountUsed1.Visible = true;
        columnCountUsed1.VisibleIndex = 2;
        columnCountUsed1.Width = 87;
        // 
        // columnCountUsed2
        // 
        columnCountUsed2.FieldName = "Тип Параметра";
        columnCountUsed2.MinWidth = 23;
        columnCountUsed2.Name = "columnCountUsed2";
        columnCountUsed2.Width = 87;
        // 
        // piHeaderPanel
        // 
        piHeaderPanel.Location = new System.Drawing.Point(12, 10);
        piHeaderPanel.Margin = new System.Windows.Forms.Padding(0);
        piHeaderPanel.Name = "piHeaderPanel";
        piHeaderPanel.Size = new System.Drawing.Size(54, 13);
        piHeaderPanel.TabIndex = 9;
        piHeaderPanel.Text = "Параметр:";
        // 
        // piValue
        // 
        piValue.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        piValue.Controls.Add(piHeaderPanel);
        piValue.Controls.Add(SchemeChannelsListEdit);
        piValue.Dock = System.Windows.Forms.DockStyle.Top;
        piValue.Location = new System.Drawing.Point(0, 0);
        piValue.Margin = new System.Windows.Forms.Padding(0);
        piValue.Name = "piValue";
        piValue.Size = new System.Drawing.Size(609, 38);
        piValue.TabIndex = 10;
        // 
        // panelGeoFence
        // 
        panelGeoFence.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelGeoFence.Controls.Add(panelWorkType);
        panelGeoFence.Controls.Add(gfWorkTypeOffCheckEdit);
        panelGeoFence.Controls.Add(gfWorkTypeOnCheckEdit);
        panelGeoFence.Controls.Add(panelEvent);
        panelGeoFence.Controls.Add(gfDurationSpinEdit);
        panelGeoFence.Controls.Add(panelDuration);
        panelGeoFence.Controls.Add(gfRemoveCheckEdit);
        panelGeoFence.Controls.Add(gfTypeLookUpEdit);
        panelGeoFence.Controls.Add(gfNameRO);
        panelGeoFence.Controls.Add(gfOrCheckEdit);
        panelGeoFence.Controls.Add(gfInsertCheckEdit);
        panelGeoFence.Dock = System.Windows.Forms.DockStyle.Top;
        panelGeoFence.Location = new System.Drawing.Point(0, 38);
        panelGeoFence.Margin = new System.Windows.Forms.Padding(0);
        panelGeoFence.Name = "panelGeoFence";
        panelGeoFence.Size = new System.Drawing.Size(609, 121);
        panelGeoFence.TabIndex = 11;
        panelGeoFence.Visible = false;
        // 
        // panelWorkType
        // 
        panelWorkType.Location = new System.Drawing.Point(14, 10);
        panelWorkType.Margin = new System.Windows.Forms.Padding(0);
        panelWorkType.Name = "panelWorkType";
        panelWorkType.Size = new System.Drawing.Size(86, 13);
        panelWorkType.TabIndex = 19;
        panelWorkType.Text = "Режим работы:";
        // 
        // gfWorkTypeOffCheckEdit
        // 
        gfWorkTypeOffCheckEdit.Location = new System.Drawing.Point(461, 61);
        gfWorkTypeOffCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfWorkTypeOffCheckEdit.Name = "gfWorkTypeOffCheckEdit";
        gfWorkTypeOffCheckEdit.Properties.Caption = "Выключен";
        gfWorkTypeOffCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        gfWorkTypeOffCheckEdit.Properties.RadioGroupIndex = 1;
        gfWorkTypeOffCheckEdit.Size = new System.Drawing.Size(99, 20);
        gfWorkTypeOffCheckEdit.TabIndex = 18;
        gfWorkTypeOffCheckEdit.TabStop = false;
        // 
        // gfWorkTypeOnCheckEdit
        // 
        gfWorkTypeOnCheckEdit.Location = new System.Drawing.Point(355, 61);
        gfWorkTypeOnCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfWorkTypeOnCheckEdit.Name = "gfWorkTypeOnCheckEdit";
        gfWorkTypeOnCheckEdit.Properties.Caption = "Включен";
        gfWorkTypeOnCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        gfWorkTypeOnCheckEdit.Properties.RadioGroupIndex = 1;
        gfWorkTypeOnCheckEdit.Size = new System.Drawing.Size(99, 20);
        gfWorkTypeOnCheckEdit.TabIndex = 17;
        gfWorkTypeOnCheckEdit.TabStop = false;
        // 
        // panelEvent
        // 
        panelEvent.Location = new System.Drawing.Point(14, 93);
        panelEvent.Margin = new System.Windows.Forms.Padding(0);
        panelEvent.Name = "panelEvent";
        panelEvent.Size = new System.Drawing.Size(57, 13);
        panelEvent.TabIndex = 10;
        panelEvent.Text = "Время [s]:";
        // 
        // gfDurationSpinEdit
        // 
        gfDurationSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        gfDurationSpinEdit.Location = new System.Drawing.Point(119, 88);
        gfDurationSpinEdit.Margin = new System.Windows.Forms.Padding(0);
        gfDurationSpinEdit.Name = "gfDurationSpinEdit";
        gfDurationSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        gfDurationSpinEdit.Properties.IsFloatValue = false;
        gfDurationSpinEdit.Properties.Mask.EditMask = "n0";
        gfDurationSpinEdit.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
        gfDurationSpinEdit.Size = new System.Drawing.Size(105, 20);
        gfDurationSpinEdit.TabIndex = 0;
        // 
        // panelDuration
        // 
        panelDuration.Location = new System.Drawing.Point(14, 67);
        panelDuration.Margin = new System.Windows.Forms.Padding(0);
        panelDuration.Name = "panelDuration";
        panelDuration.Size = new System.Drawing.Size(49, 13);
        panelDuration.TabIndex = 11;
        panelDuration.Text = "Время [s]:";
        // 
        // gfRemoveCheckEdit
        // 
        gfRemoveCheckEdit.Location = new System.Drawing.Point(225, 61);
        gfRemoveCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfRemoveCheckEdit.Name = "gfRemoveCheckEdit";
        gfRemoveCheckEdit.Properties.Caption = "Выход";
        gfRemoveCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        gfRemoveCheckEdit.Properties.RadioGroupIndex = 1;
        gfRemoveCheckEdit.Size = new System.Drawing.Size(122, 20);
        gfRemoveCheckEdit.TabIndex = 16;
        gfRemoveCheckEdit.TabStop = false;
        // 
        // gfTypeLookUpEdit
        // 
        gfTypeLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        gfTypeLookUpEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        gfTypeLookUpEdit.Enabled = false;
        gfTypeLookUpEdit.Location = new System.Drawing.Point(121, 35);
        gfTypeLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
        gfTypeLookUpEdit.Name = ResourceStrings.Decrypt("", 62903);
        gfTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        gfTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", ResourceStrings.Decrypt("", 62380), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default) });
        gfTypeLookUpEdit.Properties.DisplayMember = "DisplayMember";
        gfTypeLookUpEdit.Properties.NullText = "";
        gfTypeLookUpEdit.Properties.ValueMember = "TaggedValue";
        gfTypeLookUpEdit.Size = new System.Drawing.Size(482, 20);
        gfTypeLookUpEdit.TabIndex = 14;
        gfTypeLookUpEdit.Tag = ResourceStrings.Decrypt("", 62380);
        // 
        // gfNameRO
        // 
        gfNameRO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        gfNameRO.Location = new System.Drawing.Point(121, 7);
        gfNameRO.Margin = new System.Windows.Forms.Padding(0);
        gfNameRO.Name = ResourceStrings.Decrypt("", 63170);
        gfNameRO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        gfNameRO.Properties.NullText = "";
        gfNameRO.Properties.TreeList = gfTreeDeviceParameters;
        gfNameRO.Size = new System.Drawing.Size(482, 20);
        gfNameRO.TabIndex = 13;
        // 
        // gfTreeDeviceParameters
        // 
        gfTreeDeviceParameters.Location = new System.Drawing.Point(-3, -31);
        gfTreeDeviceParameters.MinWidth = 23;
        gfTreeDeviceParameters.Name = ResourceStrings.Decrypt("", 63183);
        gfTreeDeviceParameters.OptionsMenu.ShowExpandCollapseItems = false;
        gfTreeDeviceParameters.OptionsView.ShowIndentAsRowStyle = true;
        gfTreeDeviceParameters.Size = new System.Drawing.Size(400, 200);
        gfTreeDeviceParameters.TabIndex = 0;
        gfTreeDeviceParameters.TreeLevelWidth = 21;
        // 
        // gfOrCheckEdit
        // 
        gfOrCheckEdit.Location = new System.Drawing.Point(12, 33);
        gfOrCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfOrCheckEdit.Name = ResourceStrings.Decrypt("", 58530);
        gfOrCheckEdit.Properties.Caption = "Включен:";
        gfOrCheckEdit.Size = new System.Drawing.Size(88, 20);
        gfOrCheckEdit.TabIndex = 12;
        gfOrCheckEdit.TabStop = false;
        gfOrCheckEdit.CheckedChanged += new System.EventHandler(gfOrCheckEdit_CheckedChanged);
        // 
        // gfInsertCheckEdit
        // 
        gfInsertCheckEdit.EditValue = true;
        gfInsertCheckEdit.Location = new System.Drawing.Point(119, 61);
        gfInsertCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfInsertCheckEdit.Name = "gfInsertCheckEdit";
        gfInsertCheckEdit.Properties.Caption = "Вход";
        gfInsertCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        gfInsertCheckEdit.Properties.RadioGroupIndex = 1;
        gfInsertCheckEdit.Size = new System.Drawing.Size(99, 20);
        gfInsertCheckEdit.TabIndex = 15;
        // 
        // panelNumeric
        // 
        panelNumeric.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelNumeric.Controls.Add(piNumericSpinEdit);
        panelNumeric.Controls.Add(piNumericOperatorLookUpEdit);
        panelNumeric.Controls.Add(labelControlOperator);
        panelNumeric.Dock = System.Windows.Forms.DockStyle.Top;
        panelNumeric.Location = new System.Drawing.Point(0, 224);
        panelNumeric.Margin = new System.Windows.Forms.Padding(0);
        panelNumeric.Name = "panelNumeric";
        panelNumeric.Size = new System.Drawing.Size(609, 38);
        panelNumeric.TabIndex = 13;
        panelNumeric.Visible = false;
        // 
        // piNumericSpinEdit
        // 
        piNumericSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        piNumericSpinEdit.Location = new System.Drawing.Point(203, 7);
        piNumericSpinEdit.Margin = new System.Windows.Forms.Padding(0);
        piNumericSpinEdit.Name = "piNumericSpinEdit";
        piNumericSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        piNumericSpinEdit.Size = new System.Drawing.Size(117, 20);
        piNumericSpinEdit.TabIndex = 22;
        // 
        // piNumericOperatorLookUpEdit
        // 
        piNumericOperatorLookUpEdit.Location = new System.Drawing.Point(119, 7);
        piNumericOperatorLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
        piNumericOperatorLookUpEdit.Name = "piNumericOperatorLookUpEdit";
        piNumericOperatorLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        piNumericOperatorLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "DisplayMember", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default) });
        piNumericOperatorLookUpEdit.Properties.DisplayMember = "DisplayMember";
        piNumericOperatorLookUpEdit.Properties.KeyMember = "TaggedValue";
        piNumericOperatorLookUpEdit.Properties.NullText = "";
        piNumericOperatorLookUpEdit.Properties.ValueMember = "TaggedValue";
        piNumericOperatorLookUpEdit.Size = new System.Drawing.Size(76, 20);
        piNumericOperatorLookUpEdit.TabIndex = 21;
        // 
        // labelControlOperator
        // 
        labelControlOperator.Location = new System.Drawing.Point(12, 10);
        labelControlOperator.Margin = new System.Windows.Forms.Padding(0);
        labelControlOperator.Name = "labelControlOperator";
        labelControlOperator.Size = new System.Drawing.Size(49, 13);
        labelControlOperator.TabIndex = 20;
        labelControlOperator.Text = "Время [s]:";
        // 
        // panelTimer
        // 
        panelTimer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelTimer.Controls.Add(gfEventSwitchCheckEdit);
        panelTimer.Controls.Add(piStateElementOffCheckBoxEdit);
        panelTimer.Controls.Add(labelControlStateTime);
        panelTimer.Controls.Add(gfEventOffSpinEdit);
        panelTimer.Controls.Add(piStateSignalElementOnCheckEdit);
        panelTimer.Controls.Add(labelControlByParam);
        panelTimer.Controls.Add(gfEventOnCheckEdit);
        panelTimer.Dock = System.Windows.Forms.DockStyle.Top;
        panelTimer.Location = new System.Drawing.Point(0, 159);
        panelTimer.Margin = new System.Windows.Forms.Padding(0);
        panelTimer.Name = "panelTimer";
        panelTimer.Size = new System.Drawing.Size(609, 65);
        panelTimer.TabIndex = 12;
        panelTimer.Visible = false;
        // 
        // gfEventSwitchCheckEdit
        // 
        gfEventSwitchCheckEdit.Location = new System.Drawing.Point(225, 7);
        gfEventSwitchCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfEventSwitchCheckEdit.Name = "gfEventSwitchCheckEdit";
        gfEventSwitchCheckEdit.Properties.Caption = "Переход";
        gfEventSwitchCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        gfEventSwitchCheckEdit.Properties.RadioGroupIndex = 2;
        gfEventSwitchCheckEdit.Size = new System.Drawing.Size(122, 20);
        gfEventSwitchCheckEdit.TabIndex = 21;
        gfEventSwitchCheckEdit.TabStop = false;
        // 
        // piStateElementOffCheckBoxEdit
        // 
        piStateElementOffCheckBoxEdit.EditValue = true;
        piStateElementOffCheckBoxEdit.Location = new System.Drawing.Point(119, 7);
        piStateElementOffCheckBoxEdit.Margin = new System.Windows.Forms.Padding(0);
        piStateElementOffCheckBoxEdit.Name = "piStateElementOffCheckBoxEdit";
        piStateElementOffCheckBoxEdit.Properties.Caption = "Использовать смену значения параметра";
        piStateElementOffCheckBoxEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        piStateElementOffCheckBoxEdit.Properties.RadioGroupIndex = 2;
        piStateElementOffCheckBoxEdit.Size = new System.Drawing.Size(99, 20);
        piStateElementOffCheckBoxEdit.TabIndex = 20;
        // 
        // labelControlStateTime
        // 
        labelControlStateTime.Location = new System.Drawing.Point(12, 36);
        labelControlStateTime.Margin = new System.Windows.Forms.Padding(0);
        labelControlStateTime.Name = "labelControlStateTime";
        labelControlStateTime.Size = new System.Drawing.Size(57, 13);
        labelControlStateTime.TabIndex = 18;
        labelControlStateTime.Text = "Время [s]:";
        // 
        // gfEventOffSpinEdit
        // 
        gfEventOffSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        gfEventOffSpinEdit.Location = new System.Drawing.Point(119, 32);
        gfEventOffSpinEdit.Margin = new System.Windows.Forms.Padding(0);
        gfEventOffSpinEdit.Name = ResourceStrings.Decrypt("", 58891);
        gfEventOffSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        gfEventOffSpinEdit.Properties.IsFloatValue = false;
        gfEventOffSpinEdit.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 58635), "n0");
        gfEventOffSpinEdit.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
        gfEventOffSpinEdit.Size = new System.Drawing.Size(105, 20);
        gfEventOffSpinEdit.TabIndex = 17;
        // 
        // piStateSignalElementOnCheckEdit
        // 
        piStateSignalElementOnCheckEdit.Location = new System.Drawing.Point(355, 7);
        piStateSignalElementOnCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        piStateSignalElementOnCheckEdit.Name = "piStateSignalElementOnCheckEdit";
        piStateSignalElementOnCheckEdit.Properties.Caption = "Сравнивать с параметром";
        piStateSignalElementOnCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        piStateSignalElementOnCheckEdit.Properties.RadioGroupIndex = 2;
        piStateSignalElementOnCheckEdit.Size = new System.Drawing.Size(99, 20);
        piStateSignalElementOnCheckEdit.TabIndex = 22;
        piStateSignalElementOnCheckEdit.TabStop = false;
        // 
        // labelControlByParam
        // 
        labelControlByParam.Location = new System.Drawing.Point(12, 10);
        labelControlByParam.Margin = new System.Windows.Forms.Padding(0);
        labelControlByParam.Name = "labelControlByParam";
        labelControlByParam.Size = new System.Drawing.Size(49, 13);
        labelControlByParam.TabIndex = 19;
        labelControlByParam.Text = "Время [s]:";
        // 
        // gfEventOnCheckEdit
        // 
        gfEventOnCheckEdit.Location = new System.Drawing.Point(461, 7);
        gfEventOnCheckEdit.Margin = new System.Windows.Forms.Padding(0);
        gfEventOnCheckEdit.Name = "gfEventOnCheckEdit";
        gfEventOnCheckEdit.Properties.Caption = "Событие ВКЛ";
        gfEventOnCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        gfEventOnCheckEdit.Properties.RadioGroupIndex = 2;
        gfEventOnCheckEdit.Size = new System.Drawing.Size(99, 20);
        gfEventOnCheckEdit.TabIndex = 23;
        gfEventOnCheckEdit.TabStop = false;
        // 
        // TaskConditionsUC
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(panelNumeric);
        Controls.Add(panelTimer);
        Controls.Add(panelGeoFence);
        Controls.Add(piValue);
        Name = "TaskConditionsUC";
        Size = new System.Drawing.Size(672, 290);
        Load += rootLoad;
        Controls.SetChildIndex(piValue, 0);
        Controls.SetChildIndex(panelGeoFence, 0);
        Controls.SetChildIndex(panelTimer, 0);
        Controls.SetChildIndex(panelNumeric, 0);
        ((System.ComponentModel.ISupportInitialize)(SchemeChannelsListEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(piTreeParameters)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(piValue)).EndInit();
        piValue.ResumeLayout(false);
        piValue.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(panelGeoFence)).EndInit();
        panelGeoFence.ResumeLayout(false);
        panelGeoFence.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(gfWorkTypeOffCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfWorkTypeOnCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfDurationSpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfRemoveCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfTypeLookUpEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfNameRO.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfTreeDeviceParameters)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfOrCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfInsertCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelNumeric)).EndInit();
        panelNumeric.ResumeLayout(false);
        panelNumeric.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(piNumericSpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(piNumericOperatorLookUpEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelTimer)).EndInit();
        panelTimer.ResumeLayout(false);
        panelTimer.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(gfEventSwitchCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(piStateElementOffCheckBoxEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfEventOffSpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(piStateSignalElementOnCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gfEventOnCheckEdit.Properties)).EndInit();
        ResumeLayout(false);
    }
    private DevExpress.XtraEditors.LabelControl      piHeaderPanel;
    private DevExpress.XtraEditors.TreeListLookUpEdit SchemeChannelsListEdit;
    private DevExpress.XtraTreeList.TreeList          piTreeParameters;
    private DevExpress.XtraTreeList.Columns.TreeListColumn piNameColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn piEntityColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn columnCountUsed1;
    private DevExpress.XtraEditors.PanelControl piValue;
    private DevExpress.XtraEditors.PanelControl panelNumeric;
    private DevExpress.XtraEditors.PanelControl panelTimer;
    private DevExpress.XtraEditors.CheckEdit     gfOrCheckEdit;
    private DevExpress.XtraEditors.LabelControl  panelEvent;
    private DevExpress.XtraEditors.SpinEdit      gfDurationSpinEdit;
    private DevExpress.XtraEditors.TreeListLookUpEdit gfNameRO;
    private DevExpress.XtraTreeList.TreeList gfTreeDeviceParameters;
    private DevExpress.XtraEditors.LookUpEdit    gfTypeLookUpEdit;
    private DevExpress.XtraEditors.CheckEdit     gfRemoveCheckEdit;
    private DevExpress.XtraEditors.CheckEdit     gfInsertCheckEdit;
    private DevExpress.XtraEditors.LabelControl  panelDuration;
    private DevExpress.XtraEditors.LabelControl  labelControlStateTime;
    private DevExpress.XtraEditors.SpinEdit      gfEventOffSpinEdit;
    private DevExpress.XtraEditors.CheckEdit     piStateSignalElementOnCheckEdit;
    private DevExpress.XtraEditors.LabelControl  labelControlByParam;
    private DevExpress.XtraEditors.CheckEdit     gfEventOnCheckEdit;
    private DevExpress.XtraEditors.LabelControl  labelControlOperator;
    private DevExpress.XtraEditors.SpinEdit      piNumericSpinEdit;
    private DevExpress.XtraEditors.LookUpEdit    piNumericOperatorLookUpEdit;
    private DevExpress.XtraEditors.CheckEdit     gfWorkTypeOffCheckEdit;
    private DevExpress.XtraEditors.CheckEdit     gfWorkTypeOnCheckEdit;
    private DevExpress.XtraEditors.CheckEdit     gfEventSwitchCheckEdit;
    private DevExpress.XtraEditors.CheckEdit     piStateElementOffCheckBoxEdit;
    private DevExpress.XtraEditors.LabelControl  panelWorkType;
    private DevExpress.XtraTreeList.Columns.TreeListColumn columnCountUsed2;
    private System.ComponentModel.IContainer components;
    public PanelControl panelGeoFence;

    /// <summary>
    /// The two radio groups each encode two booleans. In group 1, Вход gives Arrival and IsSwitch,
    /// Выход gives IsSwitch only, Включен gives Arrival only, and Выключен gives neither. Group 2
    /// maps the same way onto SensorIsOn and SensorIsSwitch.
    /// </summary>
    public override TaskContainerSettings GetSettings()
    {
        var res  = new TaskConditionsSettings();
        res.Operator             = (Operators)operatorLookUp.EditValue;
        var nameParam = SchemeChannelsListEdit.EditValue as TaskParameterItem;
        if (nameParam != null)
        {
            res.ParamName = nameParam.Name;
        }
        // Stored inverted: a checked box means selection by type, which also enables the type
        // lookup.
        res.GFByName     = !gfOrCheckEdit.Checked;
        // The geo-fence editor may hold either a raw Guid or an ElementTreeListNode; anything
        // else, including null, is saved as Guid.Empty.
        res.GFGuid       = (gfNameRO.EditValue is Guid) ? (Guid)gfNameRO.EditValue : ((gfNameRO.EditValue is ElementTreeListNode) ? ((ElementTreeListNode)gfNameRO.EditValue).GUID : Guid.Empty);
        if (gfTypeLookUpEdit.EditValue != null)
            res.GFType = Convert.ToInt32(gfTypeLookUpEdit.EditValue);
        res.GFArrival    = gfInsertCheckEdit.Checked || gfWorkTypeOnCheckEdit.Checked;
        res.GFIsSwitch   = gfInsertCheckEdit.Checked || gfRemoveCheckEdit.Checked;
        // The spin editors are integer-only with a maximum of 86400 seconds; their decimal value
        // is cast to int.
        res.GFDuration   = (int)((decimal)gfDurationSpinEdit.EditValue);
        // Group 2 example: "Сравнивать с параметром" gives SensorIsOn true and SensorIsSwitch
        // false; "Использовать смену значения параметра" sets both true.
        res.SensorIsOn   = piStateSignalElementOnCheckEdit.Checked || piStateElementOffCheckBoxEdit.Checked;
        res.SensorIsSwitch = piStateElementOffCheckBoxEdit.Checked || gfEventSwitchCheckEdit.Checked;
        res.SensorDuration = (int)((decimal)gfEventOffSpinEdit.EditValue);
        if (piNumericOperatorLookUpEdit.EditValue != null)
            res.NumericOperator = (Operator)piNumericOperatorLookUpEdit.EditValue;
        // The numeric comparison value is stored as a double converted from the spin editor's
        // decimal.
        res.NumericValue    = (double)(decimal)piNumericSpinEdit.EditValue;
        return res;
    }

    /// <summary>
    /// Input of any other settings type is ignored. The order matters: the parameter is restored
    /// first so the right panel becomes visible, then the checkbox is restored before the values
    /// that depend on it.
    /// </summary>
    public override void RestoreSettings(TaskContainerSettings settings)
    {
        TaskConditionsSettings tmp = settings as TaskConditionsSettings;
        if (tmp == null)
        {
            return;
        }
        // Matches by Name; if no parameter matches, the picker and the panel visibility keep their
        // current state.
        TaskParameterItem foundParam = parametersList.FirstOrDefault(e => e.Name == tmp.ParamName);
        if (foundParam != null)
        {
            SchemeChannelsListEdit.EditValue = foundParam;
            // Called directly so the panel switch and height update run as part of the restore.
            parameterNameEditValueChanged(SchemeChannelsListEdit, EventArgs.Empty);
        }
        operatorLookUp.EditValue = settings.Operator;
        gfOrCheckEdit.Checked               = !tmp.GFByName;
        // Re-applies the enabled state of the type lookup to match the restored checkbox.
        gfOrCheckEdit_CheckedChanged(gfOrCheckEdit, EventArgs.Empty);
        gfNameRO.EditValue                     = tmp.GFGuid;
        gfTypeLookUpEdit.EditValue             = (decimal)tmp.GFType;
        // Inverse of the GetSettings mapping: each of the four combinations of GFArrival and
        // GFIsSwitch checks exactly one radio button of group 1.
        gfInsertCheckEdit.Checked              = tmp.GFArrival && tmp.GFIsSwitch;
        gfRemoveCheckEdit.Checked              = (! tmp.GFArrival) && tmp.GFIsSwitch;
        gfWorkTypeOnCheckEdit.Checked          = tmp.GFArrival && !tmp.GFIsSwitch;
        gfWorkTypeOffCheckEdit.Checked         = (!tmp.GFArrival) && !tmp.GFIsSwitch;
        gfDurationSpinEdit.EditValue           = tmp.GFDuration;
        // Same four-way mapping for group 2, using SensorIsOn and SensorIsSwitch.
        piStateElementOffCheckBoxEdit.Checked  = tmp.SensorIsOn && tmp.SensorIsSwitch;
        gfEventSwitchCheckEdit.Checked         = (! tmp.SensorIsOn) && tmp.SensorIsSwitch;
        piStateSignalElementOnCheckEdit.Checked   = tmp.SensorIsOn && !tmp.SensorIsSwitch;
        gfEventOnCheckEdit.Checked             = (! tmp.SensorIsOn) && !tmp.SensorIsSwitch;
        gfEventOffSpinEdit.EditValue      = tmp.SensorDuration;
        piNumericOperatorLookUpEdit.EditValue = tmp.NumericOperator;
        piNumericSpinEdit.EditValue = tmp.NumericValue;
    }

    /// <summary>
    /// With no picked item it returns without touching the panels. An empty name hides all three
    /// panels, and a parameter type other than the three handled ones leaves visibility as it was.
    /// The height is recalculated whenever an item is picked.
    /// </summary>
    private void parameterNameEditValueChanged(object sender, EventArgs e)
    {
        TaskParameterItem parameterItem = SchemeChannelsListEdit.EditValue as TaskParameterItem;
        if (parameterItem == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(parameterItem.Name))
        {
            switch (parameterItem.ParameterType)
            {
                case TaskParameterType.ptBoolean:
                    panelGeoFence.Visible = true;
                    panelTimer.Visible    = false;
                    panelNumeric.Visible  = false;
                    break;
                case TaskParameterType.ptNumeric_Integer:
                    panelGeoFence.Visible = false;
                    panelTimer.Visible    = true;
                    panelNumeric.Visible  = false;
                    break;
                case TaskParameterType.ptNumeric_Float:
                    panelGeoFence.Visible = false;
                    panelTimer.Visible    = false;
                    panelNumeric.Visible  = true;
                    break;
            }
        }
        else
        {
            panelGeoFence.Visible = false;
            panelTimer.Visible    = false;
            panelNumeric.Visible  = false;
        }
        RecalculateHeight();
    }

    /// <summary>
    /// Counts at most one option panel, checking geo-fence first, then timer, then numeric.
    /// Example: timer visible and lookUpPanel hidden gives 38 + 65 = 103.
    /// </summary>
    private void RecalculateHeight()
    {
        int height = piValue.Height;
        if (panelGeoFence.Visible)
        {
            height += panelGeoFence.Height;
        }
        else
        {
            if (panelTimer.Visible)
            {
                height += panelTimer.Height;
            }
            else if (panelNumeric.Visible)
            {
                height += panelNumeric.Height;
            }
        }
        if(lookUpPanel.Visible)
            height += lookUpPanel.Height;
        base.Height = height;
        // The parent must lay out again, because this control's height changes when the shown
        // panel changes.
        if (ParentUC != null)
            ParentUC.RefreshLayout();
    }

    /// <summary>
    /// Copies the geo-fence editor settings from a registry repository into gfNameRO. It returns
    /// early if the repository gives no tree lookup item.
    /// </summary>
    private void InitGeoFenceNameEditor()
    {
        var repository = new RegistryValuePersistentRepository(baseShellProvider, UserLookAndFeel.Default, new PropType[] { PropType.GeoFence }, true, null, false, false, true);
        var geoFenceItem = repository.GetRepositoryItem(PropType.GeoFence, null) as RepositoryItemTreeListLookUpEdit;
        if (geoFenceItem == null)
        {
            return;
        }
        gfNameRO.Properties.Assign(geoFenceItem);
        TreeList treeList = gfNameRO.Properties.TreeList;
        // A value already present is kept; only an empty editor gets a default.
        if (treeList == null || gfNameRO.EditValue != null)
        {
            return;
        }
        // The default is the GUID of the first visible node, if that node's record is an
        // ElementTreeListNode.
        TreeListNode firstNode = treeList.GetNodeByVisibleIndex(0);
        var element = treeList.GetDataRecordByNode(firstNode) as ElementTreeListNode;
        if (element != null)
        {
            gfNameRO.EditValue = element.GUID;
        }
    }

    private void gfOrCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
        // The type lookup is usable only while the checkbox is checked, which GetSettings saves as
        // GFByName = false.
        gfTypeLookUpEdit.Enabled = gfOrCheckEdit.Checked;
    }

    public override void SetColor(Color _color)
    {
    }

    public void SetPanelColor(PanelControl panelInfo, Color _color)
    {
    }
}
