namespace AutoGRAPHUserPanel.Form
{
    partial class UserPanelSettingsForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager b_Manager;
        private DevExpress.XtraBars.Bar b_Menu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem mb_Rename;
        private DevExpress.XtraBars.BarButtonItem mb_Up;
        private DevExpress.XtraBars.BarButtonItem mb_Down;
        private DevExpress.XtraBars.PopupMenu pm_Item;
        private DevExpress.XtraBars.BarButtonItem mb_UpGroup;
        private DevExpress.XtraBars.BarButtonItem mb_DownGroup;
        private DevExpress.XtraBars.BarButtonItem mb_Cut;
        private DevExpress.XtraBars.BarButtonItem mb_GroupToEnd;
        private DevExpress.XtraBars.BarButtonItem mb_GroupToStart;
        private DevExpress.XtraBars.BarButtonItem mb_Copy;
        private DevExpress.XtraBars.BarButtonItem mb_Paste;
        private DevExpress.XtraBars.BarButtonItem mb_Delete;
        private DevExpress.XtraTreeList.TreeList tlBase;
        private DevExpress.XtraLayout.LayoutControl lc_Main;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_Main;
        private DevExpress.XtraLayout.LayoutControlItem lci_Tree;
        private DevExpress.XtraLayout.SimpleSeparator ss_Separator;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCaption;
        private DevExpress.XtraEditors.GroupControl gc_Setting;
        private DevExpress.XtraLayout.LayoutControl lc_Setting;
        private DevExpress.XtraEditors.SimpleButton sb_Delete;
        private DevExpress.XtraEditors.SimpleButton sb_ClearImage;
        private ActionSettingsForm v_SettingActions;
        private DevExpress.XtraEditors.SimpleButton sb_SelectImage;
        private DevExpress.XtraEditors.CheckEdit ce_BeginGroup;
        private DevExpress.XtraEditors.TextEdit tb_ItemName;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_Setting;
        private DevExpress.XtraLayout.LayoutControlItem lci_ItemName;
        private DevExpress.XtraLayout.LayoutControlItem lci_BeginGroup;
        private DevExpress.XtraLayout.LayoutControlItem lci_Image;
        private DevExpress.XtraLayout.EmptySpaceItem esi_Image;
        private DevExpress.XtraLayout.LayoutControlItem lci_Action;
        private DevExpress.XtraLayout.EmptySpaceItem ecsi_;
        private DevExpress.XtraLayout.LayoutControlItem lci_ClearImage;
        private DevExpress.XtraLayout.LayoutControlItem lci_Delete;
        private DevExpress.XtraLayout.LayoutControlItem lci_Setting;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActionType;
        private DevExpress.XtraEditors.SimpleButton sb_DefaultImage;
        private DevExpress.XtraLayout.LayoutControlItem lci_DefaultImage;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_Menu;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPanelSettingsForm));
            this.b_Manager = new DevExpress.XtraBars.BarManager(this.components);
            this.b_Menu = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mb_Rename = new DevExpress.XtraBars.BarButtonItem();
            this.mb_Up = new DevExpress.XtraBars.BarButtonItem();
            this.mb_Down = new DevExpress.XtraBars.BarButtonItem();
            this.mb_UpGroup = new DevExpress.XtraBars.BarButtonItem();
            this.mb_DownGroup = new DevExpress.XtraBars.BarButtonItem();
            this.mb_Cut = new DevExpress.XtraBars.BarButtonItem();
            this.mb_GroupToEnd = new DevExpress.XtraBars.BarButtonItem();
            this.mb_GroupToStart = new DevExpress.XtraBars.BarButtonItem();
            this.mb_Copy = new DevExpress.XtraBars.BarButtonItem();
            this.mb_Paste = new DevExpress.XtraBars.BarButtonItem();
            this.mb_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.pm_Item = new DevExpress.XtraBars.PopupMenu(this.components);
            this.tlBase = new DevExpress.XtraTreeList.TreeList();
            this.tlcCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcActionType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lc_Main = new DevExpress.XtraLayout.LayoutControl();
            this.gc_Setting = new DevExpress.XtraEditors.GroupControl();
            this.lc_Setting = new DevExpress.XtraLayout.LayoutControl();
            this.sb_Delete = new DevExpress.XtraEditors.SimpleButton();
            this.sb_DefaultImage = new DevExpress.XtraEditors.SimpleButton();
            this.sb_ClearImage = new DevExpress.XtraEditors.SimpleButton();
            this.v_SettingActions = new ActionSettingsForm();
            this.sb_SelectImage = new DevExpress.XtraEditors.SimpleButton();
            this.ce_BeginGroup = new DevExpress.XtraEditors.CheckEdit();
            this.tb_ItemName = new DevExpress.XtraEditors.TextEdit();
            this.lcg_Setting = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_Action = new DevExpress.XtraLayout.LayoutControlItem();
            this.ecsi_ = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcg_Menu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_Image = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_DefaultImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.esi_Image = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lci_Delete = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_ClearImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_ItemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_BeginGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcg_Main = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_Tree = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Setting = new DevExpress.XtraLayout.LayoutControlItem();
            this.ss_Separator = new DevExpress.XtraLayout.SimpleSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_Manager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pm_Item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lc_Main)).BeginInit();
            this.lc_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Setting)).BeginInit();
            this.gc_Setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lc_Setting)).BeginInit();
            this.lc_Setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_BeginGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Setting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Action)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecsi_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Menu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_DefaultImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esi_Image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Delete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_ClearImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_ItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_BeginGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Setting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ss_Separator)).BeginInit();
            this.SuspendLayout();
            // 
            // b_Manager
            // 
            this.b_Manager.AllowCustomization = false;
            this.b_Manager.AllowMoveBarOnToolbar = false;
            this.b_Manager.AllowQuickCustomization = false;
            this.b_Manager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.b_Menu});
            this.b_Manager.DockControls.Add(this.barDockControlTop);
            this.b_Manager.DockControls.Add(this.barDockControlBottom);
            this.b_Manager.DockControls.Add(this.barDockControlLeft);
            this.b_Manager.DockControls.Add(this.barDockControlRight);
            this.b_Manager.Form = this;
            this.b_Manager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mb_Rename,
            this.mb_Up,
            this.mb_Down,
            this.mb_UpGroup,
            this.mb_DownGroup,
            this.mb_Cut,
            this.mb_GroupToEnd,
            this.mb_GroupToStart,
            this.mb_Copy,
            this.mb_Paste,
            this.mb_Delete});
            this.b_Manager.MaxItemId = 14;
            this.b_Manager.UseAltKeyForMenu = false;
            this.b_Manager.UseF10KeyForMenu = false;
            // 
            // b_Menu
            // 
            this.b_Menu.BarName = "Menu";
            this.b_Menu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.b_Menu.DockCol = 0;
            this.b_Menu.DockRow = 0;
            this.b_Menu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.b_Menu.OptionsBar.DisableClose = true;
            this.b_Menu.OptionsBar.DrawDragBorder = false;
            this.b_Menu.Text = "Menu";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.b_Manager;
            this.barDockControlTop.Size = new System.Drawing.Size(544, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 655);
            this.barDockControlBottom.Manager = this.b_Manager;
            this.barDockControlBottom.Size = new System.Drawing.Size(544, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Manager = this.b_Manager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 626);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(544, 29);
            this.barDockControlRight.Manager = this.b_Manager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 626);
            // 
            // mb_Rename
            // 
            this.mb_Rename.Caption = "Rename";
            this.mb_Rename.Id = 3;
            this.mb_Rename.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Rename.ImageOptions.Image")));
            this.mb_Rename.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Rename.ImageOptions.LargeImage")));
            this.mb_Rename.Name = "mb_Rename";
            this.mb_Rename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Rename_ItemClick);
            // 
            // mb_Up
            // 
            this.mb_Up.Caption = "Move up";
            this.mb_Up.Id = 4;
            this.mb_Up.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Up.ImageOptions.Image")));
            this.mb_Up.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Up.ImageOptions.LargeImage")));
            this.mb_Up.Name = "mb_Up";
            this.mb_Up.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Up_ItemClick);
            // 
            // mb_Down
            // 
            this.mb_Down.Caption = "Move down";
            this.mb_Down.Id = 5;
            this.mb_Down.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Down.ImageOptions.Image")));
            this.mb_Down.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Down.ImageOptions.LargeImage")));
            this.mb_Down.Name = "mb_Down";
            this.mb_Down.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Down_ItemClick);
            // 
            // mb_UpGroup
            // 
            this.mb_UpGroup.Caption = "Move up";
            this.mb_UpGroup.Id = 6;
            this.mb_UpGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_UpGroup.ImageOptions.Image")));
            this.mb_UpGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_UpGroup.ImageOptions.LargeImage")));
            this.mb_UpGroup.Name = "mb_UpGroup";
            this.mb_UpGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Up_ItemClick);
            // 
            // mb_DownGroup
            // 
            this.mb_DownGroup.Caption = "Move down";
            this.mb_DownGroup.Id = 7;
            this.mb_DownGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_DownGroup.ImageOptions.Image")));
            this.mb_DownGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_DownGroup.ImageOptions.LargeImage")));
            this.mb_DownGroup.Name = "mb_DownGroup";
            this.mb_DownGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Down_ItemClick);
            // 
            // mb_Cut
            // 
            this.mb_Cut.Caption = "Cut";
            this.mb_Cut.Id = 8;
            this.mb_Cut.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Cut.ImageOptions.Image")));
            this.mb_Cut.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Cut.ImageOptions.LargeImage")));
            this.mb_Cut.Name = "mb_Cut";
            this.mb_Cut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Cut_ItemClick);
            // 
            // mb_GroupToEnd
            // 
            this.mb_GroupToEnd.Caption = "Move to end of group";
            this.mb_GroupToEnd.Id = 9;
            this.mb_GroupToEnd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_GroupToEnd.ImageOptions.Image")));
            this.mb_GroupToEnd.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_GroupToEnd.ImageOptions.LargeImage")));
            this.mb_GroupToEnd.Name = "mb_GroupToEnd";
            this.mb_GroupToEnd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_GroupToEnd_ItemClick);
            // 
            // mb_GroupToStart
            // 
            this.mb_GroupToStart.Caption = "Move to start of group";
            this.mb_GroupToStart.Id = 10;
            this.mb_GroupToStart.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_GroupToStart.ImageOptions.Image")));
            this.mb_GroupToStart.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_GroupToStart.ImageOptions.LargeImage")));
            this.mb_GroupToStart.Name = "mb_GroupToStart";
            this.mb_GroupToStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_GroupToStart_ItemClick);
            // 
            // mb_Copy
            // 
            this.mb_Copy.Caption = "Copy";
            this.mb_Copy.Id = 11;
            this.mb_Copy.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Copy.ImageOptions.Image")));
            this.mb_Copy.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Copy.ImageOptions.LargeImage")));
            this.mb_Copy.Name = "mb_Copy";
            this.mb_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Copy_ItemClick);
            // 
            // mb_Paste
            // 
            this.mb_Paste.Caption = "Paste";
            this.mb_Paste.Id = 12;
            this.mb_Paste.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Paste.ImageOptions.Image")));
            this.mb_Paste.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Paste.ImageOptions.LargeImage")));
            this.mb_Paste.Name = "mb_Paste";
            this.mb_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Paste_ItemClick);
            // 
            // mb_Delete
            // 
            this.mb_Delete.Caption = "Delete";
            this.mb_Delete.Id = 13;
            this.mb_Delete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mb_Delete.ImageOptions.Image")));
            this.mb_Delete.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mb_Delete.ImageOptions.LargeImage")));
            this.mb_Delete.Name = "mb_Delete";
            this.mb_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mb_Delete_ItemClick);
            // 
            // pm_Item
            // 
            this.pm_Item.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Delete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Up, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Down),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_UpGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_DownGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Cut),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_GroupToEnd, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_GroupToStart),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Paste),
            new DevExpress.XtraBars.LinkPersistInfo(this.mb_Rename, true)});
            this.pm_Item.Manager = this.b_Manager;
            this.pm_Item.Name = "pm_Item";
            // 
            // tlBase
            // 
            this.tlBase.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCaption,
            this.tlcActionType});
            this.tlBase.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlBase.DataSource = null;
            this.tlBase.Location = new System.Drawing.Point(5, 21);
            this.tlBase.Name = "tlBase";
            this.tlBase.OptionsBehavior.Editable = false;
            this.tlBase.Size = new System.Drawing.Size(534, 183);
            this.tlBase.TabIndex = 1;
            this.tlBase.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.tlBase_CustomColumnDisplayText);
            // 
            // tlcCaption
            // 
            this.tlcCaption.Caption = "Caption";
            this.tlcCaption.FieldName = "Caption";
            this.tlcCaption.Name = "tlcCaption";
            this.tlcCaption.Visible = true;
            this.tlcCaption.VisibleIndex = 0;
            // 
            // tlcActionType
            // 
            this.tlcActionType.Caption = "Action type";
            this.tlcActionType.FieldName = "Action";
            this.tlcActionType.Name = "tlcActionType";
            this.tlcActionType.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            this.tlcActionType.Visible = true;
            this.tlcActionType.VisibleIndex = 1;
            // 
            // lc_Main
            // 
            this.lc_Main.Controls.Add(this.gc_Setting);
            this.lc_Main.Controls.Add(this.tlBase);
            this.lc_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lc_Main.Location = new System.Drawing.Point(0, 29);
            this.lc_Main.Name = "lc_Main";
            this.lc_Main.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(927, 240, 650, 400);
            this.lc_Main.Root = this.lcg_Main;
            this.lc_Main.Size = new System.Drawing.Size(544, 626);
            this.lc_Main.TabIndex = 9;
            this.lc_Main.Text = "Root";
            // 
            // gc_Setting
            // 
            this.gc_Setting.Controls.Add(this.lc_Setting);
            this.gc_Setting.Location = new System.Drawing.Point(5, 210);
            this.gc_Setting.Name = "gc_Setting";
            this.gc_Setting.Size = new System.Drawing.Size(534, 411);
            this.gc_Setting.TabIndex = 4;
            this.gc_Setting.Text = Translation.str_ItemSettingsBase;
            // 
            // lc_Setting
            // 
            this.lc_Setting.Controls.Add(this.sb_Delete);
            this.lc_Setting.Controls.Add(this.sb_DefaultImage);
            this.lc_Setting.Controls.Add(this.sb_ClearImage);
            this.lc_Setting.Controls.Add(this.v_SettingActions);
            this.lc_Setting.Controls.Add(this.sb_SelectImage);
            this.lc_Setting.Controls.Add(this.ce_BeginGroup);
            this.lc_Setting.Controls.Add(this.tb_ItemName);
            this.lc_Setting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lc_Setting.Location = new System.Drawing.Point(2, 20);
            this.lc_Setting.Name = "lc_Setting";
            this.lc_Setting.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(908, 222, 650, 400);
            this.lc_Setting.Root = this.lcg_Setting;
            this.lc_Setting.Size = new System.Drawing.Size(530, 389);
            this.lc_Setting.TabIndex = 0;
            this.lc_Setting.Text = "Root";
            // 
            // sb_Delete
            // 
            this.sb_Delete.AutoWidthInLayoutControl = true;
            this.sb_Delete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("sb_Delete.ImageOptions.Image")));
            this.sb_Delete.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sb_Delete.Location = new System.Drawing.Point(402, 21);
            this.sb_Delete.Name = "sb_Delete";
            this.sb_Delete.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.sb_Delete.Size = new System.Drawing.Size(120, 22);
            this.sb_Delete.StyleController = this.lc_Setting;
            this.sb_Delete.TabIndex = 9;
            this.sb_Delete.Text = "Delete";
            this.sb_Delete.ToolTip = "Delete the item";
            this.sb_Delete.Click += new System.EventHandler(this.sb_Delete_Click);
            // 
            // sb_DefaultImage
            // 
            this.sb_DefaultImage.AutoWidthInLayoutControl = true;
            this.sb_DefaultImage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("sb_DefaultImage.ImageOptions.Image")));
            this.sb_DefaultImage.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sb_DefaultImage.Location = new System.Drawing.Point(96, 8);
            this.sb_DefaultImage.Name = "sb_DefaultImage";
            this.sb_DefaultImage.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.sb_DefaultImage.Size = new System.Drawing.Size(104, 22);
            this.sb_DefaultImage.StyleController = this.lc_Setting;
            this.sb_DefaultImage.TabIndex = 8;
            this.sb_DefaultImage.Text = "Default";
            this.sb_DefaultImage.Click += new System.EventHandler(this.mb_ClearImage_Click);
            // 
            // sb_ClearImage
            // 
            this.sb_ClearImage.AutoWidthInLayoutControl = true;
            this.sb_ClearImage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("sb_ClearImage.ImageOptions.Image")));
            this.sb_ClearImage.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sb_ClearImage.Location = new System.Drawing.Point(96, 34);
            this.sb_ClearImage.Name = "sb_ClearImage";
            this.sb_ClearImage.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.sb_ClearImage.Size = new System.Drawing.Size(94, 22);
            this.sb_ClearImage.StyleController = this.lc_Setting;
            this.sb_ClearImage.TabIndex = 8;
            this.sb_ClearImage.Text = "Clear";
            this.sb_ClearImage.Click += new System.EventHandler(this.clearImageClick);
            // 
            // v_SettingActions
            // 
            this.v_SettingActions.Location = new System.Drawing.Point(3, 108);
            this.v_SettingActions.Name = "v_SettingActions";
            this.v_SettingActions.Size = new System.Drawing.Size(524, 240);
            this.v_SettingActions.TabIndex = 7;
            this.v_SettingActions.TestActionStarted += new System.EventHandler(this.UserPanelSettingsForm_LockControl);
            this.v_SettingActions.TestActionCompleted += new System.EventHandler(this.UserPanelSettingsForm_UnlockControl);
            // 
            // sb_SelectImage
            // 
            this.sb_SelectImage.AutoWidthInLayoutControl = true;
            this.sb_SelectImage.ImageOptions.Image = ImageResources.EmptyImage;
            this.sb_SelectImage.Location = new System.Drawing.Point(52, 13);
            this.sb_SelectImage.Name = "sb_SelectImage";
            this.sb_SelectImage.Size = new System.Drawing.Size(40, 38);
            this.sb_SelectImage.StyleController = this.lc_Setting;
            this.sb_SelectImage.TabIndex = 6;
            this.sb_SelectImage.Click += new System.EventHandler(this.setIconFromFileClick);
            // 
            // ce_BeginGroup
            // 
            this.ce_BeginGroup.Location = new System.Drawing.Point(8, 84);
            this.ce_BeginGroup.MenuManager = this.b_Manager;
            this.ce_BeginGroup.Name = "ce_BeginGroup";
            this.ce_BeginGroup.Properties.Caption = "Begin group";
            this.ce_BeginGroup.Size = new System.Drawing.Size(514, 19);
            this.ce_BeginGroup.StyleController = this.lc_Setting;
            this.ce_BeginGroup.TabIndex = 5;
            this.ce_BeginGroup.ToolTip = "Show a separator before the item";
            this.ce_BeginGroup.CheckedChanged += new System.EventHandler(this.ce_BeginGroup_CheckedChanged);
            // 
            // tb_ItemName
            // 
            this.tb_ItemName.Location = new System.Drawing.Point(52, 60);
            this.tb_ItemName.MenuManager = this.b_Manager;
            this.tb_ItemName.Name = "tb_ItemName";
            this.tb_ItemName.Size = new System.Drawing.Size(470, 20);
            this.tb_ItemName.StyleController = this.lc_Setting;
            this.tb_ItemName.TabIndex = 4;
            this.tb_ItemName.EditValueChanged += new System.EventHandler(this.tb_ItemName_EditValueChanged);
            // 
            // lcg_Setting
            // 
            this.lcg_Setting.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcg_Setting.GroupBordersVisible = false;
            this.lcg_Setting.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_Action,
            this.ecsi_,
            this.lcg_Menu});
            this.lcg_Setting.Name = "lcg_Setting";
            this.lcg_Setting.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcg_Setting.Size = new System.Drawing.Size(530, 389);
            this.lcg_Setting.Text = "Root";
            this.lcg_Setting.TextVisible = false;
            // 
            // lci_Action
            // 
            this.lci_Action.Control = this.v_SettingActions;
            this.lci_Action.CustomizationFormText = "lci_Action";
            this.lci_Action.Location = new System.Drawing.Point(0, 105);
            this.lci_Action.Name = "lci_Action";
            this.lci_Action.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lci_Action.Size = new System.Drawing.Size(524, 240);
            this.lci_Action.Text = "Root";
            this.lci_Action.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Action.TextVisible = false;
            // 
            // ecsi_
            // 
            this.ecsi_.AllowHotTrack = false;
            this.ecsi_.CustomizationFormText = "ecsi_";
            this.ecsi_.Location = new System.Drawing.Point(0, 345);
            this.ecsi_.Name = "ecsi_";
            this.ecsi_.Size = new System.Drawing.Size(524, 38);
            this.ecsi_.Text = "Root";
            this.ecsi_.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcg_Menu
            // 
            this.lcg_Menu.CustomizationFormText = "lcg_Menu";
            this.lcg_Menu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_Image,
            this.lci_DefaultImage,
            this.esi_Image,
            this.lci_Delete,
            this.lci_ClearImage,
            this.lci_ItemName,
            this.lci_BeginGroup});
            this.lcg_Menu.Location = new System.Drawing.Point(0, 0);
            this.lcg_Menu.Name = "lcg_Menu";
            this.lcg_Menu.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcg_Menu.Size = new System.Drawing.Size(524, 105);
            this.lcg_Menu.Text = "Root";
            this.lcg_Menu.TextVisible = false;
            // 
            // lci_Image
            // 
            this.lci_Image.Control = this.sb_SelectImage;
            this.lci_Image.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lci_Image.Location = new System.Drawing.Point(0, 0);
            this.lci_Image.Name = "lci_Image";
            this.lci_Image.Size = new System.Drawing.Size(88, 52);
            this.lci_Image.Text = "Image";
            this.lci_Image.TextSize = new System.Drawing.Size(41, 13);
            this.lci_Image.TrimClientAreaToControl = false;
            // 
            // lci_DefaultImage
            // 
            this.lci_DefaultImage.Control = this.sb_DefaultImage;
            this.lci_DefaultImage.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lci_DefaultImage.CustomizationFormText = "Default";
            this.lci_DefaultImage.Location = new System.Drawing.Point(88, 0);
            this.lci_DefaultImage.Name = "lci_DefaultImage";
            this.lci_DefaultImage.Size = new System.Drawing.Size(108, 26);
            this.lci_DefaultImage.Text = "Root";
            this.lci_DefaultImage.TextSize = new System.Drawing.Size(0, 0);
            this.lci_DefaultImage.TextVisible = false;
            // 
            // esi_Image
            // 
            this.esi_Image.AllowHotTrack = false;
            this.esi_Image.Location = new System.Drawing.Point(196, 0);
            this.esi_Image.MinSize = new System.Drawing.Size(1, 1);
            this.esi_Image.Name = "esi_Image";
            this.esi_Image.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.esi_Image.Size = new System.Drawing.Size(198, 52);
            this.esi_Image.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.esi_Image.Text = "Root";
            this.esi_Image.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lci_Delete
            // 
            this.lci_Delete.Control = this.sb_Delete;
            this.lci_Delete.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lci_Delete.CustomizationFormText = "lci_Delete";
            this.lci_Delete.Location = new System.Drawing.Point(394, 0);
            this.lci_Delete.Name = "lci_Delete";
            this.lci_Delete.Size = new System.Drawing.Size(124, 52);
            this.lci_Delete.Text = "Root";
            this.lci_Delete.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Delete.TextVisible = false;
            this.lci_Delete.TrimClientAreaToControl = false;
            // 
            // lci_ClearImage
            // 
            this.lci_ClearImage.Control = this.sb_ClearImage;
            this.lci_ClearImage.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lci_ClearImage.CustomizationFormText = "Clear";
            this.lci_ClearImage.Location = new System.Drawing.Point(88, 26);
            this.lci_ClearImage.Name = "lci_ClearImage";
            this.lci_ClearImage.Size = new System.Drawing.Size(108, 26);
            this.lci_ClearImage.Text = "Root";
            this.lci_ClearImage.TextSize = new System.Drawing.Size(0, 0);
            this.lci_ClearImage.TextVisible = false;
            this.lci_ClearImage.TrimClientAreaToControl = false;
            // 
            // lci_ItemName
            // 
            this.lci_ItemName.Control = this.tb_ItemName;
            this.lci_ItemName.Location = new System.Drawing.Point(0, 52);
            this.lci_ItemName.Name = "lci_ItemName";
            this.lci_ItemName.Size = new System.Drawing.Size(518, 24);
            this.lci_ItemName.Text = "Name";
            this.lci_ItemName.TextSize = new System.Drawing.Size(41, 13);
            // 
            // lci_BeginGroup
            // 
            this.lci_BeginGroup.Control = this.ce_BeginGroup;
            this.lci_BeginGroup.CustomizationFormText = "Begin group";
            this.lci_BeginGroup.Location = new System.Drawing.Point(0, 76);
            this.lci_BeginGroup.Name = "lci_BeginGroup";
            this.lci_BeginGroup.Size = new System.Drawing.Size(518, 23);
            this.lci_BeginGroup.Text = "Root";
            this.lci_BeginGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lci_BeginGroup.TextVisible = false;
            // 
            // lcg_Main
            // 
            this.lcg_Main.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcg_Main.GroupBordersVisible = false;
            this.lcg_Main.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_Tree,
            this.lci_Setting,
            this.ss_Separator});
            this.lcg_Main.Name = "lcg_Main";
            this.lcg_Main.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcg_Main.Size = new System.Drawing.Size(544, 626);
            this.lcg_Main.Text = "Root";
            this.lcg_Main.TextVisible = false;
            // 
            // lci_Tree
            // 
            this.lci_Tree.Control = this.tlBase;
            this.lci_Tree.Location = new System.Drawing.Point(0, 0);
            this.lci_Tree.Name = "lci_Tree";
            this.lci_Tree.Size = new System.Drawing.Size(538, 203);
            this.lci_Tree.Text = "Panel items";
            this.lci_Tree.TextLocation = DevExpress.Utils.Locations.Top;
            this.lci_Tree.TextSize = new System.Drawing.Size(93, 13);
            this.lci_Tree.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lci_Setting
            // 
            this.lci_Setting.Control = this.gc_Setting;
            this.lci_Setting.Location = new System.Drawing.Point(0, 205);
            this.lci_Setting.Name = "lci_Setting";
            this.lci_Setting.Size = new System.Drawing.Size(538, 415);
            this.lci_Setting.Text = "Root";
            this.lci_Setting.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Setting.TextVisible = false;
            // 
            // ss_Separator
            // 
            this.ss_Separator.AllowHotTrack = false;
            this.ss_Separator.Location = new System.Drawing.Point(0, 203);
            this.ss_Separator.Name = "ss_Separator";
            this.ss_Separator.Size = new System.Drawing.Size(538, 2);
            this.ss_Separator.Text = "Root";
            // 
            // UserPanelSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lc_Main);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(326, 386);
            this.Name = "UserPanelSettingsForm";
            this.Size = new System.Drawing.Size(544, 655);
            this.Text = "User panel settings";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.v_Profile_ProfileSaved);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.v_Profile_ProfileLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_Manager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pm_Item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lc_Main)).EndInit();
            this.lc_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Setting)).EndInit();
            this.gc_Setting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lc_Setting)).EndInit();
            this.lc_Setting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ce_BeginGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Setting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Action)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecsi_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Menu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_DefaultImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esi_Image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Delete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_ClearImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_ItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_BeginGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Setting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ss_Separator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
