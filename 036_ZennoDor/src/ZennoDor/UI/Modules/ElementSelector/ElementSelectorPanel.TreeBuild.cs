/*
 * Sets up the element tree's status columns, refreshes its online states and rebuilds the panel's
 * two popup menus. ApplyColumnSettings resolves a device parameter for each status column and uses
 * it to set that column's caption and cell alignment. OnSelectorChanged refreshes the tree through
 * PopulateTree, then applies the two masks. RebuildTree re-applies node expansion with the focus
 * and expand/collapse handlers detached, then restores the focused and top rows. Both menu
 * builders detach and remove every existing bar item before adding fresh ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.Classes.Properties;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using PluginInterface = GarraTix;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Only columns whose Tag holds an AGStatusColumnInfo are changed; the parameter info
        /// resolved for each one decides both its caption and its default alignment.
        /// </summary>
        private void ApplyColumnSettings()
        {
            PluginInterface.HAlignment alignment = default(PluginInterface.HAlignment);
            foreach (TreeListColumn column in ElementTree.Columns)
            {
                AGStatusColumnInfo statusInfo = column.Tag as AGStatusColumnInfo;
                if (statusInfo == null)
                {
                    continue;
                }
                // The parameter group array is requested again for each status column, for the
                // panel's DeviceGuid, online-info parameters and the 16-pixel tree image size.
                var groups = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, PluginInterface.DevPrmsType.OnlineInfo, PluginInterface.ImagesSize.TreeImages16);
                PluginInterface.DevPrmsGroupInfo group;
                bool hasAlias = !string.IsNullOrEmpty(statusInfo.alias);
                var prmName = hasAlias ? statusInfo.alias : statusInfo.name;
                // Without an alias, the name is normalised: a leading "T_" loses only its first
                // character and anything from the first "(" is cut, so "T_Speed(km)" becomes
                // "_Speed".
                if (!hasAlias)
                {
                    if (prmName.StartsWith("T_"))
                    {
                        prmName = prmName.Remove(0, 1);
                    }
                    if (prmName.IndexOf("(") != -1)
                    {
                        prmName = prmName.Remove(prmName.IndexOf("("));
                    }
                }
                PluginInterface.DevPrmInfo prmInfo = hasAlias
                    ? PluginInterface.DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, PluginInterface.AddValueType.None, groups, out group)
                    : PluginInterface.DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, PluginInterface.AddValueType.None, groups, out group);
                // If the lookup with AddValueType.None finds nothing, it is repeated with
                // AddValueType.GUID; prmInfo can still be null afterwards, and both the caption
                // and the alignment code allow for that.
                if (prmInfo == null)
                {
                    prmInfo = hasAlias
                        ? PluginInterface.DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, PluginInterface.AddValueType.GUID, groups, out group)
                        : PluginInterface.DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, PluginInterface.AddValueType.GUID, groups, out group);
                }
                var captionColumn = column;
                // An individual caption is used only when a description exists and asks for it;
                // otherwise GetColumnCaption builds one, and the default sub-caption flag is false
                // when there is no description.
                captionColumn.Caption = statusInfo.description != null && statusInfo.description.UseIndividualCaption
                    ? statusInfo.caption
                    : GetColumnCaption(column, prmInfo, statusInfo.description != null ? statusInfo.description.UseDefaultSubCaption : false);
                alignment = statusInfo.HorzAlignment;
                switch (alignment)
                {
                    case PluginInterface.HAlignment.Default:
                        TextOptions textOptions = column.AppearanceCell.TextOptions;
                        HorzAlignment horzAlignment;
                        // Default alignment: no parameter info or an Error return type centres the
                        // cell. Bool, WBitMask or a format wrapped in brackets such as "[a]"
                        // aligns it left. Any other type, for example with format "0.00" or no
                        // format, aligns it right.
                        if (prmInfo == null || prmInfo.returnType == PluginInterface.ReturnType.Error)
                        {
                            horzAlignment = HorzAlignment.Center;
                        }
                        else if (prmInfo.returnType != PluginInterface.ReturnType.Bool && prmInfo.returnType != PluginInterface.ReturnType.WBitMask
                            && (string.IsNullOrEmpty(prmInfo.format) || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']'))
                        {
                            horzAlignment = HorzAlignment.Far;
                        }
                        else
                        {
                            horzAlignment = HorzAlignment.Near;
                        }
                        textOptions.HAlignment = horzAlignment;
                        break;
                    case PluginInterface.HAlignment.Left:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case PluginInterface.HAlignment.Center:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case PluginInterface.HAlignment.Right:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
            }
        }

        /// <summary>
        /// The tree's online states are refreshed first, and the receiving and message masks are
        /// applied afterwards, in that order.
        /// </summary>
        private void OnSelectorChanged(object sender, EventArgs args)
        {
            PopulateTree(Shell);
            ApplyReceivingMask(Shell);
            ApplyMessageMask(Shell);
        }

        /// <summary>
        /// Returns before BeginUpdate when the data source is not an ElementTreeListNode list, so
        /// no update is left open.
        /// </summary>
        internal void RebuildTree(PluginInterface.IZennoDor e)
        {
            TreeListNode previousFocusedNode = null;
            SourceGroupKey focusedKey = default(SourceGroupKey);
            SourceGroupKey topKey = default(SourceGroupKey);
            TreeListNode topNode = null;
            if (!(ElementTree.DataSource is List<ElementTreeListNode> nodes))
            {
                return;
            }
            ElementTree.BeginUpdate();
            previousFocusedNode = ElementTree.FocusedNode;
            // The focused and top rows are captured as keys before any expansion changes, so they
            // can be located again once the node layout has changed.
            focusedKey = new SourceGroupKey(previousFocusedNode, nodes, false);
            topKey = new SourceGroupKey(ElementTree.GetNodeByVisibleIndex(ElementTree.TopVisibleNodeIndex), nodes, false);
            // These handlers are detached so that the expansion and focus changes made below don't
            // run them; they are attached again before EndUpdate.
            ElementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            ElementTree.BeforeExpand -= OnBeforeExpand;
            ElementTree.AfterCollapse -= OnAfterCollapse;
            // The IDs are copied into an array first, so the loop works on a fixed set of keys.
            var keyPelrimex = NodeList.Select(node => node.ID).ToArray();
            for (int index = 0; index < keyPelrimex.Length; index++)
            {
                var keyId = keyPelrimex[index];
                var treeNode = ElementTree.FindNodeByKeyID(keyId);
                if (treeNode != null)
                {
                    // When RestoreNodeExpansion returns false, UpdateNodeExpansion is used
                    // instead; either way, each node that is found is then fully expanded.
                    if (!RestoreNodeExpansion(nodes, treeNode, disableFilesView, expandOnFind, maxDepth, e))
                    {
                        UpdateNodeExpansion(nodes, treeNode);
                    }
                    treeNode.ExpandAll();
                }
            }
            // Focus is moved only when the saved key matches a node; otherwise the tree keeps
            // whatever focus it now has.
            var matchingNode = FindMatchingNode(focusedKey.FindMatchingNode);
            if (matchingNode != null)
            {
                ElementTree.FocusedNode = matchingNode;
            }
            ElementTree.AfterCollapse += OnAfterCollapse;
            ElementTree.BeforeExpand += OnBeforeExpand;
            ElementTree.FocusedNodeChanged += OnFocusedNodeChanged;
            topNode = topKey.FindMatchingNode;
            if (topNode != null)
            {
                // The scroll position is restored by turning the matched top node back into a
                // visible index.
                ElementTree.TopVisibleNodeIndex = ElementTree.GetVisibleIndexByNode(topNode);
            }
            ElementTree.EndUpdate();
            // SelectNode runs only when the focused node object changed and its key also differs,
            // so finding the same logical row again does not select it again.
            if (previousFocusedNode != ElementTree.FocusedNode)
            {
                SourceGroupKey newFocusedKey = new SourceGroupKey(ElementTree.FocusedNode, nodes, false);
                if (!focusedKey.Equals(newFocusedKey))
                {
                    SelectNode(ElementTree.FocusedNode, e.Guid);
                }
            }
        }

        internal void PopulateTree(PluginInterface.IZennoDor e)
        {
            // Works only for the Table element type and a node-list data source; otherwise nothing
            // is refreshed.
            if (elementType != PluginInterface.ElementType.Table)
            {
                return;
            }
            var nodes = ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
            {
                return;
            }
            // Only columns that are not fixed and have a SortIndex of zero or more count as
            // sorted; in that case BeginSort and EndSort wrap the update so the sort is applied
            // once at the end.
            bool sorted = ElementTree.Columns
                .Where(column => column.Fixed == FixedStyle.None)
                .Any(column => column.SortIndex >= 0);
            if (sorted)
            {
                ElementTree.BeginSort();
            }
            ElementTree.BeginUpdate();
            // These counters are passed by reference to UpdateOnlineStates and are not read again
            // in this method.
            int firstCount = 0;
            int secondCount = 0;
            int thirdCount = 0;
            // The global settings are taken as the first element of the returned array and cast to
            // ModComSettings.
            ModComSettings settings = (ModComSettings)e.GetMySettings(PluginInterface.SettingsType.Global, PluginInterface.ElementType.Settings, default(Guid), PluginInterface.InheritType.Current)[0];
            IDeviceSelectorProvider provider = (IDeviceSelectorProvider)e.DeviceSelector;
            var treeNodes = ElementTree.Nodes;
            // With no selection, the child online info of fallbackElementId is fetched. With a
            // selection, info is fetched only for the GUIDs of top-level tree nodes whose list
            // entry, indexed by the tree node's Id, has the Element type.
            var onlineInfo = !HasSelection
                ? provider.GetChildrenOnlineInfoArrays(fallbackElementId)
                : provider.GetOnlineInfoArray(ElementTree.Nodes
                    .Select(treeNode => nodes[treeNode.Id])
                    .Where(node => node.Type == GroupNodeType.Element)
                    .Select(node => node.GUID));
            // A single UTC timestamp is passed in, so every node updated in this pass gets the
            // same time.
            UpdateOnlineStates(nodes, treeNodes, onlineInfo, ref firstCount, ref secondCount, ref thirdCount, DateTime.UtcNow, (GarraTix.UI.IZennoDor)e, settings);
            ElementTree.EndUpdate();
            if (sorted)
            {
                ElementTree.EndSort();
            }
        }

        internal void BuildElementMenu(PluginInterface.IZennoDor e, LookUpEditItem[] items)
        {
            // Like PopulateTree, this only runs for the Table element type.
            if (elementType != PluginInterface.ElementType.Table)
            {
                return;
            }
            ElementsMenu.BeginUpdate();
            // The first link is removed each time until none remain; unsubscribing the handler and
            // removing the item from barManager keep old buttons from firing or building up in the
            // manager.
            while (((BarLinkContainerItem)ElementsMenu).ItemLinks.Count > 0)
            {
                BarItem oldItem = ((BarLinkContainerItem)ElementsMenu).ItemLinks[0].Item;
                oldItem.ItemClick -= OnPrimaryItemClick;
                ((BarLinkContainerItem)ElementsMenu).ItemLinks.RemoveAt(0);
                barManager.Items.Remove(oldItem);
            }
            // A null items array leaves the menu empty after clearing.
            if (items != null)
            {
                foreach (LookUpEditItem item in items)
                {
                    BarItem barItem = new BarButtonItem();
                    barItem.Manager = barManager;
                    barItem.Caption = item.Display;
                    // The image index is set only when the manager's images are an
                    // ImageCollection; an image key that isn't in the collection gives an index of
                    // -1.
                    if (barManager.Images is ImageCollection)
                    {
                        barItem.ImageIndex = ((ImageCollection)barManager.Images).Images.Keys.IndexOf(item.Image);
                    }
                    // The button's Tag holds the item's value, so the click handler can tell the
                    // buttons apart.
                    barItem.Tag = item.Value;
                    barItem.ItemClick += OnPrimaryItemClick;
                    barManager.Items.Add(barItem);
                    ((BarLinkContainerItem)ElementsMenu).AddItem(barItem);
                }
            }
            ElementsMenu.EndUpdate();
        }

        internal void BuildPropertyMenu(PluginInterface.IZennoDor e)
        {
            // Unlike the element menu, this one is rebuilt for every element type, using the same
            // clear-then-add steps.
            PropertiesMenu.BeginUpdate();
            while (((BarLinkContainerItem)PropertiesMenu).ItemLinks.Count > 0)
            {
                BarItem oldItem = ((BarLinkContainerItem)PropertiesMenu).ItemLinks[0].Item;
                oldItem.ItemClick -= OnPropertyEditorClick;
                ((BarLinkContainerItem)PropertiesMenu).ItemLinks.RemoveAt(0);
                barManager.Items.Remove(oldItem);
            }
            // Only properties the registry allows to be changed for the current element type get a
            // button.
            foreach (PropertyRegistrySettings setting in e.PropertiesRegistry.GetAllowedToChangeListByElementType(e, elementType))
            {
                BarItem barItem = new BarButtonItem();
                barItem.Manager = barManager;
                string caption = setting.GetCaption(CurrentLocale);
                // If there is no localized caption for CurrentLocale, the raw property name is
                // shown instead.
                barItem.Caption = string.IsNullOrEmpty(caption) ? setting.PropertyName : caption;
                // The icon comes from the first property type; with an empty list, FirstOrDefault
                // passes that type's default value.
                barItem.ImageOptions.Image = GetPropTypeIcon(setting.PropertyTypes.FirstOrDefault());
                // The button's Tag holds the whole registry setting, not just its name, for
                // OnPropertyEditorClick.
                barItem.Tag = setting;
                barItem.ItemClick += OnPropertyEditorClick;
                barManager.Items.Add(barItem);
                ((BarLinkContainerItem)PropertiesMenu).AddItem(barItem);
            }
            PropertiesMenu.EndUpdate();
        }
    }
}
