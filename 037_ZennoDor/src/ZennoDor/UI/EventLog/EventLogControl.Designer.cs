using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.EventLog
{
    partial class EventLogControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            components = new System.ComponentModel.Container();
            grid = new DevExpress.XtraGrid.GridControl();
            view = new DevExpress.XtraGrid.Views.Grid.GridView();
            colTime = new DevExpress.XtraGrid.Columns.GridColumn();
            colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            popupMenu = new DevExpress.XtraBars.PopupMenu(components);
            itemOpenInNotepad = new DevExpress.XtraBars.BarButtonItem();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)view).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Location = new System.Drawing.Point(0, 0);
            grid.MainView = view;
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(981, 587);
            grid.TabIndex = 0;
            grid.ToolTipController = toolTipController;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
            // 
            // view
            // 
            view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colTime, colLevel, colDate, colMessage });
            view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            view.GridControl = grid;
            view.Name = "view";
            view.OptionsBehavior.Editable = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsView.ShowAutoFilterRow = true;
            view.OptionsView.ShowDetailButtons = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            view.OptionsView.ShowIndicator = false;
            view.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            view.CustomDrawCell += ShowRowWithAppearance;
            view.DoubleClick += SetSelectedLogString;
            view.KeyDown += CopyWithCtrlC;
            view.RowCountChanged += ScrollToEndIfLastRowVisible;
            // 
            // colTime
            // 
            colTime.AppearanceHeader.Options.UseTextOptions = true;
            colTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colTime.Caption = "Время";
            colTime.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            colTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colTime.FieldName = "Time";
            colTime.Name = "colTime";
            colTime.OptionsColumn.FixedWidth = true;
            colTime.Visible = true;
            colTime.VisibleIndex = 0;
            colTime.Width = 90;
            // 
            // colLevel
            // 
            colLevel.AppearanceHeader.Options.UseTextOptions = true;
            colLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colLevel.Caption = "Level";
            colLevel.FieldName = "Level";
            colLevel.Name = "colLevel";
            colLevel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colLevel.OptionsColumn.FixedWidth = true;
            colLevel.Visible = true;
            colLevel.VisibleIndex = 1;
            colLevel.Width = 90;
            // 
            // colMessage
            // 
            colMessage.Caption = "Message";
            colMessage.FieldName = "Message";
            colMessage.Name = "colMessage";
            colMessage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colMessage.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            colMessage.Visible = true;
            colMessage.VisibleIndex = 3;
            colMessage.Width = 579;
            // 
            // colDate
            // 
            colDate.AppearanceHeader.Options.UseTextOptions = true;
            colDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colDate.Caption = "Дата";
            colDate.DisplayFormat.FormatString = "d";
            colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colDate.FieldName = "Date";
            colDate.Name = "colDate";
            colDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colDate.OptionsColumn.FixedWidth = true;
            colDate.Visible = true;
            colDate.VisibleIndex = 2;
            colDate.Width = 126;
            // 
            // popupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(itemOpenInNotepad) });
            popupMenu.Manager = barManager;
            popupMenu.Name = "popupMenu";
            // 
            // itemOpenInNotepad
            // 
            itemOpenInNotepad.Caption = "Открыть в блокноте";
            itemOpenInNotepad.Id = 0;
            itemOpenInNotepad.Name = "itemOpenInNotepad";
            itemOpenInNotepad.ItemClick += ShowFileInNotepad;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { itemOpenInNotepad });
            barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(981, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 587);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(981, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 587);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(981, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 587);
            // 
            // toolTipController
            // 
            toolTipController.AutoPopDelay = 20000;
            toolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            // 
            // EventLogControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(grid);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "EventLogControl";
            Size = new System.Drawing.Size(981, 587);
            Load += ShowLiveMessagesOnLoad;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ((System.ComponentModel.ISupportInitialize)view).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView view;
        private DevExpress.XtraGrid.Columns.GridColumn colTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem itemOpenInNotepad;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
    }
}
