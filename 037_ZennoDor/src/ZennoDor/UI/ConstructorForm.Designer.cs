using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI
{
    public partial class ConstructorForm : XtraForm
    {
        private void InitializeControls()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructorForm));
            this._colArrow = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colEditUpGotoNode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.memoEditNodeComment = new DevExpress.XtraEditors.MemoEdit();
            this.lblNodeComment = new DevExpress.XtraEditors.LabelControl();
            this.lblCommon = new DevExpress.XtraEditors.LabelControl();
            this.editNodeObjectCode = new DevExpress.XtraEditors.TextEdit();
            this.lblNodeObjectCode = new DevExpress.XtraEditors.LabelControl();
            this.editNodeName = new DevExpress.XtraEditors.TextEdit();
            this.lblNodeName = new DevExpress.XtraEditors.LabelControl();
            this.editNodeId = new DevExpress.XtraEditors.TextEdit();
            this.tlGraphNodes = new System.Windows.Forms.TableLayoutPanel();
            this.gcUpGotoNodes = new DevExpress.XtraGrid.GridControl();
            this.moduleGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colUpSequenceI = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colUpSequenceII = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this._colUpArrow = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colUpId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propertiesGroup = new DevExpress.XtraEditors.GroupControl();
            this.modulePropertiesTabs = new DevExpress.XtraTab.XtraTabControl();
            this.propertiesPage = new DevExpress.XtraTab.XtraTabPage();
            this.propertyGrid = new DevExpress.XtraGrid.GridControl();
            this.propertyGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.propertyNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propertyValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propertyIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linksPage = new DevExpress.XtraTab.XtraTabPage();
            this.moduleGrid = new DevExpress.XtraGrid.GridControl();
            this.moduleGrid2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.linkNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkModuleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.linkedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkToColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.captionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.lblCoverCode = new DevExpress.XtraEditors.LabelControl();
            this.lblStand = new DevExpress.XtraEditors.LabelControl();
            this.grbScheme = new DevExpress.XtraEditors.GroupControl();
            this.moduleTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.decoratedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ilOperationIcons = new DevExpress.Utils.ImageCollection(this.components);
            this.gbSchemeStructure = new DevExpress.XtraEditors.GroupControl();
            this.forceUpdateCheck = new DevExpress.XtraEditors.CheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockRight = new DevExpress.XtraBars.BarDockControl();
            this.exportHtmlItem = new DevExpress.XtraBars.BarButtonItem();
            this.gbNode = new DevExpress.XtraEditors.GroupControl();
            this.schemeLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._colEditUpGotoNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNodeComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNodeObjectCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNodeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNodeId.Properties)).BeginInit();
            this.tlGraphNodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUpGotoNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGroup)).BeginInit();
            this.propertiesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modulePropertiesTabs)).BeginInit();
            this.modulePropertiesTabs.SuspendLayout();
            this.propertiesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridView)).BeginInit();
            this.linksPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbScheme)).BeginInit();
            this.grbScheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOperationIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSchemeStructure)).BeginInit();
            this.gbSchemeStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.forceUpdateCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbNode)).BeginInit();
            this.gbNode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schemeLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            this.SuspendLayout();
            //
            // _colArrow
            //
            this._colArrow.AppearanceCell.Options.UseTextOptions = true;
            this._colArrow.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._colArrow.AppearanceHeader.Options.UseTextOptions = true;
            this._colArrow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._colArrow.Caption = " ";
            this._colArrow.ColumnEdit = this._colEditUpGotoNode;
            this._colArrow.FieldName = "Arrow";
            this._colArrow.Name = "_colArrow";
            this._colArrow.OptionsColumn.AllowSize = false;
            this._colArrow.OptionsColumn.FixedWidth = true;
            this._colArrow.OptionsColumn.ReadOnly = true;
            this._colArrow.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this._colArrow.ToolTip = "Двойной щелчок мыши приведет к переходу в процедуру";
            this._colArrow.Visible = true;
            this._colArrow.VisibleIndex = 5;
            this._colArrow.Width = 48;
            //
            // _colEditUpGotoNode
            //
            this._colEditUpGotoNode.AutoHeight = false;
            this._colEditUpGotoNode.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this._colEditUpGotoNode.Name = "_colEditUpGotoNode";
            this._colEditUpGotoNode.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._colEditUpGotoNode_ButtonPressed);
            //
            // memoEditNodeComment
            //
            this.memoEditNodeComment.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.memoEditNodeComment.Location = new System.Drawing.Point(90, 340);
            this.memoEditNodeComment.Margin = new Padding(0);
            this.memoEditNodeComment.Name = "memoEditNodeComment";
            this.memoEditNodeComment.Properties.ReadOnly = true;
            this.memoEditNodeComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEditNodeComment.Size = new System.Drawing.Size(259, 56);
            this.memoEditNodeComment.TabIndex = 2;
            this.memoEditNodeComment.TabStop = false;
            //
            // lblNodeComment
            //
            this.lblNodeComment.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblNodeComment.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblNodeComment.Location = new System.Drawing.Point(10, 340);
            this.lblNodeComment.Margin = new Padding(0);
            this.lblNodeComment.Name = "lblNodeComment";
            this.lblNodeComment.Size = new System.Drawing.Size(80, 20);
            this.lblNodeComment.TabIndex = 1;
            this.lblNodeComment.Text = "Комментарий:";
            //
            // lblCommon
            //
            this.lblCommon.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblCommon.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblCommon.Location = new System.Drawing.Point(10, 448);
            this.lblCommon.Margin = new Padding(0, 0, 0, 4);
            this.lblCommon.Name = "lblCommon";
            this.lblCommon.Size = new System.Drawing.Size(80, 20);
            this.lblCommon.TabIndex = 7;
            this.lblCommon.Text = "Кадр:";
            //
            // editNodeObjectCode
            //
            this.editNodeObjectCode.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.editNodeObjectCode.Location = new System.Drawing.Point(90, 424);
            this.editNodeObjectCode.Margin = new Padding(0, 0, 0, 4);
            this.editNodeObjectCode.Name = "editNodeObjectCode";
            this.editNodeObjectCode.Properties.ReadOnly = true;
            this.editNodeObjectCode.Size = new System.Drawing.Size(259, 20);
            this.editNodeObjectCode.TabIndex = 6;
            this.editNodeObjectCode.TabStop = false;
            //
            // lblNodeObjectCode
            //
            this.lblNodeObjectCode.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblNodeObjectCode.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblNodeObjectCode.Location = new System.Drawing.Point(10, 424);
            this.lblNodeObjectCode.Margin = new Padding(0, 0, 0, 4);
            this.lblNodeObjectCode.Name = "lblNodeObjectCode";
            this.lblNodeObjectCode.Size = new System.Drawing.Size(80, 20);
            this.lblNodeObjectCode.TabIndex = 5;
            this.lblNodeObjectCode.Text = "Код объекта:";
            //
            // editNodeName
            //
            this.editNodeName.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.editNodeName.Location = new System.Drawing.Point(90, 400);
            this.editNodeName.Margin = new Padding(0, 0, 0, 4);
            this.editNodeName.Name = "editNodeName";
            this.editNodeName.Properties.ReadOnly = true;
            this.editNodeName.Size = new System.Drawing.Size(259, 20);
            this.editNodeName.TabIndex = 4;
            this.editNodeName.TabStop = false;
            //
            // lblNodeName
            //
            this.lblNodeName.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblNodeName.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblNodeName.Location = new System.Drawing.Point(10, 400);
            this.lblNodeName.Margin = new Padding(0, 0, 0, 4);
            this.lblNodeName.Name = "lblNodeName";
            this.lblNodeName.Size = new System.Drawing.Size(80, 20);
            this.lblNodeName.TabIndex = 3;
            this.lblNodeName.Text = "Название:";
            //
            // editNodeId
            //
            this.editNodeId.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.editNodeId.Location = new System.Drawing.Point(90, 448);
            this.editNodeId.Margin = new Padding(0, 0, 0, 4);
            this.editNodeId.Name = "editNodeId";
            this.editNodeId.Properties.ReadOnly = true;
            this.editNodeId.Size = new System.Drawing.Size(259, 20);
            this.editNodeId.TabIndex = 8;
            this.editNodeId.TabStop = false;
            //
            // tlGraphNodes
            //
            this.tlGraphNodes.ColumnCount = 1;
            this.tlGraphNodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 419F));
            this.tlGraphNodes.Controls.Add(this.gcUpGotoNodes, 0, 1);
            this.tlGraphNodes.Controls.Add(this.propertiesGroup, 0, 2);
            this.tlGraphNodes.Controls.Add(this.actionButton, 0, 0);
            this.tlGraphNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlGraphNodes.Location = new System.Drawing.Point(10, 31);
            this.tlGraphNodes.Margin = new Padding(0, 0, 0, 9);
            this.tlGraphNodes.Name = "tlGraphNodes";
            this.tlGraphNodes.RowCount = 3;
            this.tlGraphNodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlGraphNodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlGraphNodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 193F));
            this.tlGraphNodes.Size = new System.Drawing.Size(419, 352);
            this.tlGraphNodes.TabIndex = 0;
            //
            // gcUpGotoNodes
            //
            this.gcUpGotoNodes.Dock = DockStyle.Fill;
            this.gcUpGotoNodes.Location = new System.Drawing.Point(0, 32);
            this.gcUpGotoNodes.MainView = this.moduleGridView;
            this.gcUpGotoNodes.Margin = new Padding(0, 9, 0, 0);
            this.gcUpGotoNodes.Name = "gcUpGotoNodes";
            this.gcUpGotoNodes.RepositoryItems.AddRange(new RepositoryItem[] { this._colEditUpGotoNode, this.moduleButtonEdit });
            this.gcUpGotoNodes.Size = new System.Drawing.Size(419, 127);
            this.gcUpGotoNodes.TabIndex = 1;
            this.gcUpGotoNodes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.moduleGridView});
            this.gcUpGotoNodes.DoubleClick += new System.EventHandler(this.OnFormActivated);
            this.gcUpGotoNodes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDownAsync);
            //
            // moduleGridView
            //
            this.moduleGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colUpSequenceI,
            this._colUpSequenceII,
            this.nameColumn2,
            this._colUpArrow,
            this._colUpId,
            this._colArrow});
            this.moduleGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            styleFormatCondition2.Appearance.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 60133), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.Column = this._colArrow;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = ResourceStrings.Decrypt("", 57901);
            this.moduleGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition2});
            this.moduleGridView.GridControl = this.gcUpGotoNodes;
            this.moduleGridView.Name = "vUpGotoNodes";
            this.moduleGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.moduleGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.moduleGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.moduleGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.moduleGridView.OptionsCustomization.AllowColumnMoving = false;
            this.moduleGridView.OptionsCustomization.AllowFilter = false;
            this.moduleGridView.OptionsCustomization.AllowGroup = false;
            this.moduleGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.moduleGridView.OptionsCustomization.AllowSort = false;
            this.moduleGridView.OptionsMenu.EnableColumnMenu = false;
            this.moduleGridView.OptionsMenu.EnableFooterMenu = false;
            this.moduleGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.moduleGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.moduleGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.moduleGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.moduleGridView.OptionsNavigation.UseTabKey = false;
            this.moduleGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleGridView.OptionsSelection.MultiSelect = true;
            this.moduleGridView.OptionsView.ShowGroupPanel = false;
            this.moduleGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.moduleGridView.OptionsView.ShowIndicator = false;
            this.moduleGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.moduleGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.moduleGridView_CustomDrawCell);
            this.moduleGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.UpdateReadOnlyState);
            this.moduleGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedModuleChanged);
            this.moduleGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.HandleCellValueChangedAsync);
            this.moduleGridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.FilterModuleRows);
            this.moduleGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateModuleName);
            //
            // _colUpSequenceI
            //
            this._colUpSequenceI.AppearanceHeader.Options.UseTextOptions = true;
            this._colUpSequenceI.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._colUpSequenceI.Caption = "I";
            this._colUpSequenceI.FieldName = "SequenceI";
            this._colUpSequenceI.Name = "SequenceI";
            this._colUpSequenceI.OptionsColumn.AllowEdit = false;
            this._colUpSequenceI.OptionsColumn.AllowFocus = false;
            this._colUpSequenceI.OptionsColumn.AllowSize = false;
            this._colUpSequenceI.OptionsColumn.FixedWidth = true;
            this._colUpSequenceI.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this._colUpSequenceI.Visible = true;
            this._colUpSequenceI.VisibleIndex = 0;
            this._colUpSequenceI.Width = 28;
            //
            // _colUpSequenceII
            //
            this._colUpSequenceII.AppearanceHeader.Options.UseTextOptions = true;
            this._colUpSequenceII.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._colUpSequenceII.Name = "_colUpSequenceII";
            this._colUpSequenceII.OptionsColumn.AllowEdit = false;
            this._colUpSequenceII.OptionsColumn.AllowFocus = false;
            this._colUpSequenceII.OptionsColumn.AllowSize = false;
            this._colUpSequenceII.OptionsColumn.FixedWidth = true;
            this._colUpSequenceII.Visible = true;
            this._colUpSequenceII.VisibleIndex = 1;
            this._colUpSequenceII.Width = 20;
            //
            // nameColumn2
            //
            this.nameColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn2.Caption = "№";
            this.nameColumn2.ColumnEdit = this.moduleButtonEdit;
            this.nameColumn2.FieldName = "Sequence";
            this.nameColumn2.Name = "_colUpSequenceIII";
            this.nameColumn2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.nameColumn2.Visible = true;
            this.nameColumn2.VisibleIndex = 2;
            this.nameColumn2.Width = 40;
            //
            // moduleButtonEdit
            //
            this.moduleButtonEdit.AutoHeight = false;
            this.moduleButtonEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Ellipsis, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new EditorButton(ButtonPredefines.Glyph, "", -1, false, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new EditorButton(ButtonPredefines.Left)});
            this.moduleButtonEdit.Name = ResourceStrings.Decrypt("", 61647);
            this.moduleButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.HandleButtonPressedAsync);
            //
            // _colUpArrow
            //
            this._colUpArrow.AppearanceHeader.Options.UseTextOptions = true;
            this._colUpArrow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._colUpArrow.Name = "_colUpArrow";
            this._colUpArrow.OptionsColumn.AllowEdit = false;
            this._colUpArrow.OptionsColumn.AllowFocus = false;
            this._colUpArrow.OptionsColumn.AllowSize = false;
            this._colUpArrow.OptionsColumn.FixedWidth = true;
            this._colUpArrow.Visible = true;
            this._colUpArrow.VisibleIndex = 3;
            this._colUpArrow.Width = 20;
            //
            // _colUpId
            //
            this._colUpId.AppearanceHeader.Options.UseTextOptions = true;
            this._colUpId.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._colUpId.Caption = "ID";
            this._colUpId.FieldName = "Id";
            this._colUpId.Name = "_colUpId";
            this._colUpId.OptionsColumn.AllowEdit = false;
            this._colUpId.OptionsColumn.AllowFocus = false;
            this._colUpId.Visible = true;
            this._colUpId.VisibleIndex = 4;
            this._colUpId.Width = 60;
            //
            // propertiesGroup
            //
            this.propertiesGroup.Controls.Add(this.modulePropertiesTabs);
            this.propertiesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesGroup.Location = new System.Drawing.Point(0, 168);
            this.propertiesGroup.Margin = new Padding(0, 9, 0, 0);
            this.propertiesGroup.Name = ResourceStrings.Decrypt("", 57500);
            this.propertiesGroup.Padding = new Padding(8);
            this.propertiesGroup.Size = new System.Drawing.Size(419, 184);
            this.propertiesGroup.TabIndex = 2;
            this.propertiesGroup.Visible = false;
            //
            // modulePropertiesTabs
            //
            this.modulePropertiesTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulePropertiesTabs.Location = new System.Drawing.Point(10, 31);
            this.modulePropertiesTabs.Margin = new Padding(0);
            this.modulePropertiesTabs.Name = ResourceStrings.Decrypt("", 59757);
            this.modulePropertiesTabs.SelectedTabPage = this.propertiesPage;
            this.modulePropertiesTabs.Size = new System.Drawing.Size(399, 143);
            this.modulePropertiesTabs.TabIndex = 0;
            this.modulePropertiesTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertiesPage,
            this.linksPage});
            //
            // propertiesPage
            //
            this.propertiesPage.Controls.Add(this.propertyGrid);
            this.propertiesPage.Name = ResourceStrings.Decrypt("", 60105);
            this.propertiesPage.Padding = new Padding(8);
            this.propertiesPage.Size = new System.Drawing.Size(397, 118);
            this.propertiesPage.Text = " ";
            //
            // propertyGrid
            //
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(8, 8);
            this.propertyGrid.MainView = this.propertyGridView;
            this.propertyGrid.Name = ResourceStrings.Decrypt("", 60268);
            this.propertyGrid.Size = new System.Drawing.Size(381, 102);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.propertyGridView});
            //
            // propertyGridView
            //
            this.propertyGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.propertyNameColumn,
            this.propertyValueColumn,
            this.propertyIdColumn});
            this.propertyGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.propertyGridView.GridControl = this.propertyGrid;
            this.propertyGridView.Name = ResourceStrings.Decrypt("", 57614);
            this.propertyGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.propertyGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.propertyGridView.OptionsCustomization.AllowColumnMoving = false;
            this.propertyGridView.OptionsCustomization.AllowFilter = false;
            this.propertyGridView.OptionsCustomization.AllowGroup = false;
            this.propertyGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.propertyGridView.OptionsCustomization.AllowSort = false;
            this.propertyGridView.OptionsMenu.EnableColumnMenu = false;
            this.propertyGridView.OptionsMenu.EnableFooterMenu = false;
            this.propertyGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.propertyGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.propertyGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.propertyGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.propertyGridView.OptionsNavigation.UseTabKey = false;
            this.propertyGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.propertyGridView.OptionsSelection.MultiSelect = true;
            this.propertyGridView.OptionsView.ShowGroupPanel = false;
            this.propertyGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.propertyGridView.OptionsView.ShowIndicator = false;
            this.propertyGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.propertyGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.propertyGridView_CustomRowCellEdit);
            this.propertyGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.propertyGridView_CellValueChanged);
            //
            // propertyNameColumn
            //
            this.propertyNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.propertyNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.propertyNameColumn.Caption = ResourceStrings.Decrypt("", 61890);
            this.propertyNameColumn.FieldName = ResourceStrings.Decrypt("", 57518);
            this.propertyNameColumn.Name = ResourceStrings.Decrypt("", 60762);
            this.propertyNameColumn.OptionsColumn.AllowEdit = false;
            this.propertyNameColumn.OptionsColumn.AllowFocus = false;
            this.propertyNameColumn.OptionsColumn.AllowSize = false;
            this.propertyNameColumn.OptionsColumn.FixedWidth = true;
            this.propertyNameColumn.Visible = true;
            this.propertyNameColumn.VisibleIndex = 0;
            this.propertyNameColumn.Width = 140;
            //
            // propertyValueColumn
            //
            this.propertyValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.propertyValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.propertyValueColumn.Caption = "№";
            this.propertyValueColumn.FieldName = ResourceStrings.Decrypt("", 62641);
            this.propertyValueColumn.Name = ResourceStrings.Decrypt("", 60190);
            this.propertyValueColumn.Visible = true;
            this.propertyValueColumn.VisibleIndex = 1;
            this.propertyValueColumn.Width = 40;
            //
            // propertyIdColumn
            //
            this.propertyIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.propertyIdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.propertyIdColumn.Caption = "ID";
            this.propertyIdColumn.FieldName = "Id";
            this.propertyIdColumn.Name = ResourceStrings.Decrypt("", 60811);
            this.propertyIdColumn.OptionsColumn.AllowEdit = false;
            this.propertyIdColumn.OptionsColumn.AllowFocus = false;
            this.propertyIdColumn.Visible = true;
            this.propertyIdColumn.VisibleIndex = 2;
            this.propertyIdColumn.Width = 60;
            //
            // linksPage
            //
            this.linksPage.Controls.Add(this.moduleGrid);
            this.linksPage.Name = ResourceStrings.Decrypt("", 59670);
            this.linksPage.Padding = new Padding(8);
            this.linksPage.Size = new System.Drawing.Size(397, 118);
            this.linksPage.Text = ResourceStrings.Decrypt("", 62359);
            //
            // moduleGrid
            //
            this.moduleGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleGrid.Location = new System.Drawing.Point(8, 8);
            this.moduleGrid.MainView = this.moduleGrid2;
            this.moduleGrid.Name = ResourceStrings.Decrypt("", 57846);
            this.moduleGrid.RepositoryItems.AddRange(new RepositoryItem[] { this.linkButtonEdit, this.linkCheckEdit });
            this.moduleGrid.Size = new System.Drawing.Size(381, 102);
            this.moduleGrid.TabIndex = 0;
            this.moduleGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.moduleGrid2});
            //
            // moduleGrid2
            //
            this.moduleGrid2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.linkNumberColumn,
            this.linkModuleColumn,
            this.linkedByColumn,
            this.linkToColumn});
            this.moduleGrid2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.moduleGrid2.GridControl = this.moduleGrid;
            this.moduleGrid2.Name = ResourceStrings.Decrypt("", 57633);
            this.moduleGrid2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.moduleGrid2.OptionsBehavior.FocusLeaveOnTab = true;
            this.moduleGrid2.OptionsCustomization.AllowColumnMoving = false;
            this.moduleGrid2.OptionsCustomization.AllowFilter = false;
            this.moduleGrid2.OptionsCustomization.AllowGroup = false;
            this.moduleGrid2.OptionsCustomization.AllowQuickHideColumns = false;
            this.moduleGrid2.OptionsCustomization.AllowSort = false;
            this.moduleGrid2.OptionsMenu.EnableColumnMenu = false;
            this.moduleGrid2.OptionsMenu.EnableFooterMenu = false;
            this.moduleGrid2.OptionsMenu.EnableGroupPanelMenu = false;
            this.moduleGrid2.OptionsMenu.ShowAutoFilterRowItem = false;
            this.moduleGrid2.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.moduleGrid2.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.moduleGrid2.OptionsNavigation.UseTabKey = false;
            this.moduleGrid2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleGrid2.OptionsSelection.MultiSelect = true;
            this.moduleGrid2.OptionsView.ShowGroupPanel = false;
            this.moduleGrid2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.moduleGrid2.OptionsView.ShowIndicator = false;
            this.moduleGrid2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.moduleGrid2.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            this.moduleGrid2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.moduleGrid2_CellValueChanged);
            this.moduleGrid2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnModuleGridKeyDown);
            //
            // linkNumberColumn
            //
            this.linkNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkNumberColumn.Caption = ResourceStrings.Decrypt("", 59926);
            this.linkNumberColumn.FieldName = ResourceStrings.Decrypt("", 60967);
            this.linkNumberColumn.Name = ResourceStrings.Decrypt("", 61859);
            this.linkNumberColumn.OptionsColumn.AllowEdit = false;
            this.linkNumberColumn.OptionsColumn.AllowFocus = false;
            this.linkNumberColumn.OptionsColumn.AllowSize = false;
            this.linkNumberColumn.OptionsColumn.FixedWidth = true;
            this.linkNumberColumn.Visible = true;
            this.linkNumberColumn.VisibleIndex = 0;
            this.linkNumberColumn.Width = 64;
            //
            // linkModuleColumn
            //
            this.linkModuleColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkModuleColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkModuleColumn.Caption = ResourceStrings.Decrypt("", 61518);
            this.linkModuleColumn.ColumnEdit = this.linkButtonEdit;
            this.linkModuleColumn.FieldName = ResourceStrings.Decrypt("", 57921);
            this.linkModuleColumn.Name = ResourceStrings.Decrypt("", 60086);
            this.linkModuleColumn.Visible = true;
            this.linkModuleColumn.VisibleIndex = 1;
            this.linkModuleColumn.Width = 144;
            //
            // linkButtonEdit
            //
            this.linkButtonEdit.AutoHeight = false;
            this.linkButtonEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.linkButtonEdit.Name = "btnUp";
            this.linkButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditFocusedModule);
            //
            // linkedByColumn
            //
            this.linkedByColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkedByColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkedByColumn.Caption = ResourceStrings.Decrypt("", 62410);
            this.linkedByColumn.FieldName = ResourceStrings.Decrypt("", 60778);
            this.linkedByColumn.Name = ResourceStrings.Decrypt("", 61327);
            this.linkedByColumn.OptionsColumn.AllowEdit = false;
            this.linkedByColumn.ToolTip = ResourceStrings.Decrypt("", 61155);
            this.linkedByColumn.Visible = true;
            this.linkedByColumn.VisibleIndex = 2;
            //
            // linkToColumn
            //
            this.linkToColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkToColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkToColumn.Caption = ResourceStrings.Decrypt("", 62280);
            this.linkToColumn.ColumnEdit = this.linkCheckEdit;
            this.linkToColumn.FieldName = ResourceStrings.Decrypt("", 61173);
            this.linkToColumn.Name = ResourceStrings.Decrypt("", 63701);
            this.linkToColumn.ToolTip = ResourceStrings.Decrypt("", 58922);
            this.linkToColumn.Visible = true;
            this.linkToColumn.VisibleIndex = 3;
            //
            // linkCheckEdit
            //
            this.linkCheckEdit.AutoHeight = false;
            this.linkCheckEdit.Name = ResourceStrings.Decrypt("", 58262);
            //
            // actionButton
            //
            this.actionButton.Enabled = false;
            this.actionButton.Location = new System.Drawing.Point(0, 0);
            this.actionButton.Margin = new Padding(0);
            this.actionButton.Name = "btnUp";
            this.actionButton.Size = new System.Drawing.Size(80, 23);
            this.actionButton.TabIndex = 0;
            this.actionButton.Text = "Вверх";
            this.actionButton.Click += new System.EventHandler(this.OnRefreshRequested);
            //
            // captionEdit
            //
            this.captionEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.captionEdit.Location = new System.Drawing.Point(82, 30);
            this.captionEdit.Margin = new Padding(0, 1, 0, 1);
            this.captionEdit.Name = "txbScheme";
            this.captionEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.captionEdit.Size = new System.Drawing.Size(347, 20);
            this.captionEdit.TabIndex = 1;
            this.captionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditSchemeCaption);
            this.captionEdit.TextChanged += new System.EventHandler(this.OnCaptionTextChanged);
            //
            // lblCoverCode
            //
            this.lblCoverCode.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblCoverCode.Location = new System.Drawing.Point(10, 30);
            this.lblCoverCode.Margin = new Padding(0, 1, 0, 1);
            this.lblCoverCode.Name = "lblCoverCode";
            this.lblCoverCode.Size = new System.Drawing.Size(72, 20);
            this.lblCoverCode.TabIndex = 0;
            this.lblCoverCode.Text = "Тестируемый";
            //
            // lblStand
            //
            this.lblStand.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblStand.Location = new System.Drawing.Point(9, 10);
            this.lblStand.Margin = new Padding(0, 1, 0, 10);
            this.lblStand.Name = "lblStand";
            this.lblStand.Size = new System.Drawing.Size(52, 20);
            this.lblStand.TabIndex = 0;
            this.lblStand.Text = "Название:";
            //
            // grbScheme
            //
            this.grbScheme.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)));
            this.grbScheme.Controls.Add(this.editNodeId);
            this.grbScheme.Controls.Add(this.lblCommon);
            this.grbScheme.Controls.Add(this.editNodeObjectCode);
            this.grbScheme.Controls.Add(this.lblNodeObjectCode);
            this.grbScheme.Controls.Add(this.editNodeName);
            this.grbScheme.Controls.Add(this.lblNodeName);
            this.grbScheme.Controls.Add(this.memoEditNodeComment);
            this.grbScheme.Controls.Add(this.lblNodeComment);
            this.grbScheme.Controls.Add(this.moduleTree);
            this.grbScheme.Location = new System.Drawing.Point(9, 40);
            this.grbScheme.Margin = new Padding(0, 0, 9, 0);
            this.grbScheme.Name = "grbScheme";
            this.grbScheme.Padding = new Padding(8);
            this.grbScheme.Size = new System.Drawing.Size(359, 478);
            this.grbScheme.TabIndex = 2;
            this.grbScheme.Text = "Выбор схемы";
            //
            // moduleTree
            //
            this.moduleTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.moduleTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.decoratedColumn});
            this.moduleTree.Location = new System.Drawing.Point(10, 29);
            this.moduleTree.Margin = new Padding(0, 0, 0, 4);
            this.moduleTree.Name = "trlSchemesStructure";
            this.moduleTree.OptionsBehavior.Editable = false;
            this.moduleTree.OptionsMenu.EnableColumnMenu = false;
            this.moduleTree.OptionsMenu.EnableFooterMenu = false;
            this.moduleTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.moduleTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.moduleTree.OptionsView.ShowColumns = false;
            this.moduleTree.OptionsView.ShowHorzLines = false;
            this.moduleTree.OptionsView.ShowIndicator = false;
            this.moduleTree.OptionsView.ShowVertLines = false;
            this.moduleTree.SelectImageList = this.ilOperationIcons;
            this.moduleTree.Size = new System.Drawing.Size(339, 307);
            this.moduleTree.TabIndex = 0;
            this.moduleTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.moduleTree_FocusedNodeChanged);
            this.moduleTree.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.moduleTree_CustomColumnDisplayText);
            this.moduleTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.DecorateTreeCell);
            this.moduleTree.DoubleClick += new System.EventHandler(this.moduleTree_DoubleClick);
            this.moduleTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.moduleTree_KeyPress);
            this.moduleTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowTreeContextMenu);
            //
            // nameColumn
            //
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.MinWidth = 34;
            this.nameColumn.Name = "tlclSchemeName";
            this.nameColumn.OptionsColumn.AllowSort = false;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 262;
            //
            // decoratedColumn
            //
            this.decoratedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.decoratedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.decoratedColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.decoratedColumn.Name = "tlclSchemeCoverCode";
            this.decoratedColumn.OptionsColumn.AllowEdit = false;
            this.decoratedColumn.OptionsColumn.AllowFocus = false;
            this.decoratedColumn.OptionsColumn.AllowMove = false;
            this.decoratedColumn.OptionsColumn.AllowSize = false;
            this.decoratedColumn.OptionsColumn.AllowSort = false;
            this.decoratedColumn.OptionsColumn.FixedWidth = true;
            this.decoratedColumn.OptionsColumn.ReadOnly = true;
            this.decoratedColumn.OptionsFilter.AllowAutoFilter = false;
            this.decoratedColumn.OptionsFilter.AllowFilter = false;
            this.decoratedColumn.Visible = true;
            this.decoratedColumn.VisibleIndex = 1;
            this.decoratedColumn.Width = 30;
            //
            // ilOperationIcons
            //
            this.ilOperationIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ilOperationIcons.ImageStream")));
            this.ilOperationIcons.TransparentColor = System.Drawing.Color.Fuchsia;
            this.ilOperationIcons.Images.SetKeyName(0, "report_open4.png");
            this.ilOperationIcons.Images.SetKeyName(1, "report_open6.png");
            this.ilOperationIcons.Images.SetKeyName(2, "add_property_2.png");
            //
            // gbSchemeStructure
            //
            this.gbSchemeStructure.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbSchemeStructure.Controls.Add(this.forceUpdateCheck);
            this.gbSchemeStructure.Controls.Add(this.captionEdit);
            this.gbSchemeStructure.Controls.Add(this.lblCoverCode);
            this.gbSchemeStructure.Location = new System.Drawing.Point(377, 40);
            this.gbSchemeStructure.Margin = new Padding(0, 0, 0, 9);
            this.gbSchemeStructure.Name = ResourceStrings.Decrypt("", 62929);
            this.gbSchemeStructure.Padding = new Padding(8);
            this.gbSchemeStructure.Size = new System.Drawing.Size(439, 76);
            this.gbSchemeStructure.TabIndex = 3;
            this.gbSchemeStructure.Text = ResourceStrings.Decrypt("", 63011);
            //
            // forceUpdateCheck
            //
            this.forceUpdateCheck.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.forceUpdateCheck.Location = new System.Drawing.Point(10, 54);
            this.forceUpdateCheck.MenuManager = this.barManager;
            this.forceUpdateCheck.Name = ResourceStrings.Decrypt("", 60485);
            this.forceUpdateCheck.Properties.Caption = ResourceStrings.Decrypt("", 58750);
            this.forceUpdateCheck.Size = new System.Drawing.Size(419, 20);
            this.forceUpdateCheck.TabIndex = 3;
            this.forceUpdateCheck.CheckedChanged += new System.EventHandler(this.OnForceUpdateToggled);
            //
            // barManager
            //
            this.barManager.DockControls.Add(this.barDockTop);
            this.barManager.DockControls.Add(this.barDockBottom);
            this.barManager.DockControls.Add(this.barDockLeft);
            this.barManager.DockControls.Add(this.barDockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.exportHtmlItem});
            this.barManager.MaxItemId = 1;
            //
            // barDockTop
            //
            this.barDockTop.CausesValidation = false;
            this.barDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockTop.Location = new System.Drawing.Point(0, 0);
            this.barDockTop.Manager = this.barManager;
            this.barDockTop.Size = new System.Drawing.Size(825, 0);
            //
            // barDockBottom
            //
            this.barDockBottom.CausesValidation = false;
            this.barDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockBottom.Location = new System.Drawing.Point(0, 527);
            this.barDockBottom.Manager = this.barManager;
            this.barDockBottom.Size = new System.Drawing.Size(825, 0);
            //
            // barDockLeft
            //
            this.barDockLeft.CausesValidation = false;
            this.barDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockLeft.Manager = this.barManager;
            this.barDockLeft.Size = new System.Drawing.Size(0, 527);
            //
            // barDockRight
            //
            this.barDockRight.CausesValidation = false;
            this.barDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockRight.Location = new System.Drawing.Point(825, 0);
            this.barDockRight.Manager = this.barManager;
            this.barDockRight.Size = new System.Drawing.Size(0, 527);
            //
            // exportHtmlItem
            //
            this.exportHtmlItem.Caption = ResourceStrings.Decrypt("", 62948);
            this.exportHtmlItem.Id = 0;
            this.exportHtmlItem.Name = ResourceStrings.Decrypt("", 61890);
            this.exportHtmlItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportModulesToHtml);
            //
            // gbNode
            //
            this.gbNode.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbNode.Controls.Add(this.tlGraphNodes);
            this.gbNode.Location = new System.Drawing.Point(377, 125);
            this.gbNode.Margin = new Padding(0);
            this.gbNode.Name = "gbNode";
            this.gbNode.Padding = new Padding(8);
            this.gbNode.Size = new System.Drawing.Size(439, 393);
            this.gbNode.TabIndex = 4;
            this.gbNode.Text = "Узел автомата состояний";
            //
            // schemeLookUp
            //
            this.schemeLookUp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.schemeLookUp.Location = new System.Drawing.Point(61, 10);
            this.schemeLookUp.Margin = new Padding(0, 1, 0, 10);
            this.schemeLookUp.Name = ResourceStrings.Decrypt("", 60886);
            this.schemeLookUp.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.schemeLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 60402), ResourceStrings.Decrypt("", 61518), 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 62943), ResourceStrings.Decrypt("", 63644), 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.schemeLookUp.Properties.DisplayMember = ResourceStrings.Decrypt("", 60402);
            this.schemeLookUp.Properties.NullText = "";
            this.schemeLookUp.Properties.ShowFooter = false;
            this.schemeLookUp.Properties.ShowHeader = false;
            this.schemeLookUp.Size = new System.Drawing.Size(755, 20);
            this.schemeLookUp.TabIndex = 1;
            this.schemeLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.RefreshSchemeLookUp);
            this.schemeLookUp.EditValueChanged += new System.EventHandler(this.schemeLookUp_EditValueChanged);
            //
            // contextMenu
            //
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportHtmlItem)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = ResourceStrings.Decrypt("", 60301);
            //
            // ConstructorForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(825, 527);
            this.Controls.Add(this.gbNode);
            this.Controls.Add(this.gbSchemeStructure);
            this.Controls.Add(this.grbScheme);
            this.Controls.Add(this.schemeLookUp);
            this.Controls.Add(this.lblStand);
            this.Controls.Add(this.barDockLeft);
            this.Controls.Add(this.barDockRight);
            this.Controls.Add(this.barDockBottom);
            this.Controls.Add(this.barDockTop);
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(827, 441);
            this.Name = "ConstructorForm";
            this.ShowInTaskbar = false;
            this.Text = "Конструктор переходов";
            this.Deactivate += new System.EventHandler(this.ConstructorForm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConstructorForm_FormClosed);
            this.Load += new System.EventHandler(this.ConstructorForm_Load);
            this.Shown += new System.EventHandler(this.ConstructorForm_Shown);
            this.RightToLeftChanged += new System.EventHandler(this.ConstructorForm_RightToLeftChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConstructorForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this._colEditUpGotoNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNodeComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNodeObjectCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNodeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNodeId.Properties)).EndInit();
            this.tlGraphNodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUpGotoNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGroup)).EndInit();
            this.propertiesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modulePropertiesTabs)).EndInit();
            this.modulePropertiesTabs.ResumeLayout(false);
            this.propertiesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridView)).EndInit();
            this.linksPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbScheme)).EndInit();
            this.grbScheme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOperationIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSchemeStructure)).EndInit();
            this.gbSchemeStructure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.forceUpdateCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbNode)).EndInit();
            this.gbNode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schemeLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
