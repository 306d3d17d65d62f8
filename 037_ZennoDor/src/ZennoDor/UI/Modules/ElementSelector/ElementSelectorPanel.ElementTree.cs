/*
 * Refreshes the selector panel's element tree from the settings held by the zennoDor object. The
 * incoming settings change is first sorted into three flags: a full rebuild from configuration, a
 * name update or an image update. Module and common settings are then copied into panel
 * properties. A full rebuild snapshots the old list's selection, expansion, check marks and top
 * row, replaces the data source, and restores them by GUID. Otherwise the existing list is
 * refreshed in place. On a first run with grouping on, a new list that matches the current one
 * structurally only triggers RefreshNodes, and the method returns.
 */
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Rebuilds or refreshes the element tree after a settings change. When a full rebuild
        /// runs, the focused node, expanded branches, check marks and scroll position are carried
        /// over by GUID, because node PelriMex are reassigned on each rebuild.
        /// </summary>
        internal void RefreshElementTree(GarraTix.SettingsType settingsType, ElementType elementType, GarraTix.IZennoDor zennoDor, ImagesContainer imagesContainer, bool resetSelection, bool notFromEvent, Guid selectedGUID, bool firstRun = false)
        {
            // The container is kept on the panel before any early return, so it is updated even
            // when nothing else changes.
            images = imagesContainer;

            // The && terms bind tighter than ||. Indicator options count only for the Element
            // type, profile-group changes only for this panel's own type, and any Legacy flag
            // always counts. For example, ModDevIndOptions sent for ElementType.Device leaves this
            // false unless another term holds. When true, this flag selects the full rebuild
            // branch.
            var updateFromConfig = elementType == ElementType.Element && settingsType.HasFlag(SettingsType.ModDevIndOptions)
                || elementType == this.elementType && settingsType.HasFlag(SettingsType.ProfileGroup)
                || settingsType.HasFlag(SettingsType.Legacy);

            // Used only on the refresh branch. The full rebuild recomputes names for every node
            // anyway.
            var updateNames = elementType == this.elementType && (settingsType.HasFlag(SettingsType.ModDevModel) || settingsType.HasFlag(SettingsType.ModDevComOptions))
                || settingsType.HasFlag(SettingsType.SerialNoKey);

            // Common-options changes affect images only for the Element type. Serial-number and
            // source-info changes count only for this panel's type, while any UsbDeviceKey change
            // counts for every type.
            var updateImages = elementType == ElementType.Element && (settingsType.HasFlag(SettingsType.ModComOptions) || settingsType.HasFlag(SettingsType.ModDevComOptions))
                || settingsType.HasFlag(SettingsType.UsbDeviceKey)
                || elementType == this.elementType && settingsType.HasFlag(SettingsType.ModDevSerialNoKey)
                || elementType == this.elementType && settingsType.HasFlag(SettingsType.DevSourceInfo);



            // Bound once here so the node-list extenders can look up names, properties, serial
            // numbers and images for each node during the rebuild or refresh.
            GetModuleSettings getModuleSettings = zennoDor.GetMySettings;
            GetElementProps getElementsProperties = zennoDor.PropertiesRegistry.GetProps;
            GetElementNodeInfo getElementNodeInfo = zennoDor.GetElementNodeInfo;
            GetSerialNo getElementSerialNo = zennoDor.GetSerialNumber;
            GetImageProps getElementImageProperties = zennoDor.GetImageProps;

            // The first returned entry is read as individual module settings. It also supplies
            // hideRoot for list building and root expansion further down.
            var settings = zennoDor.GetMySettings(SettingsType.ModDevIndOptions, ElementType.Element, Guid.Empty)[0] as ModIndSettings;
            ApplySettings(settings);
            ColumnWidth = settings.squareDecPlacesNum;
            InitialLevel = settings.perimeterDecPlacesNum;
            // For a Device panel, the status image lists are reloaded only when neither the config
            // flag nor the image flag is set; otherwise the lists from the previous call stay. The
            // non-short-circuit | gives the same result as || here.
            if (this.elementType == ElementType.Device && !(updateFromConfig | updateImages))
            {
                barManager.Images = (((IDeviceSelectorProvider)zennoDor.DeviceSelector).GetStatusImages(ImagesSize.Mini16) as GarraTix.Extenders.ImageCollection)?.ToDEImageCollection();
                ImageList = (((IDeviceSelectorProvider)zennoDor.DeviceSelector).GetStatusImages(ImagesSize.Mini20) as GarraTix.Extenders.ImageCollection)?.ToDEImageCollection();
            }

            elementTree.ColumnsImageList = ImageList;

            var modComSettings = (ModComSettings)zennoDor.GetMySettings(SettingsType.ModComOptions, ElementType.Element, Guid.Empty)[0];
            VirtualTrees = modComSettings.VirtualTrees;
            // The virtual tree whose GUID equals ActiveGuid2, or null when ActiveGuid2 is empty or
            // has no match. It is passed to every CreateList call.
            var curVTree = ActiveGuid2 != Guid.Empty ? VirtualTrees.FirstOrDefault(vt => vt.URSAFilterOptionsVTWindow.VirtualTreeGUID == ActiveGuid2) : null;

            // Only device-level common settings carry the filter text, export path, source
            // parameters and group items, and the group menu is rebuilt from them. Plain common
            // settings leave these properties as they were.
            if (modComSettings is ModDevComSettings devComSettings)
            {
                FilterText = devComSettings.dateFormat;
                ExportPath = devComSettings.timeFormat;
                SourceParameters = devComSettings.sourcesParams.Values.ToArray();
                GroupItems = devComSettings.groupsList;
                RebuildGroupMenu(true);
            }

            bool isIndicatorHidden, isDevicesHidden, isDataSourcesHidden;
            // Without device-level individual settings, the indicator and data-source nodes are
            // hidden and devices are shown. IncludeElements, MaxDepth and SortMode keep their
            // previous values.
            if (settings is ModDevIndSettings devModel)
            {
                isIndicatorHidden = devModel.hideOnlineIndicator;
                isDevicesHidden = devModel.hideDevices;
                isDataSourcesHidden = devModel.hideDataSources;
                IncludeElements = devModel.hideFiles;
                MaxDepth = devModel.hideFilesTime;
                SortMode = devModel.sortFilesMode;
            }
            else
            {
                isIndicatorHidden = true;
                isDevicesHidden = false;
                isDataSourcesHidden = true;
            }

            // Both stay null unless the first-run comparison builds them. The rebuild branch then
            // reuses them instead of fetching and building a second time.
            GroupOrElementInfo[] groupsGUIDs = null;
            List<ElementTreeListNode> nodes = null;

            // Running node ID counter, passed by ref to CreateList. Its value afterwards seeds
            // CreateDataSourceNodes, so data-source node IDs continue the same sequence.
            int iID = 1;
            List<ElementTreeListNode> curNodes = null;
            if (firstRun)
            {
                if (GroupingItem.Checked)
                {
                    // With devices hidden, only accessible device nodes are fetched. Otherwise the
                    // cropped element nodes of this panel's type are fetched from the root.
                    groupsGUIDs = isDevicesHidden 
                        ? zennoDor.GetAccessibleDeviceNodes() 
                        : zennoDor.GetElementNodes(this.elementType, Guid.Empty, cropped: true);
                    nodes = ElementTreeListNodeExtenders.CreateList(groupsGUIDs, settings.hideRoot, GroupingItem.Checked, ref iID, ZennoDor.Classes.GlobalSettings.CommonFields.str_All, str_Unknown, str_Error, zennoDor, GroupingInfos, excludeAbsentSources: VisibleColumnIndex == 0, curVTree);

                    curNodes = elementTree.DataSource as List<ElementTreeListNode>;
                    if (curNodes != null)
                    {
                        // Example: old [A, B, S1] and new [A, B, S2], where the S nodes are
                        // SourceInfo. The loop stops at i = 2 with count 3, the tail check is
                        // skipped, and the lists count as the same. Old [A, B] and new [A, B, C],
                        // with C a group, give i == count == 2, and nodes[2] marks a change.
                        bool theSame = true;
                        // The shared prefix is compared, and any structural node beyond it in
                        // either list counts as a change.
                        int i, count = Math.Min(curNodes.Count, nodes.Count);
                        for (i = 0; i < count; i++)
                        {
                            var nodeTo = nodes[i];
                            if (nodeTo.Type == GroupNodeType.SourceInfo)
                                break;
                            var nodeFrom = curNodes[i];
                            // Nodes are compared by position, so the same nodes in a different
                            // order count as a change.
                            if ((nodeTo.GUID != nodeFrom.GUID) || (nodeTo.path != nodeFrom.path))
                            {
                                theSame = false;
                                break;
                            }
                        }
                        if (theSame && i == count)
                        {
                            if (nodes.Count > count && nodes[count].Type != GroupNodeType.SourceInfo)
                                theSame = false;
                            else if (curNodes.Count > count && curNodes[count].Type != GroupNodeType.SourceInfo)
                                theSame = false;
                        }
                        // An unchanged structure only refreshes node states and returns. This
                        // skips the flag checks, ApplyReceivingStates and ApplyMessageStates, and
                        // leaves focus and expansion untouched.
                        if (theSame)
                        {
                            RefreshNodes(zennoDor);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Calls other than the first run rebuild and apply the columns instead of
                // comparing lists.
                PopulateColumns();
                ApplyColumnChanges();
            }

            // When none of the three flags is set, nothing further runs, not even RefreshNodes.
            if (!(updateFromConfig || updateNames || updateImages))
                return;

            // Calls raised from an event turn ShowGroups on. On the refresh branch, ShowGroups
            // then leads to InvalidateSources.
            if (!notFromEvent)
                ShowGroups = true;

            // indControl is null when the online indicator is hidden, which clears the tree's
            // state images. resIndicators takes the Mini16 entry of the module's image array.
            var indControl = isIndicatorHidden ? null : imagesContainer?.mediumStateImages.ToDEImageCollection();
            var resIndicators = ((GarraTix.UI.IZennoDor)zennoDor).GetModuleImages(this.elementType)[(int)ImagesSize.Mini16].ToDEImageCollection();
            IconList = imagesContainer?.mediumAddStateImages.ToDEImageCollection();

            if (updateFromConfig)
            {
                // The old list is kept because old tree node Ids index into it. That is how the
                // top-row snapshot and the parent and sibling lookups below map old tree nodes
                // back to GUIDs. The pending expansion snapshot is copied and then cleared, so it
                // is consumed only once.
                var savedCollapsed = elementTree.DataSource as List<ElementTreeListNode>;
                var collapsedSettings = new List<NodeSnapshot>(PendingEntries);
                PendingEntries.Clear();
                TreeNodes.Clear();

                if (groupsGUIDs == null)
                {
                    groupsGUIDs = isDevicesHidden 
                        ? zennoDor.GetAccessibleDeviceNodes() 
                        : zennoDor.GetElementNodes(this.elementType, Guid.Empty, cropped: true);
                }

                // With no groups, DefaultGuid keeps its previous value.
                if (groupsGUIDs.Length > 0)
                    DefaultGuid = groupsGUIDs[0].GUID;

                if (nodes == null)
                    nodes = ElementTreeListNodeExtenders.CreateList(groupsGUIDs, settings.hideRoot, GroupingItem.Checked, ref iID, ZennoDor.Classes.GlobalSettings.CommonFields.str_All, str_Unknown, str_Error, zennoDor, GroupingInfos, excludeAbsentSources: VisibleColumnIndex == 0, curVTree);

                // Data-source nodes are appended after the group and device nodes, continuing from
                // iID.
                if (!isDataSourcesHidden)
                    ElementTreeListNodeExtenders.CreateDataSourceNodes(nodes, str_NoSources, iID);

                // While IsEnabledState holds, a reset restores the Saved* selection, including the
                // checked GUIDs. IsEnabledState is cleared once that selection is placed, so the
                // saved values apply once. Otherwise the current check marks are captured, unless
                // some are already pending.
                if (resetSelection && IsEnabledState)
                {
                    deviceGuid = ActiveGuid;
                    GroupPath = SavedGroupPath;
                    FilePath = SavedFilePath;
                    DateTimeStamp = SavedDateTimeStamp;
                    PrimarySourceType = SavedSourceKind;
                    BinaryFormat = SavedBinaryFormat;
                    CheckedGuids = SavedCheckedGuids;
                }
                else if (CheckedGuids == null)
                    CheckedGuids = GetOrderedElementPelrimex(false) as HashSet<Guid>;

                // Direct calls with a positive DefaultDepth override the selection with the
                // Loaded* values. DefaultDepth counts down each time the selection is not found in
                // the new list, and it is zeroed once the selection is found.
                if (notFromEvent && DefaultDepth > 0)
                {
                    deviceGuid = SavedGuid;
                    GroupPath = LoadedGroupPath;
                    FilePath = LoadedFilePath;
                    DateTimeStamp = LoadedDateTimeStamp;
                    PrimarySourceType = LoadedSourceKind;
                    BinaryFormat = LoadedBinaryFormat;
                }

                NodeSnapshot expData = null;
                if (savedCollapsed != null)
                {
                    // The old top visible row is snapshotted, so its element can be scrolled back
                    // to the top through expData.Test after rebinding.
                    var oldTopIndex = elementTree.GetNodeByVisibleIndex(elementTree.TopVisibleNodeIndex);
                    if (oldTopIndex?.Id >= 0 && oldTopIndex.Id < savedCollapsed.Count)
                        expData = new NodeSnapshot(savedCollapsed[oldTopIndex.Id]);
                }

                ElementTreeListNode selectedNode = null;
                // With grouping on, VisibleColumnIndex 1 and no file path, the selection moves to
                // the first child of the node carrying deviceGuid, or else to the last Device
                // node. Example: a device with ID 5 and children 6 and 7 selects node 6.
                var findEquivalent = GroupingItem.Checked && VisibleColumnIndex == 1 && FilePath == null;
                if (savedCollapsed != null)
                {
                    if (findEquivalent)
                    {
                        var curSelNode = savedCollapsed.FirstOrDefault(a => a.GUID == deviceGuid);
                        if (curSelNode != null)
                        {
                            var curSelId = curSelNode.ID;
                            selectedNode = savedCollapsed.FirstOrDefault(a => a.ParentID == curSelId);
                            if (selectedNode == null)
                                selectedNode = savedCollapsed.LastOrDefault(a => a.Type == GroupNodeType.Device);
                        }
                    }
                    else
                        selectedNode = savedCollapsed.FirstOrDefault(a => a.GUID == deviceGuid);
                }

                // The old tree node is looked up by ID while the old data source is still bound.
                // The ancestor and sibling searches below start from it.
                TreeListNode oldNode = selectedNode != null ? elementTree.FindNodeByKeyID(selectedNode.ID) : null;
                TreeListNode selectedLast = oldNode;

                if (findEquivalent)
                {
                    // The same rule as for the old list picks the selection in the new list.
                    var newSelNode = nodes.FirstOrDefault(a => a.GUID == deviceGuid);
                    if (newSelNode != null)
                    {
                        var newSelId = newSelNode.ID;
                        selectedNode = nodes.FirstOrDefault(a => a.ParentID == newSelId);
                        if (selectedNode == null)
                            selectedNode = nodes.LastOrDefault(a => a.Type == GroupNodeType.Device);
                    }
                }
                else
                    selectedNode = nodes.FirstOrDefault(a => a.GUID == deviceGuid);

                // When the selection is gone from the new list, the GUIDs of its old ancestors are
                // collected, nearest first. The first ancestor still present becomes the
                // selection. oldNode climbs one level per miss, so it stays the old child of the
                // ancestor being tried.
                if (selectedNode == null)
                {
                    List<Guid> parents = new List<Guid>();
                    if (selectedLast != null)
                        while (true)
                        {
                            selectedLast = selectedLast.ParentNode;
                            if ((selectedLast == null) || (selectedLast.Id < 0) || (selectedLast.Id >= savedCollapsed.Count))
                                break;
                            parents.Add(savedCollapsed[selectedLast.Id].GUID);
                        }

                    foreach (var parGUID in parents)
                    {
                        selectedNode = nodes.FirstOrDefault(a => a.GUID == parGUID);
                        if (selectedNode != null)
                            break;
                        oldNode = oldNode.ParentNode;
                    }

                    // The old siblings of oldNode are searched, following ones first and then
                    // preceding ones. The first whose GUID survives replaces the ancestor, so a
                    // removed element hands focus to a neighbour rather than its parent.
                    if (selectedNode != null)
                    {
                        selectedLast = elementTree.FindNodeByKeyID(selectedNode.ID);

                        ElementTreeListNode cand = null;
                        selectedLast = oldNode;
                        while (selectedLast.NextNode != null)
                        {
                            selectedLast = selectedLast.NextNode;
                            var nextGUID = savedCollapsed[selectedLast.Id].GUID;
                            cand = nodes.FirstOrDefault(a => a.GUID == nextGUID);
                            if (cand != null)
                                break;
                        }
                        if (cand == null)
                        {
                            selectedLast = oldNode;
                            while (selectedLast.PrevNode != null)
                            {
                                selectedLast = selectedLast.PrevNode;
                                var prevGUID = savedCollapsed[selectedLast.Id].GUID;
                                cand = nodes.FirstOrDefault(a => a.GUID == prevGUID);
                                if (cand != null)
                                    break;
                            }
                        }
                        if (cand != null)
                            selectedNode = cand;
                    }
                    if (notFromEvent)
                        DefaultDepth--;
                }
                else
                {
                    if (notFromEvent)
                        DefaultDepth = 0;
                }

                try
                {
                    // Detached so that binding the new list and moving focus raise no selection
                    // events. It is reattached in finally, even if the rebuild throws.
                    elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;

                    elementTree.BeginUpdate();
                    elementTree.StateImageList = indControl;
                    elementTree.SelectImageList = resIndicators;
                    // Names and image indexes are set on the new list before it is bound.
                    nodes.SetNamesAndNumbers(this.elementType, getModuleSettings, getElementsProperties, getElementSerialNo, getElementNodeInfo);
                    nodes.SetImageIndexes(this.elementType, getElementImageProperties, resIndicators.ToAGImageCollection());
                    elementTree.DataSource = null;
                    elementTree.DataSource = nodes;

                    if (nodes != null)
                    {
                        if (collapsedSettings != null)
                        {
                            if (collapsedSettings.Any())
                            {
                                var indexes = new List<TreeListNode>();

                                // CollectLeafNodes matches the expansion snapshot against the new
                                // tree nodes, and each match is expanded.
                                CollectLeafNodes(nodes, elementTree.Nodes, indexes, collapsedSettings);

                                foreach (var curNode in indexes)
                                    curNode.Expanded = true;
                            }
                            collapsedSettings = null;
                        }

                        if (CheckedGuids != null)
                        {
                            // Check marks are restored by GUID. CheckedGuids is cleared
                            // afterwards, so the next rebuild captures them afresh.
                            ApplySelectedPelrimex(CheckedGuids);
                            CheckedGuids = null;
                        }

                        selectedLast = selectedNode != null ? elementTree.FindNodeByKeyID(selectedNode.ID) : null;
                        if (selectedLast != null)
                        {
                            // When a source kind is recorded and the selection is a Device, the
                            // device is expanded. Its child whose source info equals the saved
                            // timestamp, kind and format becomes the focus. On a reset,
                            // IsEnabledState is cleared only on such a match, or whenever the
                            // selection is not a Device or no source kind is recorded.
                            if ((PrimarySourceType != 0) && (nodes[selectedLast.Id].Type == GroupNodeType.Device))
                            {
                                selectedLast.ExpandAll();
                                foreach (var selectedGroup in selectedLast.Nodes)
                                {
                                    var curNode = (TreeListNode)selectedGroup;
                                    var curSInfo = nodes[curNode.Id].sourceInfo;
                                    if (curSInfo != null)
                                    {
                                        if (curSInfo.Equals(DateTimeStamp, PrimarySourceType, BinaryFormat))
                                        {
                                            selectedLast = curNode;
                                            if (!resetSelection)
                                                break;
                                            IsEnabledState = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (resetSelection)
                                IsEnabledState = false;
                        }

                        // With ShowAllCheck on, FindNextMatch may move the focus away from the
                        // restored node.
                        if (ShowAllCheck.Checked)
                            selectedLast = FindNextMatch(selectedLast);

                        if (expData != null)
                        {
                            var nodeByGUID = nodes.FirstOrDefault(expData.Test);
                            if (nodeByGUID != null)
                            {
                                var nextVisNode = elementTree.FindNodeByKeyID(nodeByGUID.ID);
                                if (nextVisNode != null)
                                    elementTree.TopVisibleNodeIndex = elementTree.GetVisibleIndexByNode(nextVisNode);
                            }
                        }

                        // A visible root is expanded, so the first level shows after the rebuild.
                        if (settings.hideRoot == false && elementTree.Nodes.Count > 0)
                            elementTree.Nodes[0]?.Expand();
                    }
                }
                finally
                {
                    // Focus is assigned on both sides of EndUpdate. The handler is reattached only
                    // afterwards, so neither assignment reaches OnFocusedNodeChanged.
                    if (selectedLast != null)
                        elementTree.FocusedNode = selectedLast;

                    elementTree.EndUpdate();
                    if (selectedLast != null)
                        elementTree.FocusedNode = selectedLast;

                    elementTree.FocusedNodeChanged += OnFocusedNodeChanged;
                }
                // Because the handler was detached, the final focus is passed to UpdateSelection
                // explicitly, together with selectedGUID.
                UpdateSelection(elementTree.FocusedNode, selectedGUID);
            }
            else
            {
                // The refresh branch keeps the bound list. Both handlers are detached while
                // RefreshDataSource runs, so the refresh triggers no expand or focus handling.
                elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;

                elementTree.BeforeExpand -= OnBeforeExpand;
                elementTree.RefreshDataSource();
                elementTree.BeforeExpand += OnBeforeExpand;

                elementTree.FocusedNodeChanged += OnFocusedNodeChanged;

                // Names and image indexes are recomputed in place on the bound list, and only for
                // the flags that are set.
                if (updateNames)
                    (elementTree.DataSource as List<ElementTreeListNode>).SetNamesAndNumbers(this.elementType, getModuleSettings, getElementsProperties, getElementSerialNo, getElementNodeInfo);

                if (updateImages)
                {
                    elementTree.StateImageList = indControl;
                    elementTree.SelectImageList = resIndicators;

                    (elementTree.DataSource as List<ElementTreeListNode>).SetImageIndexes(this.elementType, getElementImageProperties, resIndicators.ToAGImageCollection());
                }

                // ReloadTree runs on every refresh; source nodes are invalidated only while
                // ShowGroups is on.
                ReloadTree(zennoDor);

                if (ShowGroups)
                    InvalidateSources(selectedGUID, false);
            }

            // Both the rebuild and the refresh branch end by updating node, receiving and message
            // states.
            RefreshNodes(zennoDor);
            ApplyReceivingStates(zennoDor);
            ApplyMessageStates(zennoDor);
        }
    }
}
