/*
 * A DevExpress user control that shows a monitoring journal as a banded, read-only grid, with a
 * side grid that lists the custom parameters of the focused row. Rows are JournalItem rule hits
 * and JournalEventItem start/stop markers, kept together in one List<JournalBaseItem> behind
 * bindingSource. They arrive either live, through the AddItem overloads, or from a SQLite file
 * through ReloadJournal. Every visible column is unbound and filled in CustomUnboundColumnData,
 * while CustomDrawCell paints severity backgrounds, icons and rule signs. SetDatabaseName must run
 * before ReloadJournal, because the reload returns early while databasePath is empty;
 * RaiseConfigurationChanged rebuilds the severity brushes and the per-rule custom columns.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using GarraTix;

namespace AutoGRAPHMonitor.UI
{
  public partial class UC_EventGrid : System.Windows.Forms.UserControl
  {
    /// <summary> 
    /// Требуется переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      // Only designer-created components in the container are released here; brushes created by
      // this class are not part of it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Обязательный метод для поддержки конструктора - не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
            this.GVEvents = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.cgEvent = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.cDtLocal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cDevice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cGrp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cSN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cgRule = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.cgEventDetails = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.cDT = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cParmCaption = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cValueText = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cAddress = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cMessage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.GVEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GVEvents
            // 
            this.GVEvents.DataSource = this.bindingSource;
            this.GVEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GVEvents.Location = new System.Drawing.Point(0, 0);
            this.GVEvents.MainView = this.advBandedGridView1;
            this.GVEvents.Name = "GVEvents";
            this.GVEvents.Size = new System.Drawing.Size(1397, 898);
            this.GVEvents.TabIndex = 2;
            this.GVEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advBandedGridView1});
            this.GVEvents.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GVEvents_MouseClick);
            this.GVEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GVEvents_MouseDoubleClick);
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.cgEvent,
            this.cgRule,
            this.cgEventDetails});
            this.advBandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.cDtLocal,
            this.cDT,
            this.cDevice,
            this.cParmCaption,
            this.cValueText,
            this.cAddress,
            this.cGrp,
            this.cSN,
            this.cMessage});
            this.advBandedGridView1.GridControl = this.GVEvents;
            this.advBandedGridView1.Name = "advBandedGridView1";
            this.advBandedGridView1.OptionsBehavior.Editable = false;
            this.advBandedGridView1.OptionsBehavior.ReadOnly = true;
            this.advBandedGridView1.OptionsSelection.MultiSelect = true;
            this.advBandedGridView1.OptionsView.ColumnAutoWidth = true;
            this.advBandedGridView1.OptionsView.ShowAutoFilterRow = true;
            this.advBandedGridView1.OptionsView.ShowGroupPanel = false;
            this.advBandedGridView1.OptionsView.ShowIndicator = false;
            this.advBandedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.advBandedGridView1_FocusedRowChanged);
            this.advBandedGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.advBandedGridView1_CustomUnboundColumnData);
            this.advBandedGridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.advBandedGridView1_CustomDrawCell);
            // 
            // cgEvent
            // 
            this.cgEvent.Caption = "Event";
            this.cgEvent.Columns.Add(this.cDtLocal);
            this.cgEvent.Columns.Add(this.cDevice);
            this.cgEvent.Columns.Add(this.cGrp);
            this.cgEvent.Columns.Add(this.cSN);
            this.cgEvent.Name = "cgEvent";
            this.cgEvent.VisibleIndex = 0;
            this.cgEvent.Width = 325;
            // 
            // cDtLocal
            // 
            this.cDtLocal.AppearanceCell.Options.UseTextOptions = true;
            this.cDtLocal.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cDtLocal.AppearanceHeader.Options.UseTextOptions = true;
            this.cDtLocal.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cDtLocal.Caption = "Event date";
            this.cDtLocal.DisplayFormat.FormatString = "G";
            this.cDtLocal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.cDtLocal.FieldName = "DTLocal";
            this.cDtLocal.Name = "cDtLocal";
            this.cDtLocal.OptionsColumn.AllowEdit = false;
            this.cDtLocal.OptionsColumn.FixedWidth = true;
            this.cDtLocal.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.cDtLocal.Visible = true;
            this.cDtLocal.Width = 71;
            // 
            // cDevice
            // 
            this.cDevice.Caption = "Device";
            this.cDevice.FieldName = "DeviceName";
            this.cDevice.Name = "cDevice";
            this.cDevice.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.cDevice.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cDevice.Visible = true;
            this.cDevice.Width = 117;
            // 
            // cGrp
            // 
            this.cGrp.AppearanceHeader.Options.UseTextOptions = true;
            this.cGrp.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cGrp.Caption = "Group";
            this.cGrp.FieldName = "DeviceGroup";
            this.cGrp.Name = "cGrp";
            this.cGrp.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.cGrp.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cGrp.Visible = true;
            this.cGrp.Width = 67;
            // 
            // cSN
            // 
            this.cSN.Caption = "S/N";
            this.cSN.FieldName = "SerialNo";
            this.cSN.Name = "cSN";
            this.cSN.OptionsColumn.FixedWidth = true;
            this.cSN.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.cSN.Visible = true;
            this.cSN.Width = 70;
            // 
            // cgRule
            // 
            this.cgRule.AppearanceHeader.Options.UseTextOptions = true;
            this.cgRule.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cgRule.Caption = "Rule";
            this.cgRule.Name = "cgRule";
            this.cgRule.VisibleIndex = 1;
            this.cgRule.Width = 93;
            // 
            // cDT
            // 
            this.cDT.AppearanceCell.Options.UseTextOptions = true;
            this.cDT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cDT.AppearanceHeader.Options.UseTextOptions = true;
            this.cDT.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cDT.Caption = "Event date";
            this.cDT.DisplayFormat.FormatString = "G";
            this.cDT.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.cDT.FieldName = "DT";
            this.cDT.Name = "cDT";
            this.cDT.OptionsColumn.FixedWidth = true;
            this.cDT.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.cDT.Visible = true;
            this.cDT.Width = 71;
            // 
            // cParmCaption
            // 
            this.cParmCaption.AppearanceHeader.Options.UseTextOptions = true;
            this.cParmCaption.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cParmCaption.Caption = "Parameter";
            this.cParmCaption.FieldName = "ParmCaption";
            this.cParmCaption.Name = "cParmCaption";
            this.cParmCaption.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.cParmCaption.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cParmCaption.Visible = true;
            this.cParmCaption.Width = 121;
            // 
            // cValueText
            // 
            this.cValueText.Caption = "Value";
            this.cValueText.FieldName = "ValueText";
            this.cValueText.Name = "cValueText";
            this.cValueText.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.cValueText.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cValueText.Visible = true;
            this.cValueText.Width = 161;
            // 
            // cAddress
            // 
            this.cAddress.AppearanceHeader.Options.UseTextOptions = true;
            this.cAddress.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cAddress.Caption = "Address";
            this.cAddress.FieldName = "Address";
            this.cAddress.Name = "cAddress";
            this.cAddress.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.cAddress.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cAddress.Visible = true;
            this.cAddress.Width = 136;
            // 
            // cMessage
            // 
            this.cMessage.Caption = "Message";
            this.cMessage.FieldName = "Message";
            this.cMessage.Name = "cMessage";
            this.cMessage.OptionsColumn.AllowEdit = false;
            this.cMessage.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.cMessage.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cMessage.Visible = true;
            this.cMessage.Width = 292;
            // 
            // cgEventDetails
            // 
            this.cgEventDetails.Caption = "Event log";
            this.cgEventDetails.Columns.Add(this.cDT);
            this.cgEventDetails.Columns.Add(this.cParmCaption);
            this.cgEventDetails.Columns.Add(this.cValueText);
            this.cgEventDetails.Columns.Add(this.cAddress);
            this.cgEventDetails.Columns.Add(this.cMessage);
            this.cgEventDetails.Name = "cgEventDetails";
            this.cgEventDetails.VisibleIndex = 2;
            this.cgEventDetails.Width = 781;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(0, 0);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKey,
            this.colValue});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // colKey
            // 
            this.colKey.Caption = "Dim";
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            this.colKey.OptionsColumn.FixedWidth = true;
            this.colKey.OptionsColumn.ReadOnly = true;
            this.colKey.Visible = true;
            this.colKey.VisibleIndex = 0;
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.FixedWidth = true;
            this.colValue.OptionsColumn.ReadOnly = true;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 1;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Collapsed = true;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.GVEvents);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.gridControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1407, 898);
            this.splitContainerControl1.SplitterPosition = 217;
            this.splitContainerControl1.TabIndex = 4;
            // 
            // UC_EventGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "UC_EventGrid";
            this.Size = new System.Drawing.Size(1407, 898);
            ((System.ComponentModel.ISupportInitialize)(this.GVEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Default row tints indexed by JournalItem.Severity (0, 1, 2), each with alpha 64 so grid text
    /// stays readable. The field is static, so every instance shares it, and
    /// RaiseConfigurationChanged on any instance replaces it for all of them.
    /// </summary>
    private static System.Drawing.SolidBrush[] severityBrushes = new System.Drawing.SolidBrush[] {
            new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, 102, 144, 201)),
            new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, 255, 219, 77)),
            new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, 255, 0, 0))
    };

    private const string CustomPropPrefix = "CUSTOM_PROP_";

    [Translatable]
    public string str_ErrorDatabase = StringDecoder.Lookup(30094);
    [Translatable]
    public string str_EventLatency = StringDecoder.Lookup(30184);
    /// <summary>
    /// Texts shown in the device column of start/stop marker rows, whether those rows come from
    /// AddItem(EventType) or from ReadEventItem.
    /// </summary>
    public string str_MonitoringStarted = StringDecoder.Lookup(30165);
    public string str_MonitoringStopped = StringDecoder.Lookup(30157);

    /// <summary>
    /// Host shell used for module lookup, the user data folder, logging, serial numbers and
    /// formatters; it must be assigned before SetDatabaseName, ReloadJournal or a double click.
    /// </summary>
    internal IZennoDor Shell;

    /// <summary>
    /// Full SQLite file path built by SetDatabaseName; while it is null or empty, ReloadJournal
    /// does nothing.
    /// </summary>
    private string databasePath;
    /// <summary>
    /// Chooses parent FullName over Name for the group column; it only affects items read after
    /// RaiseConfigurationChanged has set it.
    /// </summary>
    private bool showFullGroup;
    private string databaseName = "";

    private DevExpress.XtraGrid.GridControl GVEvents;
    private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView1;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cDtLocal;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cDevice;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cGrp;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cSN;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cDT;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cParmCaption;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cValueText;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cAddress;
    private DevExpress.Utils.ToolTipController toolTipController;
    private System.Windows.Forms.BindingSource bindingSource;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn cMessage;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand cgEvent;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand cgRule;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand cgEventDetails;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraGrid.Columns.GridColumn colKey;
    private DevExpress.XtraGrid.Columns.GridColumn colValue;
    /// <summary>
    /// Brush for custom-drawn cell text, recreated each time the skin changes so that its color
    /// follows the active look and feel.
    /// </summary>
    private System.Drawing.SolidBrush textBrush = null;

    public UC_EventGrid()
    {
      InitializeComponent();
      // Built once here because StyleChanged fires only on later skin switches.
      UpdateTextBrush(GVEvents.LookAndFeel);
      GVEvents.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
    }

    private void LookAndFeel_StyleChanged(object sender, EventArgs e)
    {
      UpdateTextBrush((DevExpress.LookAndFeel.UserLookAndFeel)sender);
    }

    /// <summary>
    /// Keeps the skin's grid row fore color only when it is pure white, as on a dark skin; any
    /// other value is replaced by the common WindowText color. The old brush is disposed before the
    /// new one is stored.
    /// </summary>
    private void UpdateTextBrush(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
    {
      System.Drawing.Color color = DevExpress.Skins.GridSkins.GetSkin(lookAndFeel)[DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;
      if (color != System.Drawing.Color.White)
      {
        color = DevExpress.Skins.CommonSkins.GetSkin(lookAndFeel).Colors[DevExpress.Skins.CommonColors.WindowText];
      }
      if (textBrush != null)
      {
        textBrush.Dispose();
      }
      textBrush = new System.Drawing.SolidBrush(color);
    }

    private void advBandedGridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      // The view can hold both row types, so only JournalItem rows get custom painting; marker
      // rows fall back to default drawing.
      JournalItem item = advBandedGridView1.GetRow(e.RowHandle) as JournalItem;
      if (item != null)
      {
        DrawJournalItemCell(item, e);
      }
    }

    /// <summary>
    /// One font, taken from cValueText, serves all three custom-drawn columns. A severity outside
    /// the brush array paints the custom cells with brush 0 but leaves the appearance of the other
    /// cells unchanged; an in-range severity tints the whole row through e.Appearance.
    /// </summary>
    private void DrawJournalItemCell(JournalItem item, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      System.Drawing.Font font = cValueText.AppearanceCell.Font;
      System.Drawing.SolidBrush backBrush;
      if (item.Severity < 0 || item.Severity >= severityBrushes.Length)
      {
        backBrush = severityBrushes[0];
      }
      else
      {
        backBrush = severityBrushes[item.Severity];
        e.Appearance.BackColor = backBrush.Color;
        e.Appearance.ForeColor = textBrush.Color;
      }

      // Any exception thrown while painting is swallowed. When it occurs before e.Handled is set,
      // the grid draws the cell itself.
      try
      {
        if (e.Column == cValueText)
        {
          ShellExtensions.FillInsetRectangle(e.Graphics, e.Bounds, backBrush);
          // For a Changed rule whose Value is a Guid, the cell shows the previous image and text
          // instead of the current ones.
          if (item.RuleType == RuleType.Changed && item.Value is Guid)
          {
            ShellExtensions.DrawIconAndText(e.Graphics, e.Bounds, font, textBrush, item.ValuePrevImage, item.ValuePrevText);
          }
          else
          {
            ShellExtensions.DrawIconAndText(e.Graphics, e.Bounds, font, textBrush, item.ValueImage, item.ValueText);
          }
          // Setting Handled stops the grid from painting its default text over the custom drawing.
          e.Handled = true;
        }
        else if (e.Column == cDevice)
        {
          ShellExtensions.FillInsetRectangle(e.Graphics, e.Bounds, backBrush);
          ShellExtensions.DrawIconAndText(e.Graphics, e.Bounds, font, textBrush, item.DeviceImageSmall, item.DeviceName);
          e.Handled = true;
        }
        else if (e.Column == cParmCaption)
        {
          ShellExtensions.FillInsetRectangle(e.Graphics, e.Bounds, backBrush);
          // The caption is centered vertically and its width is cut by 16 pixels to leave room for
          // the rule sign. For example, a cell 20 high with text 14 high draws at Top + 3.
          System.Drawing.SizeF size = e.Graphics.MeasureString(item.ParamCaption, font);
          e.Graphics.DrawString(item.ParamCaption, font, textBrush,
            new System.Drawing.RectangleF(e.Bounds.Left, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2f, e.Bounds.Width - 16, e.Bounds.Height));

          // Rule types outside the five cases leave the sign empty, so nothing visible is drawn on
          // the right.
          string ruleSign = "";
          switch (item.RuleType)
          {
            case RuleType.Equal:
              ruleSign = StringDecoder.Lookup(29759);
              break;
            case RuleType.NotEqual:
              ruleSign = StringDecoder.Lookup(30149);
              break;
            case RuleType.Changed:
              ruleSign = StringDecoder.Lookup(29755);
              break;
            case RuleType.Greater:
              ruleSign = StringDecoder.Lookup(29757);
              break;
            case RuleType.Less:
              ruleSign = StringDecoder.Lookup(29747);
              break;
          }

          size = e.Graphics.MeasureString(ruleSign, font);
          // The sign is right-aligned 3 pixels in from the cell's right edge and drawn over the
          // caption's reserved strip.
          float left = e.Bounds.Right - size.Width - 3f;
          e.Graphics.DrawString(ruleSign, font, textBrush,
            new System.Drawing.RectangleF(left, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2f, e.Bounds.Right - left, size.Height));
          e.Handled = true;
        }
      }
      catch
      {
      }
    }

    private void GVEvents_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // The hint and device navigation use the focused row, which the preceding click has already
      // moved to the row under the cursor.
      JournalItem item = advBandedGridView1.GetFocusedRow() as JournalItem;
      JournalItemCustomData customData = item == null ? null : item.CustomData;
      if (customData == null)
      {
        toolTipController.HideHint();
        return;
      }

      var hitInfo = advBandedGridView1.CalcHitInfo(e.Location);
      if (hitInfo == null)
        return;

      // A double click on the device or group cell asks every loaded module implementing
      // IDeviceSelector to select that device or its parent group, with each call routed through
      // that module's provider.
      if (hitInfo.Column == cDevice || hitInfo.Column == cGrp)
      {
        Guid targetGuid = hitInfo.Column == cDevice ? item.DeviceID : item.DeviceGroupID;
        Guid[] selectors = Shell.GetModulesGuidArray(module => module is IDeviceSelector);
        foreach (ModuleInfo info in selectors.Select(guid => Shell.GetModuleInfo(guid)))
        {
          Shell.ExecuteByAnotherProvider(shell =>
          {
            ((GarraTix.UI.IDeviceSelector)shell.module).SetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)shell, targetGuid, SourceType.None);
            return null;
          }, info.GUID);
        }
        return;
      }

      // The address cell opens no hint.
      if (hitInfo.Column == cAddress)
        return;

      // Each custom parameter becomes one line: the caption from allParms when the key is known,
      // otherwise the raw key wrapped in looked-up text, followed by a separator and the value. A
      // missing Parms dictionary yields an empty list.
      List<string> lines = item.CustomData.Parms == null ? new List<string>() : item.CustomData.Parms
        .Select(parm => new
        {
          Name = parm.Key,
          Value = parm.Value,
          Info = item.allParms.ContainsKey(parm.Key) ? item.allParms[parm.Key] : null
        })
        .Select(parm => (((DevPrmsGroupInfo)parm.Info)?.caption ?? StringDecoder.Lookup(29054) + parm.Name + StringDecoder.Lookup(29052))
                        + StringDecoder.Lookup(29042) + parm.Value)
        .ToList();
      // The latency line is always appended, so the Aggregate below never runs on an empty
      // sequence. For example, a DT 12.7 s after EventDTUTC shows 12.
      lines.Add(string.Format(str_EventLatency, (int)item.DT.Subtract(item.EventDTUTC).TotalSeconds));

      // The hint is placed at the screen position of the click and stays there until the next
      // single click hides it.
      toolTipController.ShowHint(lines.Aggregate((first, second) => first + Environment.NewLine + second),
        DevExpress.Utils.ToolTipLocation.Fixed, GVEvents.PointToScreen(e.Location));
    }

    private void GVEvents_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      toolTipController.HideHint();
    }

    /// <summary>
    /// Replaces the per-rule custom columns in the Rule band. Old columns are found by a name
    /// prefix, and new ones carry Tag = prop, which GetJournalItemData uses to tell them apart from
    /// the fixed columns. BeginUpdate/EndUpdate in finally keep the view from redrawing halfway
    /// through the swap.
    /// </summary>
    private void SetCustomColumns(string[] props)
    {
      advBandedGridView1.BeginUpdate();
      try
      {
        DevExpress.XtraGrid.Columns.GridColumn[] oldColumns = advBandedGridView1.Columns
          .Cast<DevExpress.XtraGrid.Columns.GridColumn>()
          .Where(column => column.Name.StartsWith(StringDecoder.Lookup(29046)))
          .ToArray();
        foreach (DevExpress.XtraGrid.Columns.GridColumn column in oldColumns)
        {
          advBandedGridView1.Columns.Remove(column);
        }

        foreach (string prop in props)
        {
          DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
          {
            Caption = prop,
            UnboundType = DevExpress.Data.UnboundColumnType.String,
            Visible = true,
            OwnerBand = cgRule,
            Name = StringDecoder.Lookup(29744) + prop,
            OptionsColumn = { AllowEdit = false, ReadOnly = true },
            OptionsFilter = { AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains },
            FieldName = prop,
            Tag = prop
          };
          advBandedGridView1.Columns.Add(column);
        }

        // An empty props array hides the Rule band entirely.
        cgRule.Visible = props.Any();
      }
      finally
      {
        advBandedGridView1.EndUpdate();
      }
    }

    private void advBandedGridView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
    {
      // These columns are display-only, so set-data requests are ignored.
      if (!e.IsGetData)
        return;

      JournalItem item = e.Row as JournalItem;
      if (item != null)
      {
        GetJournalItemData(item, e);
        return;
      }

      JournalEventItem eventItem = e.Row as JournalEventItem;
      if (eventItem != null)
      {
        GetEventItemData(eventItem, e);
      }
    }

    /// <summary>
    /// Tagged custom columns read CustomData.Props by FieldName and stay empty when the key or
    /// CustomData is missing. Fixed columns map to item properties, and the value column falls back
    /// to the previous value text when the current one is empty.
    /// </summary>
    private void GetJournalItemData(JournalItem item, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
    {
      if (e.Column.Tag != null)
      {
        object value;
        if (item.CustomData != null && item.CustomData.Props.TryGetValue(e.Column.FieldName, out value))
        {
          e.Value = value;
        }
        return;
      }

      if (e.Column == cDevice)
        e.Value = item.DeviceName;
      else if (e.Column == cGrp)
        e.Value = item.DeviceGroup;
      else if (e.Column == cDtLocal)
        e.Value = item.DTLocal;
      else if (e.Column == cSN)
        e.Value = item.SerialNo;
      else if (e.Column == cDT)
        e.Value = item.EventDT;
      else if (e.Column == cParmCaption)
        e.Value = item.ParamCaption;
      else if (e.Column == cValueText)
        e.Value = string.IsNullOrEmpty(item.ValueText) ? item.ValuePrevText : item.ValueText;
      else if (e.Column == cAddress)
        e.Value = item.Address;
      else if (e.Column == cMessage)
        e.Value = item.Message;
    }

    /// <summary>
    /// Marker rows fill only the device and local-date columns; all other cells stay blank.
    /// </summary>
    private void GetEventItemData(JournalEventItem item, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
    {
      if (e.Column == cDevice)
        e.Value = item.DeviceName;
      else if (e.Column == cDtLocal)
        e.Value = item.DTLocal;
    }

    /// <summary>
    /// Appends a live rule hit, creating the backing list on first use. When the rule has a
    /// non-zero ignore period and the newest item for the same device and rule is younger than that
    /// period, only its Counter grows. For example, with a 5-minute period and a previous hit at
    /// 10:00, a hit at 10:03 bumps the counter, while one at 10:06 adds a new row.
    /// </summary>
    public void AddItem(JournalItem item, RuleContainer rule)
    {
      List<JournalBaseItem> items = bindingSource.DataSource as List<JournalBaseItem>;
      if (items == null)
      {
        items = new List<JournalBaseItem>();
        bindingSource.DataSource = items;
      }

      // Only the time-of-day part of IgnorePeriod is used as the duration, so days in that value
      // have no effect.
      TimeSpan ignorePeriod = rule.Rule.Action.IgnorePeriod.TimeOfDay;
      if (ignorePeriod != TimeSpan.Zero)
      {
        JournalItem last = items.OfType<JournalItem>()
          .LastOrDefault(existing => existing.DeviceID == item.DeviceID && existing.RuleID == rule.Rule.ID);
        if (last != null && item.DT.Subtract(last.DT) < ignorePeriod)
        {
          last.Counter++;
          return;
        }
      }

      items.Add(item);
      // Without a refresh, the grid would not show rows added to the plain List.
      GVEvents.RefreshDataSource();
    }

    public void AddItem(EventType eventType)
    {
      List<JournalBaseItem> items = bindingSource.DataSource as List<JournalBaseItem>;
      if (items == null)
      {
        bindingSource.DataSource = items = new List<JournalBaseItem>();
      }

      // The marker is stamped with the current UTC time.
      JournalEventItem eventItem = new JournalEventItem { DT = DateTime.UtcNow };
      eventItem.DeviceName = eventType == EventType.Start ? str_MonitoringStarted : str_MonitoringStopped;
      items.Add(eventItem);
      GVEvents.RefreshDataSource();
    }

    /// <summary>
    /// A null props array keeps the current custom columns. The brush array is rebuilt with one
    /// brush per configured behavior, each with alpha BGOpacity, so Severity must index into
    /// Behaviors from then on.
    /// </summary>
    public void RaiseConfigurationChanged(string[] props, ModIndSettings settings)
    {
      if (props != null)
      {
        if (bindingSource.DataSource == null)
        {
          bindingSource.DataSource = new List<JournalBaseItem>();
        }
        SetCustomColumns(props);
      }

      showFullGroup = settings.ShowFullGroup;
      severityBrushes = new System.Drawing.SolidBrush[settings.Behaviors.Length];
      for (int i = 0; i < severityBrushes.Length; i++)
      {
        severityBrushes[i] = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(settings.BGOpacity, System.Drawing.Color.FromArgb(settings.Behaviors[i].Background)));
      }
      // Invalidate repaints visible rows with the new brushes; rows are not reloaded.
      GVEvents.Invalidate();
    }

    /// <summary>
    /// Creates the storage folder under the user data folder when it is absent and builds the file
    /// path from the given name. It then shows and expands the side panel holding the parameter
    /// grid.
    /// </summary>
    internal void SetDatabaseName(string name)
    {
      databaseName = name;
      string folder = Path.Combine(Shell.UserDataFolder, StringDecoder.Lookup(29731));
      if (!Directory.Exists(folder))
      {
        Directory.CreateDirectory(folder);
      }
      databasePath = Path.Combine(folder, StringDecoder.Lookup(29714) + databaseName + StringDecoder.Lookup(29705));
      gridControl1.Visible = true;
      splitContainerControl1.Collapsed = false;
    }

    /// <summary>
    /// Reads journal and marker rows from the database between from and to, merges them ordered by
    /// DT, and restores the previously focused row handle. On any failure it logs a warning, shows
    /// an empty list and still rebuilds the custom columns, so the view stays consistent;
    /// EndDataUpdate always runs.
    /// </summary>
    internal void ReloadJournal(DateTime from, DateTime to, EventSeverity severity, MonitorController controller)
    {
      if (string.IsNullOrEmpty(databasePath))
        return;

      int focusedRow = advBandedGridView1.FocusedRowHandle;
      try
      {
        try
        {
          advBandedGridView1.BeginDataUpdate();
          using (IDbConnection connection = OpenConnection())
          {
            List<JournalBaseItem> items = LoadJournalItems(connection, from, to, severity, controller);
            List<JournalBaseItem> events = LoadEventItems(connection, from, to);
            connection.Close();
            // OrderBy is stable, so rows with equal DT keep journal items ahead of markers.
            bindingSource.DataSource = items.Concat(events).OrderBy(journalItem => journalItem.DT).ToList();
            SetCustomColumns(controller.GetCustomProps());
            // The handle is restored by position, so after a reload with different contents it may
            // point at another record.
            advBandedGridView1.FocusedRowHandle = focusedRow;
          }
        }
        catch (Exception ex)
        {
          Shell.Logger.LogWarn(str_ErrorDatabase + (ex.InnerException ?? ex).Message);
          bindingSource.DataSource = new List<JournalBaseItem>();
          SetCustomColumns(controller.GetCustomProps());
        }
      }
      finally
      {
        advBandedGridView1.EndDataUpdate();
      }
    }

    /// <summary>
    /// Builds a lookup of known devices by GUID and turns the selected severity flags into a list
    /// of levels placed into the query text. For example, Info | Error gives 0 and 2 joined by a
    /// separator.
    /// </summary>
    private List<JournalBaseItem> LoadJournalItems(IDbConnection connection, DateTime from, DateTime to, EventSeverity severity, MonitorController controller)
    {
      Dictionary<GroupOrElementInfo, ElementImage> images = ShellExtensions.GetElementImages(Shell, ElementType.Device, null);
      Dictionary<Guid, DeviceEntry> devices = images.ToDictionary(pair => pair.Key.GUID, pair => new DeviceEntry(pair.Key, pair.Value));

      List<int> severities = new List<int>();
      if (severity.HasFlag(EventSeverity.Info))
        severities.Add(0);
      if (severity.HasFlag(EventSeverity.Warning))
        severities.Add(1);
      if (severity.HasFlag(EventSeverity.Error))
        severities.Add(2);
      // When no flag is set, -1 keeps the list non-empty; Aggregate would throw on an empty
      // sequence, and -1 matches no stored severity.
      if (!severities.Any())
        severities.Add(-1);

      string severityList = severities
        .Select(value => value.ToString())
        .Aggregate((first, second) => first + StringDecoder.Lookup(29025) + second);
      SQLiteCommand command = new SQLiteCommand(StringDecoder.Lookup(29697) + string.Format(StringDecoder.Lookup(29781), severityList) + StringDecoder.Lookup(29883))
      {
        Connection = connection as SQLiteConnection
      };
      // The bounds are bound as parameters and converted to UTC first, so the query compares
      // against UTC-stored times.
      command.Parameters.AddRange(new SQLiteParameter[]
      {
        new SQLiteParameter(StringDecoder.Lookup(29878), from.ToUniversalTime()),
        new SQLiteParameter(StringDecoder.Lookup(29866), to.ToUniversalTime())
      });

      GetValueHelpers helpers = new GetValueHelpers(Shell, controller.GetAddress, Shell.GetFormatters(), null, null);
      List<JournalBaseItem> items = new List<JournalBaseItem>();

      using (SQLiteDataReader reader = command.ExecuteReader())
      {
        // The controller snapshot, keyed by serial number, is taken once for the whole read and
        // supplies each item's parameter definitions.
        Dictionary<int, ItemContainer> snapshot = controller.GetItemsSnapshot();
        while (reader.Read())
        {
          DeviceEntry device;
          // A device GUID missing from the lookup leaves device null, and ReadJournalItem then
          // uses a fallback name.
          devices.TryGetValue((Guid)reader[StringDecoder.Lookup(29870)], out device);
          items.Add(ReadJournalItem(reader, device, snapshot, helpers));
        }
        reader.Close();
      }
      return items;
    }

    /// <summary>
    /// Maps one row to a JournalItem, fills in device name, serial, group and images from the
    /// device entry, and resolves value icons through the parameter table of the container with
    /// that serial number.
    /// </summary>
    private JournalItem ReadJournalItem(DbDataReader reader, DeviceEntry device, Dictionary<int, ItemContainer> containers, GetValueHelpers helpers)
    {
      JournalItem item = new JournalItem { ID = (long)reader[StringDecoder.Lookup(29861)] };
      DateTime dt = (DateTime)reader[StringDecoder.Lookup(29850)];
      // Ticks are kept unchanged and only the kind is set to Local; no time-zone conversion
      // happens.
      item.DT = new DateTime(dt.Ticks, DateTimeKind.Local);
      item.DeviceID = (Guid)reader[StringDecoder.Lookup(29855)];
      item.ValueText = reader[StringDecoder.Lookup(29846)] as string ?? "";
      item.ValueUID = reader[StringDecoder.Lookup(29836)] != null && !(reader[StringDecoder.Lookup(29836)] is DBNull)
        ? (Guid?)reader[StringDecoder.Lookup(29836)]
        : null;
      item.ValuePrevText = reader[StringDecoder.Lookup(29947)] as string ?? "";
      item.ValuePrevUID = reader[StringDecoder.Lookup(29941)] != null && !(reader[StringDecoder.Lookup(29941)] is DBNull)
        ? (Guid?)reader[StringDecoder.Lookup(29941)]
        : null;
      item.Value = ShellExtensions.DeserializeFromBytes<object>(reader[StringDecoder.Lookup(29920)] as byte[], false);
      item.ValuePrev = ShellExtensions.DeserializeFromBytes<object>(reader[StringDecoder.Lookup(29914)] as byte[], false);
      item.ParamCaption = reader[StringDecoder.Lookup(29904)] as string ?? "";
      item.ParamName = reader[StringDecoder.Lookup(29891)] as string ?? "";
      item.RuleID = (Guid)reader[StringDecoder.Lookup(29497)];
      item.RuleType = (RuleType)(int)reader[StringDecoder.Lookup(29490)];
      item.Severity = (int)reader[StringDecoder.Lookup(29481)];
      dt = (DateTime)reader[StringDecoder.Lookup(29472)];
      item.EventDTUTC = new DateTime(dt.Ticks, DateTimeKind.Local);
      item.Counter = (int)reader[StringDecoder.Lookup(29464)];
      // A second integer column above zero switches the deserialization mode of the custom data
      // blob.
      item.CustomData = ShellExtensions.DeserializeFromBytes<JournalItemCustomData>(reader[StringDecoder.Lookup(29456)] as byte[], (int)reader[StringDecoder.Lookup(29453)] > 0);

      // A location is set only when both coordinate columns hold values; the stored decimals are
      // converted to double, with altitude fixed at 0.
      if (reader[StringDecoder.Lookup(29552)] != null && !(reader[StringDecoder.Lookup(29552)] is DBNull)
          && reader[StringDecoder.Lookup(29556)] != null && !(reader[StringDecoder.Lookup(29556)] is DBNull))
      {
        item.Location = new Coordinates((double)(decimal)reader[StringDecoder.Lookup(29552)], (double)(decimal)reader[StringDecoder.Lookup(29556)], 0d);
      }

      if (device != null)
      {
        item.DeviceName = device.Info.Name;
        item.SerialNo = Shell.GetSerialNumber(device.Info.GUID).GetValueOrDefault();
        item.DeviceGroupID = device.Info.Parent == null ? Guid.Empty : device.Info.Parent.GUID;
        item.DeviceImageBig = device.Image.ImageBig;
        item.DeviceImageSmall = device.Image.ImageSmall;
        item.DeviceGroup = device.Info.Parent != null
          ? (showFullGroup ? device.Info.Parent.FullName : device.Info.Parent.Name)
          : "";
      }
      else
      {
        // Unknown devices get a looked-up prefix plus the GUID as their name, serial 0 and no
        // group.
        item.DeviceName = StringDecoder.Lookup(29544) + item.DeviceID.ToString();
        item.SerialNo = 0;
        item.DeviceGroup = "";
      }

      ItemContainer container;
      // No container for the serial leaves an empty allParms, so the tooltip falls back to raw
      // keys.
      if (!containers.TryGetValue(item.SerialNo, out container))
      {
        item.allParms = new Dictionary<string, DevPrmInfo>();
        return item;
      }

      item.allParms = container.ParmsTabular;
      // When the container has no parameter table, allParms stays null and no images are resolved.
      if (container.ParmsTabular == null)
        return item;

      DevPrmInfo parmInfo;
      if (container.ParmsTabular.TryGetValue(item.ParamName, out parmInfo))
      {
        // An empty result keeps the image unset rather than overwriting it.
        GetValueResult result = Extenders.GetValue(parmInfo, item.Value, helpers, false);
        if (!result.IsEmpty)
          item.ValueImage = result.Image;
        result = Extenders.GetValue(parmInfo, item.ValuePrev, helpers, false);
        if (!result.IsEmpty)
          item.ValuePrevImage = result.Image;
      }
      else
      {
        item.ValueImage = item.ValuePrevImage = null;
      }
      return item;
    }

    /// <summary>
    /// A stored type of 0 marks a start; any other value marks a stop.
    /// </summary>
    private JournalEventItem ReadEventItem(DbDataReader reader)
    {
      JournalEventItem item = new JournalEventItem
      {
        ID = (long)reader[StringDecoder.Lookup(29613)],
        DT = new DateTime(((DateTime)reader[StringDecoder.Lookup(29602)]).Ticks, DateTimeKind.Local)
      };
      item.DeviceName = (int)reader[StringDecoder.Lookup(29607)] == 0 ? str_MonitoringStarted : str_MonitoringStopped;
      return item;
    }

    /// <summary>
    /// Returns an already opened connection, and the caller owns it and must dispose it, as
    /// ReloadJournal does with using.
    /// </summary>
    private IDbConnection OpenConnection()
    {
      SQLiteConnection connection = new SQLiteConnection
      {
        ConnectionString = new SQLiteConnectionStringBuilder { DataSource = databasePath }.ToString()
      };
      connection.Open();
      return connection;
    }

    /// <summary>
    /// Fills the side grid with the focused item's Parms followed by ParmTabular. Entries sharing a
    /// Display value are reduced to the first, so Parms win over ParmTabular, and the rest are
    /// sorted by Display. Rows without custom data clear and disable the grid.
    /// </summary>
    private void advBandedGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      JournalItem item = advBandedGridView1.GetFocusedRow() as JournalItem;
      JournalItemCustomData customData = item == null ? null : item.CustomData;
      if (customData == null)
      {
        gridControl1.DataSource = null;
        gridControl1.Enabled = false;
        return;
      }

      List<LookUpEditItem> parms = new List<LookUpEditItem>();
      if (item.CustomData.Parms != null)
      {
        parms.AddRange(item.CustomData.Parms.Select(parm => new LookUpEditItem(parm.Value, parm.Key)));
      }
      if (item.CustomData.ParmTabular != null)
      {
        parms.AddRange(item.CustomData.ParmTabular.Select(parm => new LookUpEditItem(parm.Value, parm.Key)));
      }

      gridControl1.DataSource = parms
        .GroupBy(parm => parm.Display)
        .Select(group => group.First())
        .OrderBy(parm => parm.Display)
        .ToArray();
      gridControl1.Enabled = true;
    }

    /// <summary>
    /// Pairs a device's tree info with its images so ReadJournalItem can look up both through one
    /// GUID key.
    /// </summary>
    private class DeviceEntry
    {
      internal readonly GroupOrElementInfo Info;
      internal readonly ElementImage Image;

      internal DeviceEntry(GroupOrElementInfo info, ElementImage image)
      {
        Info = info;
        Image = image;
      }
    }
  }
}
