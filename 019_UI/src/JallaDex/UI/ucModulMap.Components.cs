namespace JallaDex.UI
{
    partial class ucModulMap
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


		#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barTop = new DevExpress.XtraBars.Bar();
            this.cmbAreasList = new DevExpress.XtraBars.BarEditItem();
            this.cmbAreasListItemList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.chk47 = new DevExpress.XtraBars.BarCheckItem();
            this.sub107 = new DevExpress.XtraBars.BarSubItem();
            this.btn144 = new DevExpress.XtraBars.BarButtonItem();
            this.sub108 = new DevExpress.XtraBars.BarSubItem();
            this.btn109 = new DevExpress.XtraBars.BarButtonItem();
            this.btn110 = new DevExpress.XtraBars.BarButtonItem();
            this.sub146 = new DevExpress.XtraBars.BarSubItem();
            this.btn163 = new DevExpress.XtraBars.BarButtonItem();
            this.btn147 = new DevExpress.XtraBars.BarButtonItem();
            this.btn148 = new DevExpress.XtraBars.BarButtonItem();
            this.btn164 = new DevExpress.XtraBars.BarButtonItem();
            this.btn149 = new DevExpress.XtraBars.BarButtonItem();
            this.btn150 = new DevExpress.XtraBars.BarButtonItem();
            this.btn165 = new DevExpress.XtraBars.BarButtonItem();
            this.btn151 = new DevExpress.XtraBars.BarButtonItem();
            this.btn152 = new DevExpress.XtraBars.BarButtonItem();
            this.btn166 = new DevExpress.XtraBars.BarButtonItem();
            this.btn153 = new DevExpress.XtraBars.BarButtonItem();
            this.btn154 = new DevExpress.XtraBars.BarButtonItem();
            this.btn167 = new DevExpress.XtraBars.BarButtonItem();
            this.btn155 = new DevExpress.XtraBars.BarButtonItem();
            this.btn156 = new DevExpress.XtraBars.BarButtonItem();
            this.sub111 = new DevExpress.XtraBars.BarSubItem();
            this.chk112 = new DevExpress.XtraBars.BarCheckItem();
            this.chk113 = new DevExpress.XtraBars.BarCheckItem();
            this.chk114 = new DevExpress.XtraBars.BarCheckItem();
            this.chk115 = new DevExpress.XtraBars.BarCheckItem();
            this.btn116 = new DevExpress.XtraBars.BarButtonItem();
            this.sub117 = new DevExpress.XtraBars.BarSubItem();
            this.chk118 = new DevExpress.XtraBars.BarCheckItem();
            this.chk119 = new DevExpress.XtraBars.BarCheckItem();
            this.chk120 = new DevExpress.XtraBars.BarCheckItem();
            this.sub161 = new DevExpress.XtraBars.BarSubItem();
            this.edt143 = new DevExpress.XtraBars.BarEditItem();
            this.repo143 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.edt162 = new DevExpress.XtraBars.BarEditItem();
            this.repo162 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.chk121 = new DevExpress.XtraBars.BarCheckItem();
            this.chk122 = new DevExpress.XtraBars.BarCheckItem();
            this.btn125 = new DevExpress.XtraBars.BarButtonItem();
            this.edt171 = new DevExpress.XtraBars.BarEditItem();
            this.repo171 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.chk79 = new DevExpress.XtraBars.BarCheckItem();
            this.chk88 = new DevExpress.XtraBars.BarCheckItem();
            this.chk137 = new DevExpress.XtraBars.BarCheckItem();
            this.chk75 = new DevExpress.XtraBars.BarCheckItem();
            this.sub175 = new DevExpress.XtraBars.BarSubItem();
            this.chk176 = new DevExpress.XtraBars.BarCheckItem();
            this.chk177 = new DevExpress.XtraBars.BarCheckItem();
            this.lbl76 = new DevExpress.XtraBars.BarStaticItem();
            this.chk92 = new DevExpress.XtraBars.BarCheckItem();
            this.sub96 = new DevExpress.XtraBars.BarSubItem();
            this.chk97 = new DevExpress.XtraBars.BarCheckItem();
            this.chk98 = new DevExpress.XtraBars.BarCheckItem();
            this.chk99 = new DevExpress.XtraBars.BarCheckItem();
            this.chk157 = new DevExpress.XtraBars.BarCheckItem();
            this.lbl93 = new DevExpress.XtraBars.BarStaticItem();
            this.edt159 = new DevExpress.XtraBars.BarEditItem();
            this.repo159 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.lbl142 = new DevExpress.XtraBars.BarStaticItem();
            this.sub126 = new DevExpress.XtraBars.BarSubItem();
            this.chk127 = new DevExpress.XtraBars.BarCheckItem();
            this.chk128 = new DevExpress.XtraBars.BarCheckItem();
            this.chk129 = new DevExpress.XtraBars.BarCheckItem();
            this.chk130 = new DevExpress.XtraBars.BarCheckItem();
            this.edt124 = new DevExpress.XtraBars.BarEditItem();
            this.repo124 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.lbl131 = new DevExpress.XtraBars.BarStaticItem();
            this.edt74 = new DevExpress.XtraBars.BarEditItem();
            this.repo74 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.chk83 = new DevExpress.XtraBars.BarCheckItem();
            this.sub84 = new DevExpress.XtraBars.BarSubItem();
            this.chk85 = new DevExpress.XtraBars.BarCheckItem();
            this.chk86 = new DevExpress.XtraBars.BarCheckItem();
            this.chk87 = new DevExpress.XtraBars.BarCheckItem();
            this.edt82 = new DevExpress.XtraBars.BarEditItem();
            this.repo82 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.barBottom = new DevExpress.XtraBars.Bar();
            this.chk5 = new DevExpress.XtraBars.BarCheckItem();
            this.chk69 = new DevExpress.XtraBars.BarCheckItem();
            this.chk81 = new DevExpress.XtraBars.BarCheckItem();
            this.chk4 = new DevExpress.XtraBars.BarCheckItem();
            this.sub8 = new DevExpress.XtraBars.BarSubItem();
            this.chk9 = new DevExpress.XtraBars.BarCheckItem();
            this.chk10 = new DevExpress.XtraBars.BarCheckItem();
            this.btn136 = new DevExpress.XtraBars.BarButtonItem();
            this.chk160 = new DevExpress.XtraBars.BarCheckItem();
            this.sub132 = new DevExpress.XtraBars.BarSubItem();
            this.chk133 = new DevExpress.XtraBars.BarCheckItem();
            this.chk135 = new DevExpress.XtraBars.BarCheckItem();
            this.chk145 = new DevExpress.XtraBars.BarCheckItem();
            this.chk134 = new DevExpress.XtraBars.BarCheckItem();
            this.chk140 = new DevExpress.XtraBars.BarCheckItem();
            this.chk28 = new DevExpress.XtraBars.BarCheckItem();
            this.sub103 = new DevExpress.XtraBars.BarSubItem();
            this.chk104 = new DevExpress.XtraBars.BarCheckItem();
            this.chk141 = new DevExpress.XtraBars.BarCheckItem();
            this.chk106 = new DevExpress.XtraBars.BarCheckItem();
            this.chk158 = new DevExpress.XtraBars.BarCheckItem();
            this.chk105 = new DevExpress.XtraBars.BarCheckItem();
            this.chk139 = new DevExpress.XtraBars.BarCheckItem();
            this.chk101 = new DevExpress.XtraBars.BarCheckItem();
            this.chk169 = new DevExpress.XtraBars.BarCheckItem();
            this.chk30 = new DevExpress.XtraBars.BarCheckItem();
            this.chk172 = new DevExpress.XtraBars.BarCheckItem();
            this.btnToolbarZoomToolCap = new DevExpress.XtraBars.BarSubItem();
            this.btnToolbarZoomTool = new DevExpress.XtraBars.BarEditItem();
            this.trbToolbarZoomTool = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.chk31 = new DevExpress.XtraBars.BarCheckItem();
            this.chk68 = new DevExpress.XtraBars.BarCheckItem();
            this.chk168 = new DevExpress.XtraBars.BarCheckItem();
            this.chk170 = new DevExpress.XtraBars.BarCheckItem();
            this.chk34 = new DevExpress.XtraBars.BarCheckItem();
            this.sub35 = new DevExpress.XtraBars.BarSubItem();
            this.btn13 = new DevExpress.XtraBars.BarButtonItem();
            this.btn14 = new DevExpress.XtraBars.BarButtonItem();
            this.sub16 = new DevExpress.XtraBars.BarSubItem();
            this.chk17 = new DevExpress.XtraBars.BarCheckItem();
            this.chk18 = new DevExpress.XtraBars.BarCheckItem();
            this.chk19 = new DevExpress.XtraBars.BarCheckItem();
            this.chk20 = new DevExpress.XtraBars.BarCheckItem();
            this.chk21 = new DevExpress.XtraBars.BarCheckItem();
            this.chk22 = new DevExpress.XtraBars.BarCheckItem();
            this.chk23 = new DevExpress.XtraBars.BarCheckItem();
            this.chk24 = new DevExpress.XtraBars.BarCheckItem();
            this.chk25 = new DevExpress.XtraBars.BarCheckItem();
            this.chk26 = new DevExpress.XtraBars.BarCheckItem();
            this.chk27 = new DevExpress.XtraBars.BarCheckItem();
            this.btn33 = new DevExpress.XtraBars.BarButtonItem();
            this.barStatusBar = new DevExpress.XtraBars.Bar();
            this.lbl64 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl65 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl61 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl54 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl56 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl57 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl58 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl60 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl59 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl90 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl91 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl62 = new DevExpress.XtraBars.BarStaticItem();
            this.lbl63 = new DevExpress.XtraBars.BarStaticItem();
            this.lst80 = new DevExpress.XtraBars.BarListItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.chk100 = new DevExpress.XtraBars.BarCheckItem();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.ucMapViewerArea1 = new JallaDex.UI.ucMapViewerArea();
            this.timerSlow = new System.Windows.Forms.Timer(this.components);
            this.timerFast = new System.Windows.Forms.Timer(this.components);
            this.openImageCache = new System.Windows.Forms.SaveFileDialog();
            this.FlyOutPanel = new DevExpress.Utils.FlyoutPanel();
            this.FlyoutPanelControl = new DevExpress.Utils.FlyoutPanelControl();
            this.lblHTML = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAreasListItemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo143)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo162)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo171)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo159)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo124)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo74)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo82)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbToolbarZoomTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlyOutPanel)).BeginInit();
            this.FlyOutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlyoutPanelControl)).BeginInit();
            this.FlyoutPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTop,
            this.barBottom,
            this.barStatusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.cmbAreasList,
            this.chk4,
            this.chk5,
            this.sub8,
            this.chk9,
            this.chk10,
            this.btn13,
            this.btn14,
            this.sub16,
            this.chk17,
            this.chk18,
            this.chk19,
            this.chk20,
            this.chk21,
            this.chk22,
            this.chk23,
            this.chk24,
            this.chk25,
            this.chk26,
            this.chk27,
            this.chk28,
            this.chk30,
            this.chk31,
            this.btn33,
            this.chk34,
            this.sub35,
            this.chk47,
            this.lbl54,
            this.lbl56,
            this.lbl57,
            this.lbl58,
            this.lbl59,
            this.lbl60,
            this.lbl61,
            this.lbl62,
            this.lbl63,
            this.lbl64,
            this.lbl65,
            this.chk68,
            this.chk69,
            this.edt74,
            this.chk75,
            this.lbl76,
            this.chk79,
            this.lst80,
            this.chk81,
            this.edt82,
            this.chk83,
            this.sub84,
            this.chk85,
            this.chk86,
            this.chk87,
            this.chk88,
            this.lbl90,
            this.lbl91,
            this.chk92,
            this.lbl93,
            this.sub96,
            this.chk97,
            this.chk98,
            this.chk99,
            this.chk100,
            this.chk101,
            this.sub103,
            this.chk104,
            this.chk105,
            this.chk106,
            this.sub107,
            this.sub108,
            this.btn109,
            this.btn110,
            this.sub111,
            this.chk112,
            this.chk113,
            this.chk114,
            this.chk115,
            this.btn116,
            this.sub117,
            this.chk118,
            this.chk119,
            this.chk120,
            this.chk121,
            this.chk122,
            this.edt124,
            this.btn125,
            this.sub126,
            this.chk127,
            this.chk128,
            this.chk129,
            this.chk130,
            this.lbl131,
            this.sub132,
            this.chk133,
            this.chk134,
            this.chk135,
            this.btn136,
            this.chk137,
            this.chk139,
            this.chk140,
            this.chk141,
            this.lbl142,
            this.edt143,
            this.btn144,
            this.chk145,
            this.sub146,
            this.btn147,
            this.btn148,
            this.btn149,
            this.btn150,
            this.btn151,
            this.btn152,
            this.btn153,
            this.btn154,
            this.btn155,
            this.btn156,
            this.chk157,
            this.chk158,
            this.edt159,
            this.chk160,
            this.sub161,
            this.edt162,
            this.btn163,
            this.btn164,
            this.btn165,
            this.btn166,
            this.btn167,
            this.chk168,
            this.chk169,
            this.chk170,
            this.edt171,
            this.chk172,
            this.btnToolbarZoomToolCap,
            this.btnToolbarZoomTool,
            this.sub175,
            this.chk176,
            this.chk177});
            this.barManager.MaxItemId = 178;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbAreasListItemList,
            this.repo74,
            this.repo82,
            this.repo124,
            this.repo143,
            this.repo159,
            this.repo162,
            this.repo171,
            this.trbToolbarZoomTool});
            this.barManager.ToolTipController = this.toolTipController;
            // 
            // barTop
            // 
            this.barTop.BarName = global::StringTable.Lookup(15968);
            this.barTop.DockCol = 0;
            this.barTop.DockRow = 0;
            this.barTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cmbAreasList),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk47),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub107),
            new DevExpress.XtraBars.LinkPersistInfo(this.edt171),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk79, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk88),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk137),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk75),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub175),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl76),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk92),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub96),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl93),
            new DevExpress.XtraBars.LinkPersistInfo(this.edt159),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl142, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub126),
            new DevExpress.XtraBars.LinkPersistInfo(this.edt124),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl131),
            new DevExpress.XtraBars.LinkPersistInfo(this.edt74),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk83),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub84),
            new DevExpress.XtraBars.LinkPersistInfo(this.edt82)});
            this.barTop.OptionsBar.AllowQuickCustomization = false;
            this.barTop.OptionsBar.DrawDragBorder = false;
            this.barTop.OptionsBar.UseWholeRow = true;
            this.barTop.Text = global::StringTable.Lookup(15968);
            // 
            // cmbAreasList
            // 
            this.cmbAreasList.Edit = this.cmbAreasListItemList;
            this.cmbAreasList.EditWidth = 220;
            this.cmbAreasList.Hint = global::StringTable.Lookup(15868);
            this.cmbAreasList.Id = 3;
            this.cmbAreasList.Name = global::StringTable.Lookup(15810);
            // 
            // cmbAreasListItemList
            // 
            this.cmbAreasListItemList.AutoHeight = false;
            this.cmbAreasListItemList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbAreasListItemList.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringTable.Lookup(15982), global::StringTable.Lookup(15963), 18, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringTable.Lookup(15938), global::StringTable.Lookup(15948), 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.cmbAreasListItemList.DisplayMember = global::StringTable.Lookup(15938);
            this.cmbAreasListItemList.DropDownRows = 20;
            this.cmbAreasListItemList.Name = global::StringTable.Lookup(15847);
            this.cmbAreasListItemList.NullText = global::StringTable.Lookup(15826);
            this.cmbAreasListItemList.PopupSizeable = false;
            this.cmbAreasListItemList.ValueMember = global::StringTable.Lookup(15883);
            this.cmbAreasListItemList.EditValueChanged += new System.EventHandler(this.OnMapLookUpChanged);
            // 
            // chk47
            // 
            this.chk47.Hint = global::StringTable.Lookup(15914);
            this.chk47.Id = 47;
            this.chk47.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg19;
            this.chk47.Name = global::StringTable.Lookup(15863);
            this.chk47.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecondaryBarToggled);
            // 
            // sub107
            // 
            this.sub107.Id = 107;
            this.sub107.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg12;
            this.sub107.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btn144),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub108, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub146),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub111),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub117),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub161),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk121),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk122),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn125)});
            this.sub107.Name = global::StringTable.Lookup(15898);
            this.sub107.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.sub107.Popup += new System.EventHandler(this.OnMenuPopup);
            // 
            // btn144
            // 
            this.btn144.Caption = global::StringTable.Lookup(15930);
            this.btn144.Id = 144;
            this.btn144.Name = global::StringTable.Lookup(15986);
            this.btn144.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowCommonSettings);
            // 
            // sub108
            // 
            this.sub108.Caption = global::StringTable.Lookup(16026);
            this.sub108.Id = 108;
            this.sub108.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btn109),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn110)});
            this.sub108.Name = global::StringTable.Lookup(1205);
            // 
            // btn109
            // 
            this.btn109.Caption = global::StringTable.Lookup(1199);
            this.btn109.Id = 109;
            this.btn109.Name = global::StringTable.Lookup(1170);
            this.btn109.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshClicked);
            // 
            // btn110
            // 
            this.btn110.Caption = global::StringTable.Lookup(1154);
            this.btn110.Id = 110;
            this.btn110.Name = global::StringTable.Lookup(1160);
            this.btn110.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenFileClicked);
            // 
            // sub146
            // 
            this.sub146.Caption = global::StringTable.Lookup(1123);
            this.sub146.Id = 146;
            this.sub146.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btn163),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn147),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn148),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn164, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn149),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn150),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn165, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn151),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn152),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn166, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn153),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn154),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn167, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn155, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn156)});
            this.sub146.Name = global::StringTable.Lookup(1092);
            // 
            // btn163
            // 
            this.btn163.Caption = global::StringTable.Lookup(1083);
            this.btn163.Id = 163;
            this.btn163.Name = global::StringTable.Lookup(1062);
            this.btn163.Tag = 0;
            this.btn163.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn147
            // 
            this.btn147.Caption = global::StringTable.Lookup(1068);
            this.btn147.Id = 147;
            this.btn147.Name = global::StringTable.Lookup(1055);
            this.btn147.Tag = 1;
            this.btn147.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn148
            // 
            this.btn148.Caption = global::StringTable.Lookup(1029);
            this.btn148.Id = 148;
            this.btn148.Name = global::StringTable.Lookup(15344);
            this.btn148.Tag = 2;
            this.btn148.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn164
            // 
            this.btn164.Caption = global::StringTable.Lookup(15358);
            this.btn164.Id = 164;
            this.btn164.Name = global::StringTable.Lookup(15337);
            this.btn164.Tag = 3;
            this.btn164.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn149
            // 
            this.btn149.Caption = global::StringTable.Lookup(15319);
            this.btn149.Id = 149;
            this.btn149.Name = global::StringTable.Lookup(15298);
            this.btn149.Tag = 4;
            this.btn149.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn150
            // 
            this.btn150.Caption = global::StringTable.Lookup(15304);
            this.btn150.Id = 150;
            this.btn150.Name = global::StringTable.Lookup(15291);
            this.btn150.Tag = 5;
            this.btn150.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn165
            // 
            this.btn165.Caption = global::StringTable.Lookup(15265);
            this.btn165.Id = 165;
            this.btn165.Name = global::StringTable.Lookup(15276);
            this.btn165.Tag = 6;
            this.btn165.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn151
            // 
            this.btn151.Caption = global::StringTable.Lookup(12344);
            this.btn151.Id = 151;
            this.btn151.Name = global::StringTable.Lookup(12331);
            this.btn151.Tag = 7;
            this.btn151.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn152
            // 
            this.btn152.Caption = global::StringTable.Lookup(12305);
            this.btn152.Id = 152;
            this.btn152.Name = global::StringTable.Lookup(12316);
            this.btn152.Tag = 8;
            this.btn152.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn166
            // 
            this.btn166.Caption = global::StringTable.Lookup(12298);
            this.btn166.Id = 166;
            this.btn166.Name = global::StringTable.Lookup(14325);
            this.btn166.Tag = 9;
            this.btn166.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn153
            // 
            this.btn153.Caption = global::StringTable.Lookup(14307);
            this.btn153.Id = 153;
            this.btn153.Name = global::StringTable.Lookup(14318);
            this.btn153.Tag = 10;
            this.btn153.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn154
            // 
            this.btn154.Caption = global::StringTable.Lookup(14292);
            this.btn154.Id = 154;
            this.btn154.Name = global::StringTable.Lookup(14279);
            this.btn154.Tag = 11;
            this.btn154.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn167
            // 
            this.btn167.Caption = global::StringTable.Lookup(14285);
            this.btn167.Id = 167;
            this.btn167.Name = global::StringTable.Lookup(14264);
            this.btn167.Tag = 12;
            this.btn167.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btn167.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn155
            // 
            this.btn155.Caption = global::StringTable.Lookup(14246);
            this.btn155.Id = 155;
            this.btn155.Name = global::StringTable.Lookup(14225);
            this.btn155.Tag = 13;
            this.btn155.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // btn156
            // 
            this.btn156.Caption = global::StringTable.Lookup(14239);
            this.btn156.Id = 156;
            this.btn156.Name = global::StringTable.Lookup(14218);
            this.btn156.Tag = 14;
            this.btn156.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // sub111
            // 
            this.sub111.Caption = global::StringTable.Lookup(14192);
            this.sub111.Id = 111;
            this.sub111.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk112),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk113),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk114),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk115),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn116, true)});
            this.sub111.Name = global::StringTable.Lookup(16219);
            // 
            // chk112
            // 
            this.chk112.BindableChecked = true;
            this.chk112.Caption = global::StringTable.Lookup(16202);
            this.chk112.Checked = true;
            this.chk112.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk112.GroupIndex = 21;
            this.chk112.Id = 112;
            this.chk112.Name = global::StringTable.Lookup(16204);
            this.chk112.Tag = 1;
            this.chk112.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnIntervalClicked);
            // 
            // chk113
            // 
            this.chk113.Caption = global::StringTable.Lookup(16188);
            this.chk113.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk113.GroupIndex = 21;
            this.chk113.Id = 113;
            this.chk113.Name = global::StringTable.Lookup(16166);
            this.chk113.Tag = 2;
            this.chk113.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnIntervalClicked);
            // 
            // chk114
            // 
            this.chk114.Caption = global::StringTable.Lookup(16150);
            this.chk114.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk114.GroupIndex = 21;
            this.chk114.Id = 114;
            this.chk114.Name = global::StringTable.Lookup(16152);
            this.chk114.Tag = 5;
            this.chk114.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnIntervalClicked);
            // 
            // chk115
            // 
            this.chk115.Caption = global::StringTable.Lookup(16136);
            this.chk115.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk115.GroupIndex = 21;
            this.chk115.Id = 115;
            this.chk115.Name = global::StringTable.Lookup(16113);
            this.chk115.Tag = 10;
            this.chk115.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnIntervalClicked);
            // 
            // btn116
            // 
            this.btn116.Caption = global::StringTable.Lookup(16096);
            this.btn116.Id = 116;
            this.btn116.Name = global::StringTable.Lookup(16082);
            this.btn116.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetClicked);
            // 
            // sub117
            // 
            this.sub117.Caption = global::StringTable.Lookup(16066);
            this.sub117.Id = 117;
            this.sub117.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk118),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk119),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk120)});
            this.sub117.Name = global::StringTable.Lookup(16072);
            // 
            // chk118
            // 
            this.chk118.BindableChecked = true;
            this.chk118.Caption = global::StringTable.Lookup(16052);
            this.chk118.Checked = true;
            this.chk118.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk118.GroupIndex = 22;
            this.chk118.Id = 118;
            this.chk118.Name = global::StringTable.Lookup(16043);
            this.chk118.Tag = 0;
            this.chk118.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnZoomLevelClicked);
            // 
            // chk119
            // 
            this.chk119.Caption = global::StringTable.Lookup(14177);
            this.chk119.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk119.GroupIndex = 22;
            this.chk119.Id = 119;
            this.chk119.Name = global::StringTable.Lookup(14190);
            this.chk119.Tag = 1;
            this.chk119.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnZoomLevelClicked);
            // 
            // chk120
            // 
            this.chk120.Caption = global::StringTable.Lookup(14169);
            this.chk120.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk120.GroupIndex = 22;
            this.chk120.Id = 120;
            this.chk120.Name = global::StringTable.Lookup(14155);
            this.chk120.Tag = 2;
            this.chk120.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnZoomLevelClicked);
            // 
            // sub161
            // 
            this.sub161.Caption = global::StringTable.Lookup(14139);
            this.sub161.Id = 161;
            this.sub161.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.edt143),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.edt162, "", false, true, true, 96)});
            this.sub161.Name = global::StringTable.Lookup(14119);
            // 
            // edt143
            // 
            this.edt143.Caption = global::StringTable.Lookup(14097);
            this.edt143.Edit = this.repo143;
            this.edt143.Id = 143;
            this.edt143.Name = global::StringTable.Lookup(14107);
            // 
            // repo143
            // 
            this.repo143.AutoHeight = false;
            this.repo143.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repo143.DisplayMember = global::StringTable.Lookup(15938);
            this.repo143.Name = global::StringTable.Lookup(14085);
            this.repo143.PopupFormMinSize = new System.Drawing.Size(220, 0);
            this.repo143.PopupSizeable = false;
            this.repo143.SelectAllItemVisible = false;
            this.repo143.ValueMember = global::StringTable.Lookup(15883);
            this.repo143.EditValueChanged += new System.EventHandler(this.RefreshLayerSelection);
            // 
            // edt162
            // 
            this.edt162.Caption = global::StringTable.Lookup(14381);
            this.edt162.Edit = this.repo162;
            this.edt162.EditValue = 0;
            this.edt162.Id = 162;
            this.edt162.Name = global::StringTable.Lookup(14068);
            this.edt162.EditValueChanged += new System.EventHandler(this.ApplyLevel);
            // 
            // repo162
            // 
            this.repo162.LabelAppearance.Options.UseTextOptions = true;
            this.repo162.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repo162.Maximum = 240;
            this.repo162.Name = global::StringTable.Lookup(14034);
            this.repo162.TickFrequency = 10;
            // 
            // chk121
            // 
            this.chk121.BindableChecked = true;
            this.chk121.Caption = global::StringTable.Lookup(14031);
            this.chk121.Checked = true;
            this.chk121.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk121.Id = 121;
            this.chk121.Name = global::StringTable.Lookup(14896);
            this.chk121.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTrackToggled);
            // 
            // chk122
            // 
            this.chk122.BindableChecked = true;
            this.chk122.Caption = global::StringTable.Lookup(14888);
            this.chk122.Checked = true;
            this.chk122.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk122.Id = 122;
            this.chk122.Name = global::StringTable.Lookup(14875);
            this.chk122.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnElevationToggled);
            // 
            // btn125
            // 
            this.btn125.Caption = global::StringTable.Lookup(14852);
            this.btn125.Id = 125;
            this.btn125.Name = global::StringTable.Lookup(14832);
            this.btn125.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClicked);
            // 
            // edt171
            // 
            this.edt171.Caption = global::StringTable.Lookup(1123);
            this.edt171.Edit = this.repo171;
            this.edt171.EditValue = global::StringTable.Lookup(14818);
            this.edt171.Id = 171;
            this.edt171.Name = global::StringTable.Lookup(14803);
            this.edt171.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repo171
            // 
            this.repo171.Name = global::StringTable.Lookup(14784);
            this.repo171.ShowTitle = true;
            // 
            // chk79
            // 
            this.chk79.Hint = global::StringTable.Lookup(14779);
            this.chk79.Id = 79;
            this.chk79.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg04;
            this.chk79.Name = global::StringTable.Lookup(14744);
            this.chk79.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceEditClick);
            // 
            // chk88
            // 
            this.chk88.Hint = global::StringTable.Lookup(14725);
            this.chk88.Id = 88;
            this.chk88.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg22;
            this.chk88.Name = global::StringTable.Lookup(14707);
            this.chk88.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnConvertMapClicked);
            // 
            // chk137
            // 
            this.chk137.Hint = global::StringTable.Lookup(14695);
            this.chk137.Id = 137;
            this.chk137.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg10;
            this.chk137.Name = global::StringTable.Lookup(14663);
            this.chk137.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDownloadMapClicked);
            // 
            // chk75
            // 
            this.chk75.Hint = global::StringTable.Lookup(14640);
            this.chk75.Id = 75;
            this.chk75.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg29;
            this.chk75.Name = global::StringTable.Lookup(14637);
            this.chk75.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceToggled);
            // 
            // sub175
            // 
            this.sub175.Id = 175;
            this.sub175.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk176),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk177)});
            this.sub175.Name = global::StringTable.Lookup(12745);
            this.sub175.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // chk176
            // 
            this.chk176.BindableChecked = true;
            this.chk176.Caption = global::StringTable.Lookup(12731);
            this.chk176.Checked = true;
            this.chk176.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk176.GroupIndex = 17;
            this.chk176.Id = 176;
            this.chk176.Name = global::StringTable.Lookup(12714);
            this.chk176.Tag = 0;
            this.chk176.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteFilterClicked);
            // 
            // chk177
            // 
            this.chk177.Caption = global::StringTable.Lookup(12674);
            this.chk177.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk177.GroupIndex = 17;
            this.chk177.Id = 177;
            this.chk177.Name = global::StringTable.Lookup(12659);
            this.chk177.Tag = 1;
            this.chk177.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteFilterClicked);
            // 
            // lbl76
            // 
            this.lbl76.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl76.Caption = global::StringTable.Lookup(12645);
            this.lbl76.Id = 76;
            this.lbl76.Name = global::StringTable.Lookup(12651);
            this.lbl76.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // chk92
            // 
            this.chk92.Hint = global::StringTable.Lookup(12629);
            this.chk92.Id = 92;
            this.chk92.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg27;
            this.chk92.Name = global::StringTable.Lookup(12639);
            this.chk92.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteEditClicked);
            // 
            // sub96
            // 
            this.sub96.Id = 96;
            this.sub96.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk97),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk98),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk99),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk157)});
            this.sub96.Name = global::StringTable.Lookup(12614);
            this.sub96.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // chk97
            // 
            this.chk97.BindableChecked = true;
            this.chk97.Caption = global::StringTable.Lookup(12592);
            this.chk97.Checked = true;
            this.chk97.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk97.GroupIndex = 15;
            this.chk97.Id = 97;
            this.chk97.Name = global::StringTable.Lookup(12577);
            this.chk97.Tag = 0;
            this.chk97.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteModeClicked);
            // 
            // chk98
            // 
            this.chk98.Caption = global::StringTable.Lookup(12566);
            this.chk98.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk98.GroupIndex = 15;
            this.chk98.Id = 98;
            this.chk98.Name = global::StringTable.Lookup(12551);
            this.chk98.Tag = 1;
            this.chk98.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteModeClicked);
            // 
            // chk99
            // 
            this.chk99.Caption = global::StringTable.Lookup(15405);
            this.chk99.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk99.GroupIndex = 15;
            this.chk99.Id = 99;
            this.chk99.Name = global::StringTable.Lookup(15388);
            this.chk99.Tag = 2;
            this.chk99.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteModeClicked);
            // 
            // chk157
            // 
            this.chk157.Caption = global::StringTable.Lookup(13303);
            this.chk157.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk157.GroupIndex = 15;
            this.chk157.Id = 157;
            this.chk157.Name = global::StringTable.Lookup(13282);
            this.chk157.Tag = 3;
            this.chk157.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRouteModeClicked);
            // 
            // lbl93
            // 
            this.lbl93.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl93.Id = 93;
            this.lbl93.Name = global::StringTable.Lookup(13265);
            this.lbl93.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // edt159
            // 
            this.edt159.Edit = this.repo159;
            this.edt159.Id = 159;
            this.edt159.Name = global::StringTable.Lookup(13250);
            this.edt159.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repo159
            // 
            this.repo159.Name = global::StringTable.Lookup(13239);
            // 
            // lbl142
            // 
            this.lbl142.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl142.Caption = global::StringTable.Lookup(13227);
            this.lbl142.Id = 142;
            this.lbl142.Name = global::StringTable.Lookup(13202);
            // 
            // sub126
            // 
            this.sub126.Id = 126;
            this.sub126.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk127),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk128),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk129),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk130)});
            this.sub126.Name = global::StringTable.Lookup(13186);
            // 
            // chk127
            // 
            this.chk127.Caption = global::StringTable.Lookup(13170);
            this.chk127.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk127.Enabled = false;
            this.chk127.GroupIndex = 125;
            this.chk127.Id = 127;
            this.chk127.Name = global::StringTable.Lookup(13152);
            this.chk127.Tag = 0;
            this.chk127.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.chk127.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyModeSelection);
            // 
            // chk128
            // 
            this.chk128.BindableChecked = true;
            this.chk128.Caption = global::StringTable.Lookup(13139);
            this.chk128.Checked = true;
            this.chk128.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk128.GroupIndex = 125;
            this.chk128.Id = 128;
            this.chk128.Name = global::StringTable.Lookup(15119);
            this.chk128.Tag = 1;
            this.chk128.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyModeSelection);
            // 
            // chk129
            // 
            this.chk129.Caption = global::StringTable.Lookup(15102);
            this.chk129.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk129.GroupIndex = 125;
            this.chk129.Id = 129;
            this.chk129.Name = global::StringTable.Lookup(15087);
            this.chk129.Tag = 2;
            this.chk129.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyModeSelection);
            // 
            // chk130
            // 
            this.chk130.Caption = global::StringTable.Lookup(15070);
            this.chk130.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk130.GroupIndex = 125;
            this.chk130.Id = 130;
            this.chk130.Name = global::StringTable.Lookup(15050);
            this.chk130.Tag = 3;
            this.chk130.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyModeSelection);
            // 
            // edt124
            // 
            this.edt124.AutoFillWidth = true;
            this.edt124.Edit = this.repo124;
            this.edt124.EditWidth = 155;
            this.edt124.Id = 124;
            this.edt124.Name = global::StringTable.Lookup(15028);
            // 
            // repo124
            // 
            this.repo124.AutoComplete = false;
            this.repo124.AutoHeight = false;
            this.repo124.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repo124.Name = global::StringTable.Lookup(15009);
            this.repo124.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.ProcessClosing);
            this.repo124.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnRouteNameChanging);
            this.repo124.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            // 
            // lbl131
            // 
            this.lbl131.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl131.Caption = global::StringTable.Lookup(15021);
            this.lbl131.Id = 131;
            this.lbl131.Name = global::StringTable.Lookup(14992);
            this.lbl131.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // edt74
            // 
            this.edt74.Edit = this.repo74;
            this.edt74.Id = 74;
            this.edt74.Name = global::StringTable.Lookup(14977);
            this.edt74.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repo74
            // 
            this.repo74.Name = global::StringTable.Lookup(14988);
            // 
            // chk83
            // 
            this.chk83.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.chk83.Hint = global::StringTable.Lookup(14974);
            this.chk83.Id = 83;
            this.chk83.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg03;
            this.chk83.Name = global::StringTable.Lookup(14942);
            this.chk83.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowLabelsClicked);
            // 
            // sub84
            // 
            this.sub84.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.sub84.Id = 84;
            this.sub84.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk85),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk86),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk87)});
            this.sub84.Name = global::StringTable.Lookup(12399);
            // 
            // chk85
            // 
            this.chk85.BindableChecked = true;
            this.chk85.Caption = global::StringTable.Lookup(12510);
            this.chk85.Checked = true;
            this.chk85.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk85.Id = 85;
            this.chk85.Name = global::StringTable.Lookup(12404);
            this.chk85.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMapTypeClicked);
            // 
            // chk86
            // 
            this.chk86.BindableChecked = true;
            this.chk86.Caption = global::StringTable.Lookup(12387);
            this.chk86.Checked = true;
            this.chk86.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk86.Id = 86;
            this.chk86.Name = global::StringTable.Lookup(12354);
            this.chk86.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMapTypeClicked);
            // 
            // chk87
            // 
            this.chk87.BindableChecked = true;
            this.chk87.Caption = global::StringTable.Lookup(12490);
            this.chk87.Checked = true;
            this.chk87.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk87.Id = 87;
            this.chk87.Name = global::StringTable.Lookup(12437);
            this.chk87.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMapTypeClicked);
            // 
            // edt82
            // 
            this.edt82.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.edt82.Caption = global::StringTable.Lookup(12361);
            this.edt82.Edit = this.repo82;
            this.edt82.EditWidth = 82;
            this.edt82.Hint = global::StringTable.Lookup(12532);
            this.edt82.Id = 82;
            this.edt82.Name = global::StringTable.Lookup(12444);
            // 
            // repo82
            // 
            this.repo82.Middle = 5;
            this.repo82.Name = global::StringTable.Lookup(12468);
            this.repo82.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnZoomChanging);
            // 
            // barBottom
            // 
            this.barBottom.BarName = global::StringTable.Lookup(12456);
            this.barBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barBottom.DockCol = 0;
            this.barBottom.DockRow = 0;
            this.barBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk5),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk69),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk81),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk4),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub8),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn136, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk160),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub132),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk28, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub103),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk139),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk101, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk169),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk30),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk172),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnToolbarZoomToolCap),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk31),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk68),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk168),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk170),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk34),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub35),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn13),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn14),
            new DevExpress.XtraBars.LinkPersistInfo(this.sub16),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn33, true)});
            this.barBottom.OptionsBar.AllowQuickCustomization = false;
            this.barBottom.OptionsBar.DrawDragBorder = false;
            this.barBottom.OptionsBar.UseWholeRow = true;
            this.barBottom.Text = global::StringTable.Lookup(12456);
            // 
            // chk5
            // 
            this.chk5.Hint = global::StringTable.Lookup(12542);
            this.chk5.Id = 5;
            this.chk5.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg17;
            this.chk5.Name = global::StringTable.Lookup(15823);
            this.chk5.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOptionToggled);
            // 
            // chk69
            // 
            this.chk69.BindableChecked = true;
            this.chk69.Checked = true;
            this.chk69.Hint = global::StringTable.Lookup(15799);
            this.chk69.Id = 69;
            this.chk69.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg28;
            this.chk69.Name = global::StringTable.Lookup(15801);
            this.chk69.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chk69_CheckedChanged);
            // 
            // chk81
            // 
            this.chk81.Hint = global::StringTable.Lookup(15776);
            this.chk81.Id = 81;
            this.chk81.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg18;
            this.chk81.Name = global::StringTable.Lookup(15769);
            this.chk81.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHideMarkersToggled);
            // 
            // chk4
            // 
            this.chk4.Hint = global::StringTable.Lookup(15748);
            this.chk4.Id = 4;
            this.chk4.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg23;
            this.chk4.Name = global::StringTable.Lookup(15742);
            this.chk4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshItemClick);
            // 
            // sub8
            // 
            this.sub8.Id = 8;
            this.sub8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk9),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk10)});
            this.sub8.Name = global::StringTable.Lookup(15716);
            // 
            // chk9
            // 
            this.chk9.BindableChecked = true;
            this.chk9.Caption = global::StringTable.Lookup(15700);
            this.chk9.Checked = true;
            this.chk9.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk9.GroupIndex = 16;
            this.chk9.Id = 9;
            this.chk9.Name = global::StringTable.Lookup(15683);
            this.chk9.Tag = 1;
            this.chk9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowLayerItemClick);
            // 
            // chk10
            // 
            this.chk10.Caption = global::StringTable.Lookup(15689);
            this.chk10.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk10.GroupIndex = 16;
            this.chk10.Id = 10;
            this.chk10.Name = global::StringTable.Lookup(15669);
            this.chk10.Tag = 2;
            this.chk10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowLayerItemClick);
            // 
            // btn136
            // 
            this.btn136.Hint = global::StringTable.Lookup(15651);
            this.btn136.Id = 136;
            this.btn136.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg13;
            this.btn136.Name = global::StringTable.Lookup(15662);
            this.btn136.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StopRefreshTimer);
            this.btn136.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.StartRefreshTimer);
            // 
            // chk160
            // 
            this.chk160.Hint = global::StringTable.Lookup(13148);
            this.chk160.Id = 160;
            this.chk160.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg09;
            this.chk160.Name = global::StringTable.Lookup(13109);
            this.chk160.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chk160_ItemClick);
            // 
            // sub132
            // 
            this.sub132.Id = 132;
            this.sub132.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg02;
            this.sub132.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk133),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk135),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk145),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk134),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk140, true)});
            this.sub132.Name = global::StringTable.Lookup(13103);
            this.sub132.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // chk133
            // 
            this.chk133.BindableChecked = true;
            this.chk133.Caption = global::StringTable.Lookup(13085);
            this.chk133.Checked = true;
            this.chk133.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk133.GroupIndex = 126;
            this.chk133.Id = 133;
            this.chk133.Name = global::StringTable.Lookup(13042);
            this.chk133.Tag = 0;
            this.chk133.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVehicleModeClicked);
            // 
            // chk135
            // 
            this.chk135.Caption = global::StringTable.Lookup(13030);
            this.chk135.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk135.GroupIndex = 126;
            this.chk135.Id = 135;
            this.chk135.Name = global::StringTable.Lookup(12994);
            this.chk135.Tag = 1;
            this.chk135.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVehicleModeClicked);
            // 
            // chk145
            // 
            this.chk145.Caption = global::StringTable.Lookup(12984);
            this.chk145.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk145.GroupIndex = 126;
            this.chk145.Id = 145;
            this.chk145.Name = global::StringTable.Lookup(12946);
            this.chk145.Tag = 3;
            this.chk145.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVehicleModeClicked);
            // 
            // chk134
            // 
            this.chk134.Caption = global::StringTable.Lookup(12934);
            this.chk134.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk134.GroupIndex = 126;
            this.chk134.Id = 134;
            this.chk134.Name = global::StringTable.Lookup(12913);
            this.chk134.Tag = 2;
            this.chk134.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVehicleModeClicked);
            // 
            // chk140
            // 
            this.chk140.Caption = global::StringTable.Lookup(12898);
            this.chk140.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk140.Id = 140;
            this.chk140.Name = global::StringTable.Lookup(12884);
            this.chk140.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RaiseCheckChanged);
            // 
            // chk28
            // 
            this.chk28.BindableChecked = true;
            this.chk28.Checked = true;
            this.chk28.Hint = global::StringTable.Lookup(1518);
            this.chk28.Id = 28;
            this.chk28.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg16;
            this.chk28.Name = global::StringTable.Lookup(1477);
            this.chk28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDrawModeClicked);
            // 
            // sub103
            // 
            this.sub103.Id = 103;
            this.sub103.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk104),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk141),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk106),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk158),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk105)});
            this.sub103.Name = global::StringTable.Lookup(1458);
            this.sub103.Popup += new System.EventHandler(this.UpdateEditItemsState);
            // 
            // chk104
            // 
            this.chk104.BindableChecked = true;
            this.chk104.Caption = global::StringTable.Lookup(1446);
            this.chk104.Checked = true;
            this.chk104.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk104.GroupIndex = 25;
            this.chk104.Id = 104;
            this.chk104.Name = global::StringTable.Lookup(1412);
            this.chk104.Tag = 0;
            this.chk104.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceClicked);
            // 
            // chk141
            // 
            this.chk141.Caption = global::StringTable.Lookup(1407);
            this.chk141.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk141.GroupIndex = 25;
            this.chk141.Id = 141;
            this.chk141.Name = global::StringTable.Lookup(1349);
            this.chk141.Tag = 3;
            this.chk141.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceClicked);
            // 
            // chk106
            // 
            this.chk106.Caption = global::StringTable.Lookup(1318);
            this.chk106.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk106.GroupIndex = 25;
            this.chk106.Id = 106;
            this.chk106.Name = global::StringTable.Lookup(1282);
            this.chk106.Tag = 2;
            this.chk106.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceClicked);
            // 
            // chk158
            // 
            this.chk158.Caption = global::StringTable.Lookup(1277);
            this.chk158.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk158.GroupIndex = 25;
            this.chk158.Id = 158;
            this.chk158.Name = global::StringTable.Lookup(1256);
            this.chk158.Tag = 4;
            this.chk158.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceClicked);
            // 
            // chk105
            // 
            this.chk105.Caption = global::StringTable.Lookup(1244);
            this.chk105.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk105.GroupIndex = 25;
            this.chk105.Id = 105;
            this.chk105.Name = global::StringTable.Lookup(1216);
            this.chk105.Tag = 1;
            this.chk105.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGeoFenceClicked);
            // 
            // chk139
            // 
            this.chk139.BindableChecked = true;
            this.chk139.Checked = true;
            this.chk139.Hint = global::StringTable.Lookup(14623);
            this.chk139.Id = 139;
            this.chk139.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg05;
            this.chk139.Name = global::StringTable.Lookup(14600);
            this.chk139.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chk139_ItemClick);
            // 
            // chk101
            // 
            this.chk101.Hint = global::StringTable.Lookup(14591);
            this.chk101.Id = 101;
            this.chk101.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg35;
            this.chk101.Name = global::StringTable.Lookup(14528);
            this.chk101.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDisplayToggled);
            // 
            // chk169
            // 
            this.chk169.Enabled = false;
            this.chk169.Hint = global::StringTable.Lookup(14521);
            this.chk169.Id = 169;
            this.chk169.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg07;
            this.chk169.Name = global::StringTable.Lookup(14495);
            this.chk169.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleSecondFlag);
            // 
            // chk30
            // 
            this.chk30.Hint = global::StringTable.Lookup(14476);
            this.chk30.Id = 30;
            this.chk30.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg06;
            this.chk30.Name = global::StringTable.Lookup(14457);
            this.chk30.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnInverseToggled);
            // 
            // chk172
            // 
            this.chk172.Hint = global::StringTable.Lookup(14436);
            this.chk172.Id = 172;
            this.chk172.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg33;
            this.chk172.Name = global::StringTable.Lookup(14425);
            this.chk172.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleFourthFlag);
            // 
            // btnToolbarZoomToolCap
            // 
            this.btnToolbarZoomToolCap.Id = 173;
            this.btnToolbarZoomToolCap.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.btnToolbarZoomTool, "", false, true, true, 96)});
            this.btnToolbarZoomToolCap.Name = global::StringTable.Lookup(14391);
            // 
            // btnToolbarZoomTool
            // 
            this.btnToolbarZoomTool.Caption = global::StringTable.Lookup(14381);
            this.btnToolbarZoomTool.Edit = this.trbToolbarZoomTool;
            this.btnToolbarZoomTool.EditValue = 0;
            this.btnToolbarZoomTool.Id = 174;
            this.btnToolbarZoomTool.Name = global::StringTable.Lookup(14360);
            this.btnToolbarZoomTool.EditValueChanged += new System.EventHandler(this.btnToolbarZoomTool_EditValueChanged);
            // 
            // trbToolbarZoomTool
            // 
            this.trbToolbarZoomTool.LabelAppearance.Options.UseTextOptions = true;
            this.trbToolbarZoomTool.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trbToolbarZoomTool.Maximum = 90;
            this.trbToolbarZoomTool.Name = global::StringTable.Lookup(16374);
            this.trbToolbarZoomTool.TickFrequency = 5;
            // 
            // chk31
            // 
            this.chk31.Hint = global::StringTable.Lookup(16339);
            this.chk31.Id = 31;
            this.chk31.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg08;
            this.chk31.Name = global::StringTable.Lookup(15647);
            this.chk31.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chk31_CheckedChanged);
            // 
            // chk68
            // 
            this.chk68.Hint = global::StringTable.Lookup(15629);
            this.chk68.Id = 68;
            this.chk68.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg24;
            this.chk68.Name = global::StringTable.Lookup(15584);
            this.chk68.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chk68_CheckedChanged);
            // 
            // chk168
            // 
            this.chk168.Hint = global::StringTable.Lookup(15575);
            this.chk168.Id = 168;
            this.chk168.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg32;
            this.chk168.Name = global::StringTable.Lookup(15558);
            this.chk168.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleFirstFlag);
            // 
            // chk170
            // 
            this.chk170.Hint = global::StringTable.Lookup(15551);
            this.chk170.Id = 170;
            this.chk170.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg31;
            this.chk170.Name = global::StringTable.Lookup(15531);
            this.chk170.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleThirdFlag);
            // 
            // chk34
            // 
            this.chk34.Hint = global::StringTable.Lookup(15509);
            this.chk34.Id = 34;
            this.chk34.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg34;
            this.chk34.Name = global::StringTable.Lookup(15494);
            this.chk34.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chk34_ItemClick);
            // 
            // sub35
            // 
            this.sub35.Id = 35;
            this.sub35.Name = global::StringTable.Lookup(15477);
            // 
            // btn13
            // 
            this.btn13.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btn13.Hint = global::StringTable.Lookup(15466);
            this.btn13.Id = 13;
            this.btn13.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg38;
            this.btn13.Name = global::StringTable.Lookup(15441);
            this.btn13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnZoomInStop);
            this.btn13.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.btn13_ItemPress);
            // 
            // btn14
            // 
            this.btn14.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btn14.Hint = global::StringTable.Lookup(15452);
            this.btn14.Id = 14;
            this.btn14.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg37;
            this.btn14.Name = global::StringTable.Lookup(15428);
            this.btn14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnZoomOutStop);
            this.btn14.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.OnZoomOutStart);
            // 
            // sub16
            // 
            this.sub16.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.sub16.Caption = global::StringTable.Lookup(15408);
            this.sub16.Id = 16;
            this.sub16.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chk17),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk18),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk19),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk20),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk21),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk22),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk23),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk24),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk25),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk26),
            new DevExpress.XtraBars.LinkPersistInfo(this.chk27, true)});
            this.sub16.Name = global::StringTable.Lookup(15418);
            // 
            // chk17
            // 
            this.chk17.Caption = global::StringTable.Lookup(15397);
            this.chk17.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk17.Enabled = false;
            this.chk17.Id = 17;
            this.chk17.Name = global::StringTable.Lookup(12878);
            this.chk17.Tag = 0;
            this.chk17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk18
            // 
            this.chk18.Caption = global::StringTable.Lookup(12859);
            this.chk18.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk18.Enabled = false;
            this.chk18.Id = 18;
            this.chk18.Name = global::StringTable.Lookup(12835);
            this.chk18.Tag = 1;
            this.chk18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk19
            // 
            this.chk19.Caption = global::StringTable.Lookup(12840);
            this.chk19.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk19.Enabled = false;
            this.chk19.Id = 19;
            this.chk19.Name = global::StringTable.Lookup(12816);
            this.chk19.Tag = 2;
            this.chk19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk20
            // 
            this.chk20.Caption = global::StringTable.Lookup(12829);
            this.chk20.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk20.Enabled = false;
            this.chk20.Id = 20;
            this.chk20.Name = global::StringTable.Lookup(12805);
            this.chk20.Tag = 3;
            this.chk20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk21
            // 
            this.chk21.Caption = global::StringTable.Lookup(12786);
            this.chk21.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk21.Enabled = false;
            this.chk21.Id = 21;
            this.chk21.Name = global::StringTable.Lookup(12794);
            this.chk21.Tag = 4;
            this.chk21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk22
            // 
            this.chk22.Caption = global::StringTable.Lookup(12775);
            this.chk22.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk22.Enabled = false;
            this.chk22.Id = 22;
            this.chk22.Name = global::StringTable.Lookup(12783);
            this.chk22.Tag = 5;
            this.chk22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk23
            // 
            this.chk23.Caption = global::StringTable.Lookup(12756);
            this.chk23.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk23.Enabled = false;
            this.chk23.Id = 23;
            this.chk23.Name = global::StringTable.Lookup(12764);
            this.chk23.Tag = 6;
            this.chk23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk24
            // 
            this.chk24.Caption = global::StringTable.Lookup(16321);
            this.chk24.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk24.Enabled = false;
            this.chk24.Id = 24;
            this.chk24.Name = global::StringTable.Lookup(16329);
            this.chk24.Tag = 7;
            this.chk24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk25
            // 
            this.chk25.Caption = global::StringTable.Lookup(16310);
            this.chk25.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk25.Enabled = false;
            this.chk25.Id = 25;
            this.chk25.Name = global::StringTable.Lookup(16318);
            this.chk25.Tag = 8;
            this.chk25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk26
            // 
            this.chk26.Caption = global::StringTable.Lookup(16299);
            this.chk26.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk26.Enabled = false;
            this.chk26.Id = 26;
            this.chk26.Name = global::StringTable.Lookup(16274);
            this.chk26.Tag = 9;
            this.chk26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // chk27
            // 
            this.chk27.BindableChecked = true;
            this.chk27.Caption = global::StringTable.Lookup(16287);
            this.chk27.Checked = true;
            this.chk27.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chk27.Id = 27;
            this.chk27.Name = global::StringTable.Lookup(16260);
            this.chk27.Tag = -1;
            this.chk27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClick);
            // 
            // btn33
            // 
            this.btn33.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btn33.Hint = global::StringTable.Lookup(16246);
            this.btn33.Id = 33;
            this.btn33.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg14;
            this.btn33.Name = global::StringTable.Lookup(16226);
            this.btn33.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnClearItemClick);
            // 
            // barStatusBar
            // 
            this.barStatusBar.BarName = global::StringTable.Lookup(16236);
            this.barStatusBar.DockCol = 0;
            this.barStatusBar.DockRow = 1;
            this.barStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl64),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl65),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl61, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl54),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl56),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl57),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl58),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl60, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl59),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl90, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl91),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl62, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl63),
            new DevExpress.XtraBars.LinkPersistInfo(this.lst80, true)});
            this.barStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.barStatusBar.OptionsBar.DrawDragBorder = false;
            this.barStatusBar.OptionsBar.UseWholeRow = true;
            this.barStatusBar.Text = global::StringTable.Lookup(16236);
            this.barStatusBar.Visible = false;
            // 
            // lbl64
            // 
            this.lbl64.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl64.Caption = global::StringTable.Lookup(15258);
            this.lbl64.Id = 64;
            this.lbl64.Name = global::StringTable.Lookup(15260);
            // 
            // lbl65
            // 
            this.lbl65.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl65.Id = 65;
            this.lbl65.Name = global::StringTable.Lookup(15244);
            // 
            // lbl61
            // 
            this.lbl61.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl61.Caption = global::StringTable.Lookup(15225);
            this.lbl61.Id = 61;
            this.lbl61.Name = global::StringTable.Lookup(15200);
            // 
            // lbl54
            // 
            this.lbl54.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl54.Caption = global::StringTable.Lookup(15190);
            this.lbl54.Id = 54;
            this.lbl54.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg36;
            this.lbl54.ImageOptions.SvgImageSize = new System.Drawing.Size(13, 13);
            this.lbl54.Name = global::StringTable.Lookup(15194);
            this.lbl54.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // lbl56
            // 
            this.lbl56.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl56.Caption = global::StringTable.Lookup(15190);
            this.lbl56.Id = 56;
            this.lbl56.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg11;
            this.lbl56.ImageOptions.SvgImageSize = new System.Drawing.Size(13, 13);
            this.lbl56.Name = global::StringTable.Lookup(15168);
            this.lbl56.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // lbl57
            // 
            this.lbl57.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl57.Caption = global::StringTable.Lookup(15190);
            this.lbl57.Id = 57;
            this.lbl57.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg30;
            this.lbl57.ImageOptions.SvgImageSize = new System.Drawing.Size(13, 13);
            this.lbl57.Name = global::StringTable.Lookup(15182);
            this.lbl57.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // lbl58
            // 
            this.lbl58.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl58.Caption = global::StringTable.Lookup(15190);
            this.lbl58.Id = 58;
            this.lbl58.ImageOptions.SvgImage = global::JallaDex.UI.Properties.Resources.ResourceSvg25;
            this.lbl58.ImageOptions.SvgImageSize = new System.Drawing.Size(13, 13);
            this.lbl58.Name = global::StringTable.Lookup(15156);
            this.lbl58.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // lbl60
            // 
            this.lbl60.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl60.Caption = global::StringTable.Lookup(15138);
            this.lbl60.Id = 60;
            this.lbl60.Name = global::StringTable.Lookup(15150);
            // 
            // lbl59
            // 
            this.lbl59.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl59.Id = 59;
            this.lbl59.Name = global::StringTable.Lookup(15128);
            // 
            // lbl90
            // 
            this.lbl90.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl90.Caption = global::StringTable.Lookup(13984);
            this.lbl90.Id = 90;
            this.lbl90.Name = global::StringTable.Lookup(13993);
            // 
            // lbl91
            // 
            this.lbl91.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl91.Id = 91;
            this.lbl91.Name = global::StringTable.Lookup(13979);
            // 
            // lbl62
            // 
            this.lbl62.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl62.Caption = global::StringTable.Lookup(13954);
            this.lbl62.Id = 62;
            this.lbl62.Name = global::StringTable.Lookup(13967);
            // 
            // lbl63
            // 
            this.lbl63.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl63.Caption = global::StringTable.Lookup(12645);
            this.lbl63.Id = 63;
            this.lbl63.Name = global::StringTable.Lookup(13950);
            // 
            // lst80
            // 
            this.lst80.Caption = global::StringTable.Lookup(13930);
            this.lst80.Id = 80;
            this.lst80.Name = global::StringTable.Lookup(13908);
            this.lst80.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlTop.Size = new System.Drawing.Size(1180, 47);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 389);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(1180, 24);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 342);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1180, 47);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 342);
            // 
            // chk100
            // 
            this.chk100.Caption = global::StringTable.Lookup(13892);
            this.chk100.Id = 100;
            this.chk100.Name = global::StringTable.Lookup(13883);
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Default;
            // 
            // ucMapViewerArea1
            // 
            this.ucMapViewerArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMapViewerArea1.Location = new System.Drawing.Point(0, 47);
            this.ucMapViewerArea1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.ucMapViewerArea1.Name = global::StringTable.Lookup(13865);
            this.ucMapViewerArea1.Size = new System.Drawing.Size(1180, 342);
            this.ucMapViewerArea1.TabIndex = 0;
            // 
            // timerSlow
            // 
            this.timerSlow.Interval = 2000;
            this.timerSlow.Tick += new System.EventHandler(this.OnZoomInTick);
            // 
            // timerFast
            // 
            this.timerFast.Interval = 1000;
            this.timerFast.Tick += new System.EventHandler(this.OnZoomOutTick);
            // 
            // openImageCache
            // 
            this.openImageCache.DefaultExt = global::StringTable.Lookup(13849);
            this.openImageCache.Filter = global::StringTable.Lookup(13827);
            // 
            // FlyOutPanel
            // 
            this.FlyOutPanel.Controls.Add(this.FlyoutPanelControl);
            this.FlyOutPanel.Location = new System.Drawing.Point(63, 144);
            this.FlyOutPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FlyOutPanel.Name = global::StringTable.Lookup(13810);
            this.FlyOutPanel.OptionsBeakPanel.BeakLocation = DevExpress.Utils.BeakPanelBeakLocation.Bottom;
            this.FlyOutPanel.OptionsBeakPanel.Opacity = 0.9D;
            this.FlyOutPanel.OptionsButtonPanel.ButtonPanelHeight = 35;
            this.FlyOutPanel.OwnerControl = this;
            this.FlyOutPanel.Size = new System.Drawing.Size(600, 44);
            this.FlyOutPanel.TabIndex = 5;
            // 
            // FlyoutPanelControl
            // 
            this.FlyoutPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.FlyoutPanelControl.Controls.Add(this.lblHTML);
            this.FlyoutPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlyoutPanelControl.FlyoutPanel = this.FlyOutPanel;
            this.FlyoutPanelControl.Location = new System.Drawing.Point(0, 0);
            this.FlyoutPanelControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FlyoutPanelControl.Name = global::StringTable.Lookup(13794);
            this.FlyoutPanelControl.Size = new System.Drawing.Size(600, 44);
            this.FlyoutPanelControl.TabIndex = 0;
            // 
            // lblHTML
            // 
            this.lblHTML.Appearance.Options.UseTextOptions = true;
            this.lblHTML.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblHTML.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblHTML.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHTML.Location = new System.Drawing.Point(4, 14);
            this.lblHTML.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblHTML.Name = global::StringTable.Lookup(13787);
            this.lblHTML.Size = new System.Drawing.Size(592, 15);
            this.lblHTML.TabIndex = 0;
            // 
            // ucModulMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.FlyOutPanel);
            this.Controls.Add(this.ucMapViewerArea1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = global::StringTable.Lookup(13769);
            this.ShowInFullScreen = true;
            this.Size = new System.Drawing.Size(1180, 413);
            this.Text = global::StringTable.Lookup(13750);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.LoadSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAreasListItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo143)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo162)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo171)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo159)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo124)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo74)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repo82)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbToolbarZoomTool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlyOutPanel)).EndInit();
            this.FlyOutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FlyoutPanelControl)).EndInit();
            this.FlyoutPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barTop;
        private DevExpress.XtraBars.Bar barBottom;
        private DevExpress.XtraBars.Bar barStatusBar;
        private DevExpress.XtraBars.BarEditItem cmbAreasList;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cmbAreasListItemList;
        private DevExpress.XtraBars.BarCheckItem chk47;
        private DevExpress.XtraBars.BarSubItem sub107;
        private DevExpress.XtraBars.BarButtonItem btn144;
        private DevExpress.XtraBars.BarSubItem sub108;
        private DevExpress.XtraBars.BarButtonItem btn109;
        private DevExpress.XtraBars.BarButtonItem btn110;
        private DevExpress.XtraBars.BarSubItem sub146;
        private DevExpress.XtraBars.BarButtonItem btn163;
        private DevExpress.XtraBars.BarButtonItem btn147;
        private DevExpress.XtraBars.BarButtonItem btn148;
        private DevExpress.XtraBars.BarButtonItem btn164;
        private DevExpress.XtraBars.BarButtonItem btn149;
        private DevExpress.XtraBars.BarButtonItem btn150;
        private DevExpress.XtraBars.BarButtonItem btn165;
        private DevExpress.XtraBars.BarButtonItem btn151;
        private DevExpress.XtraBars.BarButtonItem btn152;
        private DevExpress.XtraBars.BarButtonItem btn166;
        private DevExpress.XtraBars.BarButtonItem btn153;
        private DevExpress.XtraBars.BarButtonItem btn154;
        private DevExpress.XtraBars.BarButtonItem btn167;
        private DevExpress.XtraBars.BarButtonItem btn155;
        private DevExpress.XtraBars.BarButtonItem btn156;
        private DevExpress.XtraBars.BarSubItem sub111;
        private DevExpress.XtraBars.BarCheckItem chk112;
        private DevExpress.XtraBars.BarCheckItem chk113;
        private DevExpress.XtraBars.BarCheckItem chk114;
        private DevExpress.XtraBars.BarCheckItem chk115;
        private DevExpress.XtraBars.BarButtonItem btn116;
        private DevExpress.XtraBars.BarSubItem sub117;
        private DevExpress.XtraBars.BarCheckItem chk118;
        private DevExpress.XtraBars.BarCheckItem chk119;
        private DevExpress.XtraBars.BarCheckItem chk120;
        private DevExpress.XtraBars.BarSubItem sub161;
        private DevExpress.XtraBars.BarEditItem edt143;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repo143;
        private DevExpress.XtraBars.BarEditItem edt162;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repo162;
        private DevExpress.XtraBars.BarCheckItem chk121;
        private DevExpress.XtraBars.BarCheckItem chk122;
        private DevExpress.XtraBars.BarButtonItem btn125;
        private DevExpress.XtraBars.BarEditItem edt171;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repo171;
        private DevExpress.XtraBars.BarCheckItem chk79;
        private DevExpress.XtraBars.BarCheckItem chk88;
        private DevExpress.XtraBars.BarCheckItem chk137;
        private DevExpress.XtraBars.BarCheckItem chk75;
        private DevExpress.XtraBars.BarSubItem sub175;
        private DevExpress.XtraBars.BarCheckItem chk176;
        private DevExpress.XtraBars.BarCheckItem chk177;
        private DevExpress.XtraBars.BarStaticItem lbl76;
        private DevExpress.XtraBars.BarCheckItem chk92;
        private DevExpress.XtraBars.BarSubItem sub96;
        private DevExpress.XtraBars.BarCheckItem chk97;
        private DevExpress.XtraBars.BarCheckItem chk98;
        private DevExpress.XtraBars.BarCheckItem chk99;
        private DevExpress.XtraBars.BarCheckItem chk157;
        private DevExpress.XtraBars.BarStaticItem lbl93;
        private DevExpress.XtraBars.BarEditItem edt159;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repo159;
        private DevExpress.XtraBars.BarStaticItem lbl142;
        private DevExpress.XtraBars.BarSubItem sub126;
        private DevExpress.XtraBars.BarCheckItem chk127;
        private DevExpress.XtraBars.BarCheckItem chk128;
        private DevExpress.XtraBars.BarCheckItem chk129;
        private DevExpress.XtraBars.BarCheckItem chk130;
        private DevExpress.XtraBars.BarEditItem edt124;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repo124;
        private DevExpress.XtraBars.BarStaticItem lbl131;
        private DevExpress.XtraBars.BarEditItem edt74;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repo74;
        private DevExpress.XtraBars.BarCheckItem chk83;
        private DevExpress.XtraBars.BarSubItem sub84;
        private DevExpress.XtraBars.BarCheckItem chk85;
        private DevExpress.XtraBars.BarCheckItem chk86;
        private DevExpress.XtraBars.BarCheckItem chk87;
        private DevExpress.XtraBars.BarEditItem edt82;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repo82;
        private DevExpress.XtraBars.BarCheckItem chk5;
        private DevExpress.XtraBars.BarCheckItem chk69;
        private DevExpress.XtraBars.BarCheckItem chk81;
        private DevExpress.XtraBars.BarCheckItem chk4;
        private DevExpress.XtraBars.BarSubItem sub8;
        private DevExpress.XtraBars.BarCheckItem chk9;
        private DevExpress.XtraBars.BarCheckItem chk10;
        private DevExpress.XtraBars.BarButtonItem btn136;
        private DevExpress.XtraBars.BarCheckItem chk160;
        private DevExpress.XtraBars.BarSubItem sub132;
        private DevExpress.XtraBars.BarCheckItem chk133;
        private DevExpress.XtraBars.BarCheckItem chk135;
        private DevExpress.XtraBars.BarCheckItem chk145;
        private DevExpress.XtraBars.BarCheckItem chk134;
        private DevExpress.XtraBars.BarCheckItem chk140;
        private DevExpress.XtraBars.BarCheckItem chk28;
        private DevExpress.XtraBars.BarSubItem sub103;
        private DevExpress.XtraBars.BarCheckItem chk104;
        private DevExpress.XtraBars.BarCheckItem chk141;
        private DevExpress.XtraBars.BarCheckItem chk106;
        private DevExpress.XtraBars.BarCheckItem chk158;
        private DevExpress.XtraBars.BarCheckItem chk105;
        private DevExpress.XtraBars.BarCheckItem chk139;
        private DevExpress.XtraBars.BarCheckItem chk101;
        private DevExpress.XtraBars.BarCheckItem chk169;
        private DevExpress.XtraBars.BarCheckItem chk30;
        private DevExpress.XtraBars.BarCheckItem chk172;
        private DevExpress.XtraBars.BarSubItem btnToolbarZoomToolCap;
        private DevExpress.XtraBars.BarEditItem btnToolbarZoomTool;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar trbToolbarZoomTool;
        private DevExpress.XtraBars.BarCheckItem chk31;
        private DevExpress.XtraBars.BarCheckItem chk68;
        private DevExpress.XtraBars.BarCheckItem chk168;
        private DevExpress.XtraBars.BarCheckItem chk170;
        private DevExpress.XtraBars.BarCheckItem chk34;
        private DevExpress.XtraBars.BarSubItem sub35;
        private DevExpress.XtraBars.BarButtonItem btn13;
        private DevExpress.XtraBars.BarButtonItem btn14;
        private DevExpress.XtraBars.BarSubItem sub16;
        private DevExpress.XtraBars.BarCheckItem chk17;
        private DevExpress.XtraBars.BarCheckItem chk18;
        private DevExpress.XtraBars.BarCheckItem chk19;
        private DevExpress.XtraBars.BarCheckItem chk20;
        private DevExpress.XtraBars.BarCheckItem chk21;
        private DevExpress.XtraBars.BarCheckItem chk22;
        private DevExpress.XtraBars.BarCheckItem chk23;
        private DevExpress.XtraBars.BarCheckItem chk24;
        private DevExpress.XtraBars.BarCheckItem chk25;
        private DevExpress.XtraBars.BarCheckItem chk26;
        private DevExpress.XtraBars.BarCheckItem chk27;
        private DevExpress.XtraBars.BarButtonItem btn33;
        private DevExpress.XtraBars.BarStaticItem lbl64;
        private DevExpress.XtraBars.BarStaticItem lbl65;
        private DevExpress.XtraBars.BarStaticItem lbl61;
        private DevExpress.XtraBars.BarStaticItem lbl54;
        private DevExpress.XtraBars.BarStaticItem lbl56;
        private DevExpress.XtraBars.BarStaticItem lbl57;
        private DevExpress.XtraBars.BarStaticItem lbl58;
        private DevExpress.XtraBars.BarStaticItem lbl60;
        private DevExpress.XtraBars.BarStaticItem lbl59;
        private DevExpress.XtraBars.BarStaticItem lbl90;
        private DevExpress.XtraBars.BarStaticItem lbl91;
        private DevExpress.XtraBars.BarStaticItem lbl62;
        private DevExpress.XtraBars.BarStaticItem lbl63;
        private DevExpress.XtraBars.BarListItem lst80;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarCheckItem chk100;
        private DevExpress.Utils.ToolTipController toolTipController;
        private ucMapViewerArea ucMapViewerArea1;
        private System.Windows.Forms.Timer timerSlow;
        private System.Windows.Forms.Timer timerFast;
        private System.Windows.Forms.SaveFileDialog openImageCache;
        private DevExpress.Utils.FlyoutPanel FlyOutPanel;
        private DevExpress.Utils.FlyoutPanelControl FlyoutPanelControl;
        private DevExpress.XtraEditors.LabelControl lblHTML;
	}
}
