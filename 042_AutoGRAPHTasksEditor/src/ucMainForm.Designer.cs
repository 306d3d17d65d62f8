namespace AutoGRAPHTasksEditor
{
    public partial class ucMainForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.spltContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.chkMetroUse = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMain = new DevExpress.XtraBars.Bar();
            this.dxBarFiles = new DevExpress.XtraBars.BarSubItem();
            this.barBtnLoadFromTaskBase = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTaskLoad = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTaskLoadKML = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTaskCreate = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTaskSend = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSend = new DevExpress.XtraBars.BarButtonItem();
            this.dxBarServices = new DevExpress.XtraBars.BarSubItem();
            this.barBtnNewTask = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReplace = new DevExpress.XtraBars.BarButtonItem();
            this.dockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockControlTop1 = new DevExpress.XtraBars.BarDockControl();
            this.dockControlRight1 = new DevExpress.XtraBars.BarDockControl();
            this.dockControlBottom1 = new DevExpress.XtraBars.BarDockControl();
            this.dtEditDate = new DevExpress.XtraEditors.DateEdit();
            this.dtBeginDate = new DevExpress.XtraEditors.DateEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.edDescription = new DevExpress.XtraEditors.MemoEdit();
            this.dtEditTime = new DevExpress.XtraEditors.TimeEdit();
            this.lblDtEnd = new DevExpress.XtraEditors.LabelControl();
            this.lblDtBegin = new DevExpress.XtraEditors.LabelControl();
            this.dtBeginTime = new DevExpress.XtraEditors.TimeEdit();
            this.lblTaskName = new DevExpress.XtraEditors.LabelControl();
            this.edTaskName = new DevExpress.XtraEditors.TextEdit();
            this.chkIsStrictRouteline = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsStrictOrderTask = new DevExpress.XtraEditors.CheckEdit();
            this.gCtrlGF = new DevExpress.XtraGrid.GridControl();
            this.gvGF = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGFName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.colEndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTimeEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.saveTaskDialog = new System.Windows.Forms.SaveFileDialog();
            this.loadTaskDialog = new System.Windows.Forms.OpenFileDialog();
            this.loadKMLTaskDialog = new System.Windows.Forms.OpenFileDialog();
            this.loadKMZTaskDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.spltContainerMain)).BeginInit();
            this.spltContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMetroUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edTaskName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictRouteline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictOrderTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtrlGF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // spltContainerMain
            // 
            this.spltContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltContainerMain.Horizontal = false;
            this.spltContainerMain.IsSplitterFixed = true;
            this.spltContainerMain.Location = new System.Drawing.Point(0, 22);
            this.spltContainerMain.Name = "spltContainerMain";
            this.spltContainerMain.Panel1.Controls.Add(this.chkMetroUse);
            this.spltContainerMain.Panel1.Controls.Add(this.dtEditDate);
            this.spltContainerMain.Panel1.Controls.Add(this.dtBeginDate);
            this.spltContainerMain.Panel1.Controls.Add(this.lblDescription);
            this.spltContainerMain.Panel1.Controls.Add(this.edDescription);
            this.spltContainerMain.Panel1.Controls.Add(this.dtEditTime);
            this.spltContainerMain.Panel1.Controls.Add(this.lblDtEnd);
            this.spltContainerMain.Panel1.Controls.Add(this.lblDtBegin);
            this.spltContainerMain.Panel1.Controls.Add(this.dtBeginTime);
            this.spltContainerMain.Panel1.Controls.Add(this.lblTaskName);
            this.spltContainerMain.Panel1.Controls.Add(this.edTaskName);
            this.spltContainerMain.Panel1.Controls.Add(this.chkIsStrictRouteline);
            this.spltContainerMain.Panel1.Controls.Add(this.chkIsStrictOrderTask);
            this.spltContainerMain.Panel1.Text = "Panel1";
            this.spltContainerMain.Panel2.Controls.Add(this.gCtrlGF);
            this.spltContainerMain.Panel2.Text = "Panel2";
            this.spltContainerMain.Size = new System.Drawing.Size(530, 384);
            this.spltContainerMain.SplitterPosition = 157;
            this.spltContainerMain.TabIndex = 0;
            // 
            // chkMetroUse
            // 
            this.chkMetroUse.Location = new System.Drawing.Point(318, 108);
            this.chkMetroUse.MenuManager = this.barManager1;
            this.chkMetroUse.Name = "chkMetroUse";
            this.chkMetroUse.Properties.Caption = "Использовать абонентов метро";
            this.chkMetroUse.Size = new System.Drawing.Size(205, 19);
            this.chkMetroUse.TabIndex = 17;
            // 
            // barManager1
            // 
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMain});
            this.barManager1.DockControls.Add(this.dockControlTop1);
            this.barManager1.DockControls.Add(this.dockControlBottom1);
            this.barManager1.DockControls.Add(this.dockControlLeft);
            this.barManager1.DockControls.Add(this.dockControlRight1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.dxBarFiles,
            this.barBtnTaskCreate,
            this.barBtnTaskLoad,
            this.dxBarServices,
            this.barBtnNewTask,
            this.barBtnReplace,
            this.barBtnTaskSend,
            this.barBtnSend,
            this.barBtnTaskLoadKML,
            this.barBtnLoadFromTaskBase});
            this.barManager1.MainMenu = this.barMain;
            this.barManager1.MaxItemId = 10;
            // 
            // barMain
            // 
            this.barMain.BarName = "MainMenu";
            this.barMain.DockCol = 0;
            this.barMain.DockRow = 0;
            this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.dxBarFiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.dxBarServices)});
            this.barMain.OptionsBar.AllowQuickCustomization = false;
            this.barMain.OptionsBar.DrawDragBorder = false;
            this.barMain.OptionsBar.UseWholeRow = true;
            this.barMain.Text = "MainMenu";
            // 
            // dxBarFiles
            // 
            this.dxBarFiles.Caption = "Задача";
            this.dxBarFiles.Id = 0;
            this.dxBarFiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLoadFromTaskBase),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaskLoad),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaskLoadKML),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaskCreate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaskSend),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSend)});
            this.dxBarFiles.Name = "dxBarFiles";
            this.dxBarFiles.Popup += new System.EventHandler(this.dxBarFiles_Popup);
            // 
            // barBtnLoadFromTaskBase
            // 
            this.barBtnLoadFromTaskBase.Caption = "Загрузить из TaskBase";
            this.barBtnLoadFromTaskBase.Id = 9;
            this.barBtnLoadFromTaskBase.Name = "barBtnLoadFromTaskBase";
            this.barBtnLoadFromTaskBase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLoadFromTaskBase_ItemClick);
            // 
            // barBtnTaskLoad
            // 
            this.barBtnTaskLoad.Caption = "Загрузить Task из *.th";
            this.barBtnTaskLoad.Id = 2;
            this.barBtnTaskLoad.Name = "barBtnTaskLoad";
            this.barBtnTaskLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaskLoad_ItemClick);
            // 
            // barBtnTaskLoadKML
            // 
            this.barBtnTaskLoadKML.Caption = "Загрузить из *.kmz";
            this.barBtnTaskLoadKML.Id = 8;
            this.barBtnTaskLoadKML.Name = "barBtnTaskLoadKML";
            this.barBtnTaskLoadKML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaskLoadKML_ItemClick);
            // 
            // barBtnTaskCreate
            // 
            this.barBtnTaskCreate.Caption = "Сохранить задачу...";
            this.barBtnTaskCreate.Id = 1;
            this.barBtnTaskCreate.Name = "barBtnTaskCreate";
            this.barBtnTaskCreate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaskCreate_ItemClick);
            // 
            // barBtnTaskSend
            // 
            this.barBtnTaskSend.Caption = "Отправить";
            this.barBtnTaskSend.Id = 6;
            this.barBtnTaskSend.Name = "barBtnTaskSend";
            this.barBtnTaskSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaskSend_ItemClick);
            // 
            // barBtnSend
            // 
            this.barBtnSend.Caption = "Отправить задачу";
            this.barBtnSend.Id = 7;
            this.barBtnSend.Name = "barBtnSend";
            this.barBtnSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSend_ItemClick);
            // 
            // dxBarServices
            // 
            this.dxBarServices.Caption = "Сервис";
            this.dxBarServices.Id = 3;
            this.dxBarServices.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNewTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReplace)});
            this.dxBarServices.Name = "dxBarServices";
            // 
            // barBtnNewTask
            // 
            this.barBtnNewTask.Caption = "Новая задача";
            this.barBtnNewTask.Id = 4;
            this.barBtnNewTask.Name = "barBtnNewTask";
            this.barBtnNewTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNewTask_ItemClick);
            // 
            // barBtnReplace
            // 
            this.barBtnReplace.Caption = "Перевести\r\nПоследний->Первый";
            this.barBtnReplace.Id = 5;
            this.barBtnReplace.Name = "barBtnReplace";
            this.barBtnReplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReplace_ItemClick);
            // 
            // dockControlLeft
            // 
            this.dockControlLeft.CausesValidation = false;
            this.dockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.dockControlLeft.Manager = this.barManager1;
            this.dockControlLeft.Size = new System.Drawing.Size(0, 384);
            // 
            // dockControlTop1
            // 
            this.dockControlTop1.CausesValidation = false;
            this.dockControlTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockControlTop1.Location = new System.Drawing.Point(0, 0);
            this.dockControlTop1.Manager = this.barManager1;
            this.dockControlTop1.Size = new System.Drawing.Size(530, 22);
            // 
            // dockControlRight1
            // 
            this.dockControlRight1.CausesValidation = false;
            this.dockControlRight1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockControlRight1.Location = new System.Drawing.Point(530, 22);
            this.dockControlRight1.Manager = this.barManager1;
            this.dockControlRight1.Size = new System.Drawing.Size(0, 384);
            // 
            // dockControlBottom1
            // 
            this.dockControlBottom1.CausesValidation = false;
            this.dockControlBottom1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockControlBottom1.Location = new System.Drawing.Point(0, 406);
            this.dockControlBottom1.Manager = this.barManager1;
            this.dockControlBottom1.Size = new System.Drawing.Size(530, 0);
            // 
            // dtEditDate
            // 
            this.dtEditDate.EditValue = new System.DateTime(2013, 12, 9, 11, 7, 17, 0);
            this.dtEditDate.Location = new System.Drawing.Point(212, 108);
            this.dtEditDate.MenuManager = this.barManager1;
            this.dtEditDate.Name = "dtEditDate";
            this.dtEditDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEditDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEditDate.Size = new System.Drawing.Size(100, 20);
            this.dtEditDate.TabIndex = 16;
            // 
            // dtBeginDate
            // 
            this.dtBeginDate.EditValue = new System.DateTime(2013, 12, 9, 11, 7, 7, 0);
            this.dtBeginDate.Location = new System.Drawing.Point(212, 82);
            this.dtBeginDate.MenuManager = this.barManager1;
            this.dtBeginDate.Name = "dtBeginDate";
            this.dtBeginDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBeginDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBeginDate.Size = new System.Drawing.Size(100, 20);
            this.dtBeginDate.TabIndex = 15;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(3, 29);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(57, 13);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "Описание";
            // 
            // edDescription
            // 
            this.edDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edDescription.Location = new System.Drawing.Point(106, 29);
            this.edDescription.MenuManager = this.barManager1;
            this.edDescription.Name = "edDescription";
            this.edDescription.Size = new System.Drawing.Size(417, 48);
            this.edDescription.TabIndex = 13;
            // 
            // dtEditTime
            // 
            this.dtEditTime.EditValue = new System.DateTime(2013, 12, 5, 0, 0, 0, 0);
            this.dtEditTime.Location = new System.Drawing.Point(106, 108);
            this.dtEditTime.MenuManager = this.barManager1;
            this.dtEditTime.Name = "dtEditTime";
            this.dtEditTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEditTime.Size = new System.Drawing.Size(100, 20);
            this.dtEditTime.TabIndex = 12;
            // 
            // lblDtEnd
            // 
            this.lblDtEnd.Location = new System.Drawing.Point(3, 111);
            this.lblDtEnd.Name = "lblDtEnd";
            this.lblDtEnd.Size = new System.Drawing.Size(45, 13);
            this.lblDtEnd.TabIndex = 11;
            this.lblDtEnd.Text = "Окончание";
            // 
            // lblDtBegin
            // 
            this.lblDtBegin.Location = new System.Drawing.Point(3, 85);
            this.lblDtBegin.Name = "lblDtBegin";
            this.lblDtBegin.Size = new System.Drawing.Size(53, 13);
            this.lblDtBegin.TabIndex = 10;
            this.lblDtBegin.Text = "Начало";
            // 
            // dtBeginTime
            // 
            this.dtBeginTime.EditValue = new System.DateTime(2013, 12, 5, 0, 0, 0, 0);
            this.dtBeginTime.Location = new System.Drawing.Point(106, 82);
            this.dtBeginTime.MenuManager = this.barManager1;
            this.dtBeginTime.Name = "dtBeginTime";
            this.dtBeginTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBeginTime.Size = new System.Drawing.Size(100, 20);
            this.dtBeginTime.TabIndex = 9;
            // 
            // lblTaskName
            // 
            this.lblTaskName.Location = new System.Drawing.Point(3, 6);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(55, 13);
            this.lblTaskName.TabIndex = 7;
            this.lblTaskName.Text = "Имя Задачи";
            // 
            // edTaskName
            // 
            this.edTaskName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edTaskName.EditValue = "Новый Task";
            this.edTaskName.Location = new System.Drawing.Point(106, 3);
            this.edTaskName.MenuManager = this.barManager1;
            this.edTaskName.Name = "edTaskName";
            this.edTaskName.Size = new System.Drawing.Size(417, 20);
            this.edTaskName.TabIndex = 6;
            this.edTaskName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edTaskName_KeyPress);
            // 
            // chkIsStrictRouteline
            // 
            this.chkIsStrictRouteline.Location = new System.Drawing.Point(210, 134);
            this.chkIsStrictRouteline.MenuManager = this.barManager1;
            this.chkIsStrictRouteline.Name = "chkIsStrictRouteline";
            this.chkIsStrictRouteline.Properties.Caption = "Линия маршрута строгая";
            this.chkIsStrictRouteline.Size = new System.Drawing.Size(205, 19);
            this.chkIsStrictRouteline.TabIndex = 5;
            // 
            // chkIsStrictOrderTask
            // 
            this.chkIsStrictOrderTask.Location = new System.Drawing.Point(1, 134);
            this.chkIsStrictOrderTask.MenuManager = this.barManager1;
            this.chkIsStrictOrderTask.Name = "chkIsStrictOrderTask";
            this.chkIsStrictOrderTask.Properties.Caption = "Последовательность посещения строгая";
            this.chkIsStrictOrderTask.Size = new System.Drawing.Size(205, 19);
            this.chkIsStrictOrderTask.TabIndex = 4;
            // 
            // gCtrlGF
            // 
            this.gCtrlGF.AllowDrop = true;
            this.gCtrlGF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gCtrlGF.Location = new System.Drawing.Point(0, 0);
            this.gCtrlGF.MainView = this.gvGF;
            this.gCtrlGF.Name = "gCtrlGF";
            this.gCtrlGF.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemButtonEdit,
            this.repositoryItemTimeEdit1,
            this.repositoryItemTimeEdit2});
            this.gCtrlGF.Size = new System.Drawing.Size(530, 222);
            this.gCtrlGF.TabIndex = 0;
            this.gCtrlGF.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGF});
            this.gCtrlGF.DragDrop += new System.Windows.Forms.DragEventHandler(this.gCtrlGF_DragDrop);
            this.gCtrlGF.DragEnter += new System.Windows.Forms.DragEventHandler(this.gCtrlGF_DragEnter);
            // 
            // gvGF
            // 
            this.gvGF.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGFName,
            this.colStartTime,
            this.colEndTime});
            this.gvGF.GridControl = this.gCtrlGF;
            this.gvGF.Name = "gvGF";
            this.gvGF.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gvGF.OptionsView.ShowGroupPanel = false;
            this.gvGF.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewGF_CellValueChanging);
            // 
            // colGFName
            // 
            this.colGFName.Caption = "ГеоОграждение";
            this.colGFName.ColumnEdit = this.RepositoryItemButtonEdit;
            this.colGFName.FieldName = "nameGeoFence";
            this.colGFName.Name = "colGFName";
            this.colGFName.OptionsColumn.ReadOnly = true;
            this.colGFName.Visible = true;
            this.colGFName.VisibleIndex = 0;
            // 
            // RepositoryItemButtonEdit
            // 
            this.RepositoryItemButtonEdit.AutoHeight = false;
            this.RepositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.RepositoryItemButtonEdit.Name = "RepositoryItemButtonEdit";
            this.RepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEdit_ButtonClick);
            // 
            // colStartTime
            // 
            this.colStartTime.Caption = "НачалоПосещ.";
            this.colStartTime.ColumnEdit = this.repositoryItemTimeEdit1;
            this.colStartTime.FieldName = "dtItemBeginTime";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.Visible = true;
            this.colStartTime.VisibleIndex = 1;
            // 
            // repositoryItemTimeEdit1
            // 
            this.repositoryItemTimeEdit1.AutoHeight = false;
            this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
            // 
            // colEndTime
            // 
            this.colEndTime.Caption = "ОкончаниеПосещ.";
            this.colEndTime.ColumnEdit = this.repositoryItemTimeEdit2;
            this.colEndTime.FieldName = "dtItemEndTime";
            this.colEndTime.Name = "colEndTime";
            this.colEndTime.Visible = true;
            this.colEndTime.VisibleIndex = 2;
            // 
            // repositoryItemTimeEdit2
            // 
            this.repositoryItemTimeEdit2.AutoHeight = false;
            this.repositoryItemTimeEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeEdit2.Name = "repositoryItemTimeEdit2";
            // 
            // saveTaskDialog
            // 
            this.saveTaskDialog.Filter = "Task(*.ka)|*.ka";
            // 
            // loadTaskDialog
            // 
            this.loadTaskDialog.Filter = "Task(*.th)|*.th";
            // 
            // loadKMLTaskDialog
            // 
            this.loadKMLTaskDialog.Filter = "KLM Task |*.kmz";
            // 
            // loadKMZTaskDialog
            // 
            this.loadKMZTaskDialog.Filter = "KZ Task |*.ka";
            // 
            // ucMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spltContainerMain);
            this.Controls.Add(this.dockControlLeft);
            this.Controls.Add(this.dockControlRight1);
            this.Controls.Add(this.dockControlBottom1);
            this.Controls.Add(this.dockControlTop1);
            this.Name = "ucMainForm";
            this.Size = new System.Drawing.Size(530, 406);
            this.Text = "TasksPlugin";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spltContainerMain)).EndInit();
            this.spltContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkMetroUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edTaskName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictRouteline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStrictOrderTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtrlGF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.SplitContainerControl spltContainerMain;
        private DevExpress.XtraGrid.GridControl gCtrlGF;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGF;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barMain;
        private DevExpress.XtraBars.BarDockControl dockControlTop1;
        private DevExpress.XtraBars.BarDockControl dockControlBottom1;
        private DevExpress.XtraBars.BarDockControl dockControlLeft;
        private DevExpress.XtraBars.BarDockControl dockControlRight1;
        private DevExpress.XtraGrid.Columns.GridColumn colGFName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepositoryItemButtonEdit;
        private DevExpress.XtraBars.BarSubItem dxBarFiles;
        private DevExpress.XtraEditors.CheckEdit chkIsStrictRouteline;
        private DevExpress.XtraEditors.CheckEdit chkIsStrictOrderTask;
        private DevExpress.XtraBars.BarButtonItem barBtnTaskCreate;
        private DevExpress.XtraEditors.LabelControl lblTaskName;
        private DevExpress.XtraEditors.TextEdit edTaskName;
        private DevExpress.XtraBars.BarButtonItem barBtnNewTask;
        private DevExpress.XtraEditors.TimeEdit dtEditTime;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.MemoEdit edDescription;
        private DevExpress.XtraEditors.TimeEdit dtBeginTime;
        private DevExpress.XtraEditors.LabelControl lblDtEnd;
        private DevExpress.XtraEditors.LabelControl lblDtBegin;
        private System.Windows.Forms.SaveFileDialog saveTaskDialog;
        private DevExpress.XtraBars.BarSubItem dxBarServices;
        private DevExpress.XtraEditors.DateEdit dtBeginDate;
        private DevExpress.XtraEditors.DateEdit dtEditDate;
        private DevExpress.XtraBars.BarButtonItem barBtnTaskLoad;
        private System.Windows.Forms.OpenFileDialog loadTaskDialog;
        private DevExpress.XtraEditors.CheckEdit chkMetroUse;
        private DevExpress.XtraBars.BarButtonItem barBtnTaskSend;
        private DevExpress.XtraGrid.Columns.GridColumn colStartTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colEndTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit2;
        private DevExpress.XtraBars.BarButtonItem barBtnLoadFromTaskBase;
        private DevExpress.XtraBars.BarButtonItem barBtnSend;
        private DevExpress.XtraBars.BarButtonItem barBtnReplace;
        private DevExpress.XtraBars.BarButtonItem barBtnTaskLoadKML;
        private System.Windows.Forms.OpenFileDialog loadKMLTaskDialog;
        private System.Windows.Forms.OpenFileDialog loadKMZTaskDialog;
    }
}
