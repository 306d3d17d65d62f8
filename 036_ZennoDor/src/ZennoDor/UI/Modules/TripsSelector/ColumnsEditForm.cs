/*
 * A tool window that lets the user choose which parameter columns an AdvBandedGridView shows, and
 * edit its bands. ChangeColumns stores the grid, the parameter list and the group info, then
 * UpdateColumnsAndChecked rebuilds the tree; NodesReloaded ticks the nodes whose name matches a
 * grid column caption. Ticking or unticking a node adds or removes a band and column in the shared
 * bandedView directly, then raises OnChangeColumn. Focus and highlight go both ways: focusing a
 * tree node raises OnHighlight for grid columns, and HighlightColumn marks a tree node for a grid
 * column. Saving and preset actions are only passed on to subscribers through the events.
 */
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.Extenders;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class ColumnsEditForm : XtraForm
    {
        #region Delegates
        /// <summary>
        /// Raised with a ColumnsPresets value by the three fixed preset items in the sub-menu; the
        /// form does not change columns itself for these.
        /// </summary>
        public event OnChangePresetsDelegate OnChangePresets;
        /// <summary>
        /// Raised with an ApplyPresets value by the drop-down button and the four popup items;
        /// which of them are shown depends on ChangeColumns.
        /// </summary>
        public event OnSaveDelegate OnSave;
        /// <summary>
        /// Raised with a grid column and a flag: true for the column of the node that lost focus,
        /// false for the node that gained it. The column is null when no column has that caption.
        /// </summary>
        public event OnHighlightDelegate OnHighlight;
        /// <summary>
        /// Raised after the form has added or removed a column in bandedView, so subscribers can
        /// react to the changed layout.
        /// </summary>
        public event OnChangeColumnDelegate OnChangeColumn;
        /// <summary>
        /// Raised by replacePresetHandler with the preset Guid and a null caption.
        /// </summary>
        public event OnNewPresetDelegate OnNewPreset;
        /// <summary>
        /// Raised by renamePresetHandler before the local preset's Description is updated.
        /// </summary>
        public event OnRenamePresetDelegate OnRenamePreset;
        /// <summary>
        /// Raised with the Guid kept in the clicked item's Tag.
        /// </summary>
        public event OnLoadPresetDelegate OnLoadPreset;
        /// <summary>
        /// Raised by deletePresetHandler before the preset is removed from lst_Presets.
        /// </summary>
        public event OnDeletePresetDelegate OnDeletePreset;
        #endregion Delegates
        #region FinalStrings
        /// <summary>
        /// Short postfixes indexed by (int)addValueType, appended to column captions. Index 0 is
        /// empty, so the default value type adds no postfix.
        /// </summary>
        [Translatable]
        public string[] arr_AddValueTypeShort = { string.Empty, "R", "X", "G" };
        /// <summary>
        /// Translatable caption text, kept as a public field.
        /// </summary>
        [Translatable]
        public string str_Apply = "Применить";
        /// <summary>
        /// Translatable caption text, kept as a public field.
        /// </summary>
        [Translatable]
        public string str_Rename = "Переименовать";
        /// <summary>
        /// Translatable caption text, kept as a public field.
        /// </summary>
        [Translatable]
        public string str_Replace = "Заменить";
        /// <summary>
        /// Translatable caption text, kept as a public field.
        /// </summary>
        [Translatable]
        public string str_Delete = "Удалить";
        /// <summary>
        /// Caption and name of the group node created for grid columns that have no entry in the
        /// parameter list.
        /// </summary>
        [Translatable]
        public string str_UnknownParameters = "Прочие параметры";
        #endregion FinalStrings
        /// <summary>
        /// Must be set before the form loads: Load reads TwoLetterLang from it, and the add and
        /// rename dialogs are translated through it.
        /// </summary>
        public GarraTix.IZennoDor baseShellProvider;
        /// <summary>
        /// The grid being edited. It is changed in place by the check, band and column handlers,
        /// and FillCheckedBoxes and the focus handler use it without a null check.
        /// </summary>
        internal AdvBandedGridView bandedView;
        #region Private fields
        /// <summary>
        /// Key ID of the group node that holds parameters found only in the grid. New child IDs are
        /// taken upward from this value.
        /// </summary>
        private const int UpkeepPrm = 10000;
        /// <summary>
        /// ParentID given to that group, which puts it at the top level of the tree.
        /// </summary>
        private const int ParentGroup = 0;
        /// <summary>
        /// Data source of the tree. UpdateColumnsAndChecked appends new nodes to it, so it grows
        /// across calls.
        /// </summary>
        private List<DevPrmTreeListNode> lst_devPrm;
        private DevPrmsGroupInfo[] tripsPrmsInfo;
        /// <summary>
        /// One MultiCaption per value type, built in Load. Used to add the type postfix to band
        /// descriptions.
        /// </summary>
        private MultiCaption[] multiArr_AddValueType;
        /// <summary>
        /// Tree node painted with a red background. It is set only by HighlightColumn.
        /// </summary>
        private TreeListNode highlightingCell;
        /// <summary>
        /// Long value-type texts paired index by index with arr_AddValueTypeShort when the
        /// MultiCaptions are built.
        /// </summary>
        private readonly string[] arr_AddValueType = { string.Empty, "R", "X", "G" };
        /// <summary>
        /// Presets shown by this form. Rename and delete edit this list; the events tell the owner.
        /// </summary>
        private List<PresetItem> lst_Presets = new List<PresetItem>();
        #endregion Private fields
        /// <summary>
        /// basic constructor
        /// </summary>
        public ColumnsEditForm()
        {
            // Designer setup only. Data arrives later through ChangeColumns and SetPresets.
            InitializeComponent();
        }

        /// <summary>
        /// Builds multiArr_AddValueType from the two parallel arrays. Both must have the same
        /// length, because index i is read from each.
        /// </summary>
        private void ColumnsEditForm_Load(object sender, EventArgs e)
        {
            multiArr_AddValueType = new MultiCaption[arr_AddValueType.Length];
            for (int i = 0; i < arr_AddValueType.Length; i++)
            {
                // Uses the shell's current two-letter language as the caption language.
                multiArr_AddValueType[i] = new MultiCaption(baseShellProvider.TwoLetterLang, arr_AddValueType[i], arr_AddValueTypeShort[i]);
            }
        }

        /// <summary>
        /// Method for setting presets list
        /// </summary>
        /// <param name="presetsList">Set of presets</param>
        public void SetPresets(List<PresetItem> presetsList)
        {
            // Keeps what CloneObject returns, so rename and delete here work on that result.
            lst_Presets = presetsList.CloneObject();
        }
        /// <summary>
        /// Entry point for the owner: binds a grid and its parameter tree, and shows items 10 and
        /// 11 only when showAdditionalSaveMenu is true.
        /// </summary>
        public void ChangeColumns(AdvBandedGridView view, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] tripPrmsInfo, bool showAdditionalSaveMenu = false)
        {
            // A null columnsArray leaves lst_devPrm null, so the tree binds to nothing and no
            // unknown-parameter nodes are added.
            lst_devPrm = columnsArray?.ToList();
            bandedView = view;
            tripsPrmsInfo = tripPrmsInfo;
            // Must run after bandedView and lst_devPrm are set, because it compares the grid
            // columns against the list.
            UpdateColumnsAndChecked();
            // Items 10 and 11 raise ApplyToAllParams and ApplyToGroupAndToAllParams.
            barButtonItem10.Visibility = barButtonItem11.Visibility = showAdditionalSaveMenu ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Rebinds the tree while keeping the user's view. Before rebinding it records the focused
        /// node's name (or its simpleCaption when name is null) and the captions of collapsed
        /// top-level nodes, then restores both on the new nodes.
        /// </summary>
        public void UpdateColumnsAndChecked()
        {
            // Read before DataSource is cleared, because clearing it drops the current nodes.
            var focusedNode = tl_Prms.GetFocusedRow() as DevPrmTreeListNode;
            string name = null;
            if (focusedNode != null && focusedNode.name != null)
                name = focusedNode.name;
            else if (focusedNode != null)
                name = focusedNode.simpleCaption;

            // Only root nodes (tl_Prms.Nodes) are checked, so collapse state is kept only for
            // top-level groups.
            var focusedRowNames = new
                HashSet<string>(tl_Prms.Nodes.Where(node => !node.Expanded).Select(node => (tl_Prms.GetDataRecordByNode(node) as DevPrmTreeListNode)?.simpleCaption));
            if (bandedView != null)
            {
                List<DevPrmTreeListNode> lst_newPrms = new List<DevPrmTreeListNode>();
                // Reuses an existing "unknown parameters" group if one was added on an earlier
                // call.
                DevPrmTreeListNode maxPrm = lst_devPrm?.FirstOrDefault(x => x.ID == UpkeepPrm);
                var cols = bandedView.Columns;
                foreach (BandedGridColumn column in cols)
                {
                    if (lst_devPrm == null) continue;
                    // A grid column counts as unknown when it carries a TagObject and no list
                    // entry has a name equal to its caption.
                    if (column.Tag is TagObject && lst_devPrm.FirstOrDefault(x => x.name == column.Caption) == null)
                    {
                        // Columns whose TagObject has no agFixedColumnInfo are skipped, because a
                        // node is built from that info.
                        var agFixedColInfo = ((TagObject)column.Tag).agFixedColumnInfo;
                        if (agFixedColInfo != null)
                        {
                            // The group is created once, on the first unknown column, and shared
                            // by any later ones.
                            if (maxPrm == null)
                            {
                                maxPrm = new DevPrmTreeListNode
                                {
                                    ID = UpkeepPrm,
                                    ParentID = ParentGroup,
                                    grpOrPrmInfo = new DevPrmsGroupInfo
                                    {
                                        name = str_UnknownParameters,
                                        caption = str_UnknownParameters,
                                    }
                                };
                                lst_newPrms.Add(maxPrm);
                            }
                            // The node caption falls back to the alias when the column was stored
                            // by alias and has no name.
                            var newCol = new DevPrmInfo
                            {
                                caption = string.IsNullOrEmpty(agFixedColInfo.name) ? agFixedColInfo.alias : agFixedColInfo.name,
                                addValueType = agFixedColInfo.addValueType,
                                columnWidth = agFixedColInfo.width,
                                name = agFixedColInfo.name,
                                alias = agFixedColInfo.alias
                            };
                            // Finds the first free ID after the group's ID in both the existing
                            // list and this call's new nodes. Example: group 10000, with 10001
                            // already used, gives 10002 to the first new column and 10003 to the
                            // second.
                            for (int i = maxPrm.ID + 1; ; i++)
                            {
                                var prm = lst_devPrm?.FirstOrDefault(x => x.ID == i);
                                if (prm == null && lst_newPrms.FirstOrDefault(x => x.ID == i) == null)
                                {
                                    // The new node's parent is the group; its postfix comes from
                                    // arr_AddValueTypeShort at the column's value type.
                                    lst_newPrms.Add(new DevPrmTreeListNode(newCol, newCol.addValueType, arr_AddValueTypeShort[(int)newCol.addValueType], i, maxPrm.ID));
                                    break;
                                }
                            }
                        }
                    }
                }

                // New nodes are appended after the loop so the list is not changed while it is
                // being searched.
                lst_devPrm?.AddRange(lst_newPrms);
            }

            // Clearing DataSource first forces the tree to reload even when the same list instance
            // is assigned again; reloading raises NodesReloaded, which ticks the boxes.
            tl_Prms.DataSource = null;
            tl_Prms.BeginUpdate();
            tl_Prms.DataSource = lst_devPrm;
            tl_Prms.RefreshDataSource();
            // Everything is expanded first; then only the groups recorded as collapsed are folded
            // again, so new groups open expanded.
            tl_Prms.ExpandAll();

            foreach (var notExpandedNode in focusedRowNames)
            {
                var prm = lst_devPrm?.FirstOrDefault(x => x.simpleCaption == notExpandedNode);
                if (prm == null) continue;
                var node = tl_Prms.FindNodeByKeyID(prm.ID);
                if (node == null) continue;
                node.Expanded = false;
            }
            if (!(name == null || lst_devPrm == null))
            {
                // Matches with the same name-or-simpleCaption rule used when the focused name was
                // captured.
                var prm = lst_devPrm?.FirstOrDefault(x => (x?.name ?? x?.simpleCaption) == name);
                if (!(prm == null || tl_Prms == null))
                {
                    var node = tl_Prms.FindNodeByKeyID(prm.ID);
                    if (node != null)
                        tl_Prms.FocusedNode = node;
                }
            }

            tl_Prms.EndUpdate();
            // Called by hand with no old node, so only the newly focused column gets a highlight
            // event and no un-highlight is sent.
            tl_Prms_FocusedNodeChanged(tl_Prms, new FocusedNodeChangedEventArgs(null, tl_Prms.FocusedNode));
        }

        private void Tl_Prms_NodesReloaded(object sender, EventArgs e)
        {
            // Runs after each rebind, because checked state is not part of the data source.
            FillCheckedBoxes();
        }

        /// <summary>
        /// Ticks each node whose name matches a grid column caption. It only sets boxes to checked;
        /// nodes left unticked keep whatever state the reload gave them. The match is by caption,
        /// so a column whose caption has a postfix finds the node only if the node's name carries
        /// the same text.
        /// </summary>
        private void FillCheckedBoxes()
        {
            foreach (BandedGridColumn column in bandedView.Columns)
            {
                var prm = lst_devPrm?.FirstOrDefault(x => x.name == column.Caption);
                if (prm != null)
                {
                    var node = tl_Prms.FindNodeByKeyID(prm.ID);
                    if (node != null)
                        node.Checked = true;
                }
            }
        }

        /// <summary>
        /// Adds an empty top-level band described by the AddNewBand dialog. Nothing happens when
        /// the dialog is not confirmed or no grid is bound.
        /// </summary>
        private void BarButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            var addBandForm = new AddNewBand();
            ((GarraTix.UI.IZennoDor)baseShellProvider).TranslateForm(addBandForm);
            addBandForm.ShowDialog();
            if (!addBandForm.IsOK) return;
            if (bandedView == null) return;

            // Band headers wrap and centre their text, the same as bands made elsewhere in this
            // form.
            GridBand newBand = bandedView.Bands.AddBand(string.Empty);
            newBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            newBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            AGFixedBandInfo agInfo = new AGFixedBandInfo();
            // An empty caption from the dialog is stored as null, which makes the band caption
            // come from TripsSelectorPanel.GetBandCaption without the default sub-caption.
            agInfo.description = addBandForm.BandMultiCaption.IsEmpty() ? null : addBandForm.BandMultiCaption;
            newBand.Caption = agInfo.description != null && agInfo.description.UseIndividualCaption
                ? agInfo.caption
                : TripsSelectorPanel.GetBandCaption(newBand, agInfo.description?.UseDefaultSubCaption ?? false);
            newBand.Tag = agInfo;
        }

        /// <summary>
        /// Adds a column from the AddNewColumn dialog, into a chosen leaf band or a new one. The
        /// lookup text for the parameter is cleaned when the column is added by alias.
        /// </summary>
        private void BarButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog offers only leaf bands outside the left-fixed area (see
            // GetAllChildBands).
            var addColumnForm = new AddNewColumn(GetAllChildBands(bandedView));
            ((GarraTix.UI.IZennoDor)baseShellProvider).TranslateForm(addColumnForm);
            addColumnForm.ShowDialog();
            if (!addColumnForm.IsOK) return;
            GridBand newBand;
            AGFixedBandInfo agBandInfo;
            if (addColumnForm.band != null)
            {
                newBand = addColumnForm.band;
                // An existing band is expected to carry an AGFixedBandInfo in its Tag.
                agBandInfo = (AGFixedBandInfo)newBand.Tag;
            }
            else
            {
                newBand = bandedView.Bands.AddBand(string.Empty);
                newBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                newBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                agBandInfo = new AGFixedBandInfo();
                // A new band's description is built only from the band text the dialog returned.
                agBandInfo.description = new MultiCaption(null, addColumnForm.bandText, null).CreateStore();
                newBand.Tag = agBandInfo;
            }
            BandedGridColumn newColumn = new BandedGridColumn();
            // The visible caption is the entered text plus the value-type postfix, for example
            // text "Speed" with type index 1 becomes "SpeedR".
            newColumn.Caption = addColumnForm.columnText + arr_AddValueTypeShort[(int)addColumnForm.addValueType];
            var agCaption = addColumnForm.columnText;
            if (addColumnForm.byAlias)
            {
                // Drops only the first character of text starting with "Rm". Example: "RmSpeed -
                // avg" becomes "mSpeed - avg" here and then "mSpeed" after the next step.
                if (agCaption.StartsWith("Rm"))
                    agCaption = agCaption.Remove(0, 1);

                // Cuts everything from the first " - " onward before the lookup.
                if (agCaption.IndexOf(" - ") != -1)
                    agCaption = agCaption.Remove(agCaption.IndexOf(" - "));
            }

            // The cleaned text is used only for the lookup; agColInfo below keeps the full entered
            // text as alias or name.
            DevPrmInfo prmInf = addColumnForm.byAlias
                ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, agCaption, addColumnForm.addValueType,
                    tripsPrmsInfo, out _)
                : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, agCaption, addColumnForm.addValueType,
                    tripsPrmsInfo, out _);
            // Exactly one of alias and name is filled, depending on how the column was added.
            AGFixedColumnInfo agColInfo = new AGFixedColumnInfo()
            {
                alias = addColumnForm.byAlias ? addColumnForm.columnText : null,
                name = addColumnForm.byAlias ? null : addColumnForm.columnText,
                addValueType = addColumnForm.addValueType,
                rowCount = addColumnForm.rowCount
            };
            // When no parameter info is found, the column keeps its default width and alignment,
            // and the TagObject holds a null info.
            if (prmInf != null)
            {
                int newWidth;
                newColumn.Width = newWidth = prmInf.columnWidth;
                agColInfo.width = newWidth;
                switch (prmInf.hAlignment)
                {
                    case HAlignment.Auto:
                        // For Auto alignment: booleans are centred, strings and dates go left, a
                        // format that starts with '[' and ends with ']' goes left, and anything
                        // else goes right.
                        newColumn.AppearanceCell.TextOptions.HAlignment =
                    prmInf.returnType switch
                    {
                        ReturnType.Boolean => HorzAlignment.Center,
                        ReturnType.String or ReturnType.DateTime => HorzAlignment.Near,
                        _ when !string.IsNullOrEmpty(prmInf.format) && prmInf.format.First() == '[' && prmInf.format.Last() == ']' => HorzAlignment.Near,
                        _ => HorzAlignment.Far
                    };
                        break;
                    case HAlignment.Left:
                        newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Right:
                        newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case HAlignment.Center:
                        newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    default:
                        break;
                }
            }

            // Needed so the grid uses the horizontal alignment set above instead of its default.
            newColumn.AppearanceCell.Options.UseTextOptions = true;
            newColumn.RowCount = addColumnForm.rowCount;
            newColumn.Tag = new TagObject(prmInf, agColInfo);
            newColumn.Visible = true;

            newBand.Columns.Add(newColumn);
            // The caption is set after the column is added, since GetBandCaption works on the band
            // with its columns.
            newBand.Caption = agBandInfo.description != null && agBandInfo.description.UseIndividualCaption
                ? agBandInfo.caption
                : TripsSelectorPanel.GetBandCaption(newBand, agBandInfo.description?.UseDefaultSubCaption ?? false);

            // Ticks the tree node for the new column if one already matches its caption.
            FillCheckedBoxes();
            OnChangeColumn?.Invoke();
        }

        /// <summary>
        /// Mirrors a tick change on a parameter node into the grid. Ticking always creates a
        /// separate top-level band holding one column; unticking removes the column found by
        /// caption and drops its band when that was the band's only column. Group nodes and nodes
        /// without a record are ignored.
        /// </summary>
        private void tl_Prms_AfterCheckNode(object sender, NodeEventArgs e)
        {
            bool isChecked = e.Node.Checked;
            var node = tl_Prms.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (node == null || node.IsGroup)
                return;

            if (isChecked)
            {
                // Expects a bound grid; bandedView is used here without a check.
                GridBand newBand = bandedView.Bands.AddBand(string.Empty);
                newBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                newBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                AGFixedBandInfo agBandInfo = new AGFixedBandInfo();
                if (node.addValueType == default)
                {
                    // For the default value type, the band caption comes only from
                    // GetBandCaption's default sub-caption.
                    agBandInfo.description = new StoreMultiCaption { UseDefaultSubCaption = true };
                }
                else
                {
                    if (node.grpOrPrmInfo.description != null)
                        agBandInfo.description = new StoreMultiCaption(node.grpOrPrmInfo.description);
                    else
                        agBandInfo.description = new MultiCaption(null, node.simpleCaption, null).CreateStore();
                    // For other types, the chosen value type's postfix is added to the parameter's
                    // description, or to its plain caption when it has none. Load must have run
                    // first, because multiArr_AddValueType is built there.
                    agBandInfo.description = multiArr_AddValueType[(int)node.addValueType].CombinePostfix(agBandInfo.description);
                }
                newBand.Tag = agBandInfo;

                BandedGridColumn newColumn = new BandedGridColumn();
                newColumn.UnboundType = UnboundColumnType.Object;
                // The column caption is the node's name; FillCheckedBoxes, the focus handler and
                // the untick branch all find the column again by this caption.
                newColumn.Caption = node.name;
                var prmInfo = node.grpOrPrmInfo as DevPrmInfo;
                // Width comes from the node's own info, not from the lookup result below.
                newColumn.Width = prmInfo.columnWidth;

                DevPrmInfo prmInf = node.ByAlias
                    ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmInfo.alias, prmInfo.addValueType, tripsPrmsInfo, out _)
                    : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmInfo.name, prmInfo.addValueType, tripsPrmsInfo, out _);
                AGFixedColumnInfo agColInfo = new AGFixedColumnInfo()
                {
                    alias = node.ByAlias ? prmInfo.alias : null,
                    name = node.ByAlias ? null : prmInfo.name,
                    width = prmInfo.columnWidth,
                    addValueType = prmInfo.addValueType
                };
                if (prmInf != null)
                {
                    switch (prmInf.hAlignment)
                    {
                        case HAlignment.Auto:
                            // Same alignment rules as in the add-column dialog path.
                            newColumn.AppearanceCell.TextOptions.HAlignment =
                        prmInf.returnType switch
                        {
                            ReturnType.Boolean => HorzAlignment.Center,
                            ReturnType.String or ReturnType.DateTime => HorzAlignment.Near,
                            _ when !string.IsNullOrEmpty(prmInf.format) && prmInf.format.First() == '[' && prmInf.format.Last() == ']' => HorzAlignment.Near,
                            _ => HorzAlignment.Far
                        };
                            break;
                        case HAlignment.Left:
                            newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                            break;
                        case HAlignment.Right:
                            newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            break;
                        case HAlignment.Center:
                            newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            break;
                        default:
                            break;
                    }
                }

                newColumn.AppearanceCell.Options.UseTextOptions = true;
                newColumn.Tag = new TagObject(prmInf, agColInfo);
                newColumn.Visible = true;
                newBand.Columns.Add(newColumn);
                newBand.Caption = agBandInfo.description != null && agBandInfo.description.UseIndividualCaption
                    ? agBandInfo.caption
                    : TripsSelectorPanel.GetBandCaption(newBand, agBandInfo.description?.UseDefaultSubCaption ?? false);
            }
            else
            {
                // When several columns share the caption, only the first is removed.
                var column = bandedView.Columns.FirstOrDefault(x => x.Caption == node.name) as BandedGridColumn;
                if (column != null)
                {
                    // A band left with no columns is removed from its parent band or, at the top
                    // level, from the view, so empty headers do not stay behind.
                    if (column.OwnerBand != null && column.OwnerBand.Columns.Count == 1)
                    {
                        if (column.OwnerBand.ParentBand != null)
                            column.OwnerBand.ParentBand.Children.Remove(column.OwnerBand);
                        else
                            bandedView.Bands.Remove(column.OwnerBand);
                    }
                    bandedView.Columns.Remove(column);
                }
            }

            OnChangeColumn?.Invoke();
        }

        /// <summary>
        /// Lists the leaf bands under each top-level band, skipping top-level bands fixed to the
        /// left. Example: a band A with children B and C, where C has child D, gives B and D.
        /// </summary>
        public static List<GridBand> GetAllChildBands(AdvBandedGridView view)
        {
            var bands = new List<GridBand>();
            foreach (GridBand band in view.Bands)
            {
                if (band.Fixed == FixedStyle.Left)
                    continue;
                bands.AddRange(GetBandsHelper(band));
            }

            return bands;
        }

        /// <summary>
        /// Depth-first walk: a band with no children is itself the result; otherwise the leaves of
        /// its children are joined in order.
        /// </summary>
        private static List<GridBand> GetBandsHelper(GridBand bnd)
        {
            List<GridBand> bands = new List<GridBand>();
            if (!bnd.Children.Any())
            {
                bands.Add(bnd);
                return bands;
            }

            foreach (GridBand band in bnd.Children)
            {
                bands.AddRange(GetBandsHelper(band));
            }

            return bands;
        }

        /// <summary>
        /// Called from outside with a grid column; marks the tree node whose parameter name equals
        /// the column caption, or clears the mark when the column is null or unmatched, and then
        /// repaints.
        /// </summary>
        public void HighlightColumn(BandedGridColumn column)
        {
            if (highlightingCell != null)
                highlightingCell = null;

            if (column != null && lst_devPrm != null)
            {
                var prm = lst_devPrm.FirstOrDefault((x) => x.name == column.Caption);
                if (prm != null)
                {
                    var node = tl_Prms.FindNodeByKeyID(prm.ID);
                    if (node != null)
                        highlightingCell = node;
                }
            }

            // Refresh makes CustomDrawNodeCell run again with the new highlightingCell.
            tl_Prms.Refresh();
        }

        /// <summary>
        /// Group rows are drawn bold; the highlighted node gets a translucent red background (alpha
        /// 50 of 255).
        /// </summary>
        private void tl_Prms_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var s = tl_Prms.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (s != null && s.IsGroup)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                e.Appearance.Options.UseFont = true;
            }

            if (highlightingCell == null ||
                e.Node != highlightingCell) return;
            e.Appearance.BackColor = Color.FromArgb(50, System.Drawing.Color.Red);
        }

        /// <summary>
        /// Sends an un-highlight for the column of the node that lost focus and a highlight for the
        /// node that gained it. Groups send nothing. A null OldNode, as in UpdateColumnsAndChecked,
        /// skips the first step.
        /// </summary>
        private void tl_Prms_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.OldNode != null)
            {
                DevPrmTreeListNode prevFocusedRecord = tl_Prms.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
                if (prevFocusedRecord != null && !prevFocusedRecord.IsGroup)
                {
                    var prevFCell = bandedView.Columns.FirstOrDefault((x) => x.Caption == prevFocusedRecord.name) as BandedGridColumn;
                    OnHighlight?.Invoke(prevFCell, true);
                }
            }

            DevPrmTreeListNode focusedRecord = tl_Prms.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (focusedRecord != null && !focusedRecord.IsGroup)
            {
                var cell = bandedView.Columns.FirstOrDefault((x) => x.Caption == focusedRecord.name) as BandedGridColumn;
                OnHighlight?.Invoke(cell, false);
            }
        }

        /// <summary>
        /// Wired to the Cancel button's Click, so pressing it hides the form instead of closing it.
        /// </summary>
        private void ColumnsEdit_VisibleChanged(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Setting Handled skips drawing the check box, so groups and unbound nodes show none.
        /// </summary>
        private void tl_Prms_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            var node = tl_Prms.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (node == null || node.IsGroup)
                e.Handled = true;
        }

        /// <summary>
        /// The three fixed preset items only name a preset; the owner rebuilds the columns.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnChangePresets != null)
                OnChangePresets(ColumnsPresets.FixedColumns);
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnChangePresets != null)
                OnChangePresets(ColumnsPresets.AllParametertsColumns);
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnChangePresets != null)
                OnChangePresets(ColumnsPresets.Empty);
        }

        /// <summary>
        /// Popup "apply" item; it raises the same event as the drop-down button's own click.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnSave != null)
                OnSave(ApplyPresets.Apply);
        }

        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnSave != null)
                OnSave(ApplyPresets.ApplyToGroup);
        }

        /// <summary>
        /// Click on the drop-down button's main part, which saves with plain Apply.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (OnSave != null)
                OnSave(ApplyPresets.Apply);
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnSave != null)
                OnSave(ApplyPresets.ApplyToAllParams);
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnSave != null)
                OnSave(ApplyPresets.ApplyToGroupAndToAllParams);
        }

        /// <summary>
        /// A close by the user is turned into Hide, so the same instance and its events stay in
        /// use; other close reasons, such as the owner or application closing, are not changed.
        /// </summary>
        private void ColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    e.Cancel = true;
                    Hide();
                    break;
            }
        }

        /// <summary>
        /// Preset menu items carry the preset Guid in their Tag; items without a Guid are ignored.
        /// </summary>
        private void sampleChanger_ItemClick(object sender, ItemClickEventArgs e)
        {
            var o = e.Item as BarButtonItem;
            if (o == null)
                return;
            if (e.Item.Tag is not Guid)
                return;
            Guid guid = (Guid)e.Item.Tag;
            if (OnLoadPreset != null)
                OnLoadPreset(guid);
        }

        /// <summary>
        /// Asks for a new caption starting from the current description, informs the owner, then
        /// updates the local preset and the caption of its sub-menu entry if one is present.
        /// </summary>
        private void renamePresetHandler(object sender, ItemClickEventArgs e)
        {
            var obj = e.Item as BarButtonItem;
            if (obj == null)
                return;
            if (e.Item.Tag is not Guid)
                return;
            Guid presetGuid = (Guid)e.Item.Tag;
            var preset = lst_Presets.FirstOrDefault(p => p.PresetGuid == presetGuid);
            if (preset == null)
                return;
            var addPresetForm = new AddPresetForm(preset.Description);
            ((GarraTix.UI.IZennoDor)baseShellProvider).TranslateForm(addPresetForm);
            addPresetForm.ShowDialog();
            if (!addPresetForm.IsOK) return;
            if (OnRenamePreset != null)
                OnRenamePreset(presetGuid, addPresetForm.PresetMultiCaption);
            preset.Description = addPresetForm.PresetMultiCaption;
            // The entry is looked up by the Guid in its Tag among the direct links of barSubItem1.
            var link = barSubItem1.ItemLinks.FirstOrDefault(x => x.Item.Tag is Guid &&
            (Guid)x.Item.Tag == preset.PresetGuid);
            if (link != null)
            {
                var item = link.Item as BarSubItem;
                if (item is not null)
                    item.Caption = preset.caption;
            }
        }

        /// <summary>
        /// Sends only the Guid; the null second argument leaves the caption unchanged for the owner
        /// to handle.
        /// </summary>
        private void replacePresetHandler(object sender, ItemClickEventArgs e)
        {
            var obj = e.Item as BarButtonItem;
            if (obj == null)
                return;
            if (e.Item.Tag is not Guid)
                return;
            Guid presetGuid = (Guid)e.Item.Tag;
            if (OnNewPreset != null)
                OnNewPreset(presetGuid, null);
        }

        /// <summary>
        /// Informs the owner first, then removes the preset from the local list and passes it to
        /// Updatelinks.
        /// </summary>
        private void deletePresetHandler(object sender, ItemClickEventArgs e)
        {
            var obj = e.Item as BarButtonItem;
            if (obj == null)
                return;
            if (e.Item.Tag is not System.Guid)
                return;
            var presetGuid = (System.Guid)e.Item.Tag;
            var preset = lst_Presets.FirstOrDefault(p => p.PresetGuid == presetGuid);
            if (OnDeletePreset != null)
                OnDeletePreset(presetGuid);
            lst_Presets.Remove(preset);
            Updatelinks(preset);
        }

        /// <summary>
        /// Wired to VisibleChanged: each time the form becomes visible, every preset is passed to
        /// AddPreset with its position, counted from 0; each time it is hidden, every preset is
        /// passed to Updatelinks.
        /// </summary>
        private void ColumnsEdit_Shown(object sender, EventArgs e)
        {
            if (Visible)
            {
                int i = 0;
                foreach (var page in lst_Presets)
                {
                    AddPreset(page, i++);
                }
            }
            else
            {
                foreach (var page in lst_Presets)
                {
                    Updatelinks(page);
                }
            }
        }
    }
}
