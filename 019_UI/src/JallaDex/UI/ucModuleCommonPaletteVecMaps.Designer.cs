namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps : GarraTix.ModuleControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.PolylineTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.PolylineSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.PolygonGrid = new DevExpress.XtraGrid.GridControl();
            this.PolygonGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ZoomIndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolygonColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolygonNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PointerNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PointerSizeRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.FontIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolygonColorRepository = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.PolygonTwoColorRepository = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.PolygonWidthRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ColorGroup = new DevExpress.XtraEditors.GroupControl();
            this.PolylineZoomLabel = new DevExpress.XtraEditors.LabelControl();
            this.ZoomLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.PointerPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.PolygonVisibleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PointerSecondPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.PointerGroup = new DevExpress.XtraEditors.GroupControl();
            this.FontSizeLabel = new DevExpress.XtraEditors.LabelControl();
            this.FontSizeEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PointerLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.PointerUnderlineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PointerItalicCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PointerBoldCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PointerFontColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.PolylineStyleGroup = new DevExpress.XtraEditors.GroupControl();
            this.PolylineColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.PolylineGroup = new DevExpress.XtraEditors.GroupControl();
            this.TypeLineComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.PolylineLabel = new DevExpress.XtraEditors.LabelControl();
            this.PolylineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PolylineTwoColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.PointerTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.PointerSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.PolylineGrid = new DevExpress.XtraGrid.GridControl();
            this.PolylineGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ZoomNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolylineColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolylineIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PointerColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PointerWidthRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.FontNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolylineColorRepository = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.PolylineTwoColorRepository = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.PolylineWidthRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.LineGroup = new DevExpress.XtraEditors.GroupControl();
            this.PolygonZoomLabel = new DevExpress.XtraEditors.LabelControl();
            this.PolylineZoomLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.PolylinePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.PolylineVisibleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PolylineSecondPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.FontGroup = new DevExpress.XtraEditors.GroupControl();
            this.FontNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.FontWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PolygonLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.PolygonBoldCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PolygonItalicCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PolygonUnderlineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PolygonFontColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.PolygonGroup = new DevExpress.XtraEditors.GroupControl();
            this.PolylineTypeComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.PolygonLabel = new DevExpress.XtraEditors.LabelControl();
            this.PolygonWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PolygonTwoColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.PolygonStyleGroup = new DevExpress.XtraEditors.GroupControl();
            this.PolygonTypeComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.PointerLabel = new DevExpress.XtraEditors.LabelControl();
            this.PolygonColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.PointerSizeEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PolygonTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.PolygonSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.PointerGrid = new DevExpress.XtraGrid.GridControl();
            this.PointerGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ZoomValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolylineWidthColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolylineNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FontColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PictureGroup = new DevExpress.XtraEditors.GroupControl();
            this.ZoomTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.PointerZoomLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.PolygonPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.PolygonSecondPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.FontStyleGroup = new DevExpress.XtraEditors.GroupControl();
            this.FontLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.FontStyleLabel = new DevExpress.XtraEditors.LabelControl();
            this.FontStyleSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.FontBoldCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FontItalicCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FontUnderlineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FontColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.ZoomSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.ImportButton = new DevExpress.XtraEditors.SimpleButton();
            this.ExportButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).BeginInit();
            this.MainTabControl.SuspendLayout();
            this.PolylineTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSplitContainer.Panel1)).BeginInit();
            this.PolylineSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSplitContainer.Panel2)).BeginInit();
            this.PolylineSplitContainer.Panel2.SuspendLayout();
            this.PolylineSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSizeRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonColorRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonTwoColorRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonWidthRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorGroup)).BeginInit();
            this.ColorGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonVisibleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSecondPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerGroup)).BeginInit();
            this.PointerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontSizeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerUnderlineCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerItalicCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerBoldCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerFontColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineStyleGroup)).BeginInit();
            this.PolylineStyleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineGroup)).BeginInit();
            this.PolylineGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypeLineComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineTwoColorEdit.Properties)).BeginInit();
            this.PointerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSplitContainer.Panel1)).BeginInit();
            this.PointerSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSplitContainer.Panel2)).BeginInit();
            this.PointerSplitContainer.Panel2.SuspendLayout();
            this.PointerSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerWidthRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineColorRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineTwoColorRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineWidthRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineGroup)).BeginInit();
            this.LineGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineZoomLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylinePictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineVisibleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSecondPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontGroup)).BeginInit();
            this.FontGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonBoldCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonItalicCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonUnderlineCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonFontColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonGroup)).BeginInit();
            this.PolygonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonTwoColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonStyleGroup)).BeginInit();
            this.PolygonStyleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSizeEdit.Properties)).BeginInit();
            this.PolygonTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSplitContainer.Panel1)).BeginInit();
            this.PolygonSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSplitContainer.Panel2)).BeginInit();
            this.PolygonSplitContainer.Panel2.SuspendLayout();
            this.PolygonSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointerGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureGroup)).BeginInit();
            this.PictureGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointerZoomLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSecondPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontStyleGroup)).BeginInit();
            this.FontStyleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontStyleSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontBoldCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontItalicCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontUnderlineCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSplitContainer.Panel1)).BeginInit();
            this.ZoomSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSplitContainer.Panel2)).BeginInit();
            this.ZoomSplitContainer.Panel2.SuspendLayout();
            this.ZoomSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTabControl.Location = new System.Drawing.Point(0, 0);
            this.MainTabControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MainTabControl.Name = StringTable.Lookup(29502);
            this.MainTabControl.SelectedTabPage = this.PolylineTabPage;
            this.MainTabControl.Size = new System.Drawing.Size(783, 396);
            this.MainTabControl.TabIndex = 0;
            this.MainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.PolylineTabPage,
            this.PointerTabPage,
            this.PolygonTabPage});
            // 
            // PolylineTabPage
            // 
            this.PolylineTabPage.Controls.Add(this.PolylineSplitContainer);
            this.PolylineTabPage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineTabPage.Name = StringTable.Lookup(29516);
            this.PolylineTabPage.Size = new System.Drawing.Size(781, 371);
            this.PolylineTabPage.Text = StringTable.Lookup(29537);
            // 
            // PolylineSplitContainer
            // 
            this.PolylineSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PolylineSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.PolylineSplitContainer.IsSplitterFixed = true;
            this.PolylineSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.PolylineSplitContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineSplitContainer.Name = StringTable.Lookup(29481);
            // 
            // PolylineSplitContainer.Panel1
            // 
            this.PolylineSplitContainer.Panel1.Controls.Add(this.PolygonGrid);
            // 
            // PolylineSplitContainer.Panel2
            // 
            this.PolylineSplitContainer.Panel2.Controls.Add(this.ColorGroup);
            this.PolylineSplitContainer.Panel2.Controls.Add(this.PointerGroup);
            this.PolylineSplitContainer.Panel2.Controls.Add(this.PolylineStyleGroup);
            this.PolylineSplitContainer.Panel2.Controls.Add(this.PolylineGroup);
            this.PolylineSplitContainer.Panel2.MinSize = 325;
            this.PolylineSplitContainer.Size = new System.Drawing.Size(781, 371);
            this.PolylineSplitContainer.SplitterPosition = 377;
            this.PolylineSplitContainer.TabIndex = 1;
            // 
            // PolygonGrid
            // 
            this.PolygonGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PolygonGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonGrid.Location = new System.Drawing.Point(0, 0);
            this.PolygonGrid.MainView = this.PolygonGridView;
            this.PolygonGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonGrid.Name = StringTable.Lookup(29534);
            this.PolygonGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.PolygonColorRepository,
            this.PolygonTwoColorRepository,
            this.PolygonWidthRepository,
            this.PointerSizeRepository});
            this.PolygonGrid.Size = new System.Drawing.Size(394, 371);
            this.PolygonGrid.TabIndex = 0;
            this.PolygonGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PolygonGridView});
            // 
            // PolygonGridView
            // 
            this.PolygonGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ZoomIndexColumn,
            this.PolygonColorColumn,
            this.PolygonNameColumn,
            this.PointerNameColumn,
            this.FontIdColumn});
            this.PolygonGridView.DetailHeight = 404;
            this.PolygonGridView.GridControl = this.PolygonGrid;
            this.PolygonGridView.GroupCount = 1;
            this.PolygonGridView.GroupFormat = StringTable.Lookup(31003);
            this.PolygonGridView.Name = StringTable.Lookup(29544);
            this.PolygonGridView.OptionsNavigation.UseTabKey = false;
            this.PolygonGridView.OptionsView.ShowAutoFilterRow = true;
            this.PolygonGridView.OptionsView.ShowGroupPanel = false;
            this.PolygonGridView.OptionsView.ShowIndicator = false;
            this.PolygonGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FontIdColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.PolygonGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnPolylineFocusChanged);
            // 
            // ZoomIndexColumn
            // 
            this.ZoomIndexColumn.FieldName = StringTable.Lookup(30969);
            this.ZoomIndexColumn.MinWidth = 23;
            this.ZoomIndexColumn.Name = StringTable.Lookup(29126);
            this.ZoomIndexColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.ZoomIndexColumn.OptionsColumn.AllowSize = false;
            this.ZoomIndexColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ZoomIndexColumn.OptionsColumn.FixedWidth = true;
            this.ZoomIndexColumn.OptionsColumn.ShowCaption = false;
            this.ZoomIndexColumn.Visible = true;
            this.ZoomIndexColumn.VisibleIndex = 0;
            this.ZoomIndexColumn.Width = 48;
            // 
            // PolygonColorColumn
            // 
            this.PolygonColorColumn.Caption = StringTable.Lookup(30934);
            this.PolygonColorColumn.FieldName = StringTable.Lookup(30923);
            this.PolygonColorColumn.MinWidth = 23;
            this.PolygonColorColumn.Name = StringTable.Lookup(29108);
            this.PolygonColorColumn.OptionsColumn.AllowEdit = false;
            this.PolygonColorColumn.OptionsColumn.AllowSize = false;
            this.PolygonColorColumn.Visible = true;
            this.PolygonColorColumn.VisibleIndex = 1;
            this.PolygonColorColumn.Width = 236;
            // 
            // PolygonNameColumn
            // 
            this.PolygonNameColumn.Caption = StringTable.Lookup(30884);
            this.PolygonNameColumn.FieldName = StringTable.Lookup(30895);
            this.PolygonNameColumn.MinWidth = 23;
            this.PolygonNameColumn.Name = StringTable.Lookup(29101);
            this.PolygonNameColumn.OptionsColumn.AllowEdit = false;
            this.PolygonNameColumn.OptionsColumn.AllowSize = false;
            this.PolygonNameColumn.OptionsColumn.FixedWidth = true;
            this.PolygonNameColumn.Visible = true;
            this.PolygonNameColumn.VisibleIndex = 2;
            this.PolygonNameColumn.Width = 58;
            // 
            // PointerNameColumn
            // 
            this.PointerNameColumn.Caption = StringTable.Lookup(30852);
            this.PointerNameColumn.ColumnEdit = this.PointerSizeRepository;
            this.PointerNameColumn.FieldName = StringTable.Lookup(30856);
            this.PointerNameColumn.MinWidth = 23;
            this.PointerNameColumn.Name = StringTable.Lookup(29056);
            this.PointerNameColumn.OptionsColumn.AllowSize = false;
            this.PointerNameColumn.OptionsColumn.FixedWidth = true;
            this.PointerNameColumn.ToolTip = StringTable.Lookup(29048);
            this.PointerNameColumn.Visible = true;
            this.PointerNameColumn.VisibleIndex = 3;
            this.PointerNameColumn.Width = 47;
            // 
            // PointerSizeRepository
            // 
            this.PointerSizeRepository.AutoHeight = false;
            this.PointerSizeRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PointerSizeRepository.Mask.EditMask = StringTable.Lookup(30802);
            this.PointerSizeRepository.Mask.UseMaskAsDisplayFormat = true;
            this.PointerSizeRepository.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.PointerSizeRepository.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PointerSizeRepository.Name = StringTable.Lookup(29031);
            // 
            // FontIdColumn
            // 
            this.FontIdColumn.Caption = StringTable.Lookup(29316);
            this.FontIdColumn.FieldName = StringTable.Lookup(32489);
            this.FontIdColumn.MinWidth = 23;
            this.FontIdColumn.Name = StringTable.Lookup(32470);
            this.FontIdColumn.OptionsColumn.AllowEdit = false;
            this.FontIdColumn.Width = 87;
            // 
            // PolygonColorRepository
            // 
            this.PolygonColorRepository.AutoHeight = false;
            this.PolygonColorRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonColorRepository.Name = StringTable.Lookup(32458);
            this.PolygonColorRepository.ShowSystemColors = false;
            this.PolygonColorRepository.StoreColorAsInteger = true;
            // 
            // PolygonTwoColorRepository
            // 
            this.PolygonTwoColorRepository.AutoHeight = false;
            this.PolygonTwoColorRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonTwoColorRepository.Name = StringTable.Lookup(32440);
            this.PolygonTwoColorRepository.ShowSystemColors = false;
            this.PolygonTwoColorRepository.StoreColorAsInteger = true;
            // 
            // PolygonWidthRepository
            // 
            this.PolygonWidthRepository.AutoHeight = false;
            this.PolygonWidthRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PolygonWidthRepository.Mask.EditMask = StringTable.Lookup(30802);
            this.PolygonWidthRepository.Mask.UseMaskAsDisplayFormat = true;
            this.PolygonWidthRepository.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PolygonWidthRepository.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PolygonWidthRepository.Name = StringTable.Lookup(32403);
            // 
            // ColorGroup
            // 
            this.ColorGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ColorGroup.Controls.Add(this.PolylineZoomLabel);
            this.ColorGroup.Controls.Add(this.ZoomLookUpEdit);
            this.ColorGroup.Controls.Add(this.PointerPictureEdit);
            this.ColorGroup.Controls.Add(this.PolygonVisibleCheckEdit);
            this.ColorGroup.Controls.Add(this.PointerSecondPictureEdit);
            this.ColorGroup.Location = new System.Drawing.Point(1, 213);
            this.ColorGroup.Margin = new System.Windows.Forms.Padding(2);
            this.ColorGroup.Name = StringTable.Lookup(32386);
            this.ColorGroup.Size = new System.Drawing.Size(372, 155);
            this.ColorGroup.TabIndex = 3;
            this.ColorGroup.Text = StringTable.Lookup(30740);
            // 
            // PolylineZoomLabel
            // 
            this.PolylineZoomLabel.Location = new System.Drawing.Point(7, 103);
            this.PolylineZoomLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineZoomLabel.Name = StringTable.Lookup(32398);
            this.PolylineZoomLabel.Size = new System.Drawing.Size(89, 13);
            this.PolylineZoomLabel.TabIndex = 5;
            this.PolylineZoomLabel.Text = StringTable.Lookup(30729);
            // 
            // ZoomLookUpEdit
            // 
            this.ZoomLookUpEdit.Location = new System.Drawing.Point(7, 125);
            this.ZoomLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ZoomLookUpEdit.Name = StringTable.Lookup(32378);
            this.ZoomLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ZoomLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(32744), StringTable.Lookup(32362), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.ZoomLookUpEdit.Properties.DisplayMember = StringTable.Lookup(32744);
            this.ZoomLookUpEdit.Properties.NullText = "";
            this.ZoomLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.ZoomLookUpEdit.Properties.PopupSizeable = false;
            this.ZoomLookUpEdit.Properties.ShowFooter = false;
            this.ZoomLookUpEdit.Properties.ShowHeader = false;
            this.ZoomLookUpEdit.Properties.ValueMember = StringTable.Lookup(32707);
            this.ZoomLookUpEdit.Size = new System.Drawing.Size(166, 20);
            this.ZoomLookUpEdit.TabIndex = 3;
            this.ZoomLookUpEdit.EditValueChanged += new System.EventHandler(this.TertiaryZoomChanged);
            // 
            // PointerPictureEdit
            // 
            this.PointerPictureEdit.Location = new System.Drawing.Point(7, 22);
            this.PointerPictureEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerPictureEdit.Name = StringTable.Lookup(29695);
            this.PointerPictureEdit.Properties.ReadOnly = true;
            this.PointerPictureEdit.Size = new System.Drawing.Size(166, 45);
            this.PointerPictureEdit.TabIndex = 0;
            // 
            // PolygonVisibleCheckEdit
            // 
            this.PolygonVisibleCheckEdit.Location = new System.Drawing.Point(5, 74);
            this.PolygonVisibleCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonVisibleCheckEdit.Name = StringTable.Lookup(29649);
            this.PolygonVisibleCheckEdit.Properties.Caption = StringTable.Lookup(29633);
            this.PolygonVisibleCheckEdit.Size = new System.Drawing.Size(190, 20);
            this.PolygonVisibleCheckEdit.TabIndex = 2;
            this.PolygonVisibleCheckEdit.CheckedChanged += new System.EventHandler(this.YesNoCheckedChanged);
            // 
            // PointerSecondPictureEdit
            // 
            this.PointerSecondPictureEdit.Location = new System.Drawing.Point(197, 22);
            this.PointerSecondPictureEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerSecondPictureEdit.Name = StringTable.Lookup(29627);
            this.PointerSecondPictureEdit.Properties.ReadOnly = true;
            this.PointerSecondPictureEdit.Size = new System.Drawing.Size(166, 45);
            this.PointerSecondPictureEdit.TabIndex = 1;
            // 
            // PointerGroup
            // 
            this.PointerGroup.Controls.Add(this.FontSizeLabel);
            this.PointerGroup.Controls.Add(this.FontSizeEdit);
            this.PointerGroup.Controls.Add(this.PointerLookUpEdit);
            this.PointerGroup.Controls.Add(this.PointerUnderlineCheckEdit);
            this.PointerGroup.Controls.Add(this.PointerItalicCheckEdit);
            this.PointerGroup.Controls.Add(this.PointerBoldCheckEdit);
            this.PointerGroup.Controls.Add(this.PointerFontColorEdit);
            this.PointerGroup.Location = new System.Drawing.Point(1, 122);
            this.PointerGroup.Margin = new System.Windows.Forms.Padding(2);
            this.PointerGroup.Name = StringTable.Lookup(29609);
            this.PointerGroup.Size = new System.Drawing.Size(372, 87);
            this.PointerGroup.TabIndex = 2;
            this.PointerGroup.Text = StringTable.Lookup(32573);
            // 
            // FontSizeLabel
            // 
            this.FontSizeLabel.Location = new System.Drawing.Point(7, 55);
            this.FontSizeLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontSizeLabel.Name = StringTable.Lookup(29589);
            this.FontSizeLabel.Size = new System.Drawing.Size(23, 13);
            this.FontSizeLabel.TabIndex = 1;
            this.FontSizeLabel.Text = StringTable.Lookup(29578);
            // 
            // FontSizeEdit
            // 
            this.FontSizeEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.FontSizeEdit.Location = new System.Drawing.Point(74, 52);
            this.FontSizeEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontSizeEdit.Name = StringTable.Lookup(29580);
            this.FontSizeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FontSizeEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.FontSizeEdit.Properties.Mask.EditMask = StringTable.Lookup(30802);
            this.FontSizeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FontSizeEdit.Properties.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.FontSizeEdit.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.FontSizeEdit.Size = new System.Drawing.Size(99, 20);
            this.FontSizeEdit.TabIndex = 2;
            this.FontSizeEdit.EditValueChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // PointerLookUpEdit
            // 
            this.PointerLookUpEdit.Location = new System.Drawing.Point(7, 22);
            this.PointerLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerLookUpEdit.Name = StringTable.Lookup(32585);
            this.PointerLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PointerLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(32744), StringTable.Lookup(32573), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.PointerLookUpEdit.Properties.DisplayMember = StringTable.Lookup(32744);
            this.PointerLookUpEdit.Properties.NullText = "";
            this.PointerLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.PointerLookUpEdit.Properties.PopupSizeable = false;
            this.PointerLookUpEdit.Properties.ShowFooter = false;
            this.PointerLookUpEdit.Properties.ShowHeader = false;
            this.PointerLookUpEdit.Properties.ValueMember = StringTable.Lookup(32544);
            this.PointerLookUpEdit.Size = new System.Drawing.Size(166, 20);
            this.PointerLookUpEdit.TabIndex = 0;
            this.PointerLookUpEdit.EditValueChanged += new System.EventHandler(this.OnPointerLookUpChanged);
            // 
            // PointerUnderlineCheckEdit
            // 
            this.PointerUnderlineCheckEdit.Location = new System.Drawing.Point(290, 52);
            this.PointerUnderlineCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerUnderlineCheckEdit.Name = StringTable.Lookup(32554);
            this.PointerUnderlineCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point);
            this.PointerUnderlineCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.PointerUnderlineCheckEdit.Properties.Caption = StringTable.Lookup(32519);
            this.PointerUnderlineCheckEdit.Size = new System.Drawing.Size(49, 20);
            this.PointerUnderlineCheckEdit.TabIndex = 6;
            this.PointerUnderlineCheckEdit.CheckedChanged += new System.EventHandler(this.OnPointerUnderlineChanged);
            // 
            // PointerItalicCheckEdit
            // 
            this.PointerItalicCheckEdit.Location = new System.Drawing.Point(243, 52);
            this.PointerItalicCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerItalicCheckEdit.Name = StringTable.Lookup(32517);
            this.PointerItalicCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.PointerItalicCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.PointerItalicCheckEdit.Properties.Caption = StringTable.Lookup(32500);
            this.PointerItalicCheckEdit.Size = new System.Drawing.Size(41, 20);
            this.PointerItalicCheckEdit.TabIndex = 5;
            this.PointerItalicCheckEdit.Tag = "";
            this.PointerItalicCheckEdit.CheckedChanged += new System.EventHandler(this.OnPointerItalicChanged);
            // 
            // PointerBoldCheckEdit
            // 
            this.PointerBoldCheckEdit.Location = new System.Drawing.Point(195, 52);
            this.PointerBoldCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerBoldCheckEdit.Name = StringTable.Lookup(32506);
            this.PointerBoldCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.PointerBoldCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.PointerBoldCheckEdit.Properties.Caption = StringTable.Lookup(32491);
            this.PointerBoldCheckEdit.Size = new System.Drawing.Size(41, 20);
            this.PointerBoldCheckEdit.TabIndex = 4;
            this.PointerBoldCheckEdit.CheckedChanged += new System.EventHandler(this.OnPointerBoldChanged);
            // 
            // PointerFontColorEdit
            // 
            this.PointerFontColorEdit.EditValue = System.Drawing.Color.Empty;
            this.PointerFontColorEdit.Location = new System.Drawing.Point(197, 22);
            this.PointerFontColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerFontColorEdit.Name = StringTable.Lookup(32138);
            this.PointerFontColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PointerFontColorEdit.Properties.ShowSystemColors = false;
            this.PointerFontColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PointerFontColorEdit.Size = new System.Drawing.Size(166, 20);
            this.PointerFontColorEdit.TabIndex = 3;
            this.PointerFontColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            this.PointerFontColorEdit.EditValueChanged += new System.EventHandler(this.OnPointerFontColorChanged);
            // 
            // PolylineStyleGroup
            // 
            this.PolylineStyleGroup.Controls.Add(this.PolylineColorEdit);
            this.PolylineStyleGroup.Location = new System.Drawing.Point(191, 3);
            this.PolylineStyleGroup.Margin = new System.Windows.Forms.Padding(2);
            this.PolylineStyleGroup.Name = StringTable.Lookup(32126);
            this.PolylineStyleGroup.Size = new System.Drawing.Size(182, 114);
            this.PolylineStyleGroup.TabIndex = 1;
            this.PolylineStyleGroup.Text = StringTable.Lookup(32187);
            // 
            // PolylineColorEdit
            // 
            this.PolylineColorEdit.EditValue = System.Drawing.Color.Empty;
            this.PolylineColorEdit.Location = new System.Drawing.Point(7, 22);
            this.PolylineColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineColorEdit.Name = StringTable.Lookup(32106);
            this.PolylineColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolylineColorEdit.Properties.ShowSystemColors = false;
            this.PolylineColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PolylineColorEdit.Size = new System.Drawing.Size(166, 20);
            this.PolylineColorEdit.TabIndex = 0;
            this.PolylineColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            this.PolylineColorEdit.EditValueChanged += new System.EventHandler(this.OnPolylineColorChanged);
            // 
            // PolylineGroup
            // 
            this.PolylineGroup.Controls.Add(this.TypeLineComboBox);
            this.PolylineGroup.Controls.Add(this.PolylineLabel);
            this.PolylineGroup.Controls.Add(this.PolylineWidthEdit);
            this.PolylineGroup.Controls.Add(this.PolylineTwoColorEdit);
            this.PolylineGroup.Location = new System.Drawing.Point(1, 3);
            this.PolylineGroup.Margin = new System.Windows.Forms.Padding(2);
            this.PolylineGroup.Name = StringTable.Lookup(32090);
            this.PolylineGroup.Size = new System.Drawing.Size(186, 114);
            this.PolylineGroup.TabIndex = 0;
            this.PolylineGroup.Text = StringTable.Lookup(32296);
            // 
            // TypeLineComboBox
            // 
            this.TypeLineComboBox.Location = new System.Drawing.Point(7, 82);
            this.TypeLineComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TypeLineComboBox.Name = StringTable.Lookup(32070);
            this.TypeLineComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TypeLineComboBox.Size = new System.Drawing.Size(166, 20);
            this.TypeLineComboBox.TabIndex = 3;
            this.TypeLineComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPolylineTypeChanged);
            // 
            // PolylineLabel
            // 
            this.PolylineLabel.Location = new System.Drawing.Point(7, 55);
            this.PolylineLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineLabel.Name = StringTable.Lookup(32057);
            this.PolylineLabel.Size = new System.Drawing.Size(32, 13);
            this.PolylineLabel.TabIndex = 1;
            this.PolylineLabel.Text = StringTable.Lookup(30841);
            // 
            // PolylineWidthEdit
            // 
            this.PolylineWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PolylineWidthEdit.Location = new System.Drawing.Point(71, 52);
            this.PolylineWidthEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineWidthEdit.Name = StringTable.Lookup(30818);
            this.PolylineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PolylineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.PolylineWidthEdit.Properties.Mask.EditMask = StringTable.Lookup(30802);
            this.PolylineWidthEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PolylineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PolylineWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PolylineWidthEdit.Size = new System.Drawing.Size(102, 20);
            this.PolylineWidthEdit.TabIndex = 2;
            this.PolylineWidthEdit.EditValueChanged += new System.EventHandler(this.OnPolylineWidthChanged);
            // 
            // PolylineTwoColorEdit
            // 
            this.PolylineTwoColorEdit.EditValue = System.Drawing.Color.Empty;
            this.PolylineTwoColorEdit.Location = new System.Drawing.Point(7, 22);
            this.PolylineTwoColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineTwoColorEdit.Name = StringTable.Lookup(30807);
            this.PolylineTwoColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolylineTwoColorEdit.Properties.ShowSystemColors = false;
            this.PolylineTwoColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PolylineTwoColorEdit.Size = new System.Drawing.Size(166, 20);
            this.PolylineTwoColorEdit.TabIndex = 0;
            this.PolylineTwoColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            this.PolylineTwoColorEdit.EditValueChanged += new System.EventHandler(this.OnPolylineTwoColorChanged);
            // 
            // PointerTabPage
            // 
            this.PointerTabPage.Controls.Add(this.PointerSplitContainer);
            this.PointerTabPage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerTabPage.Name = StringTable.Lookup(30788);
            this.PointerTabPage.Size = new System.Drawing.Size(781, 371);
            this.PointerTabPage.Text = StringTable.Lookup(30774);
            // 
            // PointerSplitContainer
            // 
            this.PointerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointerSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.PointerSplitContainer.IsSplitterFixed = true;
            this.PointerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.PointerSplitContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerSplitContainer.Name = StringTable.Lookup(30780);
            // 
            // PointerSplitContainer.Panel1
            // 
            this.PointerSplitContainer.Panel1.Controls.Add(this.PolylineGrid);
            // 
            // PointerSplitContainer.Panel2
            // 
            this.PointerSplitContainer.Panel2.Controls.Add(this.LineGroup);
            this.PointerSplitContainer.Panel2.Controls.Add(this.FontGroup);
            this.PointerSplitContainer.Panel2.Controls.Add(this.PolygonGroup);
            this.PointerSplitContainer.Panel2.Controls.Add(this.PolygonStyleGroup);
            this.PointerSplitContainer.Panel2.MinSize = 325;
            this.PointerSplitContainer.Size = new System.Drawing.Size(781, 371);
            this.PointerSplitContainer.SplitterPosition = 377;
            this.PointerSplitContainer.TabIndex = 1;
            // 
            // PolylineGrid
            // 
            this.PolylineGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PolylineGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineGrid.Location = new System.Drawing.Point(0, 0);
            this.PolylineGrid.MainView = this.PolylineGridView;
            this.PolylineGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineGrid.Name = StringTable.Lookup(31013);
            this.PolylineGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.PolylineColorRepository,
            this.PolylineTwoColorRepository,
            this.PolylineWidthRepository,
            this.PointerWidthRepository});
            this.PolylineGrid.Size = new System.Drawing.Size(394, 371);
            this.PolylineGrid.TabIndex = 0;
            this.PolylineGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PolylineGridView});
            // 
            // PolylineGridView
            // 
            this.PolylineGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ZoomNameColumn,
            this.PolylineColorColumn,
            this.PolylineIdColumn,
            this.PointerColorColumn,
            this.FontNameColumn});
            this.PolylineGridView.DetailHeight = 404;
            this.PolylineGridView.GridControl = this.PolylineGrid;
            this.PolylineGridView.GroupCount = 1;
            this.PolylineGridView.GroupFormat = StringTable.Lookup(31003);
            this.PolylineGridView.Name = StringTable.Lookup(30987);
            this.PolylineGridView.OptionsNavigation.UseTabKey = false;
            this.PolylineGridView.OptionsView.ShowAutoFilterRow = true;
            this.PolylineGridView.OptionsView.ShowGroupPanel = false;
            this.PolylineGridView.OptionsView.ShowIndicator = false;
            this.PolylineGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FontNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.PolylineGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnPolygonFocusChanged);
            // 
            // ZoomNameColumn
            // 
            this.ZoomNameColumn.FieldName = StringTable.Lookup(30969);
            this.ZoomNameColumn.MinWidth = 23;
            this.ZoomNameColumn.Name = StringTable.Lookup(30944);
            this.ZoomNameColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.ZoomNameColumn.OptionsColumn.AllowSize = false;
            this.ZoomNameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ZoomNameColumn.OptionsColumn.FixedWidth = true;
            this.ZoomNameColumn.OptionsColumn.ShowCaption = false;
            this.ZoomNameColumn.Visible = true;
            this.ZoomNameColumn.VisibleIndex = 0;
            this.ZoomNameColumn.Width = 48;
            // 
            // PolylineColorColumn
            // 
            this.PolylineColorColumn.Caption = StringTable.Lookup(30934);
            this.PolylineColorColumn.FieldName = StringTable.Lookup(30923);
            this.PolylineColorColumn.MinWidth = 23;
            this.PolylineColorColumn.Name = StringTable.Lookup(30899);
            this.PolylineColorColumn.OptionsColumn.AllowEdit = false;
            this.PolylineColorColumn.OptionsColumn.AllowSize = false;
            this.PolylineColorColumn.Visible = true;
            this.PolylineColorColumn.VisibleIndex = 1;
            this.PolylineColorColumn.Width = 236;
            // 
            // PolylineIdColumn
            // 
            this.PolylineIdColumn.Caption = StringTable.Lookup(30884);
            this.PolylineIdColumn.FieldName = StringTable.Lookup(30895);
            this.PolylineIdColumn.MinWidth = 23;
            this.PolylineIdColumn.Name = StringTable.Lookup(30865);
            this.PolylineIdColumn.OptionsColumn.AllowEdit = false;
            this.PolylineIdColumn.OptionsColumn.AllowSize = false;
            this.PolylineIdColumn.OptionsColumn.FixedWidth = true;
            this.PolylineIdColumn.Visible = true;
            this.PolylineIdColumn.VisibleIndex = 2;
            this.PolylineIdColumn.Width = 58;
            // 
            // PointerColorColumn
            // 
            this.PointerColorColumn.Caption = StringTable.Lookup(30852);
            this.PointerColorColumn.ColumnEdit = this.PointerWidthRepository;
            this.PointerColorColumn.FieldName = StringTable.Lookup(30856);
            this.PointerColorColumn.MinWidth = 23;
            this.PointerColorColumn.Name = StringTable.Lookup(29366);
            this.PointerColorColumn.OptionsColumn.AllowSize = false;
            this.PointerColorColumn.OptionsColumn.FixedWidth = true;
            this.PointerColorColumn.Visible = true;
            this.PointerColorColumn.VisibleIndex = 3;
            this.PointerColorColumn.Width = 47;
            // 
            // PointerWidthRepository
            // 
            this.PointerWidthRepository.AutoHeight = false;
            this.PointerWidthRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PointerWidthRepository.Mask.EditMask = StringTable.Lookup(30802);
            this.PointerWidthRepository.Mask.UseMaskAsDisplayFormat = true;
            this.PointerWidthRepository.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.PointerWidthRepository.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PointerWidthRepository.Name = StringTable.Lookup(29358);
            // 
            // FontNameColumn
            // 
            this.FontNameColumn.Caption = StringTable.Lookup(29316);
            this.FontNameColumn.FieldName = StringTable.Lookup(32489);
            this.FontNameColumn.MinWidth = 23;
            this.FontNameColumn.Name = StringTable.Lookup(29326);
            this.FontNameColumn.OptionsColumn.AllowEdit = false;
            this.FontNameColumn.Visible = true;
            this.FontNameColumn.VisibleIndex = 3;
            this.FontNameColumn.Width = 87;
            // 
            // PolylineColorRepository
            // 
            this.PolylineColorRepository.AutoHeight = false;
            this.PolylineColorRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolylineColorRepository.Name = StringTable.Lookup(29282);
            this.PolylineColorRepository.ShowSystemColors = false;
            this.PolylineColorRepository.StoreColorAsInteger = true;
            // 
            // PolylineTwoColorRepository
            // 
            this.PolylineTwoColorRepository.AutoHeight = false;
            this.PolylineTwoColorRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolylineTwoColorRepository.Name = StringTable.Lookup(29269);
            this.PolylineTwoColorRepository.ShowSystemColors = false;
            this.PolylineTwoColorRepository.StoreColorAsInteger = true;
            // 
            // PolylineWidthRepository
            // 
            this.PolylineWidthRepository.AutoHeight = false;
            this.PolylineWidthRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PolylineWidthRepository.Mask.EditMask = StringTable.Lookup(30802);
            this.PolylineWidthRepository.Mask.UseMaskAsDisplayFormat = true;
            this.PolylineWidthRepository.Name = StringTable.Lookup(29259);
            // 
            // LineGroup
            // 
            this.LineGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.LineGroup.Controls.Add(this.PolygonZoomLabel);
            this.LineGroup.Controls.Add(this.PolylineZoomLookUpEdit);
            this.LineGroup.Controls.Add(this.PolylinePictureEdit);
            this.LineGroup.Controls.Add(this.PolylineVisibleCheckEdit);
            this.LineGroup.Controls.Add(this.PolylineSecondPictureEdit);
            this.LineGroup.Location = new System.Drawing.Point(1, 213);
            this.LineGroup.Margin = new System.Windows.Forms.Padding(2);
            this.LineGroup.Name = StringTable.Lookup(29241);
            this.LineGroup.Size = new System.Drawing.Size(372, 155);
            this.LineGroup.TabIndex = 3;
            this.LineGroup.Text = StringTable.Lookup(30740);
            // 
            // PolygonZoomLabel
            // 
            this.PolygonZoomLabel.Location = new System.Drawing.Point(7, 103);
            this.PolygonZoomLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonZoomLabel.Name = StringTable.Lookup(32045);
            this.PolygonZoomLabel.Size = new System.Drawing.Size(89, 13);
            this.PolygonZoomLabel.TabIndex = 4;
            this.PolygonZoomLabel.Text = StringTable.Lookup(30729);
            // 
            // PolylineZoomLookUpEdit
            // 
            this.PolylineZoomLookUpEdit.Location = new System.Drawing.Point(7, 125);
            this.PolylineZoomLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineZoomLookUpEdit.Name = StringTable.Lookup(32025);
            this.PolylineZoomLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolylineZoomLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(32744), StringTable.Lookup(32723), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.PolylineZoomLookUpEdit.Properties.DisplayMember = StringTable.Lookup(32744);
            this.PolylineZoomLookUpEdit.Properties.NullText = "";
            this.PolylineZoomLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.PolylineZoomLookUpEdit.Properties.PopupSizeable = false;
            this.PolylineZoomLookUpEdit.Properties.ShowFooter = false;
            this.PolylineZoomLookUpEdit.Properties.ShowHeader = false;
            this.PolylineZoomLookUpEdit.Properties.ValueMember = StringTable.Lookup(32707);
            this.PolylineZoomLookUpEdit.Size = new System.Drawing.Size(166, 20);
            this.PolylineZoomLookUpEdit.TabIndex = 3;
            this.PolylineZoomLookUpEdit.EditValueChanged += new System.EventHandler(this.PrimaryZoomChanged);
            // 
            // PolylinePictureEdit
            // 
            this.PolylinePictureEdit.Location = new System.Drawing.Point(7, 22);
            this.PolylinePictureEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylinePictureEdit.Name = StringTable.Lookup(32009);
            this.PolylinePictureEdit.Properties.ReadOnly = true;
            this.PolylinePictureEdit.Size = new System.Drawing.Size(166, 45);
            this.PolylinePictureEdit.TabIndex = 0;
            // 
            // PolylineVisibleCheckEdit
            // 
            this.PolylineVisibleCheckEdit.Location = new System.Drawing.Point(5, 74);
            this.PolylineVisibleCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineVisibleCheckEdit.Name = StringTable.Lookup(31971);
            this.PolylineVisibleCheckEdit.Properties.Caption = StringTable.Lookup(31955);
            this.PolylineVisibleCheckEdit.Size = new System.Drawing.Size(206, 20);
            this.PolylineVisibleCheckEdit.TabIndex = 2;
            this.PolylineVisibleCheckEdit.CheckedChanged += new System.EventHandler(this.YesNoToggled);
            // 
            // PolylineSecondPictureEdit
            // 
            this.PolylineSecondPictureEdit.Location = new System.Drawing.Point(197, 22);
            this.PolylineSecondPictureEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineSecondPictureEdit.Name = StringTable.Lookup(31936);
            this.PolylineSecondPictureEdit.Properties.ReadOnly = true;
            this.PolylineSecondPictureEdit.Size = new System.Drawing.Size(166, 45);
            this.PolylineSecondPictureEdit.TabIndex = 1;
            // 
            // FontGroup
            // 
            this.FontGroup.Controls.Add(this.FontNameLabel);
            this.FontGroup.Controls.Add(this.FontWidthEdit);
            this.FontGroup.Controls.Add(this.PolygonLookUpEdit);
            this.FontGroup.Controls.Add(this.PolygonBoldCheckEdit);
            this.FontGroup.Controls.Add(this.PolygonItalicCheckEdit);
            this.FontGroup.Controls.Add(this.PolygonUnderlineCheckEdit);
            this.FontGroup.Controls.Add(this.PolygonFontColorEdit);
            this.FontGroup.Location = new System.Drawing.Point(1, 122);
            this.FontGroup.Margin = new System.Windows.Forms.Padding(2);
            this.FontGroup.Name = StringTable.Lookup(31926);
            this.FontGroup.Size = new System.Drawing.Size(372, 87);
            this.FontGroup.TabIndex = 2;
            this.FontGroup.Text = StringTable.Lookup(32573);
            // 
            // FontNameLabel
            // 
            this.FontNameLabel.Location = new System.Drawing.Point(7, 55);
            this.FontNameLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontNameLabel.Name = StringTable.Lookup(29461);
            this.FontNameLabel.Size = new System.Drawing.Size(23, 13);
            this.FontNameLabel.TabIndex = 1;
            this.FontNameLabel.Text = StringTable.Lookup(29578);
            // 
            // FontWidthEdit
            // 
            this.FontWidthEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.FontWidthEdit.Location = new System.Drawing.Point(74, 52);
            this.FontWidthEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontWidthEdit.Name = StringTable.Lookup(29450);
            this.FontWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FontWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.FontWidthEdit.Properties.Mask.EditMask = StringTable.Lookup(30802);
            this.FontWidthEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FontWidthEdit.Properties.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.FontWidthEdit.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.FontWidthEdit.Size = new System.Drawing.Size(99, 20);
            this.FontWidthEdit.TabIndex = 2;
            this.FontWidthEdit.EditValueChanged += new System.EventHandler(this.FontWidthChanged);
            // 
            // PolygonLookUpEdit
            // 
            this.PolygonLookUpEdit.Location = new System.Drawing.Point(7, 22);
            this.PolygonLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonLookUpEdit.Name = StringTable.Lookup(29439);
            this.PolygonLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(32744), StringTable.Lookup(32573), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.PolygonLookUpEdit.Properties.DisplayMember = StringTable.Lookup(32744);
            this.PolygonLookUpEdit.Properties.NullText = "";
            this.PolygonLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.PolygonLookUpEdit.Properties.PopupSizeable = false;
            this.PolygonLookUpEdit.Properties.ShowFooter = false;
            this.PolygonLookUpEdit.Properties.ShowHeader = false;
            this.PolygonLookUpEdit.Properties.ValueMember = StringTable.Lookup(32544);
            this.PolygonLookUpEdit.Size = new System.Drawing.Size(166, 20);
            this.PolygonLookUpEdit.TabIndex = 0;
            this.PolygonLookUpEdit.EditValueChanged += new System.EventHandler(this.OnPolygonLookUpChanged);
            // 
            // PolygonBoldCheckEdit
            // 
            this.PolygonBoldCheckEdit.Location = new System.Drawing.Point(290, 52);
            this.PolygonBoldCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonBoldCheckEdit.Name = StringTable.Lookup(29395);
            this.PolygonBoldCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point);
            this.PolygonBoldCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.PolygonBoldCheckEdit.Properties.Caption = StringTable.Lookup(32519);
            this.PolygonBoldCheckEdit.Size = new System.Drawing.Size(49, 20);
            this.PolygonBoldCheckEdit.TabIndex = 6;
            this.PolygonBoldCheckEdit.CheckedChanged += new System.EventHandler(this.OnPolygonUnderlineChanged);
            // 
            // PolygonItalicCheckEdit
            // 
            this.PolygonItalicCheckEdit.Location = new System.Drawing.Point(243, 52);
            this.PolygonItalicCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonItalicCheckEdit.Name = StringTable.Lookup(29383);
            this.PolygonItalicCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.PolygonItalicCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.PolygonItalicCheckEdit.Properties.Caption = StringTable.Lookup(32500);
            this.PolygonItalicCheckEdit.Size = new System.Drawing.Size(41, 20);
            this.PolygonItalicCheckEdit.TabIndex = 5;
            this.PolygonItalicCheckEdit.Tag = "";
            this.PolygonItalicCheckEdit.CheckedChanged += new System.EventHandler(this.ItalicChanged);
            // 
            // PolygonUnderlineCheckEdit
            // 
            this.PolygonUnderlineCheckEdit.Location = new System.Drawing.Point(195, 52);
            this.PolygonUnderlineCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonUnderlineCheckEdit.Name = StringTable.Lookup(32234);
            this.PolygonUnderlineCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.PolygonUnderlineCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.PolygonUnderlineCheckEdit.Properties.Caption = StringTable.Lookup(32491);
            this.PolygonUnderlineCheckEdit.Size = new System.Drawing.Size(41, 20);
            this.PolygonUnderlineCheckEdit.TabIndex = 4;
            this.PolygonUnderlineCheckEdit.CheckedChanged += new System.EventHandler(this.OnPolygonBoldChanged);
            // 
            // PolygonFontColorEdit
            // 
            this.PolygonFontColorEdit.EditValue = System.Drawing.Color.Empty;
            this.PolygonFontColorEdit.Location = new System.Drawing.Point(197, 22);
            this.PolygonFontColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonFontColorEdit.Name = StringTable.Lookup(32219);
            this.PolygonFontColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonFontColorEdit.Properties.ShowSystemColors = false;
            this.PolygonFontColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PolygonFontColorEdit.Size = new System.Drawing.Size(166, 20);
            this.PolygonFontColorEdit.TabIndex = 3;
            this.PolygonFontColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            this.PolygonFontColorEdit.EditValueChanged += new System.EventHandler(this.OnPolygonFontColorChanged);
            // 
            // PolygonGroup
            // 
            this.PolygonGroup.Controls.Add(this.PolylineTypeComboBox);
            this.PolygonGroup.Controls.Add(this.PolygonLabel);
            this.PolygonGroup.Controls.Add(this.PolygonWidthEdit);
            this.PolygonGroup.Controls.Add(this.PolygonTwoColorEdit);
            this.PolygonGroup.Location = new System.Drawing.Point(191, 3);
            this.PolygonGroup.Margin = new System.Windows.Forms.Padding(2);
            this.PolygonGroup.Name = StringTable.Lookup(32207);
            this.PolygonGroup.Size = new System.Drawing.Size(182, 114);
            this.PolygonGroup.TabIndex = 1;
            this.PolygonGroup.Text = StringTable.Lookup(32187);
            // 
            // PolylineTypeComboBox
            // 
            this.PolylineTypeComboBox.Location = new System.Drawing.Point(7, 82);
            this.PolylineTypeComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolylineTypeComboBox.Name = StringTable.Lookup(32190);
            this.PolylineTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolylineTypeComboBox.Size = new System.Drawing.Size(166, 20);
            this.PolylineTypeComboBox.TabIndex = 3;
            this.PolylineTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.TwoLineTypeChanged);
            // 
            // PolygonLabel
            // 
            this.PolygonLabel.Location = new System.Drawing.Point(7, 55);
            this.PolygonLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonLabel.Name = StringTable.Lookup(32150);
            this.PolygonLabel.Size = new System.Drawing.Size(32, 13);
            this.PolygonLabel.TabIndex = 1;
            this.PolygonLabel.Text = StringTable.Lookup(30841);
            // 
            // PolygonWidthEdit
            // 
            this.PolygonWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PolygonWidthEdit.Location = new System.Drawing.Point(71, 52);
            this.PolygonWidthEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonWidthEdit.Name = StringTable.Lookup(32346);
            this.PolygonWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PolygonWidthEdit.Properties.Mask.EditMask = StringTable.Lookup(30802);
            this.PolygonWidthEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PolygonWidthEdit.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PolygonWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PolygonWidthEdit.Size = new System.Drawing.Size(102, 20);
            this.PolygonWidthEdit.TabIndex = 2;
            this.PolygonWidthEdit.EditValueChanged += new System.EventHandler(this.SecondWidthChanged);
            // 
            // PolygonTwoColorEdit
            // 
            this.PolygonTwoColorEdit.EditValue = System.Drawing.Color.Empty;
            this.PolygonTwoColorEdit.Location = new System.Drawing.Point(7, 22);
            this.PolygonTwoColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonTwoColorEdit.Name = StringTable.Lookup(32335);
            this.PolygonTwoColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonTwoColorEdit.Properties.ShowSystemColors = false;
            this.PolygonTwoColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PolygonTwoColorEdit.Size = new System.Drawing.Size(166, 20);
            this.PolygonTwoColorEdit.TabIndex = 0;
            this.PolygonTwoColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            this.PolygonTwoColorEdit.EditValueChanged += new System.EventHandler(this.OnPolygonTwoColorChanged);
            // 
            // PolygonStyleGroup
            // 
            this.PolygonStyleGroup.Controls.Add(this.PolygonTypeComboBox);
            this.PolygonStyleGroup.Controls.Add(this.PointerLabel);
            this.PolygonStyleGroup.Controls.Add(this.PolygonColorEdit);
            this.PolygonStyleGroup.Controls.Add(this.PointerSizeEdit);
            this.PolygonStyleGroup.Location = new System.Drawing.Point(1, 3);
            this.PolygonStyleGroup.Margin = new System.Windows.Forms.Padding(2);
            this.PolygonStyleGroup.Name = StringTable.Lookup(32316);
            this.PolygonStyleGroup.Size = new System.Drawing.Size(186, 114);
            this.PolygonStyleGroup.TabIndex = 0;
            this.PolygonStyleGroup.Text = StringTable.Lookup(32296);
            // 
            // PolygonTypeComboBox
            // 
            this.PolygonTypeComboBox.Location = new System.Drawing.Point(7, 82);
            this.PolygonTypeComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonTypeComboBox.Name = StringTable.Lookup(32275);
            this.PolygonTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonTypeComboBox.Size = new System.Drawing.Size(166, 20);
            this.PolygonTypeComboBox.TabIndex = 3;
            this.PolygonTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.LineTypeChanged);
            // 
            // PointerLabel
            // 
            this.PointerLabel.Location = new System.Drawing.Point(7, 55);
            this.PointerLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerLabel.Name = StringTable.Lookup(32262);
            this.PointerLabel.Size = new System.Drawing.Size(32, 13);
            this.PointerLabel.TabIndex = 1;
            this.PointerLabel.Text = StringTable.Lookup(30841);
            // 
            // PolygonColorEdit
            // 
            this.PolygonColorEdit.EditValue = System.Drawing.Color.Empty;
            this.PolygonColorEdit.Location = new System.Drawing.Point(7, 22);
            this.PolygonColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonColorEdit.Name = StringTable.Lookup(32250);
            this.PolygonColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolygonColorEdit.Properties.ShowSystemColors = false;
            this.PolygonColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PolygonColorEdit.Size = new System.Drawing.Size(166, 20);
            this.PolygonColorEdit.TabIndex = 0;
            this.PolygonColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            this.PolygonColorEdit.EditValueChanged += new System.EventHandler(this.OnPolygonColorChanged);
            // 
            // PointerSizeEdit
            // 
            this.PointerSizeEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PointerSizeEdit.Location = new System.Drawing.Point(71, 52);
            this.PointerSizeEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerSizeEdit.Name = StringTable.Lookup(31906);
            this.PointerSizeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PointerSizeEdit.Properties.Mask.EditMask = StringTable.Lookup(30802);
            this.PointerSizeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PointerSizeEdit.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.PointerSizeEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PointerSizeEdit.Size = new System.Drawing.Size(102, 20);
            this.PointerSizeEdit.TabIndex = 2;
            this.PointerSizeEdit.EditValueChanged += new System.EventHandler(this.OnPointerSizeChanged);
            // 
            // PolygonTabPage
            // 
            this.PolygonTabPage.Controls.Add(this.PolygonSplitContainer);
            this.PolygonTabPage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonTabPage.Name = StringTable.Lookup(31890);
            this.PolygonTabPage.Size = new System.Drawing.Size(781, 371);
            this.PolygonTabPage.Text = StringTable.Lookup(31900);
            // 
            // PolygonSplitContainer
            // 
            this.PolygonSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PolygonSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.PolygonSplitContainer.IsSplitterFixed = true;
            this.PolygonSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.PolygonSplitContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonSplitContainer.Name = StringTable.Lookup(31883);
            // 
            // PolygonSplitContainer.Panel1
            // 
            this.PolygonSplitContainer.Panel1.Controls.Add(this.PointerGrid);
            // 
            // PolygonSplitContainer.Panel2
            // 
            this.PolygonSplitContainer.Panel2.Controls.Add(this.PictureGroup);
            this.PolygonSplitContainer.Panel2.Controls.Add(this.FontStyleGroup);
            this.PolygonSplitContainer.Panel2.MinSize = 325;
            this.PolygonSplitContainer.Size = new System.Drawing.Size(781, 371);
            this.PolygonSplitContainer.SplitterPosition = 377;
            this.PolygonSplitContainer.TabIndex = 1;
            // 
            // PointerGrid
            // 
            this.PointerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointerGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerGrid.Location = new System.Drawing.Point(0, 0);
            this.PointerGrid.MainView = this.PointerGridView;
            this.PointerGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerGrid.Name = StringTable.Lookup(31863);
            this.PointerGrid.Size = new System.Drawing.Size(394, 371);
            this.PointerGrid.TabIndex = 0;
            this.PointerGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PointerGridView});
            // 
            // PointerGridView
            // 
            this.PointerGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ZoomValueColumn,
            this.PolylineWidthColumn,
            this.PolylineNameColumn,
            this.FontColorColumn});
            this.PointerGridView.DetailHeight = 404;
            this.PointerGridView.GridControl = this.PointerGrid;
            this.PointerGridView.GroupCount = 1;
            this.PointerGridView.GroupFormat = StringTable.Lookup(31003);
            this.PointerGridView.Name = StringTable.Lookup(31842);
            this.PointerGridView.OptionsNavigation.UseTabKey = false;
            this.PointerGridView.OptionsView.ShowAutoFilterRow = true;
            this.PointerGridView.OptionsView.ShowGroupPanel = false;
            this.PointerGridView.OptionsView.ShowIndicator = false;
            this.PointerGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FontColorColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.PointerGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnPointerFocusChanged);
            // 
            // ZoomValueColumn
            // 
            this.ZoomValueColumn.FieldName = StringTable.Lookup(30969);
            this.ZoomValueColumn.MinWidth = 23;
            this.ZoomValueColumn.Name = StringTable.Lookup(29021);
            this.ZoomValueColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.ZoomValueColumn.OptionsColumn.AllowSize = false;
            this.ZoomValueColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ZoomValueColumn.OptionsColumn.FixedWidth = true;
            this.ZoomValueColumn.OptionsColumn.ShowCaption = false;
            this.ZoomValueColumn.Visible = true;
            this.ZoomValueColumn.VisibleIndex = 0;
            this.ZoomValueColumn.Width = 48;
            // 
            // PolylineWidthColumn
            // 
            this.PolylineWidthColumn.Caption = StringTable.Lookup(30934);
            this.PolylineWidthColumn.FieldName = StringTable.Lookup(30923);
            this.PolylineWidthColumn.MinWidth = 23;
            this.PolylineWidthColumn.Name = StringTable.Lookup(28979);
            this.PolylineWidthColumn.OptionsColumn.AllowEdit = false;
            this.PolylineWidthColumn.OptionsColumn.AllowSize = false;
            this.PolylineWidthColumn.Visible = true;
            this.PolylineWidthColumn.VisibleIndex = 1;
            this.PolylineWidthColumn.Width = 282;
            // 
            // PolylineNameColumn
            // 
            this.PolylineNameColumn.Caption = StringTable.Lookup(30884);
            this.PolylineNameColumn.FieldName = StringTable.Lookup(30895);
            this.PolylineNameColumn.MinWidth = 23;
            this.PolylineNameColumn.Name = StringTable.Lookup(28964);
            this.PolylineNameColumn.OptionsColumn.AllowEdit = false;
            this.PolylineNameColumn.OptionsColumn.AllowSize = false;
            this.PolylineNameColumn.OptionsColumn.FixedWidth = true;
            this.PolylineNameColumn.Visible = true;
            this.PolylineNameColumn.VisibleIndex = 2;
            this.PolylineNameColumn.Width = 58;
            // 
            // FontColorColumn
            // 
            this.FontColorColumn.Caption = StringTable.Lookup(29316);
            this.FontColorColumn.FieldName = StringTable.Lookup(32489);
            this.FontColorColumn.MinWidth = 23;
            this.FontColorColumn.Name = StringTable.Lookup(28952);
            this.FontColorColumn.OptionsColumn.AllowEdit = false;
            this.FontColorColumn.Visible = true;
            this.FontColorColumn.VisibleIndex = 2;
            this.FontColorColumn.Width = 87;
            // 
            // PictureGroup
            // 
            this.PictureGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.PictureGroup.Controls.Add(this.ZoomTypeLabel);
            this.PictureGroup.Controls.Add(this.PointerZoomLookUpEdit);
            this.PictureGroup.Controls.Add(this.PolygonPictureEdit);
            this.PictureGroup.Controls.Add(this.PolygonSecondPictureEdit);
            this.PictureGroup.Location = new System.Drawing.Point(1, 95);
            this.PictureGroup.Margin = new System.Windows.Forms.Padding(2);
            this.PictureGroup.Name = StringTable.Lookup(30760);
            this.PictureGroup.Size = new System.Drawing.Size(372, 274);
            this.PictureGroup.TabIndex = 1;
            this.PictureGroup.Text = StringTable.Lookup(30740);
            // 
            // ZoomTypeLabel
            // 
            this.ZoomTypeLabel.Location = new System.Drawing.Point(7, 74);
            this.ZoomTypeLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ZoomTypeLabel.Name = StringTable.Lookup(30749);
            this.ZoomTypeLabel.Size = new System.Drawing.Size(89, 13);
            this.ZoomTypeLabel.TabIndex = 3;
            this.ZoomTypeLabel.Text = StringTable.Lookup(30729);
            // 
            // PointerZoomLookUpEdit
            // 
            this.PointerZoomLookUpEdit.Location = new System.Drawing.Point(7, 96);
            this.PointerZoomLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PointerZoomLookUpEdit.Name = StringTable.Lookup(32760);
            this.PointerZoomLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PointerZoomLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(32744), StringTable.Lookup(32723), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.PointerZoomLookUpEdit.Properties.DisplayMember = StringTable.Lookup(32744);
            this.PointerZoomLookUpEdit.Properties.NullText = "";
            this.PointerZoomLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.PointerZoomLookUpEdit.Properties.PopupSizeable = false;
            this.PointerZoomLookUpEdit.Properties.ShowFooter = false;
            this.PointerZoomLookUpEdit.Properties.ShowHeader = false;
            this.PointerZoomLookUpEdit.Properties.ValueMember = StringTable.Lookup(32707);
            this.PointerZoomLookUpEdit.Size = new System.Drawing.Size(166, 20);
            this.PointerZoomLookUpEdit.TabIndex = 2;
            this.PointerZoomLookUpEdit.EditValueChanged += new System.EventHandler(this.SecondaryZoomChanged);
            // 
            // PolygonPictureEdit
            // 
            this.PolygonPictureEdit.Location = new System.Drawing.Point(7, 22);
            this.PolygonPictureEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonPictureEdit.Name = StringTable.Lookup(32710);
            this.PolygonPictureEdit.Properties.ReadOnly = true;
            this.PolygonPictureEdit.Size = new System.Drawing.Size(166, 45);
            this.PolygonPictureEdit.TabIndex = 0;
            // 
            // PolygonSecondPictureEdit
            // 
            this.PolygonSecondPictureEdit.Location = new System.Drawing.Point(197, 22);
            this.PolygonSecondPictureEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PolygonSecondPictureEdit.Name = StringTable.Lookup(32696);
            this.PolygonSecondPictureEdit.Properties.ReadOnly = true;
            this.PolygonSecondPictureEdit.Size = new System.Drawing.Size(166, 45);
            this.PolygonSecondPictureEdit.TabIndex = 1;
            // 
            // FontStyleGroup
            // 
            this.FontStyleGroup.Controls.Add(this.FontLookUpEdit);
            this.FontStyleGroup.Controls.Add(this.FontStyleLabel);
            this.FontStyleGroup.Controls.Add(this.FontStyleSpinEdit);
            this.FontStyleGroup.Controls.Add(this.FontBoldCheckEdit);
            this.FontStyleGroup.Controls.Add(this.FontItalicCheckEdit);
            this.FontStyleGroup.Controls.Add(this.FontUnderlineCheckEdit);
            this.FontStyleGroup.Controls.Add(this.FontColorEdit);
            this.FontStyleGroup.Location = new System.Drawing.Point(1, 3);
            this.FontStyleGroup.Margin = new System.Windows.Forms.Padding(2);
            this.FontStyleGroup.Name = StringTable.Lookup(32686);
            this.FontStyleGroup.Size = new System.Drawing.Size(372, 87);
            this.FontStyleGroup.TabIndex = 0;
            this.FontStyleGroup.Text = StringTable.Lookup(32573);
            // 
            // FontLookUpEdit
            // 
            this.FontLookUpEdit.Location = new System.Drawing.Point(7, 22);
            this.FontLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontLookUpEdit.Name = StringTable.Lookup(29182);
            this.FontLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(32744), StringTable.Lookup(32573), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.FontLookUpEdit.Properties.DisplayMember = StringTable.Lookup(32744);
            this.FontLookUpEdit.Properties.NullText = "";
            this.FontLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.FontLookUpEdit.Properties.ShowFooter = false;
            this.FontLookUpEdit.Properties.ShowHeader = false;
            this.FontLookUpEdit.Properties.ValueMember = StringTable.Lookup(32544);
            this.FontLookUpEdit.Size = new System.Drawing.Size(166, 20);
            this.FontLookUpEdit.TabIndex = 0;
            this.FontLookUpEdit.EditValueChanged += new System.EventHandler(this.TypeFontChanged);
            // 
            // FontStyleLabel
            // 
            this.FontStyleLabel.Location = new System.Drawing.Point(7, 55);
            this.FontStyleLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontStyleLabel.Name = StringTable.Lookup(29221);
            this.FontStyleLabel.Size = new System.Drawing.Size(23, 13);
            this.FontStyleLabel.TabIndex = 1;
            this.FontStyleLabel.Text = StringTable.Lookup(29578);
            // 
            // FontStyleSpinEdit
            // 
            this.FontStyleSpinEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.FontStyleSpinEdit.Location = new System.Drawing.Point(74, 52);
            this.FontStyleSpinEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontStyleSpinEdit.Name = StringTable.Lookup(29193);
            this.FontStyleSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FontStyleSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.FontStyleSpinEdit.Properties.Mask.EditMask = StringTable.Lookup(30802);
            this.FontStyleSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FontStyleSpinEdit.Properties.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.FontStyleSpinEdit.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.FontStyleSpinEdit.Size = new System.Drawing.Size(99, 20);
            this.FontStyleSpinEdit.TabIndex = 2;
            this.FontStyleSpinEdit.ValueChanged += new System.EventHandler(this.TextSizeChanged);
            // 
            // FontBoldCheckEdit
            // 
            this.FontBoldCheckEdit.Location = new System.Drawing.Point(290, 52);
            this.FontBoldCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontBoldCheckEdit.Name = StringTable.Lookup(29138);
            this.FontBoldCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point);
            this.FontBoldCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.FontBoldCheckEdit.Properties.Caption = StringTable.Lookup(32519);
            this.FontBoldCheckEdit.Size = new System.Drawing.Size(49, 20);
            this.FontBoldCheckEdit.TabIndex = 6;
            this.FontBoldCheckEdit.CheckedChanged += new System.EventHandler(this.UnderlineChanged);
            // 
            // FontItalicCheckEdit
            // 
            this.FontItalicCheckEdit.Location = new System.Drawing.Point(243, 52);
            this.FontItalicCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontItalicCheckEdit.Name = StringTable.Lookup(29210);
            this.FontItalicCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.FontItalicCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.FontItalicCheckEdit.Properties.Caption = StringTable.Lookup(32500);
            this.FontItalicCheckEdit.Size = new System.Drawing.Size(41, 20);
            this.FontItalicCheckEdit.TabIndex = 5;
            this.FontItalicCheckEdit.Tag = "";
            this.FontItalicCheckEdit.CheckedChanged += new System.EventHandler(this.FontItalicChanged);
            // 
            // FontUnderlineCheckEdit
            // 
            this.FontUnderlineCheckEdit.Location = new System.Drawing.Point(195, 52);
            this.FontUnderlineCheckEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontUnderlineCheckEdit.Name = StringTable.Lookup(31853);
            this.FontUnderlineCheckEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.Lookup(32542), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.FontUnderlineCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.FontUnderlineCheckEdit.Properties.Caption = StringTable.Lookup(32491);
            this.FontUnderlineCheckEdit.Size = new System.Drawing.Size(41, 20);
            this.FontUnderlineCheckEdit.TabIndex = 4;
            this.FontUnderlineCheckEdit.CheckedChanged += new System.EventHandler(this.BoldChanged);
            // 
            // FontColorEdit
            // 
            this.FontColorEdit.EditValue = System.Drawing.Color.Empty;
            this.FontColorEdit.Location = new System.Drawing.Point(197, 22);
            this.FontColorEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontColorEdit.Name = StringTable.Lookup(31838);
            this.FontColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontColorEdit.Properties.ShowSystemColors = false;
            this.FontColorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.FontColorEdit.Size = new System.Drawing.Size(166, 20);
            this.FontColorEdit.TabIndex = 3;
            this.FontColorEdit.ColorChanged += new System.EventHandler(this.FontColorChanged);
            this.FontColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ColorEditCustomColorsChanged);
            // 
            // openDialog
            // 
            this.openDialog.DefaultExt = StringTable.Lookup(31794);
            // 
            // saveDialog
            // 
            this.saveDialog.DefaultExt = StringTable.Lookup(31794);
            // 
            // ZoomSplitContainer
            // 
            this.ZoomSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZoomSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.ZoomSplitContainer.Horizontal = false;
            this.ZoomSplitContainer.IsSplitterFixed = true;
            this.ZoomSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.ZoomSplitContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ZoomSplitContainer.Name = StringTable.Lookup(31801);
            // 
            // ZoomSplitContainer.Panel1
            // 
            this.ZoomSplitContainer.Panel1.Controls.Add(this.MainTabControl);
            this.ZoomSplitContainer.Panel1.Text = StringTable.Lookup(31762);
            // 
            // ZoomSplitContainer.Panel2
            // 
            this.ZoomSplitContainer.Panel2.Controls.Add(this.ImportButton);
            this.ZoomSplitContainer.Panel2.Controls.Add(this.ExportButton);
            this.ZoomSplitContainer.Panel2.MinSize = 40;
            this.ZoomSplitContainer.Panel2.Text = StringTable.Lookup(31771);
            this.ZoomSplitContainer.Size = new System.Drawing.Size(783, 452);
            this.ZoomSplitContainer.SplitterPosition = 46;
            this.ZoomSplitContainer.TabIndex = 1;
            // 
            // ImportButton
            // 
            this.ImportButton.Location = new System.Drawing.Point(139, 9);
            this.ImportButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ImportButton.Name = StringTable.Lookup(31772);
            this.ImportButton.Size = new System.Drawing.Size(128, 27);
            this.ImportButton.TabIndex = 1;
            this.ImportButton.Text = StringTable.Lookup(31756);
            this.ImportButton.Click += new System.EventHandler(this.OpenFileClicked);
            // 
            // ExportButton
            // 
            this.ExportButton.Location = new System.Drawing.Point(4, 9);
            this.ExportButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ExportButton.Name = StringTable.Lookup(32666);
            this.ExportButton.Size = new System.Drawing.Size(128, 27);
            this.ExportButton.TabIndex = 0;
            this.ExportButton.Text = StringTable.Lookup(32650);
            this.ExportButton.Click += new System.EventHandler(this.SaveFileClicked);
            // 
            // ucModuleCommonPaletteVecMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ZoomSplitContainer);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = StringTable.Lookup(32629);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(783, 452);
            this.Text = StringTable.Lookup(32592);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.CollectControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ApplyControlSettings);
            this.Load += new System.EventHandler(this.OnModuleLoad);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).EndInit();
            this.MainTabControl.ResumeLayout(false);
            this.PolylineTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSplitContainer.Panel1)).EndInit();
            this.PolylineSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSplitContainer.Panel2)).EndInit();
            this.PolylineSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSplitContainer)).EndInit();
            this.PolylineSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolygonGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSizeRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonColorRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonTwoColorRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonWidthRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorGroup)).EndInit();
            this.ColorGroup.ResumeLayout(false);
            this.ColorGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonVisibleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSecondPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerGroup)).EndInit();
            this.PointerGroup.ResumeLayout(false);
            this.PointerGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontSizeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerUnderlineCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerItalicCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerBoldCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerFontColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineStyleGroup)).EndInit();
            this.PolylineStyleGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolylineColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineGroup)).EndInit();
            this.PolylineGroup.ResumeLayout(false);
            this.PolylineGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypeLineComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineTwoColorEdit.Properties)).EndInit();
            this.PointerTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PointerSplitContainer.Panel1)).EndInit();
            this.PointerSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PointerSplitContainer.Panel2)).EndInit();
            this.PointerSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PointerSplitContainer)).EndInit();
            this.PointerSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolylineGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerWidthRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineColorRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineTwoColorRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineWidthRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineGroup)).EndInit();
            this.LineGroup.ResumeLayout(false);
            this.LineGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineZoomLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylinePictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineVisibleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineSecondPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontGroup)).EndInit();
            this.FontGroup.ResumeLayout(false);
            this.FontGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonBoldCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonItalicCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonUnderlineCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonFontColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonGroup)).EndInit();
            this.PolygonGroup.ResumeLayout(false);
            this.PolygonGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolylineTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonTwoColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonStyleGroup)).EndInit();
            this.PolygonStyleGroup.ResumeLayout(false);
            this.PolygonStyleGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerSizeEdit.Properties)).EndInit();
            this.PolygonTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSplitContainer.Panel1)).EndInit();
            this.PolygonSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSplitContainer.Panel2)).EndInit();
            this.PolygonSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSplitContainer)).EndInit();
            this.PolygonSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PointerGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointerGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureGroup)).EndInit();
            this.PictureGroup.ResumeLayout(false);
            this.PictureGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointerZoomLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolygonSecondPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontStyleGroup)).EndInit();
            this.FontStyleGroup.ResumeLayout(false);
            this.FontStyleGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontStyleSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontBoldCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontItalicCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontUnderlineCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSplitContainer.Panel1)).EndInit();
            this.ZoomSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSplitContainer.Panel2)).EndInit();
            this.ZoomSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSplitContainer)).EndInit();
            this.ZoomSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
