using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using BINParser;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Band;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
partial class ForceResortData
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForceResortData));
        this.bOk = new SimpleButton();
        this.gridControl = new GridControl();
        this.gridView = new AdvBandedGridView();
        this.bandMain = new GridBand();
        this.colChecked = new BandedGridColumn();
        this.checkEdit = new RepositoryItemCheckEdit();
        this.colName = new BandedGridColumn();
        this.colType = new BandedGridColumn();
        this.bandModbus = new GridBand();
        this.colModbusData = new BandedGridColumn();
        this.colModbusFiles = new BandedGridColumn();
        this.colFolder = new BandedGridColumn();
        this.bandScada = new GridBand();
        this.colScadaData = new BandedGridColumn();
        this.colScadaFiles = new BandedGridColumn();
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.laMessage = new LabelControl();
        this.bCancel = new SimpleButton();
        this.bCheckAll = new SimpleButton();
        this.bUncheckAll = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
        this.SuspendLayout();
        // 
        // bOk
        // 
        this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bOk.Location = new System.Drawing.Point(484, 387);
        this.bOk.Name = "bCancel";
        this.bOk.Size = new System.Drawing.Size(60, 23);
        this.bOk.TabIndex = 0;
        this.bOk.Text = "OK";
        this.bOk.Click += new System.EventHandler(this.progress_Start);
        // 
        // gridControl1
        // 
        this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControl.Location = new System.Drawing.Point(0, 0);
        this.gridControl.MainView = this.gridView;
        this.gridControl.Name = "gridControl1";
        this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.checkEdit});
        this.gridControl.Size = new System.Drawing.Size(619, 378);
        this.gridControl.TabIndex = 1;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
        // 
        // advBandedGridView1
        // 
        this.gridView.Bands.AddRange(new GridBand[] {
            this.bandMain,
            this.bandModbus,
            this.bandScada});
        this.gridView.Columns.AddRange(new BandedGridColumn[] {
            this.colName,
            this.colType,
            this.colModbusData,
            this.colModbusFiles,
            this.colScadaFiles,
            this.colScadaData,
            this.colFolder,
            this.colChecked});
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = "advBandedGridView1";
        this.gridView.OptionsView.ColumnAutoWidth = true;
        this.gridView.OptionsView.ShowDetailButtons = false;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsView.ShowIndicator = false;
        this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.AOTGridView_CustomDrawCell);
        // 
        // gridBand1
        // 
        this.bandMain.Caption = "gridBand1";
        this.bandMain.Columns.Add(this.colChecked);
        this.bandMain.Columns.Add(this.colName);
        this.bandMain.Columns.Add(this.colType);
        this.bandMain.Name = "gridBand1";
        this.bandMain.VisibleIndex = 0;
        this.bandMain.Width = 228;
        // 
        // serial
        // 
        this.colChecked.Caption = "";
        this.colChecked.ColumnEdit = this.checkEdit;
        this.colChecked.FieldName = "Checked";
        this.colChecked.Name = "serial";
        this.colChecked.OptionsColumn.FixedWidth = true;
        this.colChecked.OptionsColumn.ShowCaption = false;
        this.colChecked.Visible = true;
        this.colChecked.Width = 26;
        // 
        // repositoryItemCheckEdit1
        // 
        this.checkEdit.AutoHeight = false;
        this.checkEdit.Caption = "Check";
        this.checkEdit.Name = "repositoryItemCheckEdit1";
        // 
        // name
        // 
        this.colName.Caption = "Name";
        this.colName.FieldName = "Name";
        this.colName.Name = "name";
        this.colName.OptionsColumn.AllowEdit = false;
        this.colName.OptionsColumn.ReadOnly = true;
        this.colName.Visible = true;
        this.colName.Width = 127;
        // 
        // type
        // 
        this.colType.AppearanceCell.Options.UseTextOptions = true;
        this.colType.AppearanceCell.TextOptions.Trimming = Trimming.None;
        this.colType.Caption = "Type";
        this.colType.FieldName = "Type";
        this.colType.Name = "type";
        this.colType.OptionsColumn.AllowEdit = false;
        this.colType.OptionsColumn.FixedWidth = true;
        this.colType.OptionsColumn.ReadOnly = true;
        this.colType.Visible = true;
        // 
        // gridBand2
        // 
        this.bandModbus.Caption = "Modbus";
        this.bandModbus.Columns.Add(this.colModbusData);
        this.bandModbus.Columns.Add(this.colModbusFiles);
        this.bandModbus.Columns.Add(this.colFolder);
        this.bandModbus.Name = "gridBand2";
        this.bandModbus.OptionsBand.FixedWidth = true;
        this.bandModbus.VisibleIndex = 1;
        this.bandModbus.Width = 245;
        // 
        // datFilesModbus
        // 
        this.colModbusData.Name = "datFilesModbus";
        this.colModbusData.Caption = "";
        this.colModbusData.DisplayFormat.FormatString = "n0";
        this.colModbusData.DisplayFormat.FormatType = FormatType.Numeric;
        this.colModbusData.FieldName = "UData";
        this.colModbusData.OptionsColumn.AllowEdit = false;
        this.colModbusData.OptionsColumn.FixedWidth = true;
        this.colModbusData.OptionsColumn.ReadOnly = true;
        this.colModbusData.AppearanceCell.Options.UseTextOptions = true;
        this.colModbusData.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        this.colModbusData.AppearanceCell.TextOptions.Trimming = Trimming.None;
        this.colModbusData.AppearanceHeader.Options.UseTextOptions = true;
        this.colModbusData.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colModbusData.Visible = true;
        this.colModbusData.Width = 80;
        // 
        // datFiles
        // 
        this.colModbusFiles.AppearanceCell.Options.UseTextOptions = true;
        this.colModbusFiles.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        this.colModbusFiles.AppearanceCell.TextOptions.Trimming = Trimming.None;
        this.colModbusFiles.Caption = "Data";
        this.colModbusFiles.FieldName = "UFiles";
        this.colModbusFiles.Name = "datFiles";
        this.colModbusFiles.OptionsColumn.AllowEdit = false;
        this.colModbusFiles.OptionsColumn.FixedWidth = true;
        this.colModbusFiles.OptionsColumn.ReadOnly = true;
        this.colModbusFiles.AppearanceHeader.Options.UseTextOptions = true;
        this.colModbusFiles.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colModbusFiles.Visible = true;
        this.colModbusFiles.Width = 45;
        // 
        // folder
        // 
        this.colFolder.Caption = "Folder";
        this.colFolder.FieldName = "Folder";
        this.colFolder.Name = "folder";
        this.colFolder.OptionsColumn.AllowEdit = false;
        this.colFolder.OptionsColumn.FixedWidth = true;
        this.colFolder.OptionsColumn.ReadOnly = true;
        this.colFolder.AppearanceCell.Options.UseTextOptions = true;
        this.colFolder.AppearanceCell.TextOptions.Trimming = Trimming.None;
        this.colFolder.Visible = true;
        this.colFolder.Width = 120;
        // 
        // gridBand3
        // 
        this.bandScada.Caption = "SCADA";
        this.bandScada.Columns.Add(this.colScadaData);
        this.bandScada.Columns.Add(this.colScadaFiles);
        this.bandScada.Name = "gridBand3";
        this.bandScada.OptionsBand.FixedWidth = true;
        this.bandScada.VisibleIndex = 2;
        this.bandScada.Width = 125;
        // 
        // datFilesScada
        // 
        this.colScadaData.Name = "datFilesScada";
        this.colScadaData.Caption = "";
        this.colScadaData.DisplayFormat.FormatString = "n0";
        this.colScadaData.DisplayFormat.FormatType = FormatType.Numeric;
        this.colScadaData.FieldName = "SData";
        this.colScadaData.OptionsColumn.AllowEdit = false;
        this.colScadaData.OptionsColumn.FixedWidth = true;
        this.colScadaData.OptionsColumn.ReadOnly = true;
        this.colScadaData.AppearanceCell.Options.UseTextOptions = true;
        this.colScadaData.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        this.colScadaData.AppearanceCell.TextOptions.Trimming = Trimming.None;
        this.colScadaData.AppearanceHeader.Options.UseTextOptions = true;
        this.colScadaData.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colScadaData.Visible = true;
        this.colScadaData.Width = 80;
        // 
        // datFiles1
        // 
        this.colScadaFiles.AppearanceCell.Options.UseTextOptions = true;
        this.colScadaFiles.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        this.colScadaFiles.AppearanceCell.TextOptions.Trimming = Trimming.None;
        this.colScadaFiles.Caption = "Data";
        this.colScadaFiles.FieldName = "SFiles";
        this.colScadaFiles.Name = "datFiles1";
        this.colScadaFiles.OptionsColumn.AllowEdit = false;
        this.colScadaFiles.OptionsColumn.FixedWidth = true;
        this.colScadaFiles.OptionsColumn.ReadOnly = true;
        this.colScadaFiles.AppearanceHeader.Options.UseTextOptions = true;
        this.colScadaFiles.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colScadaFiles.Visible = true;
        this.colScadaFiles.Width = 45;
        // 
        // progressBarControl1
        // 
        this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.progressBar.Location = new System.Drawing.Point(191, 387);
        this.progressBar.Name = "progressBarControl1";
        this.progressBar.Size = new System.Drawing.Size(133, 23);
        this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
        this.progressBar.TabIndex = 2;
        this.progressBar.Visible = false;
        // 
        // laMessage
        // 
        this.laMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.laMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.laMessage.Location = new System.Drawing.Point(331, 392);
        this.laMessage.Name = "laMessage";
        this.laMessage.Size = new System.Drawing.Size(147, 13);
        this.laMessage.TabIndex = 3;
        this.laMessage.Text = "Проверка согласованности данных...";
        this.laMessage.Visible = false;
        // 
        // bCancel
        // 
        this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bCancel.Location = new System.Drawing.Point(550, 387);
        this.bCancel.Name = "bCancel";
        this.bCancel.Size = new System.Drawing.Size(60, 23);
        this.bCancel.TabIndex = 4;
        this.bCancel.Text = "Закрыть";
        this.bCancel.Click += new System.EventHandler(this.bok_Click);
        // 
        // simpleButton1
        // 
        this.bCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bCheckAll.Location = new System.Drawing.Point(8, 387);
        this.bCheckAll.Name = "simpleButton1";
        this.bCheckAll.Size = new System.Drawing.Size(89, 23);
        this.bCheckAll.TabIndex = 5;
        this.bCheckAll.Text = "Отметить все";
        this.bCheckAll.Click += new System.EventHandler(this.CheckAll);
        // 
        // simpleButton2
        // 
        this.bUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bUncheckAll.Location = new System.Drawing.Point(96, 387);
        this.bUncheckAll.Name = "simpleButton2";
        this.bUncheckAll.Size = new System.Drawing.Size(89, 23);
        this.bUncheckAll.TabIndex = 6;
        this.bUncheckAll.Text = "Снять отметки";
        this.bUncheckAll.Click += new System.EventHandler(this.CheckAll);
        // 
        // Form1
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(619, 419);
        this.Controls.Add(this.bUncheckAll);
        this.Controls.Add(this.bCheckAll);
        this.Controls.Add(this.bCancel);
        this.Controls.Add(this.laMessage);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.gridControl);
        this.Controls.Add(this.bOk);
        this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
        this.MinimumSize = new System.Drawing.Size(606, 450);
        this.Name = "Form1";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Force sorting";
        this.Load += new System.EventHandler(this.init);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnlineDeviceProviderModLogSheet_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private SimpleButton bOk;
    private GridControl gridControl;
    private AdvBandedGridView gridView;
    private BandedGridColumn colName;
    private BandedGridColumn colType;
    private BandedGridColumn colModbusData;
    private BandedGridColumn colModbusFiles;
    private BandedGridColumn colFolder;
    private BandedGridColumn colScadaData;
    private BandedGridColumn colScadaFiles;
    private GridBand bandMain;
    private GridBand bandModbus;
    private GridBand bandScada;
    private BandedGridColumn colChecked;
    private RepositoryItemCheckEdit checkEdit;
    private System.Windows.Forms.ProgressBar progressBar;
    private LabelControl laMessage;
    private SimpleButton bCancel;
    private SimpleButton bCheckAll;
    private SimpleButton bUncheckAll;
}
}
