/*
 * Builds and refreshes the element tree's parameter columns and reloads its device nodes.
 * PopulateColumns removes columns whose Tag is a non-empty string, then adds one fixed-width
 * column per StatusColumns entry, resolving the entry's alias or name to a device parameter to
 * choose its caption and cell alignment. ApplyColumnCaptions repeats that resolution for columns
 * already in the tree and refreshes only their captions and alignments. ReloadTree repopulates and
 * expands device nodes with its tree event handlers detached, then restores focus and scroll
 * position and reports a changed selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using USBDevices;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : GarraTix.UI.ModuleControl
    {
        // 11.09.2020 Переделал механизм выбора колонок для мультиприбора
        private void PopulateColumns()
        {
            // Column changes are batched between BeginUpdate and EndUpdate so the tree lays out
            // and redraws once.
            elementTree.BeginUpdate();

            // 26.10.2021 Для странных прямых запросов запомним существующие столбцы
            Dictionary<string, Tuple<SortOrder, int>> currentColl = new();
            // Removal is collected first and done after the loop, because removing from
            // elementTree.Columns while enumerating it would invalidate the enumeration.
            List<TreeListColumn> removingColl = new();
            {
                // A column is collected only when its Tag is a non-empty string.
                foreach (TreeListColumn column in elementTree.Columns)
                    if ((column.Tag as string) is not null && (string)column.Tag != string.Empty)
                    {
                        // The key joins name and alias with a newline, the same form built again
                        // as checkkey further down.
                        if (column.Tag is AGFixedColumnInfo fc)
                            currentColl[fc.name + Environment.NewLine + fc.alias] = new Tuple<SortOrder, int>(column.SortOrder, column.SortIndex);
                        removingColl.Add(column);
                    }
            }

            // 11.09.2020 Переделал механизм выбора колонок для мультиприбора
            foreach (TreeListColumn column in removingColl)
                elementTree.Columns.Remove(column);

            // 09.12.2020 Медленный фикс (запросов не было) в режиме состояний
            if (IsExpanded == true) IsExpanded = false;
            else StatusColumns = new List<AGStatusColumnInfo>(AvailableStatusColumns);

            // Read once before the loop, so every new column gets the same resize and move
            // permission.
            bool isVisible = ColumnsEditForm.Visible;

            // One TreeListColumn is created per entry, in StatusColumns order.
            foreach (var info in StatusColumns)
            {
                // The parameter groups of the current device are fetched again for each column.
                DevPrmsGroupInfo[] groups = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(deviceGuid, DevPrmsType.AllPrms, ImagesSize.Images_16x16);
                TreeListColumn tc = new TreeListColumn();

                // A non-empty alias takes priority over the name for the lookup.
                bool byAlias = !string.IsNullOrEmpty(((AGFixedColumnInfo)info).alias);
                string s = (byAlias) ? ((AGFixedColumnInfo)info).alias : ((AGFixedColumnInfo)info).name;
                if (byAlias)
                {
                    // Example of the alias trimming: "%Volt%A1" loses its leading percent sign to
                    // give "Volt%A1", and everything from "%A" onward is cut, leaving "Volt".
                    if (s.StartsWith("%"))
                        s = s.Remove(0, 1);
                    // 14.10.2020 Удалим %A и все символы после нее. Уж почему так - неизвестно
                    if (s.IndexOf("%A") != -1) s = s.Remove(s.IndexOf("%A"));
                }

                // The first lookup searches all value types; when it returns null, the lookup is
                // repeated with Direct values only.
                DevPrmInfo item = (byAlias) ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, s, AddValueType.All, groups, out _) :
                                              DevPrmsGroupInfo.getPrmInfoByName(string.Empty, s, AddValueType.All, groups, out _);

                // 03.07.2019 Если не нашли добавочные значения 
                item ??= (byAlias) ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, s, AddValueType.Direct, groups, out _) :
                                    DevPrmsGroupInfo.getPrmInfoByName(string.Empty, s, AddValueType.Direct, groups, out _);

                // The computed caption from GetColumnCaption is used unless the entry's
                // description asks for an individual caption, in which case the stored caption is
                // shown as is.
                tc.Caption = (info.description is null || info.description.UseIndividualCaption == false) ?
                             GetColumnCaption(tc, item, info.description is not null ? info.description.UseDefaultSubCaption : false) : info.caption;
                if (info.ByImage) // 09.09.2021 Вид заголовка "Картинка"
                {
                    if (ImageList is not null)
                    {
                        // IndexOf returns -1 when the image key is missing from the list, which
                        // leaves the header without an image.
                        tc.ImageIndex = ImageList.Images.Keys.IndexOf(info.Image);
                        tc.ImageAlignment = StringAlignment.Center;
                    }
                }
                else tc.ImageIndex = -1;
                // Widths are fixed and taken from the entry, which pairs with AutoWidth being
                // turned off at the end whenever status columns exist.
                tc.OptionsColumn.FixedWidth = true;
                tc.OptionsColumn.AllowSize = isVisible;
                tc.OptionsColumn.AllowMove = isVisible;
                tc.AppearanceHeader.Options.UseTextOptions = true;
                tc.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                // Sorting is Custom, so the order comes from the tree's custom sort handling
                // rather than a plain value comparison.
                tc.SortMode = ColumnSortMode.Custom;

                // 29.07.2021 Выравнивания
                HAlignment hor = info.HorzAlignment;
                switch (hor)
                {
                    case HAlignment.Auto:
                        // Auto picks the alignment from the resolved parameter: no parameter or a
                        // Text one is centred, Int or Double is left-aligned, a format wrapped in
                        // square brackets such as "[x]" is left-aligned, and anything else is
                        // right-aligned.
                        tc.AppearanceCell.TextOptions.HAlignment =
                            (item is null || item.returnType == ReturnType.Text) ? HorzAlignment.Center :
                            (item.returnType == ReturnType.Int || item.returnType == ReturnType.Double) ? HorzAlignment.Near :
                            (!string.IsNullOrEmpty(item.format) && item.format.First() == '[' && item.format.Last() == ']') ? HorzAlignment.Near : HorzAlignment.Far;
                        break;
                    case HAlignment.Left: tc.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near; break;
                    case HAlignment.Center: tc.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center; break;
                    case HAlignment.Right: tc.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far; break;
                    // An unrecognised alignment value leaves the cell alignment at its default.
                    default: break;
                }
                tc.AppearanceCell.Options.UseTextOptions = true;

                // A new GUID without dashes gives each column a 32-character field name that no
                // other column shares, even when two entries point at the same parameter.
                tc.FieldName = Guid.NewGuid().ToString().Replace("-", "");
                // The entry is stored in Tag, which is how ApplyColumnCaptions later finds these
                // columns again.
                tc.Tag = info;
                tc.UnboundType = UnboundColumnType.Bound;
                tc.Width = ((AGFixedColumnInfo)info).width;

                var checkkey = ((AGFixedColumnInfo)info).name + Environment.NewLine + ((AGFixedColumnInfo)info).alias;

                tc.Visible = true;

                // When the key matches an entry recorded in currentColl, that entry's sort index
                // and sort order are copied onto the new column.
                if (currentColl.ContainsKey(checkkey))
                {
                    var p = currentColl[checkkey];
                    tc.SortIndex = p.Item2;
                    tc.SortOrder = p.Item1;
                }

                elementTree.Columns.Add(tc);
            }

            elementTree.EndUpdate();
            // Auto width is on only when there are no status columns; with any column present, the
            // stored fixed widths apply.
            elementTree.OptionsView.AutoWidth = !StatusColumns.Any();
        }

        // 28.12.2018 Обновим выравнивания в соответствии с запросом
        private void ApplyColumnCaptions()
        {
            HAlignment hor;

            // Only captions and cell alignments are rewritten; width, image, visibility and sort
            // settings of the existing columns stay as they are.
            foreach (TreeListColumn column in elementTree.Columns)
            {
                AGStatusColumnInfo ci = column.Tag as AGStatusColumnInfo;
                // Columns not built from a status entry are skipped.
                if (ci is null) continue;
                // 28.12.2018 Меняем гениально запоздалым способом старые формы
                bool byAlias = !string.IsNullOrEmpty(((AGFixedColumnInfo)ci).alias);
                string s = (byAlias) ? ((AGFixedColumnInfo)ci).alias : ((AGFixedColumnInfo)ci).name;
                if (byAlias)
                {
                    if (s.StartsWith("%"))
                        s = s.Remove(0, 1);
                    // 14.10.2020 Удалим %A и все символы после нее. Уж почему так - неизвестно
                    if (s.IndexOf("%A") != -1) s = s.Remove(s.IndexOf("%A"));
                }

                // The lookup repeats the one in PopulateColumns, so a column resolves to the same
                // parameter in both places.
                DevPrmsGroupInfo[] groups = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(deviceGuid, DevPrmsType.AllPrms, ImagesSize.Images_16x16);
                DevPrmInfo item = (byAlias) ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, s, AddValueType.All, groups, out _) :
                                              DevPrmsGroupInfo.getPrmInfoByName(string.Empty, s, AddValueType.All, groups, out _);

                // 03.07.2019 Если не нашли добавочные значения 
                item ??= (byAlias) ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, s, AddValueType.Direct, groups, out _) :
                                          DevPrmsGroupInfo.getPrmInfoByName(string.Empty, s, AddValueType.Direct, groups, out _);

                column.Caption =
                     (ci.description is null || ci.description.UseIndividualCaption == false) ?
                     GetColumnCaption(column, item, ci.description is not null ? ci.description.UseDefaultSubCaption : false) : ci.caption;
                // 29.07.2021 Выравнивания
                hor = ci.HorzAlignment;
                switch (hor)
                {
                    case HAlignment.Auto:
                        column.AppearanceCell.TextOptions.HAlignment =
                            (item is null || item.returnType == ReturnType.Text) ? HorzAlignment.Center :
                            (item.returnType == ReturnType.Int || item.returnType == ReturnType.Double) ? HorzAlignment.Near :
                            (!string.IsNullOrEmpty(item.format) && item.format.First() == '[' && item.format.Last() == ']') ? HorzAlignment.Near : HorzAlignment.Far;
                        break;
                    case HAlignment.Left: column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near; break;
                    case HAlignment.Center: column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center; break;
                    case HAlignment.Right: column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far; break;
                    default: break;
                }
            }
        }

        internal void ReloadTree(GarraTix.IZennoDor p_Shell)
        {
            // Nothing happens unless the tree is bound to a List of ElementTreeListNode.
            if (elementTree.DataSource is not List<ElementTreeListNode> nodes) return;

            elementTree.BeginUpdate();

            // The raw focused node is kept for a reference comparison after the reload.
            TreeListNode n = elementTree.FocusedNode;
            NodeFocusState nodeOld = new(elementTree.FocusedNode, nodes, false);

            // Handlers are detached so the expanding, collapsing and refocusing below do not fire
            // them.
            elementTree.BeforeExpand -= new BeforeExpandEventHandler(OnBeforeExpand);
            // The top visible node is captured so the scroll position can be put back after nodes
            // are rebuilt.
            NodeFocusState nodeVisible = new(elementTree.GetNodeByVisibleIndex(elementTree.TopVisibleNodeIndex), nodes, false);
            elementTree.AfterCollapse -= new NodeEventHandler(OnAfterCollapse);
            elementTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);

            // 13.09.2021 Неважно что такое состояние, мы открываемся всегда раскрытыми
            foreach (int ID in TreeNodes.Select(m => m.DeviceGuidID).ToArray())
            {
                // A device whose key is no longer in the tree is skipped.
                TreeListNode node = elementTree.FindNodeByKeyID(ID);
                if (node is not null)
                {
                    // ApplyGroupExpansion runs only when PopulateNodes returns false; in both
                    // cases the whole node is expanded afterwards.
                    if (PopulateNodes(nodes, node, IncludeGroups, IncludeElements, MaxDepth, p_Shell) == false)
                        ApplyGroupExpansion(nodes, node);
                    node.ExpandAll();
                }
            }

            // 13.12.2018 Теоретически если попали в START то должен он быть
            TreeListNode nodeStart = FindNextMatch(nodeOld.Node);
            // Focus moves while FocusedNodeChanged is detached, so its handler does not see this
            // change.
            if (nodeStart is not null) elementTree.FocusedNode = nodeStart;

            elementTree.AfterCollapse += new NodeEventHandler(OnAfterCollapse);

            elementTree.BeforeExpand += new BeforeExpandEventHandler(OnBeforeExpand);
            // The scroll position is restored only when the saved top node was found.
            if (nodeVisible.Node is not null) elementTree.TopVisibleNodeIndex = elementTree.GetVisibleIndexByNode(nodeVisible.Node);
            elementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);

            elementTree.EndUpdate();

            // 01.11.2019 Это сложнее конечно  показать запрошенное устройсво
            if (n != elementTree.FocusedNode)
            {
                NodeFocusState nodeNew = new(elementTree.FocusedNode, nodes, false);
                if (!nodeOld.Equals(nodeNew))
                {
                    UpdateSelection(elementTree.FocusedNode, p_Shell.Guid);
                }
            }
        }
    }
}
