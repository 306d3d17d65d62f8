namespace ZennoDor
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// This method is used to initialize the components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementsForm));
            popScheme = new DevExpress.XtraBars.PopupMenu(components);
            btnZoomInSchedule = new DevExpress.XtraBars.BarButtonItem();
            btnZoomOutSchedule = new DevExpress.XtraBars.BarButtonItem();
            btnCopyControl = new DevExpress.XtraBars.BarButtonItem();
            btnFind = new DevExpress.XtraBars.BarButtonItem();
            btnRemoveControl = new DevExpress.XtraBars.BarButtonItem();
            btnFont = new DevExpress.XtraBars.BarButtonItem();
            btnFormat = new DevExpress.XtraBars.BarButtonItem();
            btnNotes = new DevExpress.XtraBars.BarButtonItem();
            btnQVD = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            btnInfoBrief = new DevExpress.XtraBars.BarButtonItem();
            btnInfoFull = new DevExpress.XtraBars.BarButtonItem();
            btnPlot = new DevExpress.XtraBars.BarButtonItem();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            bgwValidate = new System.ComponentModel.BackgroundWorker();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            bgwLoad = new System.ComponentModel.BackgroundWorker();
            cmnScheduleWarning = new DevExpress.XtraBars.PopupMenu(components);
            treeElements = new DevExpress.XtraTreeList.TreeList();
            trGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            trElement = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            chkRepeater = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            cmbFromQVD = new DevExpress.XtraEditors.LookUpEdit();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            btnAdd = new DevExpress.XtraEditors.DropDownButton();
            btnCopy = new DevExpress.XtraEditors.SimpleButton();
            treeList1 = new DevExpress.XtraTreeList.TreeList();
            treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            txtFind = new DevExpress.XtraEditors.ButtonEdit();
            layoutControl2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            chkIncremental = new DevExpress.XtraEditors.CheckEdit();
            chkFrom = new DevExpress.XtraEditors.CheckEdit();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnReset = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(popScheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmnScheduleWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(treeElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkRepeater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFromQVD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkIncremental.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkFrom.Properties)).BeginInit();
            SuspendLayout();
            // 
            // popScheme
            // 
            popScheme.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnZoomInSchedule), new DevExpress.XtraBars.LinkPersistInfo(btnZoomOutSchedule), new DevExpress.XtraBars.LinkPersistInfo(btnCopyControl), new DevExpress.XtraBars.LinkPersistInfo(btnFind, true), new DevExpress.XtraBars.LinkPersistInfo(btnRemoveControl), new DevExpress.XtraBars.LinkPersistInfo(btnFont), new DevExpress.XtraBars.LinkPersistInfo(btnFormat, true), new DevExpress.XtraBars.LinkPersistInfo(btnNotes), new DevExpress.XtraBars.LinkPersistInfo(btnQVD) });
            popScheme.Manager = barManager1;
            popScheme.Name = "popScheme";
            popScheme.BeforePopup += popScheme_BeforePopup;
            // 
            // btnZoomInSchedule
            // 
            btnZoomInSchedule.Caption = "Zoom In";
            btnZoomInSchedule.Id = 0;
            btnZoomInSchedule.ImageOptions.ImageIndex = 0;
            btnZoomInSchedule.Name = "btnZoomInSchedule";
            btnZoomInSchedule.ShortcutKeyDisplayString = "Ctrl+Plus";
            btnZoomInSchedule.Tag = "ZoomIn";
            btnZoomInSchedule.ItemClick += btnZoom_ItemClick;
            // 
            // btnZoomOutSchedule
            // 
            btnZoomOutSchedule.Caption = "Zoom Out";
            btnZoomOutSchedule.Id = 1;
            btnZoomOutSchedule.ImageOptions.ImageIndex = 2;
            btnZoomOutSchedule.Name = "btnZoomOutSchedule";
            btnZoomOutSchedule.ShortcutKeyDisplayString = "Ctrl+Minus";
            btnZoomOutSchedule.Tag = "ZoomOut";
            btnZoomOutSchedule.ItemClick += btnZoom_ItemClick;
            // 
            // btnCopyControl
            // 
            btnCopyControl.Caption = "Copy Schedule";
            btnCopyControl.Id = 13;
            btnCopyControl.ImageOptions.ImageIndex = 7;
            btnCopyControl.Name = "btnCopyControl";
            btnCopyControl.ShortcutKeyDisplayString = "Del";
            btnCopyControl.ItemClick += btnCopyControl_ItemClick;
            // 
            // btnFind
            // 
            btnFind.Caption = "Find and Replace";
            btnFind.Id = 9;
            btnFind.ImageOptions.ImageIndex = 4;
            btnFind.Name = "btnFind";
            btnFind.ShortcutKeyDisplayString = "Ins";
            btnFind.ItemClick += btnFind_ItemClick;
            // 
            // btnRemoveControl
            // 
            btnRemoveControl.Caption = "Remove Control";
            btnRemoveControl.Id = 11;
            btnRemoveControl.ImageOptions.ImageIndex = 5;
            btnRemoveControl.Name = "btnRemoveControl";
            btnRemoveControl.ShortcutKeyDisplayString = "Ctrl+Del";
            btnRemoveControl.ItemClick += btnRemoveControl_ItemClick;
            // 
            // btnFont
            // 
            btnFont.Caption = "Choose Schedule Font";
            btnFont.Id = 10;
            btnFont.ImageOptions.ImageIndex = 6;
            btnFont.Name = "btnFont";
            btnFont.ShortcutKeyDisplayString = "Ctrl+Ins";
            btnFont.ItemClick += btnFont_ItemClick;
            // 
            // btnFormat
            // 
            btnFormat.Caption = "Format Schedule";
            btnFormat.Id = 7;
            btnFormat.ImageOptions.ImageIndex = 3;
            btnFormat.Name = "btnFormat";
            btnFormat.ItemClick += btnFormat_ItemClick;
            // 
            // btnNotes
            // 
            btnNotes.Caption = "Scheduler Notes";
            btnNotes.Id = 6;
            btnNotes.ImageOptions.ImageIndex = 3;
            btnNotes.Name = "btnNotes";
            btnNotes.ItemClick += btnNotes_ItemClick;
            // 
            // btnQVD
            // 
            btnQVD.Caption = "View QVD Data";
            btnQVD.Id = 8;
            btnQVD.ImageOptions.ImageIndex = 3;
            btnQVD.Name = "btnQVD";
            btnQVD.ItemClick += btnQVD_ItemClick;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnZoomInSchedule, btnZoomOutSchedule, btnCopyControl, btnFind, btnRemoveControl, btnFont, btnFormat, btnNotes, btnQVD, btnInfoBrief, btnInfoFull, btnPlot });
            barManager1.MaxItemId = 17;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(792, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 478);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(792, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 478);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(792, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 478);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "graph_one_16x16.png");
            imageCollection1.Images.SetKeyName(1, "graph_two_16x16.png");
            imageCollection1.Images.SetKeyName(2, "dashboard.png");
            imageCollection1.Images.SetKeyName(3, "find.png");
            imageCollection1.InsertGalleryImage("copy.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 4);
            imageCollection1.Images.SetKeyName(4, "copy.png");
            imageCollection1.InsertGalleryImage("zoom_in.png", "images/zoom/zoomin_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/zoom/zoomin_16x16.png"), 5);
            imageCollection1.Images.SetKeyName(5, "zoom_in.png");
            imageCollection1.InsertGalleryImage("zoom_out.png", "images/zoom/zoomout_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/zoom/zoomout_16x16.png"), 6);
            imageCollection1.Images.SetKeyName(6, "zoom_out.png");
            imageCollection1.InsertGalleryImage("font.png", "images/format/font_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/font_16x16.png"), 7);
            imageCollection1.Images.SetKeyName(7, "font.png");
            // 
            // btnInfoBrief
            // 
            btnInfoBrief.Caption = "Find and Replace";
            btnInfoBrief.Id = 14;
            btnInfoBrief.ImageOptions.ImageIndex = 4;
            btnInfoBrief.Name = "btnInfoBrief";
            btnInfoBrief.ItemClick += btnInfoBrief_ItemClick;
            // 
            // btnInfoFull
            // 
            btnInfoFull.Caption = "Choose Schedule Font";
            btnInfoFull.Id = 15;
            btnInfoFull.ImageOptions.ImageIndex = 6;
            btnInfoFull.Name = "btnInfoFull";
            btnInfoFull.ItemClick += btnInfoFull_ItemClick;
            // 
            // btnPlot
            // 
            btnPlot.Caption = "Show Error Message Plot (Over Time)";
            btnPlot.Id = 16;
            btnPlot.ImageOptions.ImageIndex = 7;
            btnPlot.Name = "btnPlot";
            btnPlot.ItemClick += btnPlot_ItemClick;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.RestoreDirectory = true;
            // 
            // bgwValidate
            // 
            bgwValidate.WorkerReportsProgress = true;
            bgwValidate.WorkerSupportsCancellation = true;
            bgwValidate.DoWork += bgwValidate_DoWork;
            bgwValidate.ProgressChanged += bgwValidate_ProgressChanged;
            bgwValidate.RunWorkerCompleted += bgwValidate_RunWorkerCompleted;
            // 
            // bgwLoad
            // 
            bgwLoad.DoWork += bgwLoad_DoWork;
            bgwLoad.RunWorkerCompleted += bgwLoad_RunWorkerCompleted;
            // 
            // cmnScheduleWarning
            // 
            cmnScheduleWarning.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnInfoBrief), new DevExpress.XtraBars.LinkPersistInfo(btnInfoFull), new DevExpress.XtraBars.LinkPersistInfo(btnPlot, true) });
            cmnScheduleWarning.Manager = barManager1;
            cmnScheduleWarning.Name = "cmnScheduleWarning";
            cmnScheduleWarning.BeforePopup += cmnScheduleWarning_BeforePopup;
            // 
            // treeElements
            // 
            treeElements.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { trGroup, trElement });
            treeElements.DataSource = null;
            treeElements.Location = new System.Drawing.Point(212, 48);
            treeElements.Name = "treeElements";
            treeElements.OptionsMenu.EnableColumnMenu = false;
            treeElements.OptionsMenu.EnableFooterMenu = false;
            treeElements.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeElements.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            treeElements.OptionsView.ShowColumns = false;
            treeElements.OptionsView.ShowHorzLines = false;
            treeElements.OptionsView.ShowIndicator = false;
            treeElements.OptionsView.ShowVertLines = false;
            treeElements.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { chkRepeater });
            treeElements.SelectImageList = imageCollection1;
            treeElements.Size = new System.Drawing.Size(157, 376);
            treeElements.TabIndex = 5;
            treeElements.CompareNodeValues += treeElements_CompareNodeValues;
            treeElements.GetCustomNodeCellEdit += treeElements_GetCustomNodeCellEdit;
            treeElements.BeforeFocusNode += treeElements_BeforeFocusNode;
            treeElements.FocusedNodeChanged += treeElements_FocusedNodeChanged;
            treeElements.CellValueChanged += treeElements_CellValueChanged;
            treeElements.ShowingEditor += treeElements_ShowingEditor;
            treeElements.KeyUp += treeElements_KeyUp;
            treeElements.MouseMove += treeElements_MouseMove;
            // 
            // trGroup
            // 
            trGroup.AppearanceHeader.Options.UseTextOptions = true;
            trGroup.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            trGroup.FieldName = "trGroup";
            trGroup.MinWidth = 49;
            trGroup.Name = "trGroup";
            trGroup.OptionsColumn.AllowEdit = false;
            trGroup.OptionsColumn.AllowFocus = false;
            trGroup.OptionsColumn.AllowMove = false;
            trGroup.OptionsColumn.AllowMoveToCustomizationForm = false;
            trGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            trGroup.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            trGroup.Visible = true;
            trGroup.VisibleIndex = 0;
            trGroup.Width = 140;
            // 
            // trElement
            // 
            trElement.AppearanceHeader.Options.UseTextOptions = true;
            trElement.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            trElement.ColumnEdit = chkRepeater;
            trElement.FieldName = "trElement";
            trElement.Name = "trElement";
            trElement.OptionsColumn.AllowMove = false;
            trElement.OptionsColumn.AllowMoveToCustomizationForm = false;
            trElement.OptionsColumn.FixedWidth = true;
            trElement.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            trElement.ToolTip = "Include element";
            trElement.Visible = true;
            trElement.VisibleIndex = 1;
            trElement.Width = 20;
            // 
            // chkRepeater
            // 
            chkRepeater.Caption = "";
            chkRepeater.Name = "chkRepeater";
            chkRepeater.EditValueChanging += chkRepeater_EditValueChanging;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(progressPanel1);
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(tabControl1);
            groupControl1.Location = new System.Drawing.Point(374, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(400, 424);
            groupControl1.TabIndex = 6;
            // 
            // progressPanel1
            // 
            progressPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12f);
            progressPanel1.AppearanceCaption.Options.UseFont = true;
            progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25f);
            progressPanel1.AppearanceDescription.Options.UseFont = true;
            progressPanel1.BarAnimationElementThickness = 2;
            progressPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            progressPanel1.Description = "Loading...";
            progressPanel1.ImageHorzOffset = 20;
            progressPanel1.Location = new System.Drawing.Point(120, 202);
            progressPanel1.Name = "progressPanel1";
            progressPanel1.ShowCaption = false;
            progressPanel1.Size = new System.Drawing.Size(160, 39);
            progressPanel1.TabIndex = 2;
            progressPanel1.Visible = false;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControl1.Location = new System.Drawing.Point(2, 20);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(396, 402);
            labelControl1.TabIndex = 1;
            // 
            // tabControl1
            // 
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(2, 20);
            tabControl1.Name = "tabControl1";
            tabControl1.Padding = new System.Windows.Forms.Padding(8);
            tabControl1.Size = new System.Drawing.Size(396, 402);
            tabControl1.TabIndex = 0;
            tabControl1.SelectedPageChanged += tabControl1_SelectedPageChanged;
            tabControl1.SelectedPageChanging += tabControl1_SelectedPageChanging;
            // 
            // cmbFromQVD
            // 
            cmbFromQVD.Location = new System.Drawing.Point(253, 0);
            cmbFromQVD.MenuManager = barManager1;
            cmbFromQVD.Name = "cmbFromQVD";
            cmbFromQVD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbFromQVD.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            cmbFromQVD.Properties.DisplayMember = "Name";
            cmbFromQVD.Properties.NullText = "";
            cmbFromQVD.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            cmbFromQVD.Properties.ShowFooter = false;
            cmbFromQVD.Properties.ShowHeader = false;
            cmbFromQVD.Properties.ValueMember = "ID";
            cmbFromQVD.Size = new System.Drawing.Size(116, 20);
            cmbFromQVD.StyleController = layoutControl1;
            cmbFromQVD.TabIndex = 3;
            cmbFromQVD.EditValueChanged += filter_EditValueChanged;
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            layoutControl1.Controls.Add(btnAdd);
            layoutControl1.Controls.Add(btnCopy);
            layoutControl1.Controls.Add(treeList1);
            layoutControl1.Controls.Add(txtFind);
            layoutControl1.Controls.Add(cmbFromQVD);
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Controls.Add(treeElements);
            layoutControl1.Location = new System.Drawing.Point(9, 9);
            layoutControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1027, 12, 383, 564);
            layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            layoutControl1.Root = layoutControl2;
            layoutControl1.Size = new System.Drawing.Size(774, 424);
            layoutControl1.TabIndex = 0;
            // 
            // btnAdd
            // 
            btnAdd.DropDownControl = popScheme;
            btnAdd.Location = new System.Drawing.Point(2, 400);
            btnAdd.Margin = new System.Windows.Forms.Padding(0);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(98, 22);
            btnAdd.StyleController = layoutControl1;
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;
            // 
            // btnCopy
            // 
            btnCopy.Enabled = false;
            btnCopy.Location = new System.Drawing.Point(104, 400);
            btnCopy.Margin = new System.Windows.Forms.Padding(0);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(96, 22);
            btnCopy.StyleController = layoutControl1;
            btnCopy.TabIndex = 2;
            btnCopy.Text = "Copy Schedule";
            btnCopy.Click += btnCopy_Click;
            // 
            // treeList1
            // 
            treeList1.AllowDrop = true;
            treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { treeListColumn1, treeListColumn2, treeListColumn3, treeListColumn4, treeListColumn5 });
            treeList1.Cursor = System.Windows.Forms.Cursors.Default;
            treeList1.DataSource = null;
            treeList1.Location = new System.Drawing.Point(2, 2);
            treeList1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            treeList1.Name = "treeList1";
            treeList1.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            treeList1.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            treeList1.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            treeList1.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            treeList1.OptionsFind.AllowFindPanel = true;
            treeList1.OptionsFind.FindDelay = 100;
            treeList1.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            treeList1.OptionsFind.ShowClearButton = false;
            treeList1.OptionsFind.ShowCloseButton = false;
            treeList1.OptionsFind.ShowFindButton = false;
            treeList1.OptionsMenu.EnableColumnMenu = false;
            treeList1.OptionsMenu.EnableFooterMenu = false;
            treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList1.OptionsSelection.MultiSelect = true;
            treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            treeList1.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            treeList1.OptionsView.ShowHorzLines = false;
            treeList1.OptionsView.ShowIndicator = false;
            treeList1.OptionsView.ShowSummaryFooter = true;
            treeList1.OptionsView.ShowVertLines = false;
            treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemTextEdit1, repositoryItemMemoEdit1 });
            treeList1.SelectImageList = imageCollection1;
            treeList1.Size = new System.Drawing.Size(203, 394);
            treeList1.TabIndex = 0;
            treeList1.CompareNodeValues += treeList1_CompareNodeValues;
            treeList1.FilterNode += treeList1_FilterNode;
            treeList1.GetCustomNodeCellEdit += treeList1_GetCustomNodeCellEdit;
            treeList1.BeforeCollapse += treeList1_BeforeCollapse;
            treeList1.BeforeDragNode += treeList1_BeforeDragNode;
            treeList1.BeforeFocusNode += treeList1_BeforeFocusNode;
            treeList1.AfterDragNode += treeList1_AfterDragNode;
            treeList1.FocusedNodeChanged += treeElements_FocusedNodeChanged;
            treeList1.ValidatingEditor += treeList1_ValidatingEditor;
            treeList1.ShownEditor += treeList1_ShownEditor;
            treeList1.CustomDrawColumnHeader += treeList1_CustomDrawColumnHeader;
            treeList1.CustomDrawNodeCell += treeList1_CustomDrawNodeCell;
            treeList1.CustomDrawFooterCell += treeList1_CustomDrawFooterCell;
            treeList1.CustomDrawNodeImages += treeList1_CustomDrawNodeImages;
            treeList1.CellValueChanging += treeList1_CellValueChanging;
            treeList1.DoubleClick += treeList1_DoubleClick;
            treeList1.DragDrop += treeList1_DragDrop;
            treeList1.DragOver += treeList1_DragOver;
            treeList1.KeyUp += treeList1_KeyUp;
            treeList1.MouseMove += treeList1_MouseMove;
            // 
            // treeListColumn1
            // 
            treeListColumn1.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn1.FieldName = "Name";
            treeListColumn1.MinWidth = 34;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            treeListColumn1.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            treeListColumn2.AppearanceCell.Options.UseTextOptions = true;
            treeListColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            treeListColumn2.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn2.Caption = "From";
            treeListColumn2.FieldName = "From";
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.OptionsColumn.AllowMove = false;
            treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 1;
            // 
            // treeListColumn3
            // 
            treeListColumn3.AppearanceCell.Options.UseTextOptions = true;
            treeListColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            treeListColumn3.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn3.Caption = "To";
            treeListColumn3.FieldName = "To";
            treeListColumn3.Name = "treeListColumn3";
            treeListColumn3.OptionsColumn.AllowMove = false;
            treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn3.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn3.Visible = true;
            treeListColumn3.VisibleIndex = 2;
            // 
            // treeListColumn4
            // 
            treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn4.FieldName = "Count";
            treeListColumn4.MaxWidth = 68;
            treeListColumn4.MinWidth = 68;
            treeListColumn4.Name = "treeListColumn4";
            treeListColumn4.OptionsColumn.AllowMove = false;
            treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn4.OptionsColumn.FixedWidth = true;
            treeListColumn4.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn4.Visible = true;
            treeListColumn4.VisibleIndex = 3;
            treeListColumn4.Width = 68;
            // 
            // treeListColumn5
            // 
            treeListColumn5.Name = "treeListColumn5";
            treeListColumn5.OptionsColumn.AllowEdit = false;
            treeListColumn5.OptionsColumn.AllowFocus = false;
            treeListColumn5.OptionsColumn.AllowMove = false;
            treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn5.OptionsColumn.AllowSort = false;
            treeListColumn5.OptionsColumn.FixedWidth = true;
            treeListColumn5.Visible = true;
            treeListColumn5.VisibleIndex = 4;
            treeListColumn5.Width = 20;
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.DisplayFormat.FormatString = "#,##0";
            repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            repositoryItemTextEdit1.EditFormat.FormatString = "n0";
            repositoryItemTextEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            repositoryItemTextEdit1.HideSelection = false;
            repositoryItemTextEdit1.Mask.EditMask = "n0";
            repositoryItemTextEdit1.MaxLength = 7;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            repositoryItemTextEdit1.NullText = "-";
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.AutoHeight = false;
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // txtFind
            // 
            txtFind.Location = new System.Drawing.Point(253, 24);
            txtFind.MenuManager = barManager1;
            txtFind.Name = "txtFind";
            txtFind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear) });
            txtFind.Properties.EditValueChangedDelay = 500;
            txtFind.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            txtFind.Size = new System.Drawing.Size(116, 20);
            txtFind.StyleController = layoutControl1;
            txtFind.TabIndex = 4;
            txtFind.ButtonPressed += txtFind_ButtonPressed;
            txtFind.EditValueChanged += filter_EditValueChanged;
            txtFind.EditValueChanging += txtFind_EditValueChanging;
            // 
            // layoutControl2
            // 
            layoutControl2.CustomizationFormText = "Root";
            layoutControl2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControl2.GroupBordersVisible = false;
            layoutControl2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, splitterItem1, splitterItem2, layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5, emptySpaceItem1, layoutControlItem6, layoutControlItem7 });
            layoutControl2.Name = "Root";
            layoutControl2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControl2.Size = new System.Drawing.Size(774, 424);
            layoutControl2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(374, 0);
            layoutControlItem1.MinSize = new System.Drawing.Size(400, 20);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(400, 424);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.CustomizationFormText = "splitterItem1";
            splitterItem1.Location = new System.Drawing.Point(207, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new System.Drawing.Size(5, 398);
            // 
            // splitterItem2
            // 
            splitterItem2.AllowHotTrack = true;
            splitterItem2.CustomizationFormText = "splitterItem2";
            splitterItem2.Location = new System.Drawing.Point(369, 0);
            splitterItem2.Name = "splitterItem2";
            splitterItem2.Size = new System.Drawing.Size(5, 424);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = treeElements;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(212, 48);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem2.Size = new System.Drawing.Size(157, 376);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = cmbFromQVD;
            layoutControlItem3.Location = new System.Drawing.Point(212, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            layoutControlItem3.Size = new System.Drawing.Size(157, 24);
            layoutControlItem3.Text = "Source:";
            layoutControlItem3.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = txtFind;
            layoutControlItem4.Location = new System.Drawing.Point(212, 24);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            layoutControlItem4.Size = new System.Drawing.Size(157, 24);
            layoutControlItem4.Text = "Find:";
            layoutControlItem4.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = treeList1;
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(207, 398);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(202, 398);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(10, 26);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = btnAdd;
            layoutControlItem6.Location = new System.Drawing.Point(0, 398);
            layoutControlItem6.MaxSize = new System.Drawing.Size(102, 26);
            layoutControlItem6.MinSize = new System.Drawing.Size(102, 26);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(102, 26);
            layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = btnCopy;
            layoutControlItem7.Location = new System.Drawing.Point(102, 398);
            layoutControlItem7.MaxSize = new System.Drawing.Size(100, 26);
            layoutControlItem7.MinSize = new System.Drawing.Size(100, 26);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(100, 26);
            layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // chkIncremental
            // 
            chkIncremental.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            chkIncremental.EditValue = true;
            chkIncremental.Location = new System.Drawing.Point(9, 438);
            chkIncremental.Margin = new System.Windows.Forms.Padding(0, 2, 9, 0);
            chkIncremental.Name = "chkIncremental";
            chkIncremental.Properties.Caption = "Perform an incremental load";
            chkIncremental.Size = new System.Drawing.Size(512, 19);
            chkIncremental.TabIndex = 1;
            // 
            // chkFrom
            // 
            chkFrom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            chkFrom.EditValue = true;
            chkFrom.Location = new System.Drawing.Point(9, 457);
            chkFrom.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            chkFrom.Name = "chkFrom";
            chkFrom.Properties.Caption = "From";
            chkFrom.Size = new System.Drawing.Size(512, 19);
            chkFrom.TabIndex = 2;
            // 
            // btnOk
            // 
            btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(530, 446);
            btnOk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(80, 23);
            btnOk.TabIndex = 3;
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(614, 446);
            btnCancel.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            // 
            // btnReset
            // 
            btnReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnReset.Location = new System.Drawing.Point(703, 446);
            btnReset.Margin = new System.Windows.Forms.Padding(0);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(80, 23);
            btnReset.TabIndex = 5;
            btnReset.Text = "R&eset";
            btnReset.Click += btnOk_Click;
            // 
            // ElementsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(792, 478);
            Controls.Add(btnReset);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(chkFrom);
            Controls.Add(chkIncremental);
            Controls.Add(layoutControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(800, 512);
            Name = "ElementsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            FormClosing += ElementsForm_FormClosing;
            FormClosed += ElementsForm_FormClosed;
            Load += ElementsForm_Load;
            Shown += ElementsForm_Shown;
            KeyDown += ElementsForm_KeyDown;
            ((System.ComponentModel.ISupportInitialize)(popScheme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmnScheduleWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(treeElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkRepeater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFromQVD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkIncremental.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkFrom.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
