/*
 * Lets the user choose which columns an AdvBandedGridView shows, through a checkable tree of
 * parameters, and manage named presets of column sets. ChangeColumns stores the view, the flat
 * node list and the parameter metadata, and UpdateColumnsAndChecked then binds the tree and
 * restores its checked and focused state. Checking a tree node adds a band and a column to the
 * view at once, and unchecking removes them. Most other buttons do not touch the view: they raise
 * events (presets, save scope, highlight, column change) for the owner to handle. A user close
 * only hides the form, so it and its state are reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
// ReSharper disable RedundantUsingDirective
using DevExpress.XtraGrid.Columns;
// ReSharper restore RedundantUsingDirective
using GarraTix;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace ZennoDor.Modules.TripsSelector
{
	/// <summary>
	/// Tool window that edits the grid's columns in place and reports preset and save requests to
	/// its owner through events.
	/// </summary>
	public class ColumnsEditForm : XtraForm
	{
		/// <summary>
		/// Host supplying Translator and Translate; the caller assigns it, and it must be set
		/// before Load, because the Load handler reads Translator.
		/// </summary>
		internal IZennoDor m_owner;
		/// <summary>
		/// Grid view edited live by check, add-band and add-column actions; set in ChangeColumns
		/// and expected to be non-null before the tree is rebound.
		/// </summary>
		internal AdvBandedGridView m_view;
		/// <summary>
		/// Flat node list bound as the tree's data source, keyed by Id and ParentId;
		/// UpdateColumnsAndChecked appends synthesized nodes to it, so it can grow between calls.
		/// </summary>
		List<DevPrmTreeListNode> m_defaultPresetTreeListNodes;
		/// <summary>
		/// Parameter metadata searched by name or alias to get width, alignment and return type for
		/// new columns.
		/// </summary>
		DevPrmsGroupInfo[] m_tripPrmsInfo;
        /// <summary>
        /// One caption per add-value type, indexed by the integer value of AddValueType; built on
        /// Load and combined into band captions when a node with a non-None type is checked.
        /// </summary>
        MultiCaption[] m_arrMultiCaption;
        /// <summary>
        /// Tree node painted with a highlight background by treeList_CustomDrawNodeCell; null means
        /// no node is highlighted.
        /// </summary>
        private TreeListNode _customDrawNode = null;
        /// <summary>
        /// Backing delegates for the events below; each raiser checks for null first, so an event
        /// with no subscriber does nothing.
        /// </summary>
        OnChangePresetsDelegate onChangePresets;
        OnSaveDelegate onSave;
        OnHighlightDelegate onHighlight;
        OnChangeColumnDelegate onChangeColumn;
        /// <summary>
        /// Preset delegates; OnNewPreset returns the created PresetItem, and that return value
        /// decides whether AddPreset_ItemClick adds a menu entry.
        /// </summary>
        OnNewPresetDelegate m_onNewPresetDelegate;
        OnRenamePresetDelegate m_onRenamePresetDelegate;
        OnLoadPresetDelegate m_onLoadPresetDelegate;
        OnDeletePresetDelegate m_onDeletePresetDelegate;

        /// <summary>
        /// Designer container; Dispose releases it together with the popup menu, bar manager and
        /// image collection created with it.
        /// </summary>
        private IContainer components;
        private TreeList treeList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private PanelControl panelControl1;
        private SimpleButton btnCancel;
        private BarManager barManager;
        private Bar bar1;
        private BarButtonItem btnAddBand;
        private BarButtonItem btnAddColumn;
        private BarSubItem barSubItemPresetsList;
        private BarButtonItem btnReset;
        private BarButtonItem btnLoadAllParameters;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection;
        private DropDownButton btnApply;
        private PopupMenu popupMenuApply;
        private BarButtonItem btnApplyOnlyThis;
        private BarButtonItem btnApplyToGroup;
        private BarButtonItem btnEmpty;
        private BarButtonItem btnApplyToAllParams;
        private BarButtonItem btnApplyToGroupAndToAllParams;
        private BarButtonItem btnNewPreset;

        /// <summary>
        /// Suffixes appended to a parameter name to form a grid field name, indexed by the integer
        /// value of AddValueType; element 0 is empty, so the value 0 adds no suffix.
        /// </summary>
        [Translatable]
        public string[] arr_AddValueTypeShort = new string[] { string.Empty, A.ac.ulg(153920), A.ac.ulg(153929), A.ac.ulg(153938) };

        [Translatable]
        public string str_Apply = A.ac.ulg(10539);

        [Translatable]
        public string str_Rename = A.ac.ulg(68507);

        [Translatable]
        public string str_Replace = A.ac.ulg(156831);

        [Translatable]
        public string str_Delete = A.ac.ulg(4091);

        [Translatable]
        public string str_UnknownParameters = A.ac.ulg(156846);

        /// <summary>
        /// Full type names read in step with arr_AddValueTypeShort by the same index, so both
        /// arrays must keep the same length.
        /// </summary>
        readonly string[] addValueTypeNames = new string[] { string.Empty, A.ac.ulg(153920), A.ac.ulg(153929), A.ac.ulg(153938) };

        /// <summary>
        /// Private copy of the presets; the preset submenus are built from it and it is updated
        /// locally on add, rename and delete.
        /// </summary>
        private List<PresetItem> m_presetsList = new List<PresetItem>();

		public ColumnsEditForm()
		{
            InitializeComponent();
		}

        #region Events
        public event OnChangePresetsDelegate OnChangePresets
		{
			add { onChangePresets = (OnChangePresetsDelegate)Delegate.Combine(onChangePresets, value); }
			remove { onChangePresets = (OnChangePresetsDelegate)Delegate.Remove(onChangePresets, value); }
		}

		public event OnSaveDelegate OnSave
		{
			add { onSave = (OnSaveDelegate)Delegate.Combine(onSave, value); }
			remove { onSave = (OnSaveDelegate)Delegate.Remove(onSave, value); }
		}

		public event OnHighlightDelegate OnHighlight
		{
			add { onHighlight = (OnHighlightDelegate)Delegate.Combine(onHighlight, value); }
			remove { onHighlight = (OnHighlightDelegate)Delegate.Remove(onHighlight, value); }
		}

		public event OnChangeColumnDelegate OnChangeColumn
		{
			add { onChangeColumn = (OnChangeColumnDelegate)Delegate.Combine(onChangeColumn, value); }
			remove { onChangeColumn = (OnChangeColumnDelegate)Delegate.Remove(onChangeColumn, value); }
		}

		public event OnNewPresetDelegate OnNewPreset
		{
            add { m_onNewPresetDelegate = (OnNewPresetDelegate)Delegate.Combine(m_onNewPresetDelegate, value); }
            remove { m_onNewPresetDelegate = (OnNewPresetDelegate)Delegate.Remove(m_onNewPresetDelegate, value); }
		}

        public event OnRenamePresetDelegate OnRenamePreset
        {
            add { m_onRenamePresetDelegate = (OnRenamePresetDelegate)Delegate.Combine(m_onRenamePresetDelegate, value); }
            remove { m_onRenamePresetDelegate = (OnRenamePresetDelegate)Delegate.Remove(m_onRenamePresetDelegate, value); }
        }

        public event OnLoadPresetDelegate OnLoadPreset
        {
            add { m_onLoadPresetDelegate = (OnLoadPresetDelegate)Delegate.Combine(m_onLoadPresetDelegate, value); }
            remove { m_onLoadPresetDelegate = (OnLoadPresetDelegate)Delegate.Remove(m_onLoadPresetDelegate, value); }
        }

        public event OnDeletePresetDelegate OnDeletePreset
        {
            add { m_onDeletePresetDelegate = (OnDeletePresetDelegate)Delegate.Combine(m_onDeletePresetDelegate, value); }
            remove { m_onDeletePresetDelegate = (OnDeletePresetDelegate)Delegate.Remove(m_onDeletePresetDelegate, value); }
        }
        #endregion Events

        /// <summary>
        /// Runs on Load and pairs each full type name with its short suffix into a MultiCaption
        /// that uses the owner's translator, giving one entry per add-value type.
        /// </summary>
        private void m_owner_OnChangeTranslation(object sender, EventArgs e)
        {
            m_arrMultiCaption = new MultiCaption[addValueTypeNames.Length];
            for (int i = 0; i < addValueTypeNames.Length; i++)
            {
                m_arrMultiCaption[i] =
                    new MultiCaption(m_owner.Translator, addValueTypeNames[i], arr_AddValueTypeShort[i]);
            }
        }

        /// <summary>
        /// Deep-clones the list, so local renames and deletions never touch the caller's objects;
        /// the menu itself is built later, when the form is shown.
        /// </summary>
        public void SetPresets(List<PresetItem> presetsList)
        {
            m_presetsList = CloneHelper.DeepClone(presetsList);
        }

        /// <summary>
        /// Stores the inputs without rebinding the tree; the caller follows with
        /// UpdateColumnsAndChecked. ToList copies the array, so nodes appended later do not change
        /// the caller's array, and a null array leaves the list null.
        /// </summary>
        public void ChangeColumns(AdvBandedGridView view, DevPrmTreeListNode[] columnsArray,
            DevPrmsGroupInfo[] tripPrmsInfo, bool showAdditionalSaveMenu = false)
        {
            m_defaultPresetTreeListNodes = columnsArray?.ToList();
            m_view = view;
            m_tripPrmsInfo = tripPrmsInfo;
            Refresh();

            // The two wider apply scopes in the Apply drop-down are shown only when the caller
            // asks for them, and hidden otherwise.
            BarItemVisibility visibility = showAdditionalSaveMenu ? BarItemVisibility.Always : BarItemVisibility.Never;
			btnApplyToGroupAndToAllParams.Visibility = visibility;
			btnApplyToAllParams.Visibility = visibility;
		}

        #region Изменение колонок в свободном списке
        /// <summary>
        /// Rebinds the tree to the node list and brings its state back in order: it adds nodes for
        /// grid columns the list lacks, checks nodes whose columns are in the view, unchecks the
        /// nodes the user had unchecked before, restores focus, and re-announces the focused
        /// column.
        /// </summary>
        public void UpdateColumnsAndChecked()
        {
            #region Определяем путь до UserPrmTreeListNode с выделенной колонкой в свободном списке
            // The focused node is remembered as a path string, because tree nodes are recreated by
            // the rebind below; GetPath falls back to Caption, and both are null when no row is
            // focused.
            DevPrmTreeListNode devPrmTreeListNode = treeList.GetFocusedRow() as DevPrmTreeListNode;
            string captionForFocusedNode = devPrmTreeListNode?.GetPath() ?? devPrmTreeListNode?.Caption;
            #endregion Определяем путь до UserPrmTreeListNode с выделенной колонкой в свободном списке

            // Unchecked state is captured by parameter name before the data source is replaced,
            // because node objects and pelrimex do not survive the rebind.
            HashSet<string> setOfFieldNameUnchecked = new HashSet<string>(treeList.GetNodeList()
                .Where(n => !n.Checked)
                .Select(n => ((DevPrmTreeListNode) treeList.GetDataRecordByNode(n)).grpOrPrmInfo.name));

            #region Добавляем ноды для колонок грида, отсутствующих в списке параметров
            // Every grid column tagged with AGColumnTag whose column-info name matches no node
            // name (ignoring case) gets a synthesized node; nothing is added when the node list is
            // null.
            if (m_view != null)
            {
                List<DevPrmTreeListNode> listOfGroups = new List<DevPrmTreeListNode>();

                DevPrmTreeListNode userGroupNode = null;
                // Unbound columns get pelrimex 10001, 10002 and so on under the group node id 10000.
                // These pelrimex must not collide with pelrimex in the supplied preset nodes.
                int i = 1;
                foreach (BandedGridColumn bandedGridColumn in m_view.Columns)
                {
                    if (m_defaultPresetTreeListNodes != null && bandedGridColumn.Tag is AGColumnTag)
                    {
                        if (m_defaultPresetTreeListNodes.FirstOrDefault(n =>
                                string.Equals(((AGColumnTag) bandedGridColumn.Tag).agColumnInfo.name,
                                    n.grpOrPrmInfo.name, StringComparison.OrdinalIgnoreCase)) == null)
                        {
                            AGFixedColumnInfo prmInfo = ((AGColumnTag) bandedGridColumn.Tag).agColumnInfo;
                            if (prmInfo != null)
                            {
#region Добавляем ноду группы с непривязанными колонками
                                // The group node for unmatched columns is created lazily, only
                                // when the first such column is found, as a root node (ParentId 0)
                                // with id 10000.
                                if (userGroupNode == null)
                                {
                                    userGroupNode = new DevPrmTreeListNode
                                    {
                                        Id = 10000,
                                        ParentId = 0,
                                        grpOrPrmInfo = new DevPrmsGroupInfo
                                            {name = str_UnknownParameters, caption = str_UnknownParameters}
                                    };
                                    listOfGroups.Add(userGroupNode);
                                }
#endregion Добавляем ноду группы с непривязанными колонками

                                // The caption falls back to the alias when the name is empty, so
                                // alias-only columns still show text.
                                DevPrmInfo newPrmInfo = new DevPrmInfo
                                {
                                    caption = string.IsNullOrEmpty(prmInfo.name) ? prmInfo.alias : prmInfo.name,
                                    addValueType = prmInfo.addValueType,
                                    columnWidth = prmInfo.columnWidth,
                                    name = prmInfo.name,
                                    alias = prmInfo.alias
                                };
                                // The node gets the short suffix for its add-value type; for
                                // example the first unmatched column gets id 10001 and the second
                                // 10002, both under parent 10000.
                                listOfGroups.Add(new DevPrmTreeListNode(newPrmInfo, newPrmInfo.addValueType, arr_AddValueTypeShort[(int)newPrmInfo.addValueType], userGroupNode.Id + i++, userGroupNode.Id));
                            }

                        }
                    }
                }

                // Appending to the bound list keeps these nodes for later rebinds; the name check
                // above then finds them, so a column with a name is not added twice.
                m_defaultPresetTreeListNodes?.AddRange(listOfGroups);
            }
            #endregion Добавляем ноды для колонок грида, отсутствующих в списке параметров

            // Clearing the source before sorting and rebinding forces a full rebuild; each
            // DataSource assignment raises DataSourceChanged, which runs drawCells to check nodes
            // for columns already in the view.
            treeList.DataSource = null;
            TreeListFormatHelper.SortDataSource(treeList);
            treeList.DataSource = m_defaultPresetTreeListNodes;
            // Builds the tree nodes now, so the FindNodeByKeyID calls below find them at once.
            treeList.ForceInitialize();
            treeList.CollapseAll();
            
            #region Позиционируем ноды в древовидном списке групп и колонок в соответствии с их текущим состоянием в предусмотренных группах (отображается/скрыто)
            // Re-applies the remembered unchecked state after drawCells has checked nodes; names
            // are compared exactly here, unlike the case-insensitive match above, and only the
            // first node with a name is touched.
            foreach (string columnName in setOfFieldNameUnchecked)
            {
                DevPrmTreeListNode nodeWithChecked = m_defaultPresetTreeListNodes?.FirstOrDefault(n => n.grpOrPrmInfo.name == columnName);
                if (nodeWithChecked != null)
                {
                    TreeListNode treeListNode = treeList.FindNodeByKeyID(nodeWithChecked.Id);
                    if (treeListNode != null)
                    {
                        treeListNode.Checked = false;
                    }
                }
            }

            #region Выделяем текущую ноду в свободном списке (где стоит фокус)
            // Focus goes back to the node whose path matches, ignoring case; if the node is gone,
            // focus stays where the rebind left it.
            if (captionForFocusedNode != null)
            {
                DevPrmTreeListNode devPrmTreeListNodeForFocus =
                    m_defaultPresetTreeListNodes?.FirstOrDefault(
                        el => string.Equals(el.GetPath(), captionForFocusedNode, StringComparison.OrdinalIgnoreCase));
                if (devPrmTreeListNodeForFocus != null)
                {
                    TreeListNode node = treeList.FindNodeByKeyID(devPrmTreeListNodeForFocus.Id);
                    if (node != null)
                    {
                        treeList.FocusedNode = node;
                    }
                }
            }
            #endregion Выделяем текущую ноду в свободном списке (где стоит фокус)

            // Collapsing and then expanding leaves the whole tree open, whatever its earlier
            // expansion state.
            treeList.ExpandAll();
            #endregion Позиционируем ноды в древовидном списке групп и колонок в соответствии с их текущим состоянием в предусмотренных группах (отображается/скрыто)
            // Called by hand with no old node, so only the new focused node's column is announced
            // through onHighlight, and nothing is un-highlighted.
            treeList_FocusedNodeChanged(treeList, new FocusedNodeChangedEventArgs(null, treeList.FocusedNode));
        }
        #endregion Изменение колонок в свободном списке

        /// <summary>
        /// Every data-source change re-syncs the check marks with the view's columns.
        /// </summary>
        private void treeList_DataSourceChanged(object sender, EventArgs e)
        {
            drawCells();
        }

        /// <summary>
        /// Checks the tree node whose field name matches each column in the view, skipping group
        /// captions; it only sets checks and never clears them.
        /// </summary>
        private void drawCells()
        {
            foreach (BandedGridColumn column in m_view.Columns)
            {
                DevPrmTreeListNode treeListNode = m_defaultPresetTreeListNodes?.FirstOrDefault(n => !TreeListFormatHelper.IsGroupCaptionTreeListNode(n) && n.GetFieldName() == column.FieldName);
                if (treeListNode != null)
                {
                    TreeListNode node = treeList.FindNodeByKeyID(treeListNode.Id);
                    if (node != null)
                        node.Checked = true;
                }
            }
        }

        /// <summary>
        /// Adds an empty band whose caption comes from the dialog; an empty caption is stored as
        /// null, so the band caption is computed instead. No column is added and onChangeColumn is
        /// not raised.
        /// </summary>
        private void btnAddBand_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewBand formBand = new AddNewBand();
            m_owner.Translate(formBand);
            DialogResult result = formBand.ShowDialog();
            if (formBand.IsOK && m_view != null)
            {
                GridBand band = m_view.Bands.AddBand(string.Empty);
                AGFixedBandInfo bandInfo = new AGFixedBandInfo();
                bandInfo.Caption = formBand.BandMultiCaption.IsEmpty ? null : formBand.BandMultiCaption;
                // A user-defined caption wins; otherwise GetBandCaption computes it, with the flag
                // saying whether to take it from the column caption.
                band.Caption = bandInfo.Caption != null && bandInfo.Caption.IsUserDefined
                    ? bandInfo.CaptionText
                    : TripsSelectorPanel.GetBandCaption(band, bandInfo.Caption != null && bandInfo.Caption.UseColumnCaption);
                band.Tag = bandInfo;
            }
        }

        /// <summary>
        /// Adds a column described in a dialog that offers the non-left-fixed leaf bands; when no
        /// band is picked, a new band named in the dialog is created for it.
        /// </summary>
        private void btnAddColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevPrmsGroupInfo groupInfo = null;
            AddNewColumn formColumn = new AddNewColumn(GetBands(m_view));
            m_owner.Translate(formColumn);
            DialogResult result = formColumn.ShowDialog();
            if (!formColumn.IsOK)
                return;

            GridBand band;
            AGFixedBandInfo bandInfo;
            if (formColumn.SelectedBand != null)
            {
                band = formColumn.SelectedBand;
                bandInfo = (AGFixedBandInfo) band.Tag;
            }
            else
            {
                band = m_view.Bands.AddBand(string.Empty);
                bandInfo = new AGFixedBandInfo();
                MultiCaption bandCaption = new MultiCaption(null, formColumn.BandName, null);
                bandInfo.Caption = new StoreMultiCaption(bandCaption);
                band.Tag = bandInfo;
            }

            BandedGridColumn column = new BandedGridColumn();
            // Field name is the entered name plus the suffix of the chosen type, the same way
            // DevPrmTreeListNode field names are matched in drawCells.
            column.FieldName = formColumn.ParameterName + arr_AddValueTypeShort[(int) formColumn.AddValueType];
            string prmName = formColumn.ParameterName;
            // For an alias, one leading character is dropped when the name starts with the first
            // marker, and the name is cut at the first occurrence of the second marker; this
            // trimmed name is used only for the lookup, while the full name stays in FieldName and
            // columnInfo.alias.
            if (formColumn.IsAlias)
            {
                if (prmName.StartsWith(A.ac.ulg(154315)))
                    prmName = prmName.Remove(0, 1);
                if (prmName.IndexOf(A.ac.ulg(141512)) != -1)
                    prmName = prmName.Remove(prmName.IndexOf(A.ac.ulg(141512)));
            }

            DevPrmInfo prmInfo = formColumn.IsAlias
                ? PrmsInfoHelper.GetPrmInfoByAlias(string.Empty, prmName, formColumn.AddValueType, m_tripPrmsInfo, ref groupInfo)
                : PrmsInfoHelper.GetPrmInfoByName(string.Empty, prmName, formColumn.AddValueType, m_tripPrmsInfo, ref groupInfo);

            AGFixedColumnInfo columnInfo = new AGFixedColumnInfo();
            columnInfo.alias = formColumn.IsAlias ? formColumn.ParameterName : null;
            columnInfo.name = !formColumn.IsAlias ? formColumn.ParameterName : null;
            columnInfo.addValueType = formColumn.AddValueType;
            columnInfo.caption = formColumn.ColumnCaption;
            // Width and alignment are set only when metadata was found; otherwise the column keeps
            // the grid defaults.
            if (prmInfo != null)
            {
                column.Width = columnInfo.columnWidth = prmInfo.columnWidth;
                // Auto alignment: Boolean centers; String, Text or a format wrapped in square
                // brackets such as "[x]" aligns left (Near); anything else aligns right (Far).
                // Left, Center and Right map directly to Near, Center and Far.
                switch (prmInfo.hAlignment)
                {
                    case HAlignment.Auto:
                        HorzAlignment alignment;
                        if (prmInfo.returnType == ReturnType.Boolean)
                            alignment = HorzAlignment.Center;
                        else if (prmInfo.returnType == ReturnType.String || prmInfo.returnType == ReturnType.Text
                                 || !string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']')
                            alignment = HorzAlignment.Near;
                        else
                            alignment = HorzAlignment.Far;
                        column.AppearanceCell.TextOptions.HAlignment = alignment;
                        break;
                    case HAlignment.Left:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Center:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case HAlignment.Right:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
            }

            // DevExpress uses the TextOptions alignment only when UseTextOptions is true.
            column.AppearanceCell.Options.UseTextOptions = true;
            // The tag pairs the metadata, which may be null, with the column info;
            // UpdateColumnsAndChecked later reads agColumnInfo from this tag to find columns that
            // have no tree node.
            column.Tag = new AGColumnTag(prmInfo, columnInfo);
            column.Caption = formColumn.ColumnCaption;
            column.Visible = true;
            band.Columns.Add(column);
            // The band caption is worked out again after the column is added, because
            // GetBandCaption may take it from the band's columns.
            band.Caption = bandInfo.Caption != null && bandInfo.Caption.IsUserDefined
                ? bandInfo.CaptionText
                : TripsSelectorPanel.GetBandCaption(band, bandInfo.Caption != null && bandInfo.Caption.UseColumnCaption);

            // Checks the tree node matching the new field name, if one exists, and then tells the
            // owner the columns changed.
            drawCells();
            onChangeColumn?.Invoke();
        }

        /// <summary>
        /// Mirrors a check-box change in the grid: checking adds a new band holding one new column,
        /// and unchecking removes the column and any band it leaves empty. Group caption nodes and
        /// rows without a record are ignored.
        /// </summary>
        private void treeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            DevPrmsGroupInfo groupInfo = null;
            bool isChecked = e.Node.Checked;
            DevPrmTreeListNode prmNode = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (prmNode == null || TreeListFormatHelper.IsGroupCaptionTreeListNode(prmNode))
                return;

            if (isChecked)
            {
                GridBand band = m_view.Bands.AddBand(string.Empty);
                AGFixedBandInfo bandInfo = new AGFixedBandInfo();
                // With no add-value type the band takes the column caption; otherwise the
                // parameter's description or display caption is combined with the type caption
                // from m_arrMultiCaption, which has to be built by Load first.
                if (prmNode.addValueType == AddValueType.None)
                {
                    bandInfo.Caption = new StoreMultiCaption { UseColumnCaption = true };
                }
                else
                {
                    if (prmNode.grpOrPrmInfo.description != null)
                    {
                        bandInfo.Caption = new StoreMultiCaption(prmNode.grpOrPrmInfo.description);
                    }
                    else
                    {
                        MultiCaption prmCaption = new MultiCaption(null, prmNode.DisplayCaption, null);
                        bandInfo.Caption = new StoreMultiCaption(prmCaption);
                    }
                    bandInfo.Caption = StoreMultiCaption.Combine(m_arrMultiCaption[(int) prmNode.addValueType], bandInfo.Caption);
                }
                band.Tag = bandInfo;

                BandedGridColumn column = new BandedGridColumn();
                // The field name comes from the node, the same value used to match columns in
                // drawCells and in the uncheck branch below.
                column.FieldName = prmNode.GetFieldName();
                // A non-group node's info is treated as DevPrmInfo, and its width is used even
                // when the metadata lookup below finds nothing.
                DevPrmInfo nodePrmInfo = prmNode.grpOrPrmInfo as DevPrmInfo;
                column.Width = nodePrmInfo.columnWidth;
                DevPrmInfo prmInfo = prmNode.IsAlias
                    ? PrmsInfoHelper.GetPrmInfoByAlias(string.Empty, nodePrmInfo.alias, nodePrmInfo.addValueType, m_tripPrmsInfo, ref groupInfo)
                    : PrmsInfoHelper.GetPrmInfoByName(string.Empty, nodePrmInfo.name, nodePrmInfo.addValueType, m_tripPrmsInfo, ref groupInfo);

                AGFixedColumnInfo columnInfo = new AGFixedColumnInfo();
                columnInfo.alias = prmNode.IsAlias ? nodePrmInfo.alias : null;
                columnInfo.name = !prmNode.IsAlias ? nodePrmInfo.name : null;
                columnInfo.columnWidth = nodePrmInfo.columnWidth;
                columnInfo.addValueType = nodePrmInfo.addValueType;
                if (prmInfo != null)
                {
                    switch (prmInfo.hAlignment)
                    {
                        case HAlignment.Auto:
                            HorzAlignment alignment;
                            if (prmInfo.returnType == ReturnType.Boolean)
                                alignment = HorzAlignment.Center;
                            else if (prmInfo.returnType == ReturnType.String || prmInfo.returnType == ReturnType.Text
                                     || !string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']')
                                alignment = HorzAlignment.Near;
                            else
                                alignment = HorzAlignment.Far;
                            column.AppearanceCell.TextOptions.HAlignment = alignment;
                            break;
                        case HAlignment.Left:
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                            break;
                        case HAlignment.Center:
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            break;
                        case HAlignment.Right:
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            break;
                    }
                }

                column.AppearanceCell.Options.UseTextOptions = true;
                column.Tag = new AGColumnTag(prmInfo, columnInfo);
                column.Visible = true;
                band.Columns.Add(column);
                band.Caption = bandInfo.Caption != null && bandInfo.Caption.IsUserDefined
                    ? bandInfo.CaptionText
                    : TripsSelectorPanel.GetBandCaption(band, bandInfo.Caption != null && bandInfo.Caption.UseColumnCaption);
            }
            else
            {
                // Only the first column with this field name is removed. If it is the only column
                // in its band, the band is removed first, from its parent band or from the view's
                // top level.
                BandedGridColumn column = m_view.Columns.FirstOrDefault(c => c.FieldName == prmNode.GetFieldName()) as BandedGridColumn;
                if (column != null)
                {
                    if (column.OwnerBand != null && column.OwnerBand.Columns.Count == 1)
                    {
                        if (column.OwnerBand.ParentBand != null)
                            column.OwnerBand.ParentBand.Children.Remove(column.OwnerBand);
                        else
                            m_view.Bands.Remove(column.OwnerBand);
                    }
                    m_view.Columns.Remove(column);
                }
            }

            // Raised after either branch, but not for ignored group nodes.
            onChangeColumn?.Invoke();
        }

        /// <summary>
        /// Collects the leaf bands under every top-level band that is not fixed to the left; for
        /// example, top bands A (children B and C) and a left-fixed D give [B, C].
        /// </summary>
        internal static List<GridBand> GetBands(AdvBandedGridView view)
        {
            List<GridBand> bands = new List<GridBand>();
            foreach (GridBand band in view.Bands)
            {
                if (band.Fixed != FixedStyle.Left)
                    bands.AddRange(GetBands(band));
            }
            return bands;
        }

        /// <summary>
        /// Returns the band itself when it has no children; otherwise returns the leaves of each
        /// child, in order.
        /// </summary>
        private static List<GridBand> GetBands(GridBand band)
        {
            List<GridBand> bands = new List<GridBand>();
            if (band.Children.Count == 0)
            {
                bands.Add(band);
            }
            else
            {
                foreach (GridBand childBand in band.Children)
                    bands.AddRange(GetBands(childBand));
            }
            return bands;
        }

        #region выделяет заголовок колонки, над которой блуждает курсор мыши в свободном списке
        /// <summary>
        /// Marks the tree node whose Tag is this exact column object (a reference comparison); it
        /// clears the mark first, so a null or unmatched column removes the highlight, and then
        /// repaints.
        /// </summary>
        public void HighlightColumn(BandedGridColumn column)
        {
            _customDrawNode = null;

            if (column != null && m_defaultPresetTreeListNodes != null)
            {
                var defaultPresetTreeListNode = m_defaultPresetTreeListNodes.FirstOrDefault(n => column == n.Tag);
                TreeListNode node = defaultPresetTreeListNode != null ? treeList.FindNodeByKeyID(defaultPresetTreeListNode.Id) : null;
                if (node != null)
                {
                    _customDrawNode = node;
                }
            }

            treeList.Refresh();
        }
        /// <summary>
        /// Every cell of the marked node gets the system highlight color at alpha 50; Handled is
        /// not set, so normal drawing goes on with this background.
        /// </summary>
        private void treeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (_customDrawNode != null && e.Node == _customDrawNode)
            {
                e.Appearance.BackColor = Color.FromArgb(50, SystemColors.Highlight);
            }
        }
        #endregion выделяет заголовок колонки, над которой блуждает курсор мыши в свободном списке

        /// <summary>
        /// Reports the column of the node losing focus with true and the column of the node gaining
        /// focus with false; the column passed is null when the view has no column with that field
        /// name.
        /// </summary>
        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.OldNode != null)
            {
                DevPrmTreeListNode treeListNode = treeList.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
                if (treeListNode != null && !TreeListFormatHelper.IsGroupCaptionTreeListNode(treeListNode))
                {
                    BandedGridColumn col = m_view.Columns.FirstOrDefault(
                        cl => cl.FieldName == treeListNode.GetFieldName()) as BandedGridColumn;
                    if (onHighlight != null)
                        onHighlight(col, true);
                }
            }

            DevPrmTreeListNode newTreeListNode = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (newTreeListNode != null)
            {
                if (!TreeListFormatHelper.IsGroupCaptionTreeListNode(newTreeListNode))
                {
                    BandedGridColumn col = m_view.Columns.FirstOrDefault(
                        cl => cl.FieldName == newTreeListNode.GetFieldName()) as BandedGridColumn;

                    if (onHighlight != null)
                        onHighlight(col, false);
                }
            }
        }

        /// <summary>
        /// Hiding instead of closing keeps the form and its tree state for the next show.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Marking the event handled skips the default check-box painting, so group caption rows
        /// and rows without a record show no check box.
        /// </summary>
        private void treeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            DevPrmTreeListNode node = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (node == null || TreeListFormatHelper.IsGroupCaptionTreeListNode(node))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each preset button asks the owner to load a built-in column set; this form does not
        /// change the view itself.
        /// </summary>
        private void btnReset_Click(object sender, ItemClickEventArgs e) // набор предусмотренных колонок
        {
            onChangePresets?.Invoke(ColumnsPresets.FixedColumns);
        }

        private void btnLoadPamameterAllParametersListOfColumns_Click(object sender, ItemClickEventArgs e) // весь набор колонок
        {
            onChangePresets?.Invoke(ColumnsPresets.AllParametertsColumns);
        }

        private void btnEmpty_Click(object sender, ItemClickEventArgs e) // пустой набор колонок
        {
            onChangePresets?.Invoke(ColumnsPresets.Empty);
        }

        /// <summary>
        /// The drop-down items pick the save scope; the owner performs the save.
        /// </summary>
        private void btnApplyOnlyThis_ItemClick(object sender, ItemClickEventArgs e) // только в данной группе поездок
        {
            onSave?.Invoke(ApplyPresets.Apply);
        }

        private void btnApplyToGroup_Click(object sender, ItemClickEventArgs e) // применить к группе
        {
            onSave?.Invoke(ApplyPresets.ApplyToGroup);
        }

        /// <summary>
        /// A click on the main part of the Apply drop-down button saves with the same scope as the
        /// first menu item.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            onSave?.Invoke(ApplyPresets.Apply);
        }

        private void btnApplyToAllParams_Click(object sender, ItemClickEventArgs e) // совпадающие колонки во всех остальных группах
        {
            onSave?.Invoke(ApplyPresets.ApplyToAllParams);
        }

        private void btnApplyToGroupAndToAllParams_Click(object sender, ItemClickEventArgs e) // весь набор колонок (включая неотображаемые) для всех остальных групп
        {
            onSave?.Invoke(ApplyPresets.ApplyToGroupAndToAllParams);
        }

        /// <summary>
        /// A close by the user is cancelled and turned into Hide; other close reasons, such as
        /// application shutdown, go ahead.
        /// </summary>
        private void ColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Builds the submenu for one preset with four actions, each tagged with the preset Id that
        /// the handlers below read. The image indexes 3 to 6 are the gallery images added in
        /// InitializeComponent.
        /// </summary>
        private void PresetPopupMenuOfBar(PresetItem preset, int presetPopupMenuIndex = -1)
        {
            // кнопка пресета в панели
            BarButtonItem applyPresetButton = new BarButtonItem(barManager, str_Apply);
            applyPresetButton.ImageIndex = 3;
            applyPresetButton.ItemClick += ItemApplyLoadPreset_ItemClick;
            applyPresetButton.Tag = preset.Id;

            BarButtonItem renamePresetButton = new BarButtonItem(barManager, str_Rename);
            renamePresetButton.ImageIndex = 6;
            renamePresetButton.ItemClick += ItemRenameLoadPreset_ItemClick;
            renamePresetButton.Tag = preset.Id;

            BarButtonItem updatePresetButton = new BarButtonItem(barManager, str_Replace);
            updatePresetButton.ImageIndex = 4;
            updatePresetButton.ItemClick += ItemUpdateLoadPreset_ItemClick;
            updatePresetButton.Tag = preset.Id;

            BarButtonItem deletePresetButton = new BarButtonItem(barManager, str_Delete);
            deletePresetButton.ImageIndex = 5;
            deletePresetButton.ItemClick += ItemDeleteLoadPreset_ItemClick;
            deletePresetButton.Tag = preset.Id;

            BarSubItem presetPopupMenu = new BarSubItem(barManager, preset.Caption, new BarItem[] { applyPresetButton, renamePresetButton, updatePresetButton, deletePresetButton });
            presetPopupMenu.Tag = preset.Id;

            // The links are expected in this order: three fixed items, then the presets, then the
            // new-preset button. The submenu is inserted before the link at 3 + index; with two
            // presets already listed, a new one uses index 3 + 2 = 5. A group separator is drawn
            // only while just the four fixed links exist.
            bool beginGroup = barSubItemPresetsList.LinksPersistInfo.Count == 4;
            int position = 3 + (presetPopupMenuIndex != -1 ? presetPopupMenuIndex : m_presetsList.Count);
            barSubItemPresetsList.InsertItem(barSubItemPresetsList.LinksPersistInfo[position].Link, presetPopupMenu).BeginGroup = beginGroup;
        }

        /// <summary>
        /// Asks the owner to load the preset whose Guid is stored in the button tag.
        /// </summary>
        private void ItemApplyLoadPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem barButtonItem = e.Item as BarButtonItem;
            if (barButtonItem == null)
                return;
            if (barButtonItem.Tag is Guid)
            {
                Guid guidValue = (Guid)barButtonItem.Tag;
                m_onLoadPresetDelegate?.Invoke(guidValue);
            }
        }

        /// <summary>
        /// Renames a preset: after the owner is told, it updates the local copy and the submenu
        /// caption. Tags are compared with Equals, because boxed Guids compared with == would test
        /// references, not values.
        /// </summary>
        private void ItemRenameLoadPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem barButtonItem = e.Item as BarButtonItem;
            if (barButtonItem == null)
                return;
            if (!(barButtonItem.Tag is Guid))
                return;
            Guid guidValue = (Guid)barButtonItem.Tag;
            PresetItem presetItem = m_presetsList.FirstOrDefault(n => n.Id == guidValue);
            if (presetItem == null)
                return;
            AddPresetForm formTmpl = new AddPresetForm(presetItem.Name);
            m_owner.Translate(formTmpl);
            DialogResult result = formTmpl.ShowDialog();
            if (formTmpl.IsOK)
            {
                if (m_onRenamePresetDelegate != null)
                {
                    m_onRenamePresetDelegate(guidValue, formTmpl.PresetMultiCaption);
                }

                presetItem.Name = formTmpl.PresetMultiCaption;
                BarItemLink barItemLink = barSubItemPresetsList.ItemLinks.FirstOrDefault(n => Equals(n.Item.Tag, guidValue));
                if (barItemLink != null)
                {
                    BarSubItem menu = barItemLink.Item as BarSubItem;
                    if (menu != null)
                        menu.Caption = presetItem.Caption;
                }
            }
        }

        /// <summary>
        /// Asks the owner to overwrite an existing preset, passing its Id and a null caption; the
        /// local list and the menu are not changed here.
        /// </summary>
        private void ItemUpdateLoadPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem barButtonItem = e.Item as BarButtonItem;
            if (barButtonItem == null)
                return;
            if (barButtonItem.Tag is Guid)
            {
                Guid guidValue = (Guid)barButtonItem.Tag;
                if (m_onNewPresetDelegate != null)
                {
                    PresetItem presetItem = m_onNewPresetDelegate(guidValue, null);
                }
            }
        }

        /// <summary>
        /// Tells the owner first, then drops the preset from the local list and from the menu.
        /// </summary>
        private void ItemDeleteLoadPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem barButtonItem = e.Item as BarButtonItem;
            if (barButtonItem == null)
                return;
            if (barButtonItem.Tag is Guid)
            {
                Guid guidValue = (Guid)barButtonItem.Tag;
                PresetItem presetItem = m_presetsList.FirstOrDefault(n => n.Id == guidValue);
                if (m_onDeletePresetDelegate != null)
                {
                   m_onDeletePresetDelegate(guidValue);
                }

                bool removed = m_presetsList.Remove(presetItem);
                DeletePresetPopupMenu(presetItem);
            }
        }

        /// <summary>
        /// Removes the submenu's child links from the last to the first, so the indexes still to be
        /// visited stay valid, and deletes each item from the bar manager so that rebuilt menus do
        /// not leave items behind.
        /// </summary>
        private void DeletePresetPopupMenu(PresetItem presetItem)
        {
            BarItemLink barItemLink = barSubItemPresetsList.ItemLinks.FirstOrDefault(n => Equals(n.Item.Tag, presetItem.Id));
            if (barItemLink != null)
            {
                BarSubItem barSubItem = barItemLink.Item as BarSubItem;
                if (barSubItem != null)
                {
                    for (int i = barSubItem.ItemLinks.Count - 1; i >= 0; i--)
                    {
                        BarItemLink link = barSubItem.ItemLinks[i];
                        BarItem item = link.Item;
                        barSubItem.ItemLinks.Remove(link);
                        barManager.Items.Remove(item);
                    }

                    barSubItemPresetsList.ItemLinks.Remove(barItemLink);
                    barManager.Items.Remove(barSubItem);
                }
            }
        }

        /// <summary>
        /// The owner creates the preset from a new Guid and the entered caption; a null result
        /// means no preset, and nothing is added. The menu entry is inserted before the list grows,
        /// so m_presetsList.Count is the new preset's index.
        /// </summary>
        private void AddPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddPresetForm formTmpl = new AddPresetForm();
            m_owner.Translate(formTmpl);
            DialogResult result = formTmpl.ShowDialog();
            if (formTmpl.IsOK)
            {
                PresetItem presetItem = null;
                if (m_onNewPresetDelegate != null)
                {
                    presetItem = m_onNewPresetDelegate(Guid.NewGuid(), formTmpl.PresetMultiCaption);
                }
                if (presetItem != null)
                {
                    PresetPopupMenuOfBar(presetItem);
                    m_presetsList.Add(presetItem);
                }
            }
        }

        /// <summary>
        /// Wired to Shown, so it runs when the form is first shown and builds a submenu for every
        /// preset in the local list.
        /// </summary>
        private void ContextMenuPresets_BeforePopup(object sender, EventArgs e)
        {
            if (Visible)
            {
                int n = 0;
                foreach (PresetItem presetItem in m_presetsList)
                {
                    PresetPopupMenuOfBar(presetItem, n++);
                }
            }
            else
            {
                foreach (PresetItem presetItem in m_presetsList)
                {
                    PresetPopupMenuOfBar(presetItem);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring; Load builds the type captions, Shown builds the preset
        /// menu, and FormClosing turns a user close into Hide.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnsEditForm));
            this.treeList = new TreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.panelControl1 = new PanelControl();
            this.btnApply = new DropDownButton();
            this.popupMenuApply = new PopupMenu(this.components);
            this.btnApplyOnlyThis = new BarButtonItem();
            this.btnApplyToGroup = new BarButtonItem();
            this.btnApplyToAllParams = new BarButtonItem();
            this.btnApplyToGroupAndToAllParams = new BarButtonItem();
            this.barManager = new BarManager(this.components);
            this.bar1 = new Bar();
            this.btnAddBand = new BarButtonItem();
            this.btnAddColumn = new BarButtonItem();
            this.barSubItemPresetsList = new BarSubItem();
            this.btnReset = new BarButtonItem();
            this.btnLoadAllParameters = new BarButtonItem();
            this.btnEmpty = new BarButtonItem();
            this.btnNewPreset = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection = new ImageCollection(this.components);
            this.btnCancel = new SimpleButton();
            ((ISupportInitialize)(this.treeList)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.popupMenuApply)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            this.treeList.Cursor = Cursors.Default;
            this.treeList.DataSource = null;
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.Location = new Point(0, 31);
            this.treeList.Name = A.ac.ulg(155368);
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsMenu.ShowAutoFilterItem = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowCheckBoxes = true;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.treeList.Size = new Size(308, 280);
            this.treeList.TabIndex = 15;
            this.treeList.AfterCheckNode += new NodeEventHandler(this.treeList_AfterCheckNode);
            this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
            this.treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeList_CustomDrawNodeCell);
            this.treeList.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(this.treeList_CustomDrawNodeCheckBox);
            this.treeList.DataSourceChanged += new EventHandler(this.treeList_DataSourceChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = A.ac.ulg(76213);
            this.treeListColumn1.FieldName = A.ac.ulg(76213);
            this.treeListColumn1.Name = A.ac.ulg(155387);
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = A.ac.ulg(50329);
            this.treeListColumn2.FieldName = A.ac.ulg(88735);
            this.treeListColumn2.MinWidth = 34;
            this.treeListColumn2.Name = A.ac.ulg(155398);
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
            this.treeListColumn3.Caption = A.ac.ulg(155419);
            this.treeListColumn3.FieldName = A.ac.ulg(47921);
            this.treeListColumn3.Name = A.ac.ulg(155448);
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMove = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnApply);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 311);
            this.panelControl1.Name = A.ac.ulg(155463);
            this.panelControl1.Size = new Size(308, 35);
            this.panelControl1.TabIndex = 17;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.DropDownControl = this.popupMenuApply;
            this.btnApply.Location = new Point(84, 5);
            this.btnApply.MenuManager = this.barManager;
            this.btnApply.Name = A.ac.ulg(155490);
            this.btnApply.Size = new Size(125, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = A.ac.ulg(10539);
            this.btnApply.Click += new EventHandler(this.btnOk_Click);
            // 
            // popupMenuApply
            // 
            this.popupMenuApply.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnApplyOnlyThis),
            new LinkPersistInfo(this.btnApplyToGroup),
            new LinkPersistInfo(this.btnApplyToAllParams),
            new LinkPersistInfo(this.btnApplyToGroupAndToAllParams)});
            this.popupMenuApply.Manager = this.barManager;
            this.popupMenuApply.Name = A.ac.ulg(155507);
            // 
            // btnApplyOnlyThis
            // 
            this.btnApplyOnlyThis.AllowHtmlText = DefaultBoolean.True;
            this.btnApplyOnlyThis.Caption = A.ac.ulg(155524);
            this.btnApplyOnlyThis.Id = 6;
            this.btnApplyOnlyThis.Name = A.ac.ulg(155571);
            this.btnApplyOnlyThis.ItemClick += new ItemClickEventHandler(this.btnApplyOnlyThis_ItemClick);
            // 
            // btnApplyToGroup
            // 
            this.btnApplyToGroup.Caption = A.ac.ulg(155612);
            this.btnApplyToGroup.Id = 7;
            this.btnApplyToGroup.Name = A.ac.ulg(155641);
            this.btnApplyToGroup.ItemClick += new ItemClickEventHandler(this.btnApplyToGroup_Click);
            // 
            // btnApplyToAllParams
            // 
            this.btnApplyToAllParams.Caption = A.ac.ulg(155678);
            this.btnApplyToAllParams.Id = 9;
            this.btnApplyToAllParams.Name = A.ac.ulg(155725);
            this.btnApplyToAllParams.ItemClick += new ItemClickEventHandler(this.btnApplyToAllParams_Click);
            // 
            // btnApplyToGroupAndToAllParams
            // 
            this.btnApplyToGroupAndToAllParams.Caption = A.ac.ulg(155770);
            this.btnApplyToGroupAndToAllParams.Id = 10;
            this.btnApplyToGroupAndToAllParams.Name = A.ac.ulg(155843);
            this.btnApplyToGroupAndToAllParams.ItemClick += new ItemClickEventHandler(this.btnApplyToGroupAndToAllParams_Click);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new BarItem[] {
            this.btnAddBand,
            this.btnAddColumn,
            this.barSubItemPresetsList,
            this.btnReset,
            this.btnLoadAllParameters,
            this.btnApplyOnlyThis,
            this.btnApplyToGroup,
            this.btnEmpty,
            this.btnApplyToAllParams,
            this.btnApplyToGroupAndToAllParams,
            this.btnNewPreset});
            this.barManager.MaxItemId = 19;
            this.barManager.ShowScreenTipsInToolbars = false;
            this.barManager.ShowShortcutInScreenTips = false;
            // 
            // bar1
            // 
            this.bar1.BarName = A.ac.ulg(54174);
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnAddBand),
            new LinkPersistInfo(this.btnAddColumn),
            new LinkPersistInfo(this.barSubItemPresetsList)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = A.ac.ulg(54174);
            // 
            // btnAddBand
            // 
            this.btnAddBand.Caption = A.ac.ulg(155908);
            this.btnAddBand.Id = 0;
            this.btnAddBand.ImageOptions.ImageIndex = 0;
            this.btnAddBand.Name = A.ac.ulg(155939);
            this.btnAddBand.ItemClick += new ItemClickEventHandler(this.btnAddBand_ItemClick);
            // 
            // btnAddColumn
            // 
            this.btnAddColumn.Caption = A.ac.ulg(155966);
            this.btnAddColumn.Id = 1;
            this.btnAddColumn.ImageOptions.ImageIndex = 1;
            this.btnAddColumn.Name = A.ac.ulg(156001);
            this.btnAddColumn.ItemClick += new ItemClickEventHandler(this.btnAddColumn_ItemClick);
            // 
            // barSubItemPresetsList
            // 
            this.barSubItemPresetsList.Caption = A.ac.ulg(156032);
            this.barSubItemPresetsList.Id = 2;
            this.barSubItemPresetsList.ImageOptions.ImageIndex = 2;
            this.barSubItemPresetsList.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnReset),
            new LinkPersistInfo(this.btnLoadAllParameters),
            new LinkPersistInfo(this.btnEmpty),
            new LinkPersistInfo(this.btnNewPreset, true)});
            this.barSubItemPresetsList.Name = A.ac.ulg(156063);
            this.barSubItemPresetsList.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // 
            // btnReset
            // 
            this.btnReset.Caption = A.ac.ulg(156092);
            this.btnReset.Id = 3;
            this.btnReset.Name = A.ac.ulg(156151);
            this.btnReset.ItemClick += new ItemClickEventHandler(this.btnReset_Click);
            // 
            // btnLoadAllParameters
            // 
            this.btnLoadAllParameters.Caption = A.ac.ulg(156186);
            this.btnLoadAllParameters.Id = 4;
            this.btnLoadAllParameters.Name = A.ac.ulg(156245);
            this.btnLoadAllParameters.ItemClick += new ItemClickEventHandler(this.btnLoadPamameterAllParametersListOfColumns_Click);
            // 
            // btnEmpty
            // 
            this.btnEmpty.Caption = A.ac.ulg(156284);
            this.btnEmpty.Id = 8;
            this.btnEmpty.Name = A.ac.ulg(156311);
            this.btnEmpty.ItemClick += new ItemClickEventHandler(this.btnEmpty_Click);
            // 
            // btnNewPreset
            // 
            this.btnNewPreset.Caption = A.ac.ulg(156346);
            this.btnNewPreset.Id = 18;
            this.btnNewPreset.Name = A.ac.ulg(156375);
            this.btnNewPreset.ItemClick += new ItemClickEventHandler(this.AddPreset_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(308, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 346);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(308, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 315);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(308, 31);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 315);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(A.ac.ulg(93177))));
            this.imageCollection.Images.SetKeyName(0, A.ac.ulg(156402));
            this.imageCollection.Images.SetKeyName(1, A.ac.ulg(156425));
            this.imageCollection.Images.SetKeyName(2, A.ac.ulg(156452));
            this.imageCollection.InsertGalleryImage(A.ac.ulg(156479), A.ac.ulg(156510), DevExpress.Images.ImageResourceCache.Default.GetImage(A.ac.ulg(156510)), 3);
            this.imageCollection.Images.SetKeyName(3, A.ac.ulg(156479));
            this.imageCollection.InsertGalleryImage(A.ac.ulg(156571), A.ac.ulg(156606), DevExpress.Images.ImageResourceCache.Default.GetImage(A.ac.ulg(156606)), 4);
            this.imageCollection.Images.SetKeyName(4, A.ac.ulg(156571));
            this.imageCollection.InsertGalleryImage(A.ac.ulg(57366), A.ac.ulg(57309), DevExpress.Images.ImageResourceCache.Default.GetImage(A.ac.ulg(57309)), 5);
            this.imageCollection.Images.SetKeyName(5, A.ac.ulg(57366));
            this.imageCollection.InsertGalleryImage(A.ac.ulg(156671), A.ac.ulg(156708), DevExpress.Images.ImageResourceCache.Default.GetImage(A.ac.ulg(156708)), 6);
            this.imageCollection.Images.SetKeyName(6, A.ac.ulg(156671));
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(215, 6);
            this.btnCancel.Name = A.ac.ulg(68413);
            this.btnCancel.Size = new Size(85, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = A.ac.ulg(38203);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ColumnsEditForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(308, 346);
            this.ControlBox = false;
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = A.ac.ulg(156775);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = A.ac.ulg(156806);
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.ColumnsEditForm_FormClosing);
            this.Load += new EventHandler(this.m_owner_OnChangeTranslation);
            this.Shown += new EventHandler(this.ContextMenuPresets_BeforePopup);
            ((ISupportInitialize)(this.treeList)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.popupMenuApply)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
