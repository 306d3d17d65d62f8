#pragma warning disable 1591

namespace AutoGRAPHTasksEditor.UI
{
    partial class ucMainForm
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
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.chkAutomaticDeleteEndTime = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.subItemIO = new DevExpress.XtraBars.BarSubItem();
            this.btnLoadFromFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenTimeFromWsTw = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportMission = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveTimeToWs = new DevExpress.XtraBars.BarButtonItem();
            this.btnSendFileForDrone = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveToFile = new DevExpress.XtraBars.BarButtonItem();
            this.subItemDataSource = new DevExpress.XtraBars.BarSubItem();
            this.btnDataSourceManual = new DevExpress.XtraBars.BarButtonItem();
            this.btnReverseOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.edtTimeEndDate = new DevExpress.XtraEditors.DateEdit();
            this.edtStartDate = new DevExpress.XtraEditors.DateEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.edtEndTime = new DevExpress.XtraEditors.TimeEdit();
            this.lblEnd = new DevExpress.XtraEditors.LabelControl();
            this.lblBegin = new DevExpress.XtraEditors.LabelControl();
            this.edtStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtTaskName = new DevExpress.XtraEditors.TextEdit();
            this.chkIsStrictRouteTask = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsStrictOrderTask = new DevExpress.XtraEditors.CheckEdit();
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTimeEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTimeEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogOpenMission = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1.Panel1)).BeginInit();
            this.toolStrip1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1.Panel2)).BeginInit();
            this.toolStrip1.Panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticDeleteEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTimeEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTimeEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictRouteTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictOrderTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit3)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Horizontal = false;
            this.toolStrip1.IsSplitterFixed = true;
            this.toolStrip1.Location = new System.Drawing.Point(0, 22);
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStrip1.Panel1
            // 
            this.toolStrip1.Panel1.Controls.Add(this.chkAutomaticDeleteEndTime);
            this.toolStrip1.Panel1.Controls.Add(this.edtTimeEndDate);
            this.toolStrip1.Panel1.Controls.Add(this.edtStartDate);
            this.toolStrip1.Panel1.Controls.Add(this.lblDescription);
            this.toolStrip1.Panel1.Controls.Add(this.txtDescription);
            this.toolStrip1.Panel1.Controls.Add(this.edtEndTime);
            this.toolStrip1.Panel1.Controls.Add(this.lblEnd);
            this.toolStrip1.Panel1.Controls.Add(this.lblBegin);
            this.toolStrip1.Panel1.Controls.Add(this.edtStartTime);
            this.toolStrip1.Panel1.Controls.Add(this.lblName);
            this.toolStrip1.Panel1.Controls.Add(this.txtTaskName);
            this.toolStrip1.Panel1.Controls.Add(this.chkIsStrictRouteTask);
            this.toolStrip1.Panel1.Controls.Add(this.chkIsStrictOrderTask);
            this.toolStrip1.Panel1.Text = "Panel1";
            // 
            // toolStrip1.Panel2
            // 
            this.toolStrip1.Panel2.Controls.Add(this.lblHeader);
            this.toolStrip1.Panel2.Controls.Add(this.gridControl1);
            this.toolStrip1.Panel2.Text = "Panel2";
            this.toolStrip1.Size = new System.Drawing.Size(530, 411);
            this.toolStrip1.SplitterPosition = 157;
            this.toolStrip1.TabIndex = 0;
            // 
            // chkAutomaticDeleteEndTime
            // 
            this.chkAutomaticDeleteEndTime.Location = new System.Drawing.Point(318, 108);
            this.chkAutomaticDeleteEndTime.MenuManager = this.barManager1;
            this.chkAutomaticDeleteEndTime.Name = "chkAutomaticDeleteEndTime";
            this.chkAutomaticDeleteEndTime.Properties.Caption = "Автоматическое удаление Конца";
            this.chkAutomaticDeleteEndTime.Size = new System.Drawing.Size(205, 20);
            this.chkAutomaticDeleteEndTime.TabIndex = 17;
            // 
            // barManager1
            // 
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.subItemIO,
            this.btnSaveTimeToWs,
            this.btnOpenTimeFromWsTw,
            this.subItemDataSource,
            this.btnDataSourceManual,
            this.btnReverseOrder,
            this.btnSendFileForDrone,
            this.btnSaveToFile,
            this.btnImportMission,
            this.btnLoadFromFile});
            this.barManager1.MainMenu = this.barMainMenu;
            this.barManager1.MaxItemId = 10;
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "Главное меню";
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.subItemIO),
            new DevExpress.XtraBars.LinkPersistInfo(this.subItemDataSource)});
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.DrawDragBorder = false;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            this.barMainMenu.Text = "Главное меню";
            // 
            // subItemIO
            // 
            this.subItemIO.Caption = "SubItem1";
            this.subItemIO.Id = 0;
            this.subItemIO.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLoadFromFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenTimeFromWsTw),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImportMission),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveTimeToWs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendFileForDrone),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveToFile)});
            this.subItemIO.Name = "subItemIO";
            this.subItemIO.Popup += new System.EventHandler(this.subItemIO_Popup);
            // 
            // btnLoadFromFile
            // 
            this.btnLoadFromFile.Caption = "Загрузить";
            this.btnLoadFromFile.Id = 9;
            this.btnLoadFromFile.Name = "btnLoadFromFile";
            this.btnLoadFromFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLoadFromFile_ItemClick);
            // 
            // btnOpenTimeFromWsTw
            // 
            this.btnOpenTimeFromWsTw.Caption = "Открыть время из ws";
            this.btnOpenTimeFromWsTw.Id = 2;
            this.btnOpenTimeFromWsTw.Name = "btnOpenTimeFromWsTw";
            this.btnOpenTimeFromWsTw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenTimeFromWsTw_ItemClick);
            // 
            // btnImportMission
            // 
            this.btnImportMission.Caption = "Импортировать миссии дронов";
            this.btnImportMission.Id = 8;
            this.btnImportMission.Name = "btnImportMission";
            this.btnImportMission.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInport_Click);
            // 
            // btnSaveTimeToWs
            // 
            this.btnSaveTimeToWs.Caption = "Сохранить время в ws";
            this.btnSaveTimeToWs.Id = 1;
            this.btnSaveTimeToWs.Name = "btnSaveTimeToWs";
            this.btnSaveTimeToWs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveTimeToWs_ItemClick);
            // 
            // btnSendFileForDrone
            // 
            this.btnSendFileForDrone.Caption = "Отправить файл дрону";
            this.btnSendFileForDrone.Id = 6;
            this.btnSendFileForDrone.Name = "btnSendFileForDrone";
            this.btnSendFileForDrone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendFileForDrone_Click);
            // 
            // btnSaveToFile
            // 
            this.btnSaveToFile.Caption = "Сохранить в файл";
            this.btnSaveToFile.Id = 7;
            this.btnSaveToFile.Name = "btnSaveToFile";
            this.btnSaveToFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveToFile_ItemClick);
            // 
            // subItemDataSource
            // 
            this.subItemDataSource.Caption = "Источник данных";
            this.subItemDataSource.Id = 3;
            this.subItemDataSource.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDataSourceManual),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReverseOrder)});
            this.subItemDataSource.Name = "subItemDataSource";
            // 
            // btnDataSourceManual
            // 
            this.btnDataSourceManual.Caption = "Вручную";
            this.btnDataSourceManual.Id = 4;
            this.btnDataSourceManual.Name = "btnDataSourceManual";
            this.btnDataSourceManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDataSourceManual_ItemClick);
            // 
            // btnReverseOrder
            // 
            this.btnReverseOrder.Caption = "Обратный порядок";
            this.btnReverseOrder.Id = 5;
            this.btnReverseOrder.Name = "btnReverseOrder";
            this.btnReverseOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReverseOrder_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(530, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 433);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(530, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 411);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(530, 22);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 411);
            // 
            // edtTimeEndDate
            // 
            this.edtTimeEndDate.EditValue = new System.DateTime(2013, 12, 9, 11, 7, 17, 0);
            this.edtTimeEndDate.Location = new System.Drawing.Point(212, 108);
            this.edtTimeEndDate.MenuManager = this.barManager1;
            this.edtTimeEndDate.Name = "edtTimeEndDate";
            this.edtTimeEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTimeEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTimeEndDate.Size = new System.Drawing.Size(100, 20);
            this.edtTimeEndDate.TabIndex = 16;
            // 
            // edtStartDate
            // 
            this.edtStartDate.EditValue = new System.DateTime(2013, 12, 9, 11, 7, 7, 0);
            this.edtStartDate.Location = new System.Drawing.Point(212, 82);
            this.edtStartDate.MenuManager = this.barManager1;
            this.edtStartDate.Name = "edtStartDate";
            this.edtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtStartDate.Size = new System.Drawing.Size(100, 20);
            this.edtStartDate.TabIndex = 15;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(3, 29);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(57, 13);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "Описание";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(106, 29);
            this.txtDescription.MenuManager = this.barManager1;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(417, 48);
            this.txtDescription.TabIndex = 13;
            // 
            // edtEndTime
            // 
            this.edtEndTime.EditValue = new System.DateTime(2013, 12, 5, 0, 0, 0, 0);
            this.edtEndTime.Location = new System.Drawing.Point(106, 108);
            this.edtEndTime.MenuManager = this.barManager1;
            this.edtEndTime.Name = "edtEndTime";
            this.edtEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtEndTime.Size = new System.Drawing.Size(100, 20);
            this.edtEndTime.TabIndex = 12;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(3, 111);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(45, 13);
            this.lblEnd.TabIndex = 11;
            this.lblEnd.Text = "Конец   : ";
            // 
            // lblBegin
            // 
            this.lblBegin.Location = new System.Drawing.Point(3, 85);
            this.lblBegin.Name = "lblBegin";
            this.lblBegin.Size = new System.Drawing.Size(53, 13);
            this.lblBegin.TabIndex = 10;
            this.lblBegin.Text = "Начало : ";
            // 
            // edtStartTime
            // 
            this.edtStartTime.EditValue = new System.DateTime(2013, 12, 5, 0, 0, 0, 0);
            this.edtStartTime.Location = new System.Drawing.Point(106, 82);
            this.edtStartTime.MenuManager = this.barManager1;
            this.edtStartTime.Name = "edtStartTime";
            this.edtStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtStartTime.Size = new System.Drawing.Size(100, 20);
            this.edtStartTime.TabIndex = 9;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(3, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 13);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Имя : ";
            // 
            // txtTaskName
            // 
            this.txtTaskName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskName.EditValue = "Задача";
            this.txtTaskName.Location = new System.Drawing.Point(106, 3);
            this.txtTaskName.MenuManager = this.barManager1;
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(417, 20);
            this.txtTaskName.TabIndex = 6;
            this.txtTaskName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaskName_KeyPress);
            // 
            // chkIsStrictRouteTask
            // 
            this.chkIsStrictRouteTask.Location = new System.Drawing.Point(210, 134);
            this.chkIsStrictRouteTask.MenuManager = this.barManager1;
            this.chkIsStrictRouteTask.Name = "chkIsStrictRouteTask";
            this.chkIsStrictRouteTask.Properties.Caption = "Прямолинейный маршрут";
            this.chkIsStrictRouteTask.Size = new System.Drawing.Size(205, 20);
            this.chkIsStrictRouteTask.TabIndex = 5;
            // 
            // chkIsStrictOrderTask
            // 
            this.chkIsStrictOrderTask.Location = new System.Drawing.Point(1, 134);
            this.chkIsStrictOrderTask.MenuManager = this.barManager1;
            this.chkIsStrictOrderTask.Name = "chkIsStrictOrderTask";
            this.chkIsStrictOrderTask.Properties.Caption = "Строгая последовательность";
            this.chkIsStrictOrderTask.Size = new System.Drawing.Size(205, 20);
            this.chkIsStrictOrderTask.TabIndex = 4;
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader.Appearance.Options.UseTextOptions = true;
            this.lblHeader.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblHeader.Location = new System.Drawing.Point(0, -3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(530, 13);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Имя                                             Начало            Конец";
            // 
            // gridControl1
            // 
            this.gridControl1.AllowDrop = true;
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(0, 16);
            this.gridControl1.MainView = this.gridView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit,
            this.repositoryItemTimeEdit2,
            this.repositoryItemTimeEdit3});
            this.gridControl1.Size = new System.Drawing.Size(530, 230);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
            this.gridControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragEnter);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn23,
            this.gridColumn24});
            this.gridView.GridControl = this.gridControl1;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanging);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Имя";
            this.gridColumn1.ColumnEdit = this.repositoryItemButtonEdit;
            this.gridColumn1.FieldName = "ch.Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // gridColumn23
            // 
            this.gridColumn23.Caption = "Начало";
            this.gridColumn23.ColumnEdit = this.repositoryItemTimeEdit2;
            this.gridColumn23.FieldName = "Start";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 1;
            // 
            // repositoryItemTimeEdit2
            // 
            this.repositoryItemTimeEdit2.AutoHeight = false;
            this.repositoryItemTimeEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeEdit2.Name = "repositoryItemTimeEdit2";
            // 
            // gridColumn24
            // 
            this.gridColumn24.Caption = "Конец";
            this.gridColumn24.ColumnEdit = this.repositoryItemTimeEdit3;
            this.gridColumn24.FieldName = "End";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn24.Visible = true;
            this.gridColumn24.VisibleIndex = 2;
            // 
            // repositoryItemTimeEdit3
            // 
            this.repositoryItemTimeEdit3.AutoHeight = false;
            this.repositoryItemTimeEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeEdit3.Name = "repositoryItemTimeEdit3";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "XML|*.xml";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "ws|*.ws";
            // 
            // openFileDialogOpenMission
            // 
            this.openFileDialogOpenMission.Filter = "XML файлы (*.xml)|*.xml|GZIP архив(*.gz)|*.gz|ZIP архив(*.zip)|*.zip";
            // 
            // openFileDialog3
            // 
            this.openFileDialog3.Filter = "WS|*.ws";
            // 
            // ucMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucMainForm";
            this.Size = new System.Drawing.Size(530, 433);
            this.Text = "Задачи";
            this.Load += new System.EventHandler(this.UcMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1.Panel1)).EndInit();
            this.toolStrip1.Panel1.ResumeLayout(false);
            this.toolStrip1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1.Panel2)).EndInit();
            this.toolStrip1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticDeleteEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTimeEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTimeEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictRouteTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictOrderTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl toolStrip1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraBars.BarSubItem subItemIO;
        private DevExpress.XtraEditors.CheckEdit chkIsStrictOrderTask;
        private DevExpress.XtraEditors.CheckEdit chkIsStrictRouteTask;
        private DevExpress.XtraBars.BarButtonItem btnSaveTimeToWs;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit txtTaskName;
        private DevExpress.XtraBars.BarButtonItem btnOpenTimeFromWsTw;
        private DevExpress.XtraEditors.TimeEdit edtEndTime;
        private DevExpress.XtraEditors.LabelControl lblEnd;
        private DevExpress.XtraEditors.LabelControl lblBegin;
        private DevExpress.XtraEditors.TimeEdit edtStartTime;
        private DevExpress.XtraEditors.MemoEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraBars.BarSubItem subItemDataSource;
        private DevExpress.XtraBars.BarButtonItem btnDataSourceManual;
        private DevExpress.XtraEditors.DateEdit edtTimeEndDate;
        private DevExpress.XtraEditors.DateEdit edtStartDate;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraBars.BarButtonItem btnReverseOrder;
        private DevExpress.XtraBars.BarButtonItem btnSendFileForDrone;
        private DevExpress.XtraBars.BarButtonItem btnSaveToFile;
        private DevExpress.XtraBars.BarButtonItem btnImportMission;
        private System.Windows.Forms.OpenFileDialog openFileDialogOpenMission;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit3;
        private DevExpress.XtraBars.BarButtonItem btnLoadFromFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog3;
        private DevExpress.XtraEditors.CheckEdit chkAutomaticDeleteEndTime;
        private DevExpress.XtraEditors.LabelControl lblHeader;
    }
}

#pragma warning restore 1591
