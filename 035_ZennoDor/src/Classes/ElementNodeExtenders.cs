/*
 * Extension methods that turn stored groups and elements, or tree-view nodes, into arrays of
 * ElementNode linked through Parent, and then validate their module settings or export them as KML
 * objects. The store-based builders first create group nodes and link each one to its parent by
 * GUID. They then drop every node whose parent chain runs into a loop (found by
 * checkForMultipleRoot), attach elements only to the groups that remain, and finish by calling
 * FillChildrens on the array. ToElementNodeList also folds every extra top-level group into a
 * single root kept at index 0. ValidateSettings runs validateSettings over ranges of nodes in
 * parallel, appends to a shared log under a lock, and falls back to a single-threaded pass on any
 * exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using GarraTix;
using Polenter.Serialization;

namespace ZennoDor.Classes
{
    public static partial class ElementNodeExtenders
    {
        /// <summary>
        /// Read once when the class initialises and handed to every ElementNode built in this
        /// class.
        /// </summary>
        public static Assembly executingAssembly = Assembly.GetExecutingAssembly();

        /// <summary>
        /// Builds a node from the first group if the store has any groups, otherwise from the first
        /// element, otherwise returns null. A null store also gives null, but globalSettings is
        /// read in every case.
        /// </summary>
        public static ElementNode GetFirstElement(
          this ElementsStore elementsStore,
          GarraTix.ElementType element,
          GlobalSettings globalSettings)
        {
            GroupStore[] first1 = elementsStore != null ? elementsStore.Groups : null;
            ElementStore[] first2 = elementsStore != null ? elementsStore.Elements : null;
            List<ModuleClassInfo> availableModules = GlobalSettingsConstructor.availableModules;
            InstalledModule[] array = globalSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToArray<InstalledModule>();
            List<InstalledModule> installedModules = globalSettings.installedModules;
            if (first1 != null && first1.Length != 0)
                return new ElementNode(first1[0], element, availableModules, array, installedModules, ElementNodeExtenders.executingAssembly);
            if (first2 != null && first2.Length != 0)
                return new ElementNode(first2[0], element, availableModules, array, installedModules, ElementNodeExtenders.executingAssembly);
            return null;
        }

        /// <summary>
        /// Unlike ToElementNodeList, this does not force a single root. A group or element whose
        /// parent is not in this store may still be linked to an ElementNode found through
        /// globalSettings.GetElementGuids. A group whose parent is found nowhere is still kept,
        /// while such an element is left out.
        /// </summary>
        public static ElementNode[] ToElementNodeListPartial(
          this ElementsStore elementsStore,
          GarraTix.ElementType element,
          GlobalSettings globalSettings)
        {
            GroupStore[] groups = elementsStore?.Groups;
            ElementStore[] elements = elementsStore?.Elements;
            // GUID lookup of nodes already known to globalSettings, used when a parent lies
            // outside this store; only values that are ElementNode instances are taken as parents.
            Dictionary<Guid, GroupOrElementInfo> dictionary = globalSettings.GetElementGuids(element, GarraTix.ElementType.Nothing);
            List<ElementNode> elementNodeList = elementsStore == null ? new List<ElementNode>() : new List<ElementNode>((groups?.Length ?? 0) + (elements?.Length ?? 0));
            List<ModuleClassInfo> availableModules = GlobalSettingsConstructor.availableModules;
            // Built once here and shared by every node constructed below.
            InstalledModule[] array = globalSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToArray<InstalledModule>();
            List<InstalledModule> installedModules = globalSettings.installedModules;
            if (groups != null)
            {
                // Nodes are added in the same order as groups and nothing is removed before the
                // linking loop, so index i in elementNodeList matches groups[i] there.
                for (int index = 0; index < groups.Length; ++index)
                    elementNodeList.Add(new ElementNode(groups[index], element, availableModules, array, installedModules, ElementNodeExtenders.executingAssembly));
                for (int guidIndex = 0; guidIndex < groups.Length; ++guidIndex)
                {
                    if (groups[guidIndex].ParentGUID != Guid.Empty)
                    {
                        // Linear search per group, so linking costs grow with the square of the
                        // group count. A group that names its own GUID as parent links to itself
                        // and is then caught by the loop check below.
                        int groupIndex = Array.FindIndex(groups, a => a.GUID == groups[guidIndex].ParentGUID);
                        if (groupIndex >= 0)
                        {
                            elementNodeList[guidIndex].Parent = elementNodeList[groupIndex];
                            continue;
                        }
                        // The parent is not among these groups, so the global GUID map is tried
                        // next.
                        if (dictionary.TryGetValue(groups[guidIndex].ParentGUID, out GroupOrElementInfo parent) && parent is ElementNode elementNode)
                            elementNodeList[guidIndex].Parent = elementNode;
                    }
                }
            }
            // Gathers every node whose parent chain reaches a repeated node. Nodes already in the
            // set are skipped because their chain has been walked. Example: A->B->C->B adds A, B
            // and C, and a later D->A adds D as well.
            HashSet<GroupOrElementInfo> collection = new HashSet<GroupOrElementInfo>();
            foreach (GroupOrElementInfo groupOrElementInfo in elementNodeList)
            {
                if (!collection.Contains(groupOrElementInfo))
                {
                    HashSet<GroupOrElementInfo> source2 = ElementNodeExtenders.checkForMultipleRoot(groupOrElementInfo);
                    if (source2 != null)
                    {
                        foreach (GroupOrElementInfo groupOrElementInfo1 in source2)
                            collection.Add(groupOrElementInfo1);
                    }
                }
            }
            if (collection.Count > 0)
            {
                foreach (GroupOrElementInfo groupOrElementInfo in collection)
                    GlobalSettings.LogWarn("Sticking to multiple roots detected. Element GUID = " + groupOrElementInfo.GUID.ToString(), Array.Empty<object>());
            }
            // Every node that leads into a loop is in the set, so no remaining node has a removed
            // node anywhere in its parent chain.
            elementNodeList.RemoveAll(a => collection.Contains(a));
            // count marks the end of the group nodes. Elements added below are never searched as
            // parents, so an element cannot sit under another element.
            int count = elementNodeList.Count;
            if (elements != null)
            {
                for (int index3 = 0; index3 < elements.Length; ++index3)
                {
                    // Only the first count nodes (the surviving groups) are searched, and the
                    // first match in list order wins.
                    ElementNode elementNode4 = elementNodeList.Take<ElementNode>(count).FirstOrDefault<ElementNode>(a => a.GUID == elements[index3].ParentGUID);
                    // Falls back to the global GUID map, as for groups.
                    if (elementNode4 == null && dictionary.TryGetValue(elements[index3].ParentGUID, out GroupOrElementInfo groupOrElementInfo) && groupOrElementInfo is ElementNode elementNode5)
                        elementNode4 = elementNode5;
                    // An element whose parent is found nowhere is not added.
                    if (elementNode4 != null)
                        elementNodeList.Add(new ElementNode(elements[index3], element, availableModules, array, installedModules, ElementNodeExtenders.executingAssembly)
                        {
                            Parent = elementNode4
                        });
                }
            }
            ElementNode[] elementNodeArray = elementNodeList.ToArray();
            // Called last, once every Parent link in the array is final.
            elementNodeArray.FillChildrens();
            return elementNodeArray;
        }

        /// <summary>
        /// Builds a tree with one root at index 0. Only parents inside this store are used, and
        /// extra top-level groups are removed with their direct children moved under the kept root.
        /// Elements attach only to surviving groups.
        /// </summary>
        public static ElementNode[] ToElementNodeList(
          this ElementsStore elementsStore,
          GarraTix.ElementType element,
          GlobalSettings globalSettings)
        {
            GroupStore[] groups = elementsStore?.Groups;
            ElementStore[] elements = elementsStore?.Elements;
            List<ElementNode> elementNodeList = elementsStore == null ? new List<ElementNode>() : new List<ElementNode>((groups?.Length ?? 0) + (elements?.Length ?? 0));
            List<ModuleClassInfo> availableModules = GlobalSettingsConstructor.availableModules;
            InstalledModule[] array = globalSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToArray<InstalledModule>();
            List<InstalledModule> installedModules = globalSettings.installedModules;
            if (groups != null)
            {
                foreach (GroupStore group in groups)
                    elementNodeList.Add(new ElementNode(group, element, availableModules, array, installedModules, ElementNodeExtenders.executingAssembly));
                for (int index = 0; index < groups.Length; ++index)
                {
                    if (groups[index].ParentGUID != Guid.Empty)
                    {
                        int groupIndex = Array.FindIndex(groups, a => a.GUID == groups[index].ParentGUID);
                        if (groupIndex >= 0)
                            elementNodeList[index].Parent = elementNodeList[groupIndex];
                    }
                }
            }
            // Pairs each top-level group with its number of direct children and sorts by that
            // number, smallest first; OrderBy is stable, so ties keep list order. Example: roots A
            // (1 child) and C (2 children) give [A, C], and A is kept as the root.
            Tuple<ElementNode, int>[] tupleArray1 = elementNodeList.Where<ElementNode>(a => a.Parent == null).Select<ElementNode, Tuple<ElementNode, int>>(a => new Tuple<ElementNode, int>(a, elementNodeList.Count<ElementNode>(b => b.Parent == a))).OrderBy<Tuple<ElementNode, int>, int>(a => a.Item2).ToArray<Tuple<ElementNode, int>>();
            Tuple<ElementNode, int> tuple = tupleArray1.FirstOrDefault<Tuple<ElementNode, int>>();
            ElementNode elementNode = tuple != null ? tuple.Item1 : null;
            // With no groups a new root named by str_RootGroup is appended, so the list has a root
            // from here on.
            if (elementNode == null)
                elementNodeList.Add(elementNode = new ElementNode(GlobalSettings.CommonFields.str_RootGroup));
            // The chosen root is moved to index 0, which fillChildrens reads as the root.
            int index1 = elementNodeList.IndexOf(elementNode);
            if (index1 > 0)
            {
                ElementNode elementNode1 = elementNodeList[index1];
                elementNodeList.RemoveAt(index1);
                elementNodeList.Insert(0, elementNode1);
            }
            // Entry 0 of tupleArray1 is the kept root, and every later entry is dropped from the
            // list. Continuing the example, C is removed and its children D and E get A as their
            // parent.
            for (int index2 = 1; index2 < tupleArray1.Length; ++index2)
            {
                ElementNode elementNode2 = tupleArray1[index2].Item1;
                elementNodeList.Remove(elementNode2);
                fillChildrens(elementNodeList, elementNode2);
            }
            // The kept root has no parent, so its walk always ends at null; it is never gathered
            // here and stays at index 0.
            HashSet<GroupOrElementInfo> collection = new HashSet<GroupOrElementInfo>();
            foreach (GroupOrElementInfo groupOrElementInfo1 in elementNodeList)
            {
                if (!collection.Contains(groupOrElementInfo1))
                {
                    HashSet<GroupOrElementInfo> source = ElementNodeExtenders.checkForMultipleRoot(groupOrElementInfo1);
                    if (source != null)
                    {
                        foreach (GroupOrElementInfo groupOrElementInfo2 in source)
                            collection.Add(groupOrElementInfo2);
                    }
                }
            }
            if (collection.Count > 0)
            {
                foreach (GroupOrElementInfo groupOrElementInfo in collection)
                    GlobalSettings.LogWarn("Sticking to multiple roots detected. Element GUID = " + groupOrElementInfo.GUID.ToString(), Array.Empty<object>());
            }
            elementNodeList.RemoveAll(a => collection.Contains(a));
            int count = elementNodeList.Count;
            if (elements != null)
            {
                for (int index3 = 0; index3 < elements.Length; ++index3)
                {
                    // Parents are searched among groups only, with no global fallback. An element
                    // whose parent was a dropped top-level group or a looped group is left out.
                    ElementNode elementNode3 = elementNodeList.Take<ElementNode>(count).FirstOrDefault<ElementNode>(a => a.GUID == elements[index3].ParentGUID);
                    if (elementNode3 != null)
                        elementNodeList.Add(new ElementNode(elements[index3], element, availableModules, array, installedModules, ElementNodeExtenders.executingAssembly)
                        {
                            Parent = elementNode3
                        });
                }
            }
            ElementNode[] elementNodeArray = elementNodeList.ToArray();
            elementNodeArray.FillChildrens();
            return elementNodeArray;
        }

        /// <summary>
        /// Wraps each node in an ElementTreeViewNode. For non-group nodes, Comment and Settings are
        /// read through the getElementProps callback, which is handed the same two RegistryProperty
        /// objects on every call; their values are read back after each call.
        /// </summary>
        internal static List<ElementTreeViewNode> ToListElementChildren(
          this ElementNode[] elementNodes,
          GetElementProps getElementProps,
          GetSerialNo getSerialNo,
          GarraTix.ElementType element,
          int totalCountV,
          int totalCountP)
        {
            RegistryProperty comment = new RegistryProperty("Comment");
            RegistryProperty settings = new RegistryProperty("Settings");
            RegistryProperty[] properties = new RegistryProperty[2]
            {
                comment,
                settings
            };
            List<ElementTreeViewNode> toListChildren = new List<ElementTreeViewNode>(elementNodes.Length);
            // Indexed by the node's GroupNodeType value: 0 picks totalCountV and 1 picks
            // totalCountP, so Type must be 0 or 1 here.
            int[] numArray = new int[2]
            {
                totalCountV,
                totalCountP
            };
            foreach (ElementNode elementNode in elementNodes)
            {
                if (elementNode.Type != GroupNodeType.Group)
                    getElementProps(element, elementNode.GUID, false, properties, new DateTime());
                // getSerialNo is called for every node, groups included.
                toListChildren.Add(new ElementTreeViewNode(elementNode, comment.value as string, settings.value as string, getSerialNo(elementNode.GUID), numArray[(int)elementNode.Type]));
            }
            return toListChildren;
        }

        /// <summary>
        /// Rebuilds one ElementNode per dictionary entry and turns each ParentID into a direct
        /// Parent link. No loop check or root handling is done here.
        /// </summary>
        public static ElementNode[] ToElementNodeList(
          this Dictionary<Guid, ElementTreeViewNode> treeViewNodes,
          SharpSerializer serializer,
          MemoryStream stream,
          bool copyingSettings = true)
        {
            Dictionary<Guid, ElementNode> dictionary = new Dictionary<Guid, ElementNode>(treeViewNodes.Count);
            foreach (ElementTreeViewNode node in treeViewNodes.Values)
            {
                // Settings are copied only when the node reports them as copied and the caller
                // allows it; for bools, & gives the same result as &&.
                ElementNode elementNode = new ElementNode(node, node.isSettingsCopied & copyingSettings);
                // Keyed by the tree-view ID, which the next loop uses to resolve each ParentID.
                dictionary[node.ID] = elementNode;
            }
            ElementNode[] array = dictionary.Values.ToArray<ElementNode>();
            foreach (ElementNode elementNode in array)
            {
                // The tree-view dictionary is indexed by the node's GUID, so each ElementNode's
                // GUID must equal its tree-view key or this throws KeyNotFoundException. A
                // ParentID missing from the dictionary throws KeyNotFoundException as well.
                Guid parentId = treeViewNodes[elementNode.GUID].ParentID;
                if (parentId != Guid.Empty)
                    elementNode.Parent = dictionary[parentId];
            }
            array.FillChildrens();
            return array;
        }

        // A root group beside the scheme's root (already taken out of the list): the groups under it go under the
        // scheme's root (the list's first node), so one tree holds them.
        private static void fillChildrens(List<ElementNode> elementNodeList, ElementNode extraRoot)
        {
            // An empty list has no first node to take the children.
            if (elementNodeList.Count == 0)
                return;
            ElementNode root = elementNodeList[0];
            foreach (ElementNode node in elementNodeList)
            {
                // Only direct children are moved, and deeper descendants stay under those
                // children.
                if (node.Parent == extraRoot)
                    node.Parent = root;
            }
        }

        /// <summary>
        /// Walks Parent links upward from node. Returns null when the chain ends at a node with no
        /// parent, and returns every node visited so far as soon as one comes up a second time.
        /// Example: A-&gt;B-&gt;C-&gt;B gives {A, B, C}; a group parented to itself gives {A}.
        /// </summary>
        private static HashSet<GroupOrElementInfo> checkForMultipleRoot(GroupOrElementInfo node)
        {
            HashSet<GroupOrElementInfo> multipleRoot = new HashSet<GroupOrElementInfo>();
            while (node != null)
            {
                if (multipleRoot.Contains(node))
                    return multipleRoot;
                multipleRoot.Add(node);
                node = node.Parent;
            }
            return null;
        }

        /// <summary>
        /// Validates every node, adds the GUIDs of changed nodes to changedElements and returns
        /// true when at least one changed. The work runs synchronously, and the result is wrapped
        /// in a completed Task.
        /// </summary>
        public static Task<bool> ValidateSettings(
          this ElementNode[] nodes,
          GlobalSettings globalSettings,
          GarraTix.ElementType elementType,
          List<CompileValidateResult> recompLog,
          HashSet<Guid> changedElements,
          Action<int> reportProgress = null)
        {
            bool result = false;
            InstalledModule[] modulesIncludesAutoAdded = globalSettings.GetModulesIncludesAutoAdded().ToArray<InstalledModule>();
            // Log size at entry, so a failed parallel pass can be rolled back to it.
            int count = recompLog.Count;
            try
            {
                // Splits 0..nodes.Length into contiguous ranges of ceil(n / degree) nodes and
                // processes each range on one worker. Example: 10 nodes with a degree of 4 give
                // size 3 and ranges [0,3), [3,6), [6,9), [9,10). With no nodes both the range and
                // the size are 0, which Partitioner.Create rejects, so the catch path runs.
                List<Guid> list = Partitioner.Create(0, nodes.Length, (int)Math.Ceiling(nodes.Length / (double)MaxDegreeOfParallelism.ElementNodeExtenders)).AsParallel<Tuple<int, int>>().WithDegreeOfParallelism<Tuple<int, int>>(MaxDegreeOfParallelism.ElementNodeExtenders).WithMergeOptions<Tuple<int, int>>(ParallelMergeOptions.FullyBuffered).SelectMany<Tuple<int, int>, Guid>(pair =>
                {
                    List<Guid> result = new List<Guid>();
                    for (int localI = pair.Item1; localI < pair.Item2; ++localI)
                    {
                        ElementNode node = nodes[localI];
                        ElementNodeExtenders.ValidateResult validateResult = ElementNodeExtenders.validateSettings(node, modulesIncludesAutoAdded, globalSettings, elementType);
                        if (validateResult.changed)
                            result.Add(node.GUID);
                        // recompLog is shared by all ranges, so appends are serialised on it, and
                        // entries from different nodes appear in completion order.
                        lock (recompLog)
                            recompLog.AddRange(validateResult.results);
                        // Progress is reported as one step per node.
                        Action<int> action = reportProgress;
                        if (action != null)
                            action(1);
                    }
                    return result;
                }).ToList<Guid>();
                if (list.Count > 0)
                {
                    // Runs only after ToList has succeeded, so a failed parallel pass adds nothing
                    // to changedElements.
                    changedElements.UnionWith(list);
                    result = true;
                }
            }
            catch
            {
                // Drops whatever the failed pass appended, so the log holds none of its entries
                // before the rerun.
                while (recompLog.Count > count)
                    recompLog.RemoveAt(recompLog.Count - 1);
                Action<int> action = reportProgress;
                if (action != null)
                    action(0);
                GlobalSettings.LogError("Sorry. We got troubles while validation settings. We will try again in singleThread.", Array.Empty<object>());
                // Reruns with the same module array, and its return value becomes the result.
                result = validateSettingsSingleThread(nodes, globalSettings, modulesIncludesAutoAdded, elementType, recompLog, changedElements, reportProgress);
            }
            return Task.FromResult<bool>(result);
        }

        /// <summary>
        /// Runs all four settings checks on one node. Each check runs whatever the others return,
        /// so compileResult gathers messages from all four, and changed is true when any check
        /// returns true.
        /// </summary>
        internal static ElementNodeExtenders.ValidateResult validateSettings(
          this ElementNode node,
          InstalledModule[] installedModules,
          GlobalSettings globalSettings,
          GarraTix.ElementType elementType)
        {
            bool flag = false;
            List<CompileValidateModulesResult> compileResult = new List<CompileValidateModulesResult>();
            if (node.GrpComSettings.validateModuleClassSettings(installedModules, compileResult, node.GUID, SettingsType.GroupCommonSettings))
                flag = true;
            if (node.GrpIndSettings.validateInstalledModuleSettings(compileResult, node.GUID, SettingsType.GroupIndividualSettings))
                flag = true;
            if (node.ElmComSettings.validateModuleClassSettings(installedModules, compileResult, node.GUID, SettingsType.ElementCommonSettings))
                flag = true;
            if (node.ElmIndSettings.validateInstalledModuleSettings(compileResult, node.GUID, SettingsType.ElementIndividualSettings))
                flag = true;
            // Each module-level message is wrapped with the node's GUID, name and the element
            // type.
            List<CompileValidateResult> validateResultList = new List<CompileValidateResult>();
            foreach (CompileValidateModulesResult validateModulesResult in compileResult)
                validateResultList.Add(new CompileValidateResult(globalSettings, node.GUID, elementType, node.Name, validateModulesResult));
            return new ElementNodeExtenders.ValidateResult(flag, validateResultList);
        }

        /// <summary>
        /// Uses the caller's style when one is given, otherwise the node's geofence style, which
        /// may itself be null. Returns null when the node has no geoCache.
        /// </summary>
        public static KML.KMLBaseObject GetKMLObjectWithStyle(
          this ElementNode node,
          GlobalSettings globalSettings,
          KML.KMLStyle localKmlStyle,
          GarraTix.ElementType setupMode = GarraTix.ElementType.Nothing)
        {
            KML.KMLStyle localKmlStyle1 = localKmlStyle;
            if (localKmlStyle1 == null)
                localKmlStyle1 = node.GetGeoFenceStyle(globalSettings, setupMode)?.GetKMLStyle();
            return node.geoCache?.GetKMLObject(node.Name, localKmlStyle1, node.GUID);
        }

        /// <summary>
        /// Works like GetKMLObjectWithStyle and then attaches the node's settings. Non-group nodes
        /// get an ElementSettingsStore and groups get a GroupSettingsStore, attached only when the
        /// store is not empty.
        /// </summary>
        public static KML.KMLBaseObject GetKMLObjectWithStyleAndSettings(
          this ElementNode node,
          GlobalSettings globalSettings,
          KML.KMLStyle localKmlStyle,
          GarraTix.ElementType setupMode = GarraTix.ElementType.Nothing)
        {
            KML.KMLStyle localKmlStyle1 = localKmlStyle;
            if (localKmlStyle1 == null)
                localKmlStyle1 = node.GetGeoFenceStyle(globalSettings, setupMode)?.GetKMLStyle();
            KML.KMLBaseObject localBaseObject = node.geoCache?.GetKMLObject(node.Name, localKmlStyle1, node.GUID);
            // Without a geoCache there is no object to attach settings to.
            if (localBaseObject == null)
                return localBaseObject;
            GroupSettingsStore groupSettingsStore = node.Type != GroupNodeType.Group ? new ElementSettingsStore(node) : new GroupSettingsStore(node);
            if (!groupSettingsStore.IsEmpty())
                localBaseObject.AgSettings = groupSettingsStore;
            return localBaseObject;
        }

        public static KML.KMLBaseObject GetKMLObjectWithOutStyle(
          this ElementNode node,
          GarraTix.ElementType setupMode = GarraTix.ElementType.Nothing)
        {
            // Same object as the styled versions, built with no style passed.
            return node.geoCache?.GetKMLObject(node.Name, null, node.GUID);
        }

        public static KML.KMLStyle GetKMLStyle(
          this ElementNode node,
          GlobalSettings globalSettings,
          GarraTix.ElementType setupMode = GarraTix.ElementType.Nothing)
        {
            return node.GetGeoFenceStyle(globalSettings, setupMode)?.GetKMLStyle();
        }

        /// <summary>
        /// Result of validating one node: whether any of its checks returned true, and the log
        /// entries built from their messages.
        /// </summary>
        internal sealed class ValidateResult
        {
            internal bool changed;
            internal List<CompileValidateResult> results;

            internal ValidateResult(bool changed, List<CompileValidateResult> results)
            {
                this.changed = changed;
                this.results = results;
            }
        }

        private delegate ElementNodeExtenders.ValidateResult ValidateNodeHandler(
          ElementNode node,
          InstalledModule[] installedModules,
          GlobalSettings globalSettings);
    }
}
