/*
 * Lists devices whose data-sort settings are enabled, lets the user tick which ones to sort, and
 * runs the checking and sorting work on background tasks. On load it queries Shell for device
 * nodes, wraps each qualifying one in an FRDElement and binds the resulting array to the grid,
 * then starts CheckData. Start clears resetEvent and hands the same array to SortData; Stop and
 * confirmed closing set resetEvent. The grid's data source array is the shared state that Start,
 * the selection buttons and both tasks work on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;


namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	public partial class ForceResortData : XtraForm
	{


        /// <summary>
        /// Created unsignaled; StartClick resets it before each sort, while StopClick and a
        /// confirmed close set it.
        /// </summary>
        readonly ManualResetEvent resetEvent = new ManualResetEvent(false);
        internal string DisplayTitle;
        /// <summary>
        /// Must be assigned before the form loads, because FormLoad calls it without a null check.
        /// </summary>
        internal GarraTix.IZennoDor Shell;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonStart;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnData;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnDevice;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnUData;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnUFiles;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnSortedFiles;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnSData;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnSFiles;
        private System.Windows.Forms.ProgressBar progressBar;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.SimpleButton buttonStop;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandData;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandFiles;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandSortFile;
        private DevExpress.XtraEditors.SimpleButton buttonSelectAll;
        private DevExpress.XtraEditors.SimpleButton buttonDeselectAll;


		#region STR
        /// <summary>
        /// Marked for translation so TranslateForm can replace these texts when the form loads.
        /// </summary>
        [Translatable]
        public string str_DataChecking = "Проверка таблицы данных";

        [Translatable]
        public string str_DataSorting = "Сортировка данных";

        [Translatable]
        public string str_SortCompleted = "Сортирока таблицы данных успешно завершена.";

        [Translatable]
        public string str_InProgress = "В данный момент идет сортировка данных." + Environment.NewLine + "Прервать сортировку?";

        [Translatable]
        public string str_Stopping = "Прерывание работы процесса сортировки...";

		#endregion
		public ForceResortData()
		{
            _InitializeComponent();
		}
        private void FormLoad(Object sender, EventArgs args)
        {
            // Skipped in the designer, where Shell is not assigned and the device query cannot
            // run.
            if (!base.DesignMode)
            {
                ForceResortData _ForceResortData = this;
                TranslateExtendersUi.TranslateForm(_ForceResortData);
                // A node is kept only if its type is DEVICE, it has a serial number and the first
                // returned DATA_SORT settings entry has sortData set; for example, a device with a
                // serial number but sortData false is left out.
                var forms = (Shell.GetElementNodes(ElementType.DEVICE, default(Guid), true)).Where(e => e.Type == GroupNodeType.DEVICE).Select(e => new
                {
                    Node = e,
                    SerialNumber = Shell.GetSerialNumber(e.GUID),
                    Settings = (DataSortSettings)Shell.GetMySettings(SettingsType.DATA_SORT, ElementType.DEVICE, e.
                        GUID, InheritType.ALL_BRANCH)[0]
                }).Where(e => e.SerialNumber != null && e.Settings.sortData);
                // The serial number can be cast here because nulls were filtered out above;
                // ToArray runs the query once, and the other handlers cast DataSource back to
                // FRDElement[].
                var datacollections = (from x in forms
                                       select new FRDElement(x.Node, (Int32)x.SerialNumber!)).ToArray();

                // Clearing the source first makes the grid rebind even when it already held an
                // array.
                gridControl.DataSource = null;
                gridControl.DataSource = datacollections;
                // Processes pending window messages so the grid can paint its rows before the
                // long-running check task starts.
                Application.DoEvents();
                Task.Factory.StartNew(CheckData, datacollections, TaskCreationOptions.LongRunning);
            }
        }
        private void StopClick(Object sender, EventArgs args)
        {
            // Raises the signal and returns at once, without waiting for the running task.
            resetEvent.Set();
            // Gives up the rest of this thread's time slice so other ready threads can run.
            Thread.Sleep(0);
        }
        private void StartClick(Object sender, EventArgs args)
        {
            resetEvent.Reset();
            // Passes whatever array is bound now, so any Checked changes made by the user are
            // included.
            Task.Factory.StartNew(SortData, gridControl.DataSource as FRDElement[], TaskCreationOptions.LongRunning);
        }
        /// <summary>
        /// Draws the text in silver for the columnUFiles, columnSFiles, columnUData and columnSData
        /// cells when the row's UFiles, SFiles, UData or SData value, respectively, is zero; the
        /// first match ends the check.
        /// </summary>
        private void GridViewCustomDrawCell(Object sender, RowCellCustomDrawEventArgs args)
        {
            var num = args.RowHandle;
            var focusedRowHandle = gridView.FocusedRowHandle;
            // The focused row always keeps its normal appearance.
            if (num == focusedRowHandle)
            {
                return;
            }
            // Negative row handles do not refer to data rows, so GetRow is used only for zero and
            // above.
            if (args.RowHandle >= 0)
            {
                var frdelement = gridView.GetRow(args.RowHandle) as FRDElement;
                var column = args.Column;
                var column2 = columnUFiles;
                if (column == column2)
                {
                    if (frdelement!.UFiles == 0)
                    {
                        args.Appearance.ForeColor = Color.Silver;
                        return;
                    }
                }
                if (args.Column == columnSFiles && frdelement!.SFiles == 0)
                {
                    args.Appearance.ForeColor = Color.Silver;
                    return;
                }
                if (args.Column == columnUData && frdelement!.UData == 0.0)
                {
                    args.Appearance.ForeColor = Color.Silver;
                    return;
                }
                if (
                    args.Column == columnSData && frdelement!.SData == 0.0)
                {
                    args.Appearance.ForeColor = Color.Silver;
                    return;
                }
            }
        }
        private void SelectionClick(Object sender, EventArgs args)
        {
            var array = gridControl.DataSource as FRDElement[];
            for (var _Num = 0; _Num < array.Length; _Num++)
            {
                // Both selection buttons share this handler; the sender decides whether every row
                // is ticked or cleared.
                array[_Num].Checked = sender == buttonSelectAll;
            }
            // Redraws the grid so the Checked values changed in the array become visible.
            gridControl.RefreshDataSource();
        }
        private void FormClosingHandler(Object sender, FormClosingEventArgs args)
        {
            // The close prompt appears only while buttonStop is enabled; otherwise the form closes
            // without asking.
            if (buttonStop.Enabled)
            {
                // Answering No cancels the close, and answering Yes signals the event and lets the
                // form close.
                args.Cancel = (DevExpress.XtraEditors.XtraMessageBox.Show(
                    str_InProgress, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.No);
                if (args.Cancel == false)
                {
                    resetEvent.Set();
                    Thread.Sleep(0);
                }
            }
        }
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds three bands (data, files, sort file) with their columns and wires the button,
        /// cell drawing, closing and load handlers; the designer's names for the controls differ
        /// from their field names.
        /// </summary>
        private void _InitializeComponent()
        {
    
            var _ComponentResourceManager = new ComponentResourceManager(typeof(ForceResortData));
            this.buttonStart = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandData = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.columnChecked = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.columnData = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.columnDevice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandFiles = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.columnUData = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.columnUFiles = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.columnSortedFiles = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandSortFile = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.columnSData = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.columnSFiles = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.buttonStop = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDeselectAll = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            base.SuspendLayout();
            
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonStart.Location = new System.Drawing.Point(484, 387);
            this.buttonStart.Name = "simpleButton1";
            this.buttonStart.Size = new System.Drawing.Size(60, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Начать";
            this.buttonStart.Click += new System.EventHandler(this.StartClick);
            
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl1";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.gridControl.Size = new System.Drawing.Size(619, 378);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            
            this.gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandData,
            this.bandFiles,
            this.bandSortFile});
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.columnData,
            this.columnDevice,
            this.columnUData,
            this.columnUFiles,
            this.columnSFiles,
            this.columnSData,
            this.columnSortedFiles,
            this.columnChecked});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "advBandedGridView1";
            this.gridView.OptionsView.ColumnAutoWidth = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridViewCustomDrawCell);
            
            this.bandData.Caption = "Таблица данных";
            this.bandData.Columns.Add(this.columnChecked);
            this.bandData.Columns.Add(this.columnData);
            this.bandData.Columns.Add(this.columnDevice);
            this.bandData.Name = "gridBand1";
            this.bandData.VisibleIndex = 0;
            this.bandData.Width = 228;
             
            this.columnChecked.Caption = "Сортировать";
            this.columnChecked.ColumnEdit = this.repositoryItemCheckEdit;
            this.columnChecked.FieldName = "Checked";
            this.columnChecked.Name = "bandedGridColumn1";
            this.columnChecked.OptionsColumn.FixedWidth = true;
            this.columnChecked.OptionsColumn.ShowCaption = false;
            this.columnChecked.Visible = true;
            this.columnChecked.Width = 26;
           
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Caption = "Check";
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit1";
             
            this.columnData.Caption = "Данные";
            this.columnData.FieldName = "ssdData";
            this.columnData.Name = "bandedGridColumn1";
            this.columnData.OptionsColumn.AllowEdit = false;
            this.columnData.OptionsColumn.ReadOnly = true;
            this.columnData.Visible = true;
            this.columnData.Width = 127;
            
            this.columnDevice.AppearanceCell.Options.UseTextOptions = true;
            this.columnDevice.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.columnDevice.Caption = "Прибор";
            this.columnDevice.FieldName = "Name";
            this.columnDevice.Name = "bandedGridColumn2";
            this.columnDevice.OptionsColumn.AllowEdit = false;
            this.columnDevice.OptionsColumn.FixedWidth = true;
            this.columnDevice.OptionsColumn.ReadOnly = true;
            this.columnDevice.Visible = true;
            
            this.bandFiles.Caption = "Файлы";
            this.bandFiles.Columns.Add(this.columnUData);
            this.bandFiles.Columns.Add(this.columnUFiles);
            this.bandFiles.Columns.Add(this.columnSortedFiles);
            this.bandFiles.Name = "bandedGridColumn3";
            this.bandFiles.OptionsBand.FixedWidth = true;
            this.bandFiles.VisibleIndex = 1;
            this.bandFiles.Width = 245;
            
            this.columnUData.AppearanceCell.Options.UseTextOptions = true;
            this.columnUData.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.columnUData.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.columnUData.AppearanceHeader.Options.UseTextOptions = true;
            this.columnUData.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnUData.Caption = "Всего";
            this.columnUData.DisplayFormat.FormatString = "{0:N0}";
            this.columnUData.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.columnUData.FieldName = "UFiles";
            this.columnUData.Name = "bandedGridColumn1";
            this.columnUData.OptionsColumn.AllowEdit = false;
            this.columnUData.OptionsColumn.FixedWidth = true;
            this.columnUData.OptionsColumn.ReadOnly = true;
            this.columnUData.Visible = true;
            this.columnUData.Width = 80;
             
            this.columnUFiles.AppearanceCell.Options.UseTextOptions = true;
            this.columnUFiles.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnUFiles.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.columnUFiles.AppearanceHeader.Options.UseTextOptions = true;
            this.columnUFiles.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnUFiles.Caption = "Ошибки";
            this.columnUFiles.FieldName = "UErrorFiles";
            this.columnUFiles.Name = "bandedGridColumn2";
            this.columnUFiles.OptionsColumn.AllowEdit = false;
            this.columnUFiles.OptionsColumn.FixedWidth = true;
            this.columnUFiles.OptionsColumn.ReadOnly = true;
            this.columnUFiles.Visible = true;
            this.columnUFiles.Width = 45;
            
            this.columnSortedFiles.AppearanceCell.Options.UseTextOptions = true;
            this.columnSortedFiles.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.columnSortedFiles.Caption = "Завершённые";
            this.columnSortedFiles.FieldName = "SortedFiles";
            this.columnSortedFiles.Name = "bandedGridColumn3";
            this.columnSortedFiles.OptionsColumn.AllowEdit = false;
            this.columnSortedFiles.OptionsColumn.FixedWidth = true;
            this.columnSortedFiles.OptionsColumn.ReadOnly = true;
            this.columnSortedFiles.Visible = true;
            this.columnSortedFiles.Width = 120;
              
            this.bandSortFile.Caption = "Сортировочный файл";
            this.bandSortFile.Columns.Add(this.columnSData);
            this.bandSortFile.Columns.Add(this.columnSFiles);
            this.bandSortFile.Name = "bandedGridColumn4";
            this.bandSortFile.OptionsBand.FixedWidth = true;
            this.bandSortFile.VisibleIndex = 2;
            this.bandSortFile.Width = 125;
              
            this.columnSData.AppearanceCell.Options.UseTextOptions = true;
            this.columnSData.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.columnSData.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.columnSData.AppearanceHeader.Options.UseTextOptions = true;
            this.columnSData.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnSData.Caption = "Всего";
            this.columnSData.DisplayFormat.FormatString = "{0:N0}";
            this.columnSData.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.columnSData.FieldName = "SData";
            this.columnSData.Name = "bandedGridColumn5";
            this.columnSData.OptionsColumn.AllowEdit = false;
            this.columnSData.OptionsColumn.FixedWidth = true;
            this.columnSData.OptionsColumn.ReadOnly = true;
            this.columnSData.Visible = true;
            this.columnSData.Width = 80;
            
            this.columnSFiles.AppearanceCell.Options.UseTextOptions = true;
            this.columnSFiles.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnSFiles.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.columnSFiles.AppearanceHeader.Options.UseTextOptions = true;
            this.columnSFiles.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnSFiles.Caption = "Ошибки";
            this.columnSFiles.FieldName = "SFiles";
            this.columnSFiles.Name = "bandedGridColumn6";
            this.columnSFiles.OptionsColumn.AllowEdit = false;
            this.columnSFiles.OptionsColumn.FixedWidth = true;
            this.columnSFiles.OptionsColumn.ReadOnly = true;
            this.columnSFiles.Visible = true;
            this.columnSFiles.Width = 45;
            
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar.Location = new System.Drawing.Point(191, 387);
            this.progressBar.Name = "progressBar1";
            this.progressBar.Size = new System.Drawing.Size(133, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
       
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelStatus.Location = new System.Drawing.Point(331, 392);
            this.labelStatus.Name = "labelControl1";
            this.labelStatus.Size = new System.Drawing.Size(147, 13);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "Проверка таблицы данных";
            this.labelStatus.Visible = false;
           
            this.buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonStop.Location = new System.Drawing.Point(550, 387);
            this.buttonStop.Name = "simpleButton2";
            this.buttonStop.Size = new System.Drawing.Size(60, 23);
            this.buttonStop.TabIndex = 4;
            this.buttonStop.Text = "Стоп";
            this.buttonStop.Click += new System.EventHandler(this.StopClick);
            
            this.buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.buttonSelectAll.Location = new System.Drawing.Point(8, 387);
            this.buttonSelectAll.Name = "simpleButton3";
            this.buttonSelectAll.Size = new System.Drawing.Size(89, 23);
            this.buttonSelectAll.TabIndex = 5;
            this.buttonSelectAll.Text = "Выбрать все";
            this.buttonSelectAll.Click += new System.EventHandler(this.SelectionClick);
         
            this.buttonDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.buttonDeselectAll.Location = new System.Drawing.Point(96, 387);
            this.buttonDeselectAll.Name = "simpleButton4";
            this.buttonDeselectAll.Size = new System.Drawing.Size(89, 23);
            this.buttonDeselectAll.TabIndex = 6;
            this.buttonDeselectAll.Text = "Отменить вссе";
            this.buttonDeselectAll.Click += new System.EventHandler(this.SelectionClick);
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(619, 419);
            this.Controls.Add(this.buttonDeselectAll);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.buttonStart);
            this.IconOptions.Icon = ((System.Drawing.Icon)(_ComponentResourceManager.GetObject("$this.IconOptions.Icon")));
            this.MinimumSize = new System.Drawing.Size(606, 450);
            this.Name = "ForceResortForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Данным форсированно сортируются";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingHandler);
          
            this.Load += new System.EventHandler(this.FormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);
        }

	}
}
