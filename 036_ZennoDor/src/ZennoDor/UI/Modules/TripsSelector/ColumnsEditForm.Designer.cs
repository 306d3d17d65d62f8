namespace ZennoDor.UI.Modules.TripsSelector
{
    partial class ColumnsEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsEditForm));
            this.tl_Prms = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tl_Prms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // tl_Prms
            // 
            this.tl_Prms.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            this.tl_Prms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_Prms.Location = new System.Drawing.Point(0, 24);
            this.tl_Prms.Name = global::ResourceStrings.DecryptString(string.Empty, 57880);
            this.tl_Prms.OptionsCustomization.AllowQuickHideColumns = false;
            this.tl_Prms.OptionsLayout.AddNewColumns = false;
            this.tl_Prms.OptionsMenu.EnableColumnMenu = false;
            this.tl_Prms.OptionsMenu.EnableFooterMenu = false;
            this.tl_Prms.OptionsMenu.ShowAutoFilterRowItem = false;
            this.tl_Prms.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tl_Prms.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.tl_Prms.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tl_Prms.OptionsView.ShowHorzLines = false;
            this.tl_Prms.OptionsView.ShowIndicator = false;
            this.tl_Prms.OptionsView.ShowVertLines = false;
            this.tl_Prms.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.tl_Prms.Size = new System.Drawing.Size(308, 287);
            this.tl_Prms.TabIndex = 15;
            this.tl_Prms.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tl_Prms_AfterCheckNode);
            this.tl_Prms.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tl_Prms_FocusedNodeChanged);
            this.tl_Prms.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tl_Prms_CustomDrawNodeCell);
            this.tl_Prms.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.tl_Prms_CustomDrawNodeCheckBox);
            this.tl_Prms.NodesReloaded += new System.EventHandler(this.Tl_Prms_NodesReloaded);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = global::ResourceStrings.DecryptString(string.Empty, 58698);
            this.treeListColumn1.FieldName = global::ResourceStrings.DecryptString(string.Empty, 58698);
            this.treeListColumn1.Name = global::ResourceStrings.DecryptString(string.Empty, 60004);
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = global::ResourceStrings.DecryptString(string.Empty, 60417);
            this.treeListColumn2.FieldName = global::ResourceStrings.DecryptString(string.Empty, 62375);
            this.treeListColumn2.MinWidth = 34;
            this.treeListColumn2.Name = global::ResourceStrings.DecryptString(string.Empty, 59693);
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            this.treeListColumn2.Width = 137;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = global::ResourceStrings.DecryptString(string.Empty, 57782);
            this.treeListColumn3.FieldName = global::ResourceStrings.DecryptString(string.Empty, 57914);
            this.treeListColumn3.Name = global::ResourceStrings.DecryptString(string.Empty, 62675);
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMove = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.dropDownButton1);
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 311);
            this.panelControl1.Name = global::ResourceStrings.DecryptString(string.Empty, 57903);
            this.panelControl1.Size = new System.Drawing.Size(308, 35);
            this.panelControl1.TabIndex = 17;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dropDownButton1.DropDownControl = this.popupMenu1;
            this.dropDownButton1.Location = new System.Drawing.Point(84, 5);
            this.dropDownButton1.MenuManager = this.barManager1;
            this.dropDownButton1.Name = global::ResourceStrings.DecryptString(string.Empty, 61505);
            this.dropDownButton1.Size = new System.Drawing.Size(125, 23);
            this.dropDownButton1.TabIndex = 2;
            this.dropDownButton1.Text = global::ResourceStrings.DecryptString(string.Empty, 62272);
            this.dropDownButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = global::ResourceStrings.DecryptString(string.Empty, 59732);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            this.barButtonItem1.Caption = global::ResourceStrings.DecryptString(string.Empty, 58131);
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.Name = global::ResourceStrings.DecryptString(string.Empty, 62561);
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = global::ResourceStrings.DecryptString(string.Empty, 61164);
            this.barButtonItem9.Id = 7;
            this.barButtonItem9.Name = global::ResourceStrings.DecryptString(string.Empty, 59769);
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = global::ResourceStrings.DecryptString(string.Empty, 60580);
            this.barButtonItem10.Id = 9;
            this.barButtonItem10.Name = global::ResourceStrings.DecryptString(string.Empty, 62596);
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = global::ResourceStrings.DecryptString(string.Empty, 60899);
            this.barButtonItem11.Id = 10;
            this.barButtonItem11.Name = global::ResourceStrings.DecryptString(string.Empty, 61419);
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem3,
            this.barButtonItem4,
            this.barSubItem1,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem1,
            this.barButtonItem9,
            this.barButtonItem8,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12});
            this.barManager1.MaxItemId = 19;
            this.barManager1.ShowFullMenusAfterDelay = false;
            this.barManager1.ShowShortcutInScreenTips = false;
            // 
            // bar2
            // 
            this.bar2.BarName = global::ResourceStrings.DecryptString(string.Empty, 63128);
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = global::ResourceStrings.DecryptString(string.Empty, 63128);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Hint = global::ResourceStrings.DecryptString(string.Empty, 61010);
            this.barButtonItem3.Id = 0;
            this.barButtonItem3.ImageOptions.ImageIndex = 0;
            this.barButtonItem3.Name = global::ResourceStrings.DecryptString(string.Empty, 63307);
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Hint = global::ResourceStrings.DecryptString(string.Empty, 58331);
            this.barButtonItem4.Id = 1;
            this.barButtonItem4.ImageOptions.ImageIndex = 1;
            this.barButtonItem4.Name = global::ResourceStrings.DecryptString(string.Empty, 59590);
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem4_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Hint = global::ResourceStrings.DecryptString(string.Empty, 57348);
            this.barSubItem1.Id = 2;
            this.barSubItem1.ImageOptions.ImageIndex = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12, true)});
            this.barSubItem1.Name = global::ResourceStrings.DecryptString(string.Empty, 62218);
            this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = global::ResourceStrings.DecryptString(string.Empty, 58211);
            this.barButtonItem6.Id = 3;
            this.barButtonItem6.Name = global::ResourceStrings.DecryptString(string.Empty, 60659);
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = global::ResourceStrings.DecryptString(string.Empty, 63162);
            this.barButtonItem7.Id = 4;
            this.barButtonItem7.Name = global::ResourceStrings.DecryptString(string.Empty, 59608);
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = global::ResourceStrings.DecryptString(string.Empty, 63637);
            this.barButtonItem8.Id = 8;
            this.barButtonItem8.Name = global::ResourceStrings.DecryptString(string.Empty, 58902);
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = global::ResourceStrings.DecryptString(string.Empty, 59576);
            this.barButtonItem12.Id = 18;
            this.barButtonItem12.Name = global::ResourceStrings.DecryptString(string.Empty, 59528);
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(308, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 346);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(308, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 322);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(308, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 322);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.DecryptString(string.Empty, 60673))));
            this.imageCollection1.Images.SetKeyName(0, global::ResourceStrings.DecryptString(string.Empty, 62213));
            this.imageCollection1.Images.SetKeyName(1, global::ResourceStrings.DecryptString(string.Empty, 57484));
            this.imageCollection1.Images.SetKeyName(2, global::ResourceStrings.DecryptString(string.Empty, 59241));
            this.imageCollection1.InsertGalleryImage(global::ResourceStrings.DecryptString(string.Empty, 62216), global::ResourceStrings.DecryptString(string.Empty, 60565), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.DecryptString(string.Empty, 60565)), 3);
            this.imageCollection1.Images.SetKeyName(3, global::ResourceStrings.DecryptString(string.Empty, 62216));
            this.imageCollection1.InsertGalleryImage(global::ResourceStrings.DecryptString(string.Empty, 63053), global::ResourceStrings.DecryptString(string.Empty, 59965), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.DecryptString(string.Empty, 59965)), 4);
            this.imageCollection1.Images.SetKeyName(4, global::ResourceStrings.DecryptString(string.Empty, 63053));
            this.imageCollection1.InsertGalleryImage(global::ResourceStrings.DecryptString(string.Empty, 58355), global::ResourceStrings.DecryptString(string.Empty, 63533), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.DecryptString(string.Empty, 63533)), 5);
            this.imageCollection1.Images.SetKeyName(5, global::ResourceStrings.DecryptString(string.Empty, 58355));
            this.imageCollection1.InsertGalleryImage(global::ResourceStrings.DecryptString(string.Empty, 60897), global::ResourceStrings.DecryptString(string.Empty, 60301), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.DecryptString(string.Empty, 60301)), 6);
            this.imageCollection1.Images.SetKeyName(6, global::ResourceStrings.DecryptString(string.Empty, 60897));
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(215, 6);
            this.simpleButton2.Name = global::ResourceStrings.DecryptString(string.Empty, 60238);
            this.simpleButton2.Size = new System.Drawing.Size(85, 23);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = global::ResourceStrings.DecryptString(string.Empty, 60089);
            this.simpleButton2.Click += new System.EventHandler(this.ColumnsEdit_VisibleChanged);
            // 
            // ColumnsEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(308, 346);
            this.ControlBox = false;
            this.Controls.Add(this.tl_Prms);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = global::ResourceStrings.DecryptString(string.Empty, 58640);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = global::ResourceStrings.DecryptString(string.Empty, 62439);
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColumnsEditForm_FormClosing);
            this.Load += new System.EventHandler(this.ColumnsEditForm_Load);
            this.VisibleChanged += new System.EventHandler(this.ColumnsEdit_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tl_Prms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraTreeList.TreeList tl_Prms;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
    }
}
