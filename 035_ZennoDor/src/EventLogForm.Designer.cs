using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;

namespace ZennoDor
{
	public partial class EventLogForm : XtraForm 
	{
		private int c_MessageCount = 0;
		private System.ComponentModel.IContainer components;
		private GridControl c_EventLogGridControl;
		private GridView c_EventLogGridView;
		private GridColumn c_Date;
		private GridColumn c_Level;
		private GridColumn c_Message;
		private System.Windows.Forms.Timer c_TimerRefreshLog;
		private DevExpress.XtraBars.PopupMenu c_EventLogPopupMenu;
		private DevExpress.XtraBars.BarButtonItem c_EventLogOpenLogFileButton;
		private DevExpress.XtraBars.BarManager c_EventLogBarManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		public EventLogForm()
		{
			InitializeComponent();
			Theme.ApplyThemeToWinforms(c_EventLogBarManager, c_EventLogGridControl, c_EventLogPopupMenu);
		}

		/// <summary>     
		/// Clean up any resources being used.    
		/// </summary>     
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
            components = new System.ComponentModel.Container();
            c_EventLogGridControl = new GridControl();
            c_EventLogGridView = new GridView();
            c_Date = new GridColumn();
            c_Level = new GridColumn();
            c_Message = new GridColumn();
            c_TimerRefreshLog = new Timer(components);
            c_EventLogPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
            c_EventLogOpenLogFileButton = new DevExpress.XtraBars.BarButtonItem();
            c_EventLogBarManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogBarManager)).BeginInit();
            SuspendLayout();
            // 
            // c_EventLogGridControl
            // 
            c_EventLogGridControl.Cursor = Cursors.Default;
            c_EventLogGridControl.Dock = DockStyle.Fill;
            c_EventLogGridControl.Location = new System.Drawing.Point(0, 0);
            c_EventLogGridControl.MainView = c_EventLogGridView;
            c_EventLogGridControl.Name = "c_EventLogGridControl";
            c_EventLogGridControl.Size = new System.Drawing.Size(887, 531);
            c_EventLogGridControl.TabIndex = 0;
            c_EventLogGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            c_EventLogGridView});
            // 
            // c_EventLogGridView
            // 
            c_EventLogGridView.Columns.AddRange(new GridColumn[] {
            c_Date,
            c_Level,
            c_Message});
            c_EventLogGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            c_EventLogGridView.GridControl = c_EventLogGridControl;
            c_EventLogGridView.Name = "c_EventLogGridView";
            c_EventLogGridView.OptionsBehavior.Editable = false;
            c_EventLogGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            c_EventLogGridView.OptionsSelection.MultiSelect = true;
            c_EventLogGridView.OptionsView.RowAutoHeight = true;
            c_EventLogGridView.OptionsView.ShowDetailButtons = false;
            c_EventLogGridView.OptionsView.ShowGroupPanel = false;
            c_EventLogGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            c_EventLogGridView.OptionsView.ShowIndicator = false;
            c_EventLogGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            c_EventLogGridView.CustomDrawCell += c_EventLogView_RowCellStyle;
            c_EventLogGridView.KeyDown += c_EventLogGridView_KeyDown;
            // 
            // c_Date
            // 
            c_Date.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            c_Date.AppearanceCell.Options.UseTextOptions = true;
            c_Date.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            c_Date.AppearanceHeader.Options.UseTextOptions = true;
            c_Date.Caption = "Log Time";
            c_Date.DisplayFormat.FormatString = "HH:mm:ss.ffff";
            c_Date.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            c_Date.FieldName = "LogTimeStamp";
            c_Date.Name = "c_Date";
            c_Date.OptionsColumn.FixedWidth = true;
            c_Date.Visible = true;
            c_Date.VisibleIndex = 0;
            c_Date.Width = 90;
            // 
            // c_Level
            // 
            c_Level.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            c_Level.AppearanceCell.Options.UseTextOptions = true;
            c_Level.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            c_Level.AppearanceHeader.Options.UseTextOptions = true;
            c_Level.Caption = "Level";
            c_Level.FieldName = "Level";
            c_Level.Name = "c_Level";
            c_Level.OptionsColumn.FixedWidth = true;
            c_Level.Visible = true;
            c_Level.VisibleIndex = 1;
            c_Level.Width = 90;
            // 
            // c_Message
            // 
            c_Message.Caption = "Message";
            c_Message.FieldName = "Message";
            c_Message.Name = "c_Message";
            c_Message.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            c_Message.Visible = true;
            c_Message.VisibleIndex = 2;
            c_Message.Width = 689;
            // 
            // c_TimerRefreshLog
            // 
            c_TimerRefreshLog.Interval = 300;
            c_TimerRefreshLog.Tick += c_TimerRefreshLog_Tick;
            // 
            // c_EventLogPopupMenu
            // 
            c_EventLogPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(c_EventLogOpenLogFileButton)});
            c_EventLogPopupMenu.Manager = c_EventLogBarManager;
            c_EventLogPopupMenu.Name = "c_EventLogPopupMenu";
            // 
            // c_EventLogOpenLogFileButton
            // 
            c_EventLogOpenLogFileButton.Caption = "Show Current Log File";
            c_EventLogOpenLogFileButton.Id = 0;
            c_EventLogOpenLogFileButton.Name = "c_EventLogOpenLogFileButton";
            c_EventLogOpenLogFileButton.ItemClick += c_EventLogOpenLogFileButton_ItemClick;
            // 
            // c_EventLogBarManager
            // 
            c_EventLogBarManager.DockControls.Add(barDockControlTop);
            c_EventLogBarManager.DockControls.Add(barDockControlBottom);
            c_EventLogBarManager.DockControls.Add(barDockControlLeft);
            c_EventLogBarManager.DockControls.Add(barDockControlRight);
            c_EventLogBarManager.Form = this;
            c_EventLogBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            c_EventLogOpenLogFileButton});
            c_EventLogBarManager.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = c_EventLogBarManager;
            barDockControlTop.Size = new System.Drawing.Size(887, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 531);
            barDockControlBottom.Manager = c_EventLogBarManager;
            barDockControlBottom.Size = new System.Drawing.Size(887, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = c_EventLogBarManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 531);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(887, 0);
            barDockControlRight.Manager = c_EventLogBarManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 531);
            // 
            // EventLogForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(887, 531);
            Controls.Add(c_EventLogGridControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimizeBox = false;
            Name = "EventLogForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Event Viewer";
            Load += EventLogForm_Load;
            Activated += EventLogForm_Activated;
            ((System.ComponentModel.ISupportInitialize)(c_EventLogGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c_EventLogBarManager)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
