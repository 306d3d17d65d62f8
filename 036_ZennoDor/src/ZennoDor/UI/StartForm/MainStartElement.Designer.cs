using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Tile;

namespace ZennoDor.UI.StartForm
{
	partial class MainStartElement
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
            DevExpress.Utils.ContextButton contextButton1 = new DevExpress.Utils.ContextButton();
            DevExpress.Utils.ContextButton contextButton2 = new DevExpress.Utils.ContextButton();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition2 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement siCaption = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement siModificationDate = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            this.btn_Open = new DevExpress.XtraEditors.SimpleButton();
            this.bi_Open = new DevExpress.XtraBars.BarButtonItem();
            this.gc_Schemes = new DevExpress.XtraGrid.GridControl();
            this.tv_Schemes = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.gcTileViewColumn2 = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.gc_ColumnModificationDate = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.gc_ColumnID = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.gc_ColumnGroup = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.cbx_ShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.gc_RecentSchemes = new DevExpress.XtraEditors.GroupControl();
            this.lc_RecentSchemes = new DevExpress.XtraLayout.LayoutControl();
            this.btn_Remove = new DevExpress.XtraEditors.SimpleButton();
            this.btn_NetworkSettings = new DevExpress.XtraEditors.SimpleButton();
            this.btn_CreateNew = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Import = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.elGaps = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lci_NetworkSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Lectura = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ss_FooterSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.gc_Others = new DevExpress.XtraEditors.GroupControl();
            this.bi_Remove = new DevExpress.XtraBars.BarButtonItem();
            this.pm_TileMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bm = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.se_SchemeName = new DevExpress.XtraEditors.SearchControl();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Schemes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tv_Schemes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Others)).BeginInit();
            this.gc_Others.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lc_RecentSchemes)).BeginInit();
            this.lc_RecentSchemes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elGaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Lectura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_NetworkSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_ShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ss_FooterSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_RecentSchemes)).BeginInit();
            this.gc_RecentSchemes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_SchemeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pm_TileMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Open
            // 
            this.btn_Open.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btn_Open.Appearance.Options.UseFont = true;
            this.btn_Open.Appearance.Options.UseTextOptions = true;
            this.btn_Open.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btn_Open.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btn_Open.ImageOptions.ImageToTextIndent = 5;
            this.btn_Open.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.HomeCardOpen;
            this.btn_Open.Location = new System.Drawing.Point(0, 100);
            this.btn_Open.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.btn_Open.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btn_Open.Size = new System.Drawing.Size(179, 50);
            this.btn_Open.StyleController = this.lc_RecentSchemes;
            this.btn_Open.TabIndex = 2;
            this.btn_Open.Text = "Open existing file";
            this.btn_Open.Click += new System.EventHandler(this.OnCreateSchemeClick);
            // 
            // bi_Open
            // 
            this.bi_Open.Caption = "Open";
            this.bi_Open.Id = 0;
            this.bi_Open.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.commondigitalsignaturesigned;
            this.bi_Open.Name = "bi_Open";
            this.bi_Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenSchemeClick);
            // 
            // gc_Schemes
            // 
            this.gc_Schemes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Schemes.Location = new System.Drawing.Point(2, 43);
            this.gc_Schemes.MainView = this.tv_Schemes;
            this.gc_Schemes.Name = "gc_Schemes";
            this.gc_Schemes.Size = new System.Drawing.Size(414, 292);
            this.gc_Schemes.TabIndex = 1;
            this.gc_Schemes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tv_Schemes});
            // 
            // tv_Schemes
            // 
            this.tv_Schemes.Appearance.Group.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.tv_Schemes.Appearance.Group.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.tv_Schemes.Appearance.Group.Options.UseFont = true;
            this.tv_Schemes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gc_ColumnID,
            this.gcTileViewColumn2,
            this.gc_ColumnModificationDate,
            this.gc_ColumnGroup});
            this.tv_Schemes.ColumnSet.GroupColumn = this.gc_ColumnGroup;
            contextButton1.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Bottom;
            contextButton1.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
            contextButton1.Id = new System.Guid("311DD12A-8166-4e8e-9755-5F0717FFB2DB");
            contextButton1.ImageOptionsCollection.ItemNormal.SvgImage = global::ZennoDor.UI.Properties.Resources.Delete;
            contextButton1.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(32, 32);
            contextButton1.Name = "cb_DeleteScheme";
            contextButton1.ShowToolTips = false;
            contextButton1.Tag = "deleteScheme";
            contextButton1.Visibility = DevExpress.Utils.ContextItemVisibility.Visible;
            contextButton2.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Bottom;
            contextButton2.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
            contextButton2.Caption = "Open";
            contextButton2.Id = new System.Guid("918B5FE4-C8F4-4114-BD34-1F79A613524C");
            contextButton2.ImageOptionsCollection.ItemNormal.SvgImage = global::ZennoDor.UI.Properties.Resources.Open;
            contextButton2.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(24, 24);
            contextButton2.Name = "cb_OpenScheme";
            contextButton2.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            contextButton2.ShowToolTips = false;
            contextButton2.Tag = "toggleFindPanel";
            this.tv_Schemes.ContextButtons.Add(contextButton1);
            this.tv_Schemes.ContextButtons.Add(contextButton2);
            this.tv_Schemes.GridControl = this.gc_Schemes;
            this.tv_Schemes.Name = "tileView1";
            this.tv_Schemes.OptionsBehavior.AllowSmoothScrolling = true;
            this.tv_Schemes.OptionsFind.AllowFindPanel = false;
            this.tv_Schemes.OptionsTiles.AllowItemHover = true;
            this.tv_Schemes.OptionsTiles.ColumnCount = 1;
            this.tv_Schemes.OptionsTiles.GroupTextPadding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.tv_Schemes.OptionsTiles.HighlightFocusedTileOnGridLoad = true;
            this.tv_Schemes.OptionsTiles.IndentBetweenGroups = 0;
            this.tv_Schemes.OptionsTiles.IndentBetweenItems = 10;
            this.tv_Schemes.OptionsTiles.ItemPadding = new System.Windows.Forms.Padding(4);
            this.tv_Schemes.OptionsTiles.ItemSize = new System.Drawing.Size(248, 45);
            this.tv_Schemes.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.Kanban;
            this.tv_Schemes.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tv_Schemes.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
            this.tv_Schemes.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gc_ColumnGroup, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcTileViewColumn2, DevExpress.Data.ColumnSortOrder.Ascending)});
            tableColumnDefinition1.Length.Value = 203D;
            tableColumnDefinition2.Length.Value = 37D;
            this.tv_Schemes.TileColumns.Add(tableColumnDefinition1);
            this.tv_Schemes.TileColumns.Add(tableColumnDefinition2);
            this.tv_Schemes.TileRows.Add(tableRowDefinition1);
            this.tv_Schemes.TileTemplate.Add(siCaption);
            this.tv_Schemes.TileTemplate.Add(siModificationDate);
            this.tv_Schemes.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnCustomColumnSort);
            this.tv_Schemes.ContextButtonClick += new DevExpress.Utils.ContextItemClickEventHandler(this.OnTileViewContextButtonClick);
            this.tv_Schemes.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnTileViewColumnDisplayText);
            this.tv_Schemes.ItemDoubleClick += new DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventHandler(this.OnItemDoubleClick);
            this.tv_Schemes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.tv_Schemes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // gcTileViewColumn2
            // 
            this.gcTileViewColumn2.FieldName = "Caption";
            this.gcTileViewColumn2.Name = "Scheme";
            this.gcTileViewColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.gcTileViewColumn2.Visible = true;
            this.gcTileViewColumn2.VisibleIndex = 1;
            // 
            // siCaption
            // 
            siCaption.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            siCaption.Appearance.Normal.Options.UseFont = true;
            siCaption.Appearance.Normal.Options.UseTextOptions = true;
            siCaption.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            siCaption.Column = this.gcTileViewColumn2;
            siCaption.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            siCaption.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            siCaption.StretchHorizontal = true;
            siCaption.Text = "siCaption";
            siCaption.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.Manual;
            // 
            // siModificationDate
            // 
            siModificationDate.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
            siModificationDate.AnchorElementIndex = 0;
            siModificationDate.Appearance.Normal.Options.UseTextOptions = true;
            siModificationDate.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            siModificationDate.Column = this.gc_ColumnModificationDate;
            siModificationDate.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            siModificationDate.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.TileControlImageToTextAlignment.Right;
            siModificationDate.ImageOptions.ImageToTextIndent = 3;
            siModificationDate.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.datetime_16x16;
            siModificationDate.StretchHorizontal = true;
            siModificationDate.Text = "siModificationDate";
            siModificationDate.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            // 
            // gc_ColumnModificationDate
            // 
            this.gc_ColumnModificationDate.FieldName = "LastModificationDateTime";
            this.gc_ColumnModificationDate.Name = "ModificationDate";
            this.gc_ColumnModificationDate.Visible = true;
            this.gc_ColumnModificationDate.VisibleIndex = 2;
            // 
            // gc_ColumnID
            // 
            this.gc_ColumnID.FieldName = "Id";
            this.gc_ColumnID.Name = "Id";
            this.gc_ColumnID.Visible = true;
            this.gc_ColumnID.VisibleIndex = 0;
            // 
            // gc_ColumnGroup
            // 
            this.gc_ColumnGroup.FieldName = "RecentlyUsed";
            this.gc_ColumnGroup.Name = "Group";
            this.gc_ColumnGroup.Visible = true;
            this.gc_ColumnGroup.VisibleIndex = 3;
            // 
            // cbx_ShowAtStartup
            // 
            this.cbx_ShowAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_ShowAtStartup.Location = new System.Drawing.Point(3, 344);
            this.cbx_ShowAtStartup.Name = "cbx_ShowAtStartup";
            this.cbx_ShowAtStartup.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbx_ShowAtStartup.Properties.Appearance.Options.UseFont = true;
            this.cbx_ShowAtStartup.Properties.Caption = "Open this window at startup";
            this.cbx_ShowAtStartup.Size = new System.Drawing.Size(419, 20);
            this.cbx_ShowAtStartup.TabIndex = 1;
            this.cbx_ShowAtStartup.CheckedChanged += new System.EventHandler(this.OnShowAtStartupChanged);
            // 
            // gc_RecentSchemes
            // 
            this.gc_RecentSchemes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gc_RecentSchemes.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gc_RecentSchemes.AppearanceCaption.Options.UseFont = true;
            this.gc_RecentSchemes.Controls.Add(this.gc_Schemes);
            this.gc_RecentSchemes.Controls.Add(this.se_SchemeName);
            this.gc_RecentSchemes.Location = new System.Drawing.Point(3, 3);
            this.gc_RecentSchemes.Name = "gc_RecentSchemes";
            this.gc_RecentSchemes.Size = new System.Drawing.Size(418, 337);
            this.gc_RecentSchemes.TabIndex = 0;
            this.gc_RecentSchemes.Text = "Recent";
            // 
            // lc_RecentSchemes
            // 
            this.lc_RecentSchemes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lc_RecentSchemes.Controls.Add(this.btn_Remove);
            this.lc_RecentSchemes.Controls.Add(this.btn_NetworkSettings);
            this.lc_RecentSchemes.Controls.Add(this.btn_Open);
            this.lc_RecentSchemes.Controls.Add(this.btn_CreateNew);
            this.lc_RecentSchemes.Controls.Add(this.btn_Import);
            this.lc_RecentSchemes.Location = new System.Drawing.Point(-1, 2);
            this.lc_RecentSchemes.Name = "lc_RecentSchemes";
            this.lc_RecentSchemes.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(925, 82, 650, 400);
            this.lc_RecentSchemes.OptionsView.RightToLeftMirroringApplied = true;
            this.lc_RecentSchemes.Root = this.Root;
            this.lc_RecentSchemes.Size = new System.Drawing.Size(179, 356);
            this.lc_RecentSchemes.TabIndex = 3;
            this.lc_RecentSchemes.Text = "layoutControl1";
            // 
            // btn_Remove
            // 
            this.btn_Remove.Appearance.Options.UseTextOptions = true;
            this.btn_Remove.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btn_Remove.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btn_Remove.ImageOptions.ImageToTextIndent = 5;
            this.btn_Remove.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.HomeCardRemove;
            this.btn_Remove.Location = new System.Drawing.Point(0, 306);
            this.btn_Remove.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.btn_Remove.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btn_Remove.Size = new System.Drawing.Size(179, 50);
            this.btn_Remove.StyleController = this.lc_RecentSchemes;
            this.btn_Remove.TabIndex = 4;
            this.btn_Remove.Text = "Remove selection";
            this.btn_Remove.Click += new System.EventHandler(this.OnNetworkSettingsClick);
            // 
            // btn_NetworkSettings
            // 
            this.btn_NetworkSettings.Appearance.Options.UseTextOptions = true;
            this.btn_NetworkSettings.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btn_NetworkSettings.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btn_NetworkSettings.ImageOptions.ImageToTextIndent = 5;
            this.btn_NetworkSettings.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.HomeCardSetting;
            this.btn_NetworkSettings.Location = new System.Drawing.Point(0, 256);
            this.btn_NetworkSettings.Margin = new System.Windows.Forms.Padding(0);
            this.btn_NetworkSettings.Name = "btn_NetworkSettings";
            this.btn_NetworkSettings.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.btn_NetworkSettings.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btn_NetworkSettings.Size = new System.Drawing.Size(179, 50);
            this.btn_NetworkSettings.StyleController = this.lc_RecentSchemes;
            this.btn_NetworkSettings.TabIndex = 3;
            this.btn_NetworkSettings.Text = "Settings";
            this.btn_NetworkSettings.Click += new System.EventHandler(this.OnShellSettingsClick);
            // 
            // btn_CreateNew
            // 
            this.btn_CreateNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btn_CreateNew.Appearance.Options.UseFont = true;
            this.btn_CreateNew.Appearance.Options.UseTextOptions = true;
            this.btn_CreateNew.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btn_CreateNew.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btn_CreateNew.ImageOptions.ImageToTextIndent = 5;
            this.btn_CreateNew.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.HomeCardNew;
            this.btn_CreateNew.Location = new System.Drawing.Point(0, 50);
            this.btn_CreateNew.Margin = new System.Windows.Forms.Padding(0);
            this.btn_CreateNew.Name = "btn_CreateNew";
            this.btn_CreateNew.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.btn_CreateNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btn_CreateNew.Size = new System.Drawing.Size(179, 50);
            this.btn_CreateNew.StyleController = this.lc_RecentSchemes;
            this.btn_CreateNew.TabIndex = 1;
            this.btn_CreateNew.Text = "Create new";
            this.btn_CreateNew.Click += new System.EventHandler(this.OnAuthenticateUser);
            // 
            // btn_Import
            // 
            this.btn_Import.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btn_Import.Appearance.Options.UseFont = true;
            this.btn_Import.Appearance.Options.UseTextOptions = true;
            this.btn_Import.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btn_Import.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btn_Import.ImageOptions.ImageToTextIndent = 5;
            this.btn_Import.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.HomeCardImport;
            this.btn_Import.Location = new System.Drawing.Point(0, 0);
            this.btn_Import.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Import.Name = "btn_Import";
            this.btn_Import.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.btn_Import.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btn_Import.Size = new System.Drawing.Size(179, 50);
            this.btn_Import.StyleController = this.lc_RecentSchemes;
            this.btn_Import.TabIndex = 0;
            this.btn_Import.Text = "Import file";
            this.btn_Import.Click += new System.EventHandler(this.OnImportScheme);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.elGaps,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.lci_Lectura,
            this.layoutControlItem5,
            this.lci_NetworkSettings});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(179, 356);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            // 
            // elGaps
            // 
            this.elGaps.AllowHotTrack = false;
            this.elGaps.CustomizationFormText = "elGaps";
            this.elGaps.Location = new System.Drawing.Point(0, 150);
            this.elGaps.Name = "elGaps";
            this.elGaps.Size = new System.Drawing.Size(179, 106);
            this.elGaps.Text = "elGaps";
            this.elGaps.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lci_NetworkSettings
            // 
            this.lci_NetworkSettings.Control = this.btn_NetworkSettings;
            this.lci_NetworkSettings.CustomizationFormText = "lci_Settings";
            this.lci_NetworkSettings.Location = new System.Drawing.Point(0, 256);
            this.lci_NetworkSettings.Name = "lci_Settings";
            this.lci_NetworkSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lci_NetworkSettings.Size = new System.Drawing.Size(179, 50);
            this.lci_NetworkSettings.Text = "lci_NetworkSettings";
            this.lci_NetworkSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lci_NetworkSettings.TextVisible = false;
            // 
            // lci_Lectura
            // 
            this.lci_Lectura.Control = this.btn_Open;
            this.lci_Lectura.CustomizationFormText = "lci_Lectura";
            this.lci_Lectura.Location = new System.Drawing.Point(0, 100);
            this.lci_Lectura.Name = "lci_Lectura";
            this.lci_Lectura.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lci_Lectura.Size = new System.Drawing.Size(179, 50);
            this.lci_Lectura.Text = "lci_Lectura";
            this.lci_Lectura.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Lectura.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btn_Import;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(179, 50);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btn_Remove;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 306);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(179, 50);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btn_CreateNew;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 50);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(179, 50);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // ss_FooterSeparator
            // 
            this.ss_FooterSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ss_FooterSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.ss_FooterSeparator.Location = new System.Drawing.Point(422, 3);
            this.ss_FooterSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.ss_FooterSeparator.Name = "ss_FooterSeparator";
            this.ss_FooterSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.ss_FooterSeparator.Size = new System.Drawing.Size(10, 360);
            this.ss_FooterSeparator.TabIndex = 2;
            // 
            // gc_Others
            // 
            this.gc_Others.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.gc_Others.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gc_Others.Controls.Add(this.lc_RecentSchemes);
            this.gc_Others.Location = new System.Drawing.Point(432, 3);
            this.gc_Others.Name = "gc_Others";
            this.gc_Others.ShowCaption = false;
            this.gc_Others.Size = new System.Drawing.Size(176, 360);
            this.gc_Others.TabIndex = 1;
            // 
            // bi_Remove
            // 
            this.bi_Remove.Caption = "Remove";
            this.bi_Remove.Id = 1;
            this.bi_Remove.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.Delete;
            this.bi_Remove.Name = "bi_Remove";
            this.bi_Remove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveSchemeClick);
            // 
            // pm_TileMenu
            // 
            this.pm_TileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_Open),
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_Remove)});
            this.pm_TileMenu.Manager = this.bm;
            this.pm_TileMenu.Name = "pm_TileMenu";
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bi_Open,
            this.bi_Remove});
            this.bm.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.bm;
            this.barDockControlTop.Size = new System.Drawing.Size(611, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 366);
            this.barDockControlBottom.Manager = this.bm;
            this.barDockControlBottom.Size = new System.Drawing.Size(611, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.bm;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 366);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(611, 0);
            this.barDockControlRight.Manager = this.bm;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 366);
            // 
            // se_SchemeName
            // 
            this.se_SchemeName.Dock = System.Windows.Forms.DockStyle.Top;
            this.se_SchemeName.Location = new System.Drawing.Point(2, 23);
            this.se_SchemeName.MenuManager = this.bm;
            this.se_SchemeName.Name = "se_SchemeName";
            this.se_SchemeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.se_SchemeName.Size = new System.Drawing.Size(414, 20);
            this.se_SchemeName.TabIndex = 0;
            this.se_SchemeName.TextChanged += new System.EventHandler(this.OnTextEditTextChanged);
            // 
            // MainStartElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gc_RecentSchemes);
            this.Controls.Add(this.cbx_ShowAtStartup);
            this.Controls.Add(this.gc_Others);
            this.Controls.Add(this.ss_FooterSeparator);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainStartElement";
            this.Size = new System.Drawing.Size(611, 366);
            this.Load += new System.EventHandler(this.OnLoad);
            this.VisibleChanged += new System.EventHandler(this.OnControlVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Schemes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tv_Schemes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Others)).EndInit();
            this.gc_Others.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lc_RecentSchemes)).EndInit();
            this.lc_RecentSchemes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elGaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Lectura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_NetworkSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_ShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ss_FooterSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_RecentSchemes)).EndInit();
            this.gc_RecentSchemes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.se_SchemeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pm_TileMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private SimpleButton btn_Open;
        private DevExpress.XtraGrid.GridControl gc_Schemes;
        private GroupControl gc_RecentSchemes;
        private CheckEdit cbx_ShowAtStartup;
        private DevExpress.XtraGrid.Views.Tile.TileView tv_Schemes;
        private DevExpress.XtraGrid.Columns.TileViewColumn gcTileViewColumn2;
        private DevExpress.XtraLayout.LayoutControl lc_RecentSchemes;
        private SimpleButton btn_Remove;
        private SimpleButton btn_NetworkSettings;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.EmptySpaceItem elGaps;
        private DevExpress.XtraGrid.Columns.TileViewColumn gc_ColumnModificationDate;
        private SimpleButton btn_CreateNew;
        private SimpleButton btn_Import;
        private DevExpress.XtraLayout.LayoutControlItem lci_Lectura;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private SeparatorControl ss_FooterSeparator;
        private GroupControl gc_Others;
        private DevExpress.XtraLayout.LayoutControlItem lci_NetworkSettings;
        private DevExpress.XtraGrid.Columns.TileViewColumn gc_ColumnID;
        private DevExpress.XtraBars.PopupMenu pm_TileMenu;
        private DevExpress.XtraBars.BarButtonItem bi_Open;
        private DevExpress.XtraBars.BarButtonItem bi_Remove;
        private DevExpress.XtraBars.BarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private SearchControl se_SchemeName;
        private DevExpress.XtraGrid.Columns.TileViewColumn gc_ColumnGroup;
    }
}
