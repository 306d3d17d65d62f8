/*
 * Finds or creates element records in the element tree, either from geometry data (filtered by
 * typeFilter) or from an imported property dictionary, and merges imported or plugin-produced
 * settings into each node's four settings sets. New records are added to database and dictionary
 * first, and only then is the matching TreeListNode looked up by the new key. The rest of the
 * class handles the tree's UI events: focus and cell changes, drag permission, keyboard shortcuts,
 * the context menu, per-cell editors, navigation icons and group footer counts. Shared state
 * includes typeFilter, treeElements, database, dictionary and autographInstance.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using ZennoDor.Classes;
using GarraTix;
using KML;
using Polenter.Serialization;

namespace ZennoDor
{
    public partial class ElementsForm : CustomSetupForm
    {
        #region Methods

        /// <summary>
        /// Returns an existing node when one matches for the current typeFilter, otherwise a new
        /// element. The new element goes under parentNode, or under a group named groupName among
        /// its direct children, which is reused or created. wasCreated reports a new element and
        /// createdGroup a new group. Only when stylesDictionary is non-null does the element also
        /// get a KML style and geometry object.
        /// </summary>
        private TreeListNode AddNode(TreeListNode parentNode, string groupName, string elementName,
            Color borderColor, Color fillColor, double borderWidth,
            int objectLinkID, string geoTag, double geoLat, double geoLon, double geoEle,
            List<List<KMLSinglePoint>> linestringCoordinates, List<List<KMLSinglePoint>> holeCoordinates,
            int lineBitmask, Dictionary<string, KMLStyle> stylesDictionary, string geoType,
            out bool createdGroup, out bool wasCreated)
        {
            KMLStyle style;
            TreeListNode target;

            // Matching key per filter: AddressBase matches on objectLinkID, and only when it is
            // positive; every other filter matches on a non-blank geoTag.
            switch (typeFilter)
            {
                case ElementType.AddressBase:
                    target = objectLinkID > 0 ? treeElements.FindNodeByFieldValue(ColFilteredTypeID.FieldName, objectLinkID) : null;
                    break;

                case ElementType.KML:
                    target = geoTag.IsNullOrWhiteSpace() ? null : treeElements.FindNodeByFieldValue(ColKMLTag.FieldName, geoTag);

                    // For KML points, a tag match is dropped when elementName.IsIn returns true
                    // for the found node's name, so a new point node is created instead of reusing
                    // it.
                    if (target != null && geoType.CompareIgnoreCaseTo("point") == 0 && elementName.IsIn(GetNode(target).GetName()))
                        target = null;

                    break;

                default:
                    target = geoTag.IsNullOrWhiteSpace() ? null : treeElements.FindNodeByFieldValue(ColKMLTag.FieldName, geoTag);
                    break;
            }

            // Both out flags are set before the early return, so callers always get defined
            // values.
            createdGroup = false;
            wasCreated = target == null;

            // An existing match is returned as is: no group lookup, renaming or style change
            // happens for it.
            if (!wasCreated)
                return target;

            ElementTreeViewNode parent = GetNode(parentNode);

            // The group search covers only direct children of parentNode and takes the first Group
            // whose name equals groupName exactly (case-sensitive).
            if (!groupName.IsNullOrWhiteSpace())
            {
                TreeListNode existingGroupNode = null;
                ElementTreeViewNode existingGroup = null;

                foreach (TreeListNode node in parentNode.Nodes)
                {
                    ElementTreeViewNode enode = GetNode(node);
                    if (enode.Type == GroupNodeType.Group && enode.GetName() == groupName)
                    {
                        existingGroupNode = node;
                        existingGroup = enode;
                        break;
                    }
                }

                if (existingGroupNode == null)
                {
                    createdGroup = true;
                    // A new group has FilteredTypeID 0, image index 0 and a fresh key, and hangs
                    // under the original parent.
                    ElementTreeViewNode newNodeGroup = new ElementTreeViewNode
                    {
                        Name = groupName,
                        FilteredTypeID = 0,
                        AddressLocationMasterKey = Guid.NewGuid(),
                        ParentNodeID = parent.GetNodeID(),
                        Type = GroupNodeType.Group,
                        ImageIndex = 0,
                    };
                    existingGroup = newNodeGroup;
                    // The record must be in database and dictionary before FindNodeByKeyID can
                    // return its tree node.
                    database.Add(existingGroup);
                    dictionary.Add(existingGroup.GetNodeID(), existingGroup);
                    existingGroupNode = treeElements.FindNodeByKeyID(existingGroup.GetNodeID());
                }

                // From here the element is created inside the group instead of directly under
                // parentNode.
                parentNode = existingGroupNode;
                parent = existingGroup;
            }

            // A blank elementName gets a unique name generated within the (possibly group) parent.
            // Elements use image index 2 and groups use 0.
            ElementTreeViewNode newNode = new ElementTreeViewNode
            {
                Name = elementName.IsNullOrWhiteSpace() ? GetUniqueNodeName(parentNode, GroupNodeType.Element) : elementName,
                FilteredTypeID = objectLinkID,
                AddressLocationMasterKey = Guid.NewGuid(),
                ParentNodeID = parent.GetNodeID(),
                Type = GroupNodeType.Element,
                ImageIndex = 2,
            };

            database.Add(newNode);
            dictionary.Add(newNode.GetNodeID(), newNode);

            // Styles are shared across calls through stylesDictionary, keyed by ARGB hex and
            // width. An opaque red border, opaque white fill and width 2 give
            // "FFFF0000-FFFFFFFF-2".
            if (stylesDictionary != null)
            {
                string gString = borderColor.ToArgb().ToString("X2") + "-" + fillColor.ToArgb().ToString("X2") + "-" + borderWidth.ToString();

                if (!stylesDictionary.TryGetValue(gString, out style))
                {
                    // Only an exact "Point" keeps the border colour as given; other types get
                    // TransparentColourizeColor(50, …). Because a style is made once per key, the
                    // first geoType seen for a key decides it for later calls too.
                    if (geoType == "Point")
                        style = KMLStyle.WithPaint(borderColor, fillColor, borderWidth);
                    else
                        style = KMLStyle.WithPaint(KMLTools.TransparentColourizeColor(50, borderColor), fillColor, borderWidth);
                    stylesDictionary.Add(gString, style);
                }

                newNode.kmlStyle = style;

                // Geometry is chosen in order: a non-negative lineBitmask gives a polyline,
                // otherwise a positive elevation gives a point, otherwise a polygon with
                // holeCoordinates as its holes.
                if (lineBitmask >= 0)
                    newNode.kmlObject = new KMLPolyline
                    { Points = Coordinates_List_To_Points(linestringCoordinates, 0), BitmaskOfSegments = lineBitmask };
                else if (geoEle > 0d)
                    newNode.kmlObject = new KMLPoint { Lat = geoLat, Lng = geoLon, Altitude = (int)geoEle };
                else
                    newNode.kmlObject = new KMLPolygon
                    { Points = Coordinates_List_To_Points(linestringCoordinates, 0), Holes = holeCoordinates };

                // The object takes the node's final name (possibly generated), and StyleID ties it
                // to the shared style.
                newNode.kmlObject.Name = newNode.GetName();
                ((KMLGeoObject)newNode.kmlObject).StyleID = newNode.kmlStyle.ID;
            }

            return treeElements.FindNodeByKeyID(newNode.GetNodeID());
        }

        /// <summary>
        /// Variant driven by imported properties: the master key, parent key and group flag come
        /// from allProps. A node already present by master key may be moved to a new parent group
        /// and get a new station position (changed reports this). Otherwise a node is created that
        /// keeps the imported key.
        /// </summary>
        private TreeListNode AddNode(TreeListNode parentNode, Dictionary<string, string> allProps,
            string groupName, int stationPosition, string stationLabel,
            out bool createdGroup, out bool wasCreated, out bool changed)
        {
            changed = false;
            // Missing or unparsable keys leave Guid.Empty, because TryParse also writes Empty on
            // failure.
            Guid gA = Guid.Empty;
            Guid gP = Guid.Empty;
            bool isGroup = false;

            if (allProps.ContainsKey(sysMasterKey))
                Guid.TryParse(allProps[sysMasterKey], out gA);

            if (allProps.ContainsKey(sysNodeParentID))
                Guid.TryParse(allProps[sysNodeParentID], out gP);

            // Only the exact string "True" (bool.TrueString, ordinal comparison) marks a group;
            // "true" does not.
            if (allProps.ContainsKey(sysIsGroup))
                isGroup = string.Equals(allProps[sysIsGroup], bool.TrueString);

            TreeListNode target = treeElements.FindNodeByKeyID(gA);
            TreeListNode parent = treeElements.FindNodeByKeyID(gP);
            ElementTreeViewNode parentNode2 = GetNode(parent);

            GroupNodeType type = isGroup ? GroupNodeType.Group : GroupNodeType.Element;

            createdGroup = false;
            wasCreated = target == null;

            if (!wasCreated)
            {
                ElementTreeViewNode targetNode = GetNode(target);
                targetNode.m_UpdateSettingsReference();

                if (gP != Guid.Empty)
                {
                    // A move needs four things: the node already has a parent, the imported parent
                    // exists, it differs from the current parent, and it is a Group.
                    if (targetNode.ParentNodeID != Guid.Empty && parentNode2 != null)
                        if (targetNode.ParentNodeID != gP && parentNode2.Type == GroupNodeType.Group)
                        {
                            // Walks up from the new parent towards the root. Reaching target means
                            // the new parent lies inside target's own subtree, and moving there
                            // would nest the node in itself, so the move happens only when the
                            // walk ends at null.
                            TreeListNode s = parent;

                            while (s != null && !s.Equals(target))
                                s = s.ParentNode;

                            if (s == null)
                            {
                                treeElements.MoveNode(target, parent);
                                targetNode.ParentNodeID = gP;
                                changed = true;
                            }
                        }
                }

                // For AddressBase elements, a stationPosition of 0 means no change. With
                // FilteredTypeID 3 and stationPosition 5, the value becomes 5, is pushed through
                // RefreshNodePriority and changed is set. A null FilteredTypeID also counts as
                // different.
                if (!isGroup && typeFilter == ElementType.AddressBase)
                {
                    int? testKey = targetNode.FilteredTypeID;

                    if (testKey != stationPosition && stationPosition != 0)
                    {
                        targetNode.FilteredTypeID = stationPosition;
                        RefreshNodePriority(stationPosition, target);
                        changed = true;
                    }
                }

                return target;
            }

            // A new node reuses the imported master key when present, so a later import of the
            // same data finds it. It uses the imported parent only if that parent is a Group,
            // otherwise parentNode. Groups, and elements with position 0, get a null
            // FilteredTypeID.
            ElementTreeViewNode newNode = new ElementTreeViewNode
            {
                Name = groupName.IsNullOrWhiteSpace() ? GetUniqueNodeName(parentNode, type) : groupName,
                FilteredTypeID = (!isGroup && stationPosition != 0 ? stationPosition : (int?)null),
                AddressLocationMasterKey = gA != Guid.Empty ? gA : Guid.NewGuid(),
                ParentNodeID = (gP != Guid.Empty && parentNode2 != null && parentNode2.Type == GroupNodeType.Group) ? gP : GetNode(parentNode).GetNodeID(),
                Type = type,
                ImageIndex = isGroup ? 0 : 2,
            };

            // As in the other overload, the record is registered before the tree lookup that
            // returns it.
            database.Add(newNode);

            dictionary.Add(newNode.GetNodeID(), newNode);

            return treeElements.FindNodeByKeyID(newNode.GetNodeID());
        }

        /// <summary>
        /// Merges settings into one node and returns whether any set changed. propertiesRegistry
        /// reports a change to the properties-registry module. KML nodes named "Point" take
        /// settings from a serialized store in addProps. All other cases go module by module
        /// through the plugin call and the settings updaters.
        /// </summary>
        private bool AddNewProperties(ElementTreeViewNode node, string elementName, Dictionary<string, string> addProps, int stationLabel, bool overwrite, out bool propertiesRegistry)
        {
            bool hasUpdated = false;
            propertiesRegistry = false;

            // This test uses the element name, not a geometry type, to select the serialized-store
            // path.
            if (typeFilter == ElementType.KML && elementName == "Point")
            {
                string tableNameMask = "tableName";
                foreach (KeyValuePair<string, string> entry in addProps)
                {
                    if (entry.Key.StartsWith(tableNameMask))
                    {
                        // Together with StartsWith, this accepts only a key exactly equal to
                        // "tableName.serialisedObject".
                        if (entry.Key.Substring(tableNameMask.Length) == ".serialisedObject")
                        {
                            // The value is read as UTF-8 text and deserialized with the XML
                            // settings from OwnTypesBinder; a root object of another type yields
                            // null and nothing is applied.
                            SharpSerializer serializer = new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings());
                            MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(entry.Value));
                            ElementSettingsStore store = serializer.Deserialize(memoryStream) as ElementSettingsStore;

                            if (store != null)
                            {
                                if (store.SettingStores != null)
                                {
                                    // SettingStores fill the element-individual set, matched by
                                    // Module.Name. The first installed module with that name wins,
                                    // and unknown names or empty DataProperties are skipped.
                                    foreach (CustomSettingsStore setting in store.SettingStores)
                                    {
                                        InstalledModule mod2 = autographInstance.installedModules.FirstOrDefault(x => x.Module.Name == setting.Name);

                                        if (mod2 != null && setting.DataProperties.Count() > 0)
                                        {
                                            node.ElmIndSettings.SetModuleSettings(mod2, setting.DataProperties.Select(a => a as IAutoGRAPHSettings).ToArray());
                                            hasUpdated = true;
                                        }
                                    }
                                }

                                // SectionStores fill the element-common set, matched by
                                // ModuleClass.Name instead of Module.Name.
                                if (store.SectionStores != null)
                                {
                                    foreach (CustomStoreModuleClass setting in store.SectionStores)
                                    {
                                        InstalledModule mod2 = autographInstance.installedModules.FirstOrDefault(x => x.ModuleClass.Name == setting.Name);

                                        if (mod2 != null)
                                            if (setting.DataProperties.Count() > 0)
                                            {
                                                node.ElmComSettings.SetModuleSettings(mod2, setting.DataProperties.Select(a => a as IAutoGRAPHSettings).ToArray());
                                                hasUpdated = true;
                                            }
                                    }
                                }

                                // GroupStores fill the group-individual set, matched by
                                // Module.Name.
                                if (store.GroupStores != null)
                                {
                                    foreach (CustomSettingsStore setting in store.GroupStores)
                                    {
                                        InstalledModule mod2 = autographInstance.installedModules.FirstOrDefault(x => x.Module.Name == setting.Name);

                                        if (mod2 != null)
                                            if (setting.DataProperties.Count() > 0)
                                            {
                                                node.GrpIndSettings.SetModuleSettings(mod2, setting.DataProperties.Select(a => a as IAutoGRAPHSettings).ToArray());
                                                hasUpdated = true;
                                            }
                                    }
                                }


                                // GroupSections fill the group-common set, matched by
                                // ModuleClass.Name; in this path only this list can raise
                                // propertiesRegistry.
                                if (store.GroupSections != null)
                                {
                                    foreach (CustomStoreModuleClass setting in store.GroupSections)
                                    {
                                        InstalledModule mod2 = autographInstance.installedModules.FirstOrDefault(x => x.ModuleClass.Name == setting.Name);

                                        if (mod2 != null)
                                            if (setting.DataProperties.Count() > 0)
                                            {
                                                node.GrpComSettings.SetModuleSettings(mod2, setting.DataProperties.Select(a => a as IAutoGRAPHSettings).ToArray());

                                                if (mod2 == autographInstance.propertiesRegistryModule)
                                                    propertiesRegistry = true;

                                                hasUpdated = true;
                                            }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // updated collects SettingsType flags per module, so a single
                // m_UpdateSettingsReference call covers every set that changed for it.
                foreach (InstalledModule section in autographInstance.installedModules)
                {
                    SettingsType updated = SettingsType.None;

                    if (overwrite)
                    {
                        // With overwrite, all four current settings are deep-cloned and the plugin
                        // edits the clones, leaving the originals for comparison. A set is written
                        // back only when object.Equals reports a difference and SetModuleSettings
                        // returns true. Any exception ends this module's overwrite step silently,
                        // keeping flags already set, and the loop moves on.
                        try
                        {
                            object setGenericGroup = node.GrpComSettings.GetModuleSettings(section);
                            object setGroupInd = node.GrpIndSettings.GetModuleSettings(section);
                            object setGenericElement = node.ElmComSettings.GetModuleSettings(section);
                            object setElementInd = node.ElmIndSettings.GetModuleSettings(section);

                            object pg1 = Common.DeepClone(setGenericGroup), pg2 = Common.DeepClone(setGroupInd),
                                    pg3 = Common.DeepClone(setGenericElement), pg4 = Common.DeepClone(setElementInd);

                            Common.FuncPlugIns.SetFunctionListenerSettingsByReferenceArgs(
                                section.Module, typeFilter, elementName, addProps, section.CommonSettings, section.IndividualSettings, ref pg1, ref pg2, ref pg3, ref pg4, stationLabel);

                            if (!object.Equals(setGenericGroup, pg1))
                                if (node.GrpComSettings.SetModuleSettings(section, pg1))
                                    updated |= SettingsType.GroupCommon;

                            if (!object.Equals(setGroupInd, pg2))
                                if (node.GrpIndSettings.SetModuleSettings(section, pg2))
                                    updated |= SettingsType.GroupIndividual;

                            // Group nodes only ever get their two group sets from the plugin;
                            // element sets are touched only for Element nodes.
                            if (node.Type == GroupNodeType.Element)
                            {
                                if (!object.Equals(setGenericElement, pg3))
                                    if (node.ElmComSettings.SetModuleSettings(section, pg3))
                                        updated |= SettingsType.ElementCommon;

                                if (!object.Equals(setElementInd, pg4))
                                    if (node.ElmIndSettings.SetModuleSettings(section, pg4))
                                        updated |= SettingsType.ElementIndividual;
                            }
                        }
                        catch { }
                    }

                    // The updaters run for elements whether or not overwrite was requested.
                    if (node.Type == GroupNodeType.Element)
                    {
                        if (node.ElmComSettings.RunSettingsUpdater(section, SettingsType.ElementCommon, typeFilter))
                            updated |= SettingsType.ElementCommon;
                        if (node.ElmIndSettings.RunSettingsUpdater(section, SettingsType.ElementIndividual, typeFilter))
                            updated |= SettingsType.ElementIndividual;
                    }

                    // Nodes are notified only when a flag was set, and hasUpdated becomes true if
                    // any module changed.
                    if (updated != SettingsType.None)
                    {
                        node.m_UpdateSettingsReference(updated, section);

                        if (section == autographInstance.propertiesRegistryModule)
                            propertiesRegistry = true;

                        hasUpdated = true;
                    }
                }
            }

            return hasUpdated;
        }

        /// <summary>
        /// Returns null when the record behind the tree node is not an ElementTreeViewNode.
        /// </summary>
        private ElementTreeViewNode GetNode(TreeListNode sender)
        {
            return treeElements.GetDataRecordByNode(sender) as ElementTreeViewNode;
        }

        private OptionsTreeViewNode GetOptionsNode(TreeListNode sender)
        {
            return treeGlobalOpt.GetDataRecordByNode(sender) as OptionsTreeViewNode;
        }

        /// <summary>
        /// Sends priority b for the node's key; only on Success is the shared currentSettings
        /// refreshed for the serial-number selector module, not the node's own settings.
        /// </summary>
        private void RefreshNodePriority(int? b, TreeListNode sender)
        {
            ElementTreeViewNode eSender = GetNode(sender);
            if (autographInstance.UpdateSettings(b, eSender.GetNodeID(), GetGenericSettings) == SetSettingsResult.Success)
                currentSettings.m_UpdateSettingsReference(SettingsType.ElementCommon, autographInstance.serialNumberSelectorModule);
        }

        /// <summary>
        /// Sends a string registry property for the node. A null, empty or non-string arg gives
        /// null PropData, and the whole form is refreshed only when UpdateSettings returns true.
        /// </summary>
        private void RefreshNodeProperty(string propName, object arg, TreeListNode sender)
        {
            RegistryProperty rp = new RegistryProperty(propName);
            rp.PropType = PropType.String;
            rp.PropData = arg as string != null && !string.IsNullOrEmpty(arg as string) ? arg : null;
            ElementTreeViewNode eSender = GetNode(sender);
            if (autographInstance.UpdateSettings(typeFilter, eSender.GetNodeID(), GetGenericSettings, rp, false, default(DateTime)))
                ElementForm_Refresh(true);
        }

        /// <summary>
        /// suppressRefresh is cleared before the edit window is shown, so the refresh that follows
        /// is not suppressed.
        /// </summary>
        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            suppressRefresh = false;
            ElementShowEditWindow();
            RefreshFocusedNode(true);
        }

        private void OnNodeCellValueChanged(object sender, NodeEventArgs e)
        {
            TreeListNode node = RefreshFocusedNode(true);
        }

        /// <summary>
        /// Dragging needs the dragging flag and a non-root node; only then is the pending edit
        /// committed, and a failed commit blocks the drag.
        /// </summary>
        private void OnDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            e.CanDrag = dragging && e.Node.ParentNode != null ? CommitElementEdit(false, false) : false;
        }

        private void OnDocumentPanel_ControlEnableChanged(object sender, EventArgs e)
        {
            // Removing is offered for any multi-selection, or a single non-root node, so a lone
            // root can never be removed.
            btnTree.Visible = treeElements.Selection.Count > 1 || (treeElements.Selection.Count == 1 && treeElements.Selection[0].ParentNode != null);

            bbiListRemove.Enabled = btnTree.Visible;
        }

        /// <summary>
        /// Shortcuts go through the toolbar items, so the keyboard runs the same handlers as the
        /// menu. SuppressKeyPress stops the tree's own handling of these keys.
        /// </summary>
        private void OnKeyDownTreeElements(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Ctrl+Insert adds and plain Insert inserts.
                case Keys.Insert:
                    (e.Control ? bbiListAdd : bbiListInsert).PerformClick();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Delete:
                    btnTree.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        bbiListCopy.PerformClick();
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.X:
                    if (e.Control)
                    {
                        bbiListCut.PerformClick();
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        bbiListPaste.PerformClick();
                        e.SuppressKeyPress = true;
                    }
                    break;
            }

        }

        private void OnMouseDownTreeElements(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList x = (DevExpress.XtraTreeList.TreeList)sender;

            // The context menu opens only in Regular state, so not during editing or dragging, and
            // only over images, cells or empty space.
            if (e.Button == MouseButtons.Right && x.State == TreeListState.Regular)
            {
                TreeListHitInfo hit = x.CalcHitInfo(e.Location);

                if (hit.HitInfoType == HitInfoType.StateImage || hit.HitInfoType == HitInfoType.SelectImage || hit.HitInfoType == HitInfoType.Cell || hit.HitInfoType == HitInfoType.Empty)
                {
                    // A pending edit that fails to commit cancels the menu.
                    if (!CommitElementEdit(false, false))
                        return;

                    // An already selected node is not refocused, which keeps a multi-selection
                    // intact for the menu command.
                    if (hit.Node != null)
                        if (!hit.Node.Selected)
                            x.SetFocusedNode(hit.Node);

                    contextMenu.ShowPopup(x.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Picks the cell editor for the name, KML tag and FilteredTypeID columns. Groups and
        /// missing records get the label editor. Element name and tag get a text editor, and
        /// FilteredTypeID gets spinEdit only when the node is unlocked and has a value, otherwise
        /// spinEditDeny.
        /// </summary>
        private void OnCustomColumnDisplayText(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != ColName && e.Column != ColKMLTag && e.Column != ColFilteredTypeID)
                return;

            ElementTreeViewNode node = GetNode(e.Node);

            e.RepositoryItem =
                node == null || node.Type != GroupNodeType.Element ? ageLabel :
                e.Column != ColFilteredTypeID ? textEditLabel :
                !IsNodeLocked(node) && node.FilteredTypeID.HasValue ? spinEdit : spinEditDeny;
        }

        /// <summary>
        /// Draws navigation icons from flat indices of the start node, the focused node and the
        /// drawn node. With start 2 and focus 5: node 2 shows bmpView (bmpEdit if focus were also
        /// 2), nodes 3 and 4 show bmpUp, node 5 shows bmpDown, and all others show nothing.
        /// </summary>
        private void ElementCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeList tree = (TreeList)sender;

            if (e.Node == null || tree.FocusedNode == null || startNodeD == null)
                return;

            if (e.Column == ColNavigation)
            {
                int nodeItemIndex = TreeTools.GetTreeNodeIndices(treeElements, e.Node);
                int focusedItemIndex = TreeTools.GetTreeNodeIndices(treeElements, tree.FocusedNode);
                int startedItemIndex = TreeTools.GetTreeNodeIndices(treeElements, startNodeD);
                Image image = null;

                if (startedItemIndex == nodeItemIndex && nodeItemIndex == focusedItemIndex)
                    image = bmpEdit;
                else if (startedItemIndex == nodeItemIndex)
                    image = bmpView;
                else if (startedItemIndex < nodeItemIndex && nodeItemIndex < focusedItemIndex)
                    image = bmpUp;
                else if (nodeItemIndex == focusedItemIndex)
                    image = bmpDown;

                if (image != null)
                {
                    Image img = image;
                    bool dispose = false;
                    try
                    {
                        // The image is centred horizontally and only a cell-high middle slice is
                        // drawn. For a 16-pixel image in a 12-pixel cell, rows 2 to 13 are used.
                        ImageTools.MaxSize(img, ref dispose);
                        e.Graphics.DrawImage(img, new Rectangle(e.Bounds.X + (e.Bounds.Width - img.Width) / 2, e.Bounds.Y, img.Width, e.Bounds.Height),
                        new Rectangle(0, (img.Height - e.Bounds.Height) / 2, img.Width, e.Bounds.Height), GraphicsUnit.Pixel);
                    }
                    finally { if (dispose) img.Dispose(); }
                }
            }
        }

        /// <summary>
        /// Footer text for a focused group counts its direct children, indexed by the integer value
        /// of Type. Slot 0 is labelled with str_Groups and slot 1 with showElm; 2 and 3 give
        /// "&lt;str_Groups&gt;: 2, &lt;showElm&gt;: 3". Zero counts are omitted, so an empty group
        /// shows empty text.
        /// </summary>
        private void ElementCustomDrawFooterNodeCell(object sender, CustomDrawFooterCellEventArgs e)
        {
            TreeListNode node = ((TreeList)sender).FocusedNode;
            if (node == null)
                return;
            ElementTreeViewNode pInker = (ElementTreeViewNode)((TreeList)sender).GetDataRecordByNode(node);
            if (pInker == null || pInker.Type != GroupNodeType.Group)
                return;

            int[] arr = new int[3];

            foreach (TreeListNode sm in node.Nodes)
            {
                pInker = (ElementTreeViewNode)((TreeList)sender).GetDataRecordByNode(sm);
                arr[(int)pInker.Type]++;
            }

            string n = string.Empty;
            if (arr[0] > 0)
                n = string.Format("{0}: {1}", str_Groups, arr[0]);

            if (arr[1] > 0)
            {
                if (!n.IsNullOrWhiteSpace()) n += ", ";
                n += string.Format("{0}: {1}", showElm, arr[1]);
            }

            e.Info.DisplayText = n;
        }

        #region Commands

        /// <summary>
        /// The toolbar command forwards to btnTree, so it runs the same handler as the Delete key.
        /// </summary>
        private void OnButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnTree.PerformClick();
        }
        #endregion Commands

        #endregion Methods
    }
}
