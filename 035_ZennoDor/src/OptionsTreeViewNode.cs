/*
 * Models one node of an options tree that edits a module's settings, holding its display data and
 * the settings arrays it reads and writes. The constructors fill the identity fields, then either
 * share the Settings and ElementSettings arrays of a preceding node in the same settings group or
 * resolve their own. setSettings walks a dictionary of element tree nodes from a given node up
 * through ParentID links, taking each settings slot from the nearest node that defines it.
 * GrpSettingsObject and ElmSettingsObject then pick single entries from those arrays, and Visible
 * uses them to hide Setup nodes that have nothing to show.
 */
using System;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Classes;

namespace ZennoDor
{
    public partial class OptionsTreeViewNode
    {
        private string text;
        private bool? use;
        private int imageIndex;
        private int parentID;
        private int id;

        public string Keywords;
        public readonly OptionsTreeViewNode ParentNode;
        public readonly InstalledModule iModule;
        public readonly SettingsType Type;
        public readonly bool hasElementSettingsOnly;

        /// <summary>
        /// One slot per setting of the group; when a node is built from prevSettingsGroupNode this
        /// is the same array object as that node's, so a write through one node is seen by every
        /// node sharing it.
        /// </summary>
        public IAutoGRAPHSettings[] Settings;
        /// <summary>
        /// Element node from which the slot at SettingsArrayIndex was inherited, as resolved by
        /// setSettings; it is the dictionary's instance, not necessarily the node passed in.
        /// </summary>
        public ElementTreeViewNode SettingsOwnerNode;
        public ElementNode SettingsOwnerElementNode;
        /// <summary>
        /// Element-level settings of the current node, filled by setSettings only when that node is
        /// an element; ElmSettingsObject reads only slot 0.
        /// </summary>
        public IAutoGRAPHSettings[] ElementSettings;
        public int TabIndex;

        /// <summary>
        /// Slot of Settings this node stands for: GrpSettingsObject indexes with it, and
        /// setSettings uses it to decide Use and SettingsOwnerNode.
        /// </summary>
        public readonly int SettingsArrayIndex;
        /// <summary>
        /// A negative value makes GrpSettingsObject return null.
        /// </summary>
        public readonly int SettingsGroupIndex;
        public int ElementSettingsGroupIndex;
        public bool Modified;

        #region Properties

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Nullable, but the shown setSettings only ever assigns true or false.
        /// </summary>
        public bool? Use
        {
            get { return use; }
            set { use = value; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public int ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        #endregion
        
        /// <summary>
        /// Node not tied to an element tree: SettingsArrayIndex keeps its default 0, and
        /// ElementSettings and the owner fields stay null.
        /// </summary>
        public OptionsTreeViewNode(string Text, string Keywords, int ImageIndex, OptionsTreeViewNode ParentNode,
            int ParentID, int ID, InstalledModule iModule, SettingsType Type, int SettingsGroupIndex,
            OptionsTreeViewNode prevSettingsGroupNode)

        {
            this.Text = Text;
            this.Keywords = Keywords;
            this.ImageIndex = ImageIndex;
            this.ParentNode = ParentNode;
            this.ParentID = ParentID;
            this.ID = ID;
            this.iModule = iModule;
            this.Type = Type;
            this.SettingsGroupIndex = SettingsGroupIndex;
                
            // Reusing the previous group node's array means all nodes of one group edit a single
            // shared array instead of separate ones.
            if (prevSettingsGroupNode != null)
            {
                this.Settings = prevSettingsGroupNode.Settings;
            }
            else
            {
                // Setup nodes get no array here, so unless Settings or ElementSettings are
                // assigned later, Visible reports false for them.
                if (Type != SettingsType.Setup)
                {
                    IAutoGRAPHSettings[] _tempSettings = null;

                    // Only GroupCommon and GroupIndividual choose a source array; any other
                    // non-Setup type leaves _tempSettings null before it reaches CloneObject.
                    if (Type == SettingsType.GroupCommon)
                    {
                        //copy settings
                        _tempSettings = iModule.CommonSettings;
                    }
                    else
                    {
                        if (Type == SettingsType.GroupIndividual)
                        {
                            //copy settings
                            _tempSettings = iModule.IndividualSettings;
                        }
                    }

                    this.Settings = _tempSettings.CloneObject();
                }
            }
        }

        /// <summary>
        /// Variant resolving settings through the setSettings overload that takes an ElementNode;
        /// node defaults to null.
        /// </summary>
        public OptionsTreeViewNode(string Text, string Keywords, int ImageIndex, OptionsTreeViewNode ParentNode,
            int ParentID, int ID, InstalledModule iModule, SettingsType Type,
            int SettingsArrayIndex, int SettingsGroupIndex,
            int ElementSettingsGroupIndex, OptionsTreeViewNode prevSettingsGroupNode,
            bool hasElementSettingsOnly, ElementNode node = null)

        {
            this.Text = Text;
            this.ParentNode = ParentNode;
            this.Keywords = Keywords;
            this.ImageIndex = ImageIndex;
            this.iModule = iModule;
            this.ParentID = ParentID;
            this.ID = ID;
            this.Type = Type;
            this.SettingsArrayIndex = SettingsArrayIndex;
            this.SettingsGroupIndex = SettingsGroupIndex;
            this.ElementSettingsGroupIndex = ElementSettingsGroupIndex;
            this.hasElementSettingsOnly = hasElementSettingsOnly;

            // The shared arrays are assigned after setSettings, so the previous group node's
            // Settings and ElementSettings are what this node keeps.
            if (prevSettingsGroupNode != null)
            {
                setSettings(node, true);
                Settings = prevSettingsGroupNode.Settings;
                ElementSettings = prevSettingsGroupNode.ElementSettings;
            }
            else
            {
                if (Type != SettingsType.Setup)
                    setSettings(node, false);
            }
        }

        /// <summary>
        /// Variant resolving settings against a dictionary of element tree nodes keyed by their
        /// Guid IDs.
        /// </summary>
        public OptionsTreeViewNode(string Text, string Keywords, int ImageIndex, OptionsTreeViewNode ParentNode,
            int ParentID, int ID, InstalledModule iModule, SettingsType Type,
            int SettingsArrayIndex,
            int SettingsGroupIndex, int ElementSettingsGroupIndex, OptionsTreeViewNode prevSettingsGroupNode,
            bool hasElementSettingsOnly,
            System.Collections.Generic.Dictionary<Guid, ElementTreeViewNode> treeViewNodes,
            ElementTreeViewNode treeViewNode)
            
        {
            this.Text = Text;
            this.Keywords = Keywords;
            this.ImageIndex = ImageIndex;
            this.ParentNode = ParentNode;
            this.ParentID = ParentID;
            this.ID = ID;
            this.iModule = iModule;
            this.Type = Type;
            this.SettingsArrayIndex = SettingsArrayIndex;
            this.SettingsGroupIndex = SettingsGroupIndex;
            this.ElementSettingsGroupIndex = ElementSettingsGroupIndex;
            this.hasElementSettingsOnly = hasElementSettingsOnly;
                
            // With a previous group node only Use and SettingsOwnerNode are resolved; the arrays
            // are then shared with that node.
            if (prevSettingsGroupNode != null)
            {
                setSettings(treeViewNodes, treeViewNode, true);
                Settings = prevSettingsGroupNode.Settings;
                ElementSettings = prevSettingsGroupNode.ElementSettings;
            }
            else
            {
                if (Type != SettingsType.Setup)
                    setSettings(treeViewNodes, treeViewNode, false);
            }
        }

        /// <summary>
        /// Resolves the effective settings for node by inheritance: for each slot it takes the
        /// value from node or its nearest ancestor that defines it, then sets Use,
        /// SettingsOwnerNode and, unless setUseAndSettingsOwnerNodeOnly is true, Settings and
        /// ElementSettings. Types other than the four handled in the switch, such as Setup, leave
        /// the node unchanged.
        /// </summary>
        public void setSettings(System.Collections.Generic.Dictionary<Guid, ElementTreeViewNode> treeViewNodes, ElementTreeViewNode node, bool setUseAndSettingsOwnerNodeOnly = false)
        {
            if (node == null)
            {
                return;
            }

            IAutoGRAPHSettings[] _tempSettings;
            bool? settingsUsed;
            int i;
            ElementTreeViewNode settingsOwnerNode = node;
            ElementTreeViewNode currentNode;

            // node must be a key of the dictionary; currentNode is the stored instance for node.ID
            // and its own settings decide Use.
            if (!treeViewNodes.TryGetValue(node.ID, out currentNode))
                return;

            // The merged array's length comes from the first value the dictionary enumerates; an
            // empty dictionary ends the method with nothing changed.
            ElementTreeViewNode firstNodeInTreeView = treeViewNodes.Values.FirstOrDefault();

            if (firstNodeInTreeView == null)
                return;

            // the options tree makes a group's nodes as CommonSettings/IndividualSettings (InstalledModuleExtenders.getOptionsTree)
            switch (this.Type)
            {
                // Common branch: group and element common settings are keyed by
                // iModule.ModuleInfo.
                case SettingsType.Common:
                case SettingsType.CommonSettings:
                    {
                        IAutoGRAPHSettings[] _tempCommonSettings = null;
                        if (firstNodeInTreeView.GrpComSettings.Settings != null)
                            firstNodeInTreeView.GrpComSettings.Settings.TryGetValue(this.iModule.ModuleInfo, out _tempCommonSettings);

                        if (_tempCommonSettings != null)
                        {
                            _tempSettings = new IAutoGRAPHSettings[_tempCommonSettings.Length];

                            // Example: node C has parent B, and B has parent A; if C's array has
                            // null at slot 2 but B's does not, slot 2 comes from B, and if
                            // SettingsArrayIndex is 2, B becomes the owner.
                            for (i = 0; i < _tempCommonSettings.Length; i++)
                            {
                                IAutoGRAPHSettings[] ownerSettings = null;
                                ElementTreeViewNode owner = node;

                                // Climbs until a node has a non-null entry at slot i, or until
                                // owner.ParentID is not a key of the dictionary; a failed
                                // TryGetValue resets ownerSettings to null, leaving slot i null.
                                while (true)
                                {
                                    if (treeViewNodes[owner.ID].GrpComSettings.Settings != null &&
                                        treeViewNodes[owner.ID].GrpComSettings.Settings.TryGetValue(this.iModule.ModuleInfo, out ownerSettings) &&
                                        ownerSettings != null && i < ownerSettings.Length &&
                                        ownerSettings[i] != null)
                                        break;

                                    ElementTreeViewNode ownerParent;
                                    if (!treeViewNodes.TryGetValue(owner.ParentID, out ownerParent))
                                        break;
                                    owner = ownerParent;
                                }

                                if (ownerSettings != null)
                                    _tempSettings[i] = ownerSettings[i];

                                // If SettingsArrayIndex is past the array length,
                                // settingsOwnerNode stays the passed node.
                                if (i == this.SettingsArrayIndex)
                                    settingsOwnerNode = owner;
                            }
                        }
                        else
                        {
                            _tempSettings = null;
                        }

                        // Use is true only when the current node itself defines the slot; an
                        // inherited value gives false. In the example above, C gets false for slot
                        // 2 while B would get true.
                        settingsUsed = currentNode.GrpComSettings.Settings != null && currentNode.GrpComSettings.Settings.ContainsKey(this.iModule.ModuleInfo) &&
                                       currentNode.GrpComSettings.Settings[this.iModule.ModuleInfo] != null && this.SettingsArrayIndex < currentNode.GrpComSettings.Settings[this.iModule.ModuleInfo].Length &&
                                       currentNode.GrpComSettings.Settings[this.iModule.ModuleInfo][this.SettingsArrayIndex] != null;
                        this.Use = settingsUsed;
                        // Looked up again so the stored owner is the dictionary's instance.
                        this.SettingsOwnerNode = treeViewNodes[settingsOwnerNode.ID];

                        // With setUseAndSettingsOwnerNodeOnly both arrays are left untouched; the
                        // constructors then assign the previous group node's arrays.
                        if (!setUseAndSettingsOwnerNodeOnly)
                            Settings = _tempSettings.CloneObject();

                        if (setUseAndSettingsOwnerNodeOnly)
                            return;

                        // Cleared first, so non-element nodes and elements without an entry for
                        // this module end with null.
                        ElementSettings = null;

                        // _tempCommonSettings is reused here for the element-level lookup.
                        if (currentNode.Type == GroupNodeType.Element)
                        {
                            if (currentNode.ElmComSettings.Settings == null ||
                                !currentNode.ElmComSettings.Settings.TryGetValue(this.iModule.ModuleInfo, out _tempCommonSettings))
                            {
                                return;
                            }
                            else
                            {
                                ElementSettings = _tempCommonSettings.CloneObject();
                            }
                        }
                    }

                    return;

                // Individual branch mirrors the common one but reads GrpIndSettings and
                // ElmIndSettings and keys them by the InstalledModule itself rather than its
                // ModuleInfo.
                case SettingsType.Individual:
                case SettingsType.IndividualSettings:
                    {
                        IAutoGRAPHSettings[] _tempIndividualSettings = null;
                        if (firstNodeInTreeView.GrpIndSettings.Settings != null)
                            firstNodeInTreeView.GrpIndSettings.Settings.TryGetValue(this.iModule, out _tempIndividualSettings);

                        if (_tempIndividualSettings != null)
                        {
                            _tempSettings = new IAutoGRAPHSettings[_tempIndividualSettings.Length];

                            for (i = 0; i < _tempIndividualSettings.Length; i++)
                            {
                                IAutoGRAPHSettings[] ownerSettings = null;
                                ElementTreeViewNode owner = node;

                                while (true)
                                {
                                    if (treeViewNodes[owner.ID].GrpIndSettings.Settings != null &&
                                        treeViewNodes[owner.ID].GrpIndSettings.Settings.TryGetValue(this.iModule, out ownerSettings) &&
                                        ownerSettings != null && i < ownerSettings.Length &&
                                        ownerSettings[i] != null)
                                        break;

                                    ElementTreeViewNode ownerParent;
                                    if (!treeViewNodes.TryGetValue(owner.ParentID, out ownerParent))
                                        break;
                                    owner = ownerParent;
                                }

                                if (ownerSettings != null)
                                    _tempSettings[i] = ownerSettings[i];

                                if (i == this.SettingsArrayIndex)
                                    settingsOwnerNode = owner;
                            }
                        }
                        else
                        {
                            _tempSettings = null;
                        }

                        settingsUsed = currentNode.GrpIndSettings.Settings != null && currentNode.GrpIndSettings.Settings.ContainsKey(this.iModule) &&
                                       currentNode.GrpIndSettings.Settings[this.iModule] != null && this.SettingsArrayIndex < currentNode.GrpIndSettings.Settings[this.iModule].Length &&
                                       currentNode.GrpIndSettings.Settings[this.iModule][this.SettingsArrayIndex] != null;
                        this.Use = settingsUsed;
                        this.SettingsOwnerNode = treeViewNodes[settingsOwnerNode.ID];

                        if (!setUseAndSettingsOwnerNodeOnly)
                            Settings = _tempSettings.CloneObject();

                        if (setUseAndSettingsOwnerNodeOnly)
                            return;

                        ElementSettings = null;

                        // Only element nodes carry element-level settings; other nodes return with
                        // ElementSettings null.
                        if (currentNode.Type != GroupNodeType.Element)
                            return;

                        IAutoGRAPHSettings[] _tempElementSettings;

                        if (currentNode.ElmIndSettings.Settings == null || !currentNode.ElmIndSettings.Settings.TryGetValue(this.iModule, out _tempElementSettings))
                        {
                            return;
                        }
                        else
                        {
                            ElementSettings = _tempElementSettings.CloneObject();
                        }
                    }

                    return;
            }
        }

        #region Settings related functions

        /// <summary>
        /// Returns null when Settings is missing or SettingsGroupIndex is negative; otherwise
        /// returns the slot at SettingsArrayIndex, which may itself be null when no node on the
        /// path defined it.
        /// </summary>
        public object GrpSettingsObject
        {
            get
            {
                var settingsObject = Settings;

                if (settingsObject == null || SettingsGroupIndex < 0)
                {
                    return null;
                }

                return Settings[SettingsArrayIndex];
            }
        }

        /// <summary>
        /// Returns null when ElementSettings is missing or ElementSettingsGroupIndex is negative;
        /// otherwise returns its first entry.
        /// </summary>
        public object ElmSettingsObject
        {
            get
            {
                var settingsObject = ElementSettings;

                if (settingsObject == null || ElementSettingsGroupIndex < 0)
                {
                    return null;
                }

                return ElementSettings[0];
            }
        }

        #endregion

        /// <summary>
        /// Only Setup nodes can be hidden, and only when neither a group nor an element settings
        /// object is available; every other type is always visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (Type == SettingsType.Setup)
                {
                    if (GrpSettingsObject == null)
                    {
                        return ElmSettingsObject != null;
                    }
                }

                return true;
            }
        }
    }
}
