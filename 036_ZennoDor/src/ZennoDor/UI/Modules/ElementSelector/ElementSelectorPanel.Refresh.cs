namespace ZennoDor.UI.Modules.ElementSelector
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraTreeList.Nodes;
    using GarraTix;
    using ZennoDor.Modules.ElementSelector;

    public partial class ElementSelectorPanel
    {
        /// <summary>
        /// Builds the element tree again after a change of settings, elements, virtual tree or grouping (the modules and
        /// the panel call it under the names FireChanges, setValues, RefreshView, ReloadElements, saveData and
        /// SetColorFromVirtualTree): the scheme's elements of the panel's kind, grouped or laid out by the current virtual
        /// tree, with their names, numbers and images, and (for devices) a line for a device without sources; then the
        /// element asked for (or the one focused before) is focused again.
        /// </summary>
        internal void FireChanges(SettingsType settingsType, ElementType changedElement, GarraTix.IZennoDor shell, ImagesContainer images,
            bool resetSelection, bool notFromEvent, Guid selectedGuid, bool firstRun)
        {
            if (shell == null)
                return;
            if (images != null)
                Images = images;
            var focusedGuid = !resetSelection && ElementTree.FocusedNode != null && ElementTree.DataSource is List<ElementTreeListNode> oldNodes
                ? oldNodes[ElementTree.FocusedNode.Id].GUID
                : Guid.Empty;
            // checked elements stay checked through the rebuild; the first rebuild after a settings load checks the saved ones
            var checkedGuids = SelectedElementPelrimex ?? GetElementPelrimex(false) as HashSet<Guid>;
            // expanded groups and devices stay expanded too (a host's change rebuilt the tree at each click, folding it up)
            var expanded = ElementTree.DataSource is List<ElementTreeListNode> shown
                ? ElementTree.GetNodeList().Where(node => node.Expanded).Select(node => (shown[node.Id].GUID, shown[node.Id].Type)).ToList()
                : new List<(Guid, GroupNodeType)>();

            var settings = shell.GetMySettings(SettingsType.ModuleSettingsIndividual, ElementType.Module, Guid.Empty)?.OfType<ModIndSettings>().FirstOrDefault();
            var elements = shell.GetElementNodes(elementType, Guid.Empty, true) ?? new GroupOrElementInfo[0];
            var virtualTree = activeGroupId == Guid.Empty ? null : virtualTrees?.FirstOrDefault(tree => tree.Guid == activeGroupId);

            int id = 1;
            var nodes = ElementTreeListNodeExtenders.CreateList(elements, settings?.hideRoot ?? false, GroupingItem.Checked, ref id,
                str_Groups, str_Unknown, str_Error, shell, ActiveGroupings, true, virtualTree);
            ElementTreeListNodeExtenders.SetNamesAndNumbers(nodes, elementType, shell.GetMySettings, shell.PropertiesRegistry.GetProps, shell.GetSerialNumber, shell.GetElementNodeInfo);
            if (Images?.smallBackImages != null)
                ElementTreeListNodeExtenders.SetImageIndexes(nodes, elementType, shell.GetImageProps, Images.smallBackImages);
            if (elementType == ElementType.Device && !disableFilesView)
                ElementTreeListNodeExtenders.CreateDataSourceNodes(nodes, str_NoSources, id + nodes.Count);

            ElementTree.BeginUpdate();
            ElementTree.DataSource = nodes;
            ElementTree.EndUpdate();
            foreach (var key in expanded) // parents first, as listed; a device's expansion adds its source rows
            {
                var node = ElementTree.GetNodeList().FirstOrDefault(n => ElementTree.DataSource is List<ElementTreeListNode> rows && (rows[n.Id].GUID, rows[n.Id].Type) == key);
                if (node != null)
                    node.Expanded = true;
            }
            if (checkedGuids?.Count > 0)
                ApplySelection(checkedGuids);
            if (nodes.Count > 0)
                SelectedElementPelrimex = null;

            var guid = selectedGuid != Guid.Empty && nodes.Any(node => node.GUID == selectedGuid) ? selectedGuid : focusedGuid;
            if (guid != Guid.Empty)
                SelectElement(guid);
        }

        /// <summary>
        /// Focuses the node of the element (of its source of the given kind, when one is asked for and shown): the modules
        /// call it under the names SelectElement, setCurrentGroupOrDevice, treeView_Selected and tkl. False when the tree
        /// shows no such element.
        /// </summary>
        internal bool SelectElement(Guid elementId, SourceType sourceType = default)
        {
            if (!(ElementTree.DataSource is List<ElementTreeListNode> nodes))
                return false;
            var element = nodes.FirstOrDefault(node => node.GUID == elementId && node.Type != GroupNodeType.Group);
            if (element == null)
                return false;
            var target = sourceType == default
                ? element
                : nodes.FirstOrDefault(node => node.ParentID == element.ID && node.sourceInfo?.sourceType == sourceType) ?? element;
            TreeListNode treeNode = ElementTree.FindNodeByKeyID(target.ID);
            if (treeNode == null)
                return false;
            ElementTree.FocusedNode = treeNode;
            return true;
        }
        /// <summary>Shows the current virtual tree in the bar's list (none when the active one is gone).</summary>
        public void RefreshCurrentVirtualTreeComboBox()
        {
            var current = virtualTrees?.FirstOrDefault(tree => tree.Guid == activeGroupId);
            comboBarItem.EditValue = current?.Guid ?? Guid.Empty;
        }

        /// <summary>The tree follows the look and feel: taken now, and again each time its style changes.</summary>
        private void AttachLookAndFeel(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            lookAndFeel.StyleChanged -= OnLookAndFeelChanged;
            lookAndFeel.StyleChanged += OnLookAndFeelChanged;
            setupTreeListSkin(lookAndFeel);
        }

        // the tree's skin is the look and feel's (the stand-in draws no skins: the name is kept)
        private void setupTreeListSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            if (lookAndFeel != null && lookAndFeel != ElementTree.LookAndFeel)
                ElementTree.LookAndFeel.SkinName = lookAndFeel.SkinName;
        }
    }
}
