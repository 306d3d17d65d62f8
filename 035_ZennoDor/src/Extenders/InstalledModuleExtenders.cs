using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using ZennoDor.Classes;
using GarraTix;
using Polenter.Serialization;
using System.IO;

namespace ZennoDor.Extenders
{
    /// <summary>
    /// Provides an extension class to add additional functions to the
    /// collection of InstalledModule objects.
    /// </summary>
    public static class InstalledModuleExtenders
    {

        /// <summary>
        /// Routes by `setup`: true reads the ElementTreeViewNode dictionary, false reads the
        /// GroupOrElementInfo dictionary, and the other dictionary is not touched. Common settings
        /// are keyed by iModule.ModuleInfo, so every installed module sharing that ModuleInfo sees
        /// the same array; the individual readers below key by the InstalledModule instead. The
        /// result is the element's own array only, with no fallback to groups or ancestors.
        /// </summary>
        internal static IAutoGRAPHSettings[]
            getElementCommonSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids,
            Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup)
        { if (setup) { return getElementCommonSettings(iModule, guid, treeViewNodes); } else { return getElementCommonSettings(iModule, guid, guids); } }
        private static IAutoGRAPHSettings[]
            getElementCommonSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids)
        {
           // Stays null for every miss: an unknown guid, a group rather than an element, a null
           // Settings dictionary, or no entry for this module class.
           IAutoGRAPHSettings[] settings = null;

            if (!guids.TryGetValue(guid, out GroupOrElementInfo element))
            {
                // Only the dictionary form writes a trace warning on a miss; the tree-view form
                // returns null silently.
                Trace.WriteLine("Group or Element " + guid.ToString() + " does not exist", "Warning");
                return null;
            }
            // Group nodes give null; only element nodes have their ElmComSettings read, through a
            // direct cast to ElementNode.
            if (element.Type == GroupNodeType.Element)
            {
                ((ElementNode)element).ElmComSettings.Settings?.TryGetValue(iModule.ModuleInfo, out settings);
            }
            return settings;
        }
        /// <summary>
        /// Tree-view counterpart of the lookup above. It calls TryGetValue on Settings without a
        /// null-conditional, so an element node here is expected to carry a non-null Settings
        /// dictionary.
        /// </summary>
        private static IAutoGRAPHSettings[]
            getElementCommonSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, ElementTreeViewNode> treeViewNodes)
        {
            IAutoGRAPHSettings[] settings = null;
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode element))
            {
                return settings;
            }
            if (element.Type == GroupNodeType.Element)
            {
                element.ElmComSettings.Settings.TryGetValue(iModule.ModuleInfo, out settings);
            }
            return settings;
        }

        /// <summary>
        /// Same dispatch as the common getter, but reads ElmIndSettings keyed by the
        /// InstalledModule instance, so two installed modules of the same class keep separate
        /// arrays.
        /// </summary>
        internal static IAutoGRAPHSettings[]
            getElementIndividualSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids,
            Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup)
        {
            if (setup) { return getElementIndividualSettings(iModule, guid, treeViewNodes); }
            else { return getElementIndividualSettings(iModule, guid, guids); }
        }
        private static IAutoGRAPHSettings[]
            getElementIndividualSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, ElementTreeViewNode> treeViewNodes)
        {
            // Returns null for an unknown guid, a group node, or no entry for this module;
            // Settings is dereferenced directly here, unlike the dictionary form.
            IAutoGRAPHSettings[] settings = null;
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode element))
            {
                return settings;
            }
            if (element.Type == GroupNodeType.Element)
            {
                element.ElmIndSettings.Settings.TryGetValue(iModule, out settings);
            }
            return settings;
        }
        private static IAutoGRAPHSettings[]
            getElementIndividualSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids)
        {
            // A null Settings dictionary is tolerated through the null-conditional at the
            // TryGetValue call and leaves the result null.
            IAutoGRAPHSettings[] settings = null;

            if (!guids.TryGetValue(guid, out GroupOrElementInfo element))
            {
                Trace.WriteLine("Group or Element " + guid.ToString() + " does not exist", "Warning");
                return null;
            }
            if (element.Type == GroupNodeType.Element)
            {
                ((ElementNode)element).ElmIndSettings.Settings?.TryGetValue(iModule, out settings);
            }
            return settings;
        }



        /// <summary>
        /// Finds the nearest node, starting at guid itself and climbing to the root, whose
        /// group-level container (GrpComSettings for CommonSettings, GrpIndSettings for
        /// IndividualSettings) holds an entry for this module. Returns that node's ID, or
        /// Guid.Empty when guid is unknown, nothing on the path matches, or type is any other
        /// SettingsType.
        /// </summary>
        internal static Guid getInheritedId(this InstalledModule iModule, SettingsType type, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup)
        { if (setup) { return getInheritedId(iModule, type, guid, treeViewNodes); } else { return getInheritedId(iModule, type, guid, guids); } }
        private static Guid getInheritedId(InstalledModule iModule, SettingsType type, Guid guid, Dictionary<Guid, ElementTreeViewNode> treeViewNodes)
        {
            // Parents are found by scanning every value for an ID equal to ParentID, so each step
            // costs a pass over the dictionary and the walk ends when no value carries that ID.
            // Example: E (ParentID G) has no entry and G (ParentID R) has one: the check on E
            // fails, the scan finds G, and G.ID is returned without looking at R.
            if (treeViewNodes.TryGetValue(guid, out ElementTreeViewNode elmTreeViewNode))
            {
                if (hasSettingsOfTypeE(iModule, elmTreeViewNode, type)) { return elmTreeViewNode.ID; }
                // The predicate reads elmTreeViewNode while FirstOrDefault runs, which is before
                // the assignment, so it compares against the current node's ParentID.
                elmTreeViewNode = treeViewNodes.Values.FirstOrDefault(n => n.ID == elmTreeViewNode.ParentID);
                while (elmTreeViewNode != null)
                {
                    if (hasSettingsOfTypeE(iModule, elmTreeViewNode, type)) { return elmTreeViewNode.ID; }
                    elmTreeViewNode = treeViewNodes.Values.FirstOrDefault(n => n.ID == elmTreeViewNode.ParentID);
                }
            }
            return Guid.Empty;
        }
        /// <summary>
        /// Same search over ElementNode objects linked by Parent references; the walk stops after
        /// checking the node whose Parent is null.
        /// </summary>
        private static Guid getInheritedId(InstalledModule iModule, SettingsType type, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids)
        {
            if (guids.TryGetValue(guid, out GroupOrElementInfo groupOrElmInfo))
            {
                // Every stored value is cast to ElementNode; a null entry is turned into
                // Guid.Empty by the next check.
                ElementNode element = (ElementNode)groupOrElmInfo;
                if (element == null) { return Guid.Empty; }
                if (hasSettingsOfType(iModule, element, type)) { return element.GUID; }
                while (element.Parent != null)
                {
                    // Parent is typed as GroupOrElementInfo, so each ancestor is cast to
                    // ElementNode before its group containers are read.
                    element = (ElementNode)element.Parent;
                    if (hasSettingsOfType(iModule, element, type)) { return element.GUID; }
                }
            }
            return Guid.Empty;
        }
        /// <summary>
        /// Looks only at the group-level containers, never ElmComSettings or ElmIndSettings; the
        /// option setting types and any other value give false. A container whose getSettings
        /// returns non-null counts as holding settings.
        /// </summary>
        private static bool hasSettingsOfTypeE(InstalledModule iModule, ElementTreeViewNode node, SettingsType type)
        {
            if (type == SettingsType.CommonSettings)
            {
                if (node.GrpComSettings == null) { return false; }
                else { return node.GrpComSettings.getSettings(iModule) != null; }
            }
            else if(type == SettingsType.IndividualSettings)
            {
                if (node.GrpIndSettings == null) { return false; }
                else { return node.GrpIndSettings.getSettings(iModule) != null; }
            }
            return false;
        }
        /// <summary>
        /// Mirror of hasSettingsOfTypeE for ElementNode; both must give the same answer for the two
        /// getInheritedId walks to agree.
        /// </summary>
        private static bool hasSettingsOfType(InstalledModule iModule, ElementNode node, SettingsType type)
        {
            if(type == SettingsType.CommonSettings)
            {
                if (node.GrpComSettings == null) { return false; }
                else { return node.GrpComSettings.getSettings(iModule) != null; }
            }
            else if (type == SettingsType.IndividualSettings)
            {
                if (node.GrpIndSettings == null) { return false; }
                else { return node.GrpIndSettings.getSettings(iModule) != null; }
            }
            return false;
        }

        /// <summary>
        /// Dispatches by `setup`; `inherited` is assigned by whichever path runs and stays false
        /// unless some slot had to come from an ancestor.
        /// </summary>
        public static IAutoGRAPHSettings[]
            getGroupableCommonSettings(this InstalledModule iModule, Guid guid, InheritType inherit, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup, out bool inherited)
        { if (setup) { return getInheritedCommonSettings(iModule, guid, inherit, treeViewNodes, out inherited); } else { return getInheritedCommonSettings(iModule, guid, inherit, guids, out inherited); } }
        /// <summary>
        /// Builds a per-slot merge of common settings. The root's array for this module fixes the
        /// slot count; for each slot i the walk starts at the requested node and climbs ParentID
        /// links until a node's GrpComSettings holds a non-null entry at i. With
        /// InheritType.Individual no climbing happens, so only the node's own entries are used.
        /// `inherited` becomes true as soon as any slot climbs a step.
        /// </summary>
        private static IAutoGRAPHSettings[]
            getInheritedCommonSettings(this InstalledModule iModule, Guid guid, InheritType inherit, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, out bool inherited)
        {
            IAutoGRAPHSettings[] settings = null;
            inherited = false;
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode element))
            {
                return settings;
            }
            // The root is taken as the first value the dictionary enumerates, so callers are
            // expected to have the root as that first entry; an empty dictionary returns null.
            ElementTreeViewNode root = treeViewNodes.Values.FirstOrDefault();               // get root
            if (root == null)
            {
                return settings;
            }
            IAutoGRAPHSettings[] rootSettings = null;
            // With no root array for this module the result is null even if lower nodes have
            // entries, because the slot count comes only from the root.
            if (root.GrpComSettings != null) { root.GrpComSettings.Settings.TryGetValue(iModule.ModuleInfo, out rootSettings); }
            if (rootSettings != null)
            {
                // Example: root [a,b,c], element [x,null], and its parent group with no entry.
                // Slot 0 takes x; slot 1 finds null at the element, climbs past the group to the
                // root and takes b; slot 2 is beyond the element's length and resolves to c.
                // Result [x,b,c] with inherited true. With InheritType.Individual the same input
                // gives [x,null,null].
                settings = new IAutoGRAPHSettings[rootSettings.Length];
                for (int i = 0; i < rootSettings.Length; i++)
                {
                    IAutoGRAPHSettings[] intSettings = null;
                    ElementTreeViewNode node = element;
                    // The clauses short-circuit in order, so TryGetValue only runs on a non-null
                    // dictionary and intSettings[i] is only read after the length check.
                    // GrpComSettings itself is dereferenced, so every node on the path needs one.
                    while (treeViewNodes[node.ID].GrpComSettings.Settings == null || !treeViewNodes[node.ID].GrpComSettings.Settings.TryGetValue(iModule.ModuleInfo, out intSettings) || intSettings == null || i >= intSettings.Length || intSettings[i] == null)
                    {
                        // A failed ParentID lookup sets node to null and ends the climb;
                        // intSettings then holds whatever the last TryGetValue produced.
                        if (inherit == InheritType.Individual) { break; } else { inherited = true; if (!treeViewNodes.TryGetValue(node.ParentID, out node)) { break; } }
                    }
                    // After a climb that found nothing, intSettings may be null, shorter than i,
                    // or null at i; in each case slot i stays null.
                    if (intSettings != null && i < intSettings.Length)
                    {
                        settings[i] = intSettings[i];
                    }
                }
                // An array of only null slots is reported as null so callers treat it like having
                // no settings at all.
                if (settings.All(a => a == null)) { settings = null; }
            }
            return settings;
        }
        /// <summary>
        /// Dictionary form of the merge above: the root is found by following Parent to the top
        /// rather than by dictionary order, and climbing uses Parent references, stopping when
        /// Parent is null.
        /// </summary>
        internal static IAutoGRAPHSettings[]
            getInheritedCommonSettings(this InstalledModule iModule, Guid guid, InheritType inherit, Dictionary<Guid, GroupOrElementInfo> guids, out bool inherited)
        {
            IAutoGRAPHSettings[] settings = null;
            inherited = false;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo groupOrElmInfo))
            {
                return settings;
            }
            ElementNode element = (ElementNode)groupOrElmInfo;
            while (element.Parent != null)
            {
                element = (ElementNode)element.Parent;
            }                                    // get root node
            IAutoGRAPHSettings[] rootSettings = null;
            // Only Settings is null-checked here; the root's GrpComSettings must exist.
            if (element.GrpComSettings.Settings != null) { element.GrpComSettings.Settings.TryGetValue(iModule.ModuleInfo, out rootSettings); }
            if (rootSettings != null)
            {
                settings = new IAutoGRAPHSettings[rootSettings.Length];
                for (int i = 0; i < rootSettings.Length; i++)
                {
                    IAutoGRAPHSettings[] intSettings = null;
                    // The walk restarts from the requested node for each slot, since the root
                    // search and the previous slot left element pointing elsewhere.
                    element = (ElementNode)groupOrElmInfo;
                    while (element.GrpComSettings.Settings == null || !element.GrpComSettings.Settings.TryGetValue(iModule.ModuleInfo, out intSettings) || intSettings == null || i >= intSettings.Length || intSettings[i] == null)
                    {
                        // Climbing past the root breaks out with intSettings from the topmost node
                        // tried.
                        if (inherit == InheritType.Individual) { break; } else { inherited = true; element = (ElementNode)element.Parent;  if (element == null) { break; } }
                    }
                    if (intSettings != null && i < intSettings.Length)
                    {
                        settings[i] = intSettings[i];
                    }
                }
                if (settings.All(a => a == null)) { settings = null; }
            }
            return settings;
        }


        /// <summary>
        /// Returns one entry per node from the requested node up to the root, in that order, each
        /// being that node's GrpComSettings array for this module class or null where it has none.
        /// A null list means the guid was not found. Example: E under G under R yields [E's, G's,
        /// R's] even when some of them are null.
        /// </summary>
        internal static List<IAutoGRAPHSettings[]>
            getInheritedCommonOptionSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup)
        { if (setup) { return getInheritedCommonOptionSettings(iModule, guid, treeViewNodes); } else { return getInheritedCommonOptionSettings(iModule, guid, guids); } }
        private static List<IAutoGRAPHSettings[]>
            getInheritedCommonOptionSettings(InstalledModule iModule, Guid guid, Dictionary<Guid, ElementTreeViewNode> treeViewNodes)
        {
            List<IAutoGRAPHSettings[]> optionSettings = null;
            // A null tree-view dictionary yields null here rather than an exception.
            if (treeViewNodes != null)
            {
                if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode element))
                {
                    return optionSettings;
                }
                optionSettings = new List<IAutoGRAPHSettings[]>();
                do
                {
                    IAutoGRAPHSettings[] optionSetting = null;
                    // Each node is re-read through treeViewNodes[element.ID], so a node's ID must
                    // be its key in the dictionary.
                    if (treeViewNodes[element.ID].GrpComSettings.Settings != null) { treeViewNodes[element.ID].GrpComSettings.Settings.TryGetValue(iModule.ModuleInfo, out optionSetting); }
                    optionSettings.Add(optionSetting);
                    // TryGetValue sets element to null when ParentID is not a key, which ends the
                    // do-while after the root's entry has been added.
                    treeViewNodes.TryGetValue(element.ParentID, out element);
                } while (element != null);
            }
            return optionSettings;
        }
        /// <summary>
        /// The dictionary form walks Parent references instead of ParentID lookups.
        /// </summary>
        private static List<IAutoGRAPHSettings[]>
            getInheritedCommonOptionSettings(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids)
        {
            List<IAutoGRAPHSettings[]> optionSettings = null;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo element))
            {
                return optionSettings;
            }
            optionSettings = new List<IAutoGRAPHSettings[]>();
            // With a null module the list comes back empty rather than null, so an empty list and
            // a null list mean different things to the caller.
            if (iModule != null)
            {
                do
                {
                    IAutoGRAPHSettings[] optionSetting = null;
                    if (((ElementNode)element).GrpComSettings.Settings != null) { ((ElementNode)element).GrpComSettings.Settings.TryGetValue(iModule.ModuleInfo, out optionSetting); }
                    optionSettings.Add(optionSetting);
                    // Parent is null at the root, which ends the loop.
                    element = element.Parent;
                } while (element != null);
            }
            return optionSettings;
        }



        /// <summary>
        /// Individual counterpart of getGroupableCommonSettings: the same per-slot merge, over
        /// GrpIndSettings keyed by the InstalledModule instance.
        /// </summary>
        public static IAutoGRAPHSettings[]
            getGroupableIndividualSettings(this InstalledModule iModule, Guid guid, InheritType inherit, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup, out bool inherited)
        { if (setup) { return getInheritedIndividualSettings(iModule, guid, inherit, treeViewNodes, out inherited); } else { return getInheritedIndividualSettings(iModule, guid, inherit, guids, out inherited); } }
        /// <summary>
        /// Same algorithm as the tree-view common merge; only the container (GrpIndSettings) and
        /// the key (iModule rather than iModule.ModuleInfo) differ, and the four merge methods
        /// share this structure.
        /// </summary>
        private static IAutoGRAPHSettings[]
            getInheritedIndividualSettings(this InstalledModule iModule, Guid guid, InheritType inherit, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, out bool inherited)
        {
            IAutoGRAPHSettings[] settings = null;
            inherited = false;
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode element))
            {
                return settings;
            }
            // As in the common merge, the root is the first value enumerated.
            ElementTreeViewNode root = treeViewNodes.Values.FirstOrDefault();               // get root
            if (root == null)
            {
                return settings;
            }
            IAutoGRAPHSettings[] rootSettings = null;
            if (root.GrpIndSettings != null) { root.GrpIndSettings.Settings.TryGetValue(iModule, out rootSettings); }
            if (rootSettings != null)
            {
                settings = new IAutoGRAPHSettings[rootSettings.Length];
                for (int i = 0; i < rootSettings.Length; i++)
                {
                    IAutoGRAPHSettings[] intSettings = null;
                    ElementTreeViewNode node = element;
                    // Stops at the first node, from the requested one upward, whose individual
                    // array for this module has a non-null entry at slot i.
                    while (treeViewNodes[node.ID].GrpIndSettings.Settings == null || !treeViewNodes[node.ID].GrpIndSettings.Settings.TryGetValue(iModule, out intSettings) || intSettings == null || i >= intSettings.Length || intSettings[i] == null)
                    {
                        if (inherit == InheritType.Individual) { break; } else { inherited = true; if (!treeViewNodes.TryGetValue(node.ParentID, out node)) { break; } }
                    }
                    if (intSettings != null && i < intSettings.Length)
                    {
                        settings[i] = intSettings[i];
                    }
                }
                // All-null results collapse to null.
                if (settings.All(a => a == null)) { settings = null; }
            }
            return settings;
        }
        /// <summary>
        /// Dictionary form: root reached through Parent, climbing by Parent, same slot rules.
        /// </summary>
        private static IAutoGRAPHSettings[]
            getInheritedIndividualSettings(this InstalledModule iModule, Guid guid, InheritType inherit, Dictionary<Guid, GroupOrElementInfo> guids, out bool inherited)
        {
            IAutoGRAPHSettings[] settings = null;
            inherited = false;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo groupOrElmInfo))
            {
                return settings;
            }
            ElementNode element = (ElementNode)groupOrElmInfo;
            while (element.Parent != null)
            {
                element = (ElementNode)element.Parent;
            }                                    // get root node
            IAutoGRAPHSettings[] rootSettings = null;
            if (element.GrpIndSettings.Settings != null) { element.GrpIndSettings.Settings.TryGetValue(iModule, out rootSettings); }
            if (rootSettings != null)
            {
                settings = new IAutoGRAPHSettings[rootSettings.Length];
                for (int i = 0; i < rootSettings.Length; i++)
                {
                    IAutoGRAPHSettings[] intSettings = null;
                    // Restart from the requested node for every slot.
                    element = (ElementNode)groupOrElmInfo;
                    while (element.GrpIndSettings.Settings == null || !element.GrpIndSettings.Settings.TryGetValue(iModule, out intSettings) || intSettings == null || i >= intSettings.Length || intSettings[i] == null)
                    {
                        if (inherit == InheritType.Individual) { break; } else { inherited = true; element = (ElementNode)element.Parent; if (element == null) { break; } }
                    }
                    if (intSettings != null && i < intSettings.Length)
                    {
                        settings[i] = intSettings[i];
                    }
                }
                if (settings.All(a => a == null)) { settings = null; }
            }
            return settings;
        }


        /// <summary>
        /// Lists the GrpIndSettings array for this module at each node from the requested one to
        /// the root, null where a node has none; the list is null when the guid is unknown.
        /// </summary>
        internal static List<IAutoGRAPHSettings[]>
            getInheritedIndividualOptionSettings(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup)
        { if (setup) { return getInheritedIndividualOptionSettings(iModule, guid, treeViewNodes); } else { return getInheritedIndividualOptionSettings(iModule, guid, guids); } }
        private static List<IAutoGRAPHSettings[]> 
            getInheritedIndividualOptionSettings(InstalledModule iModule, Guid guid, Dictionary<Guid, ElementTreeViewNode> treeViewNodes)
        {
            List<IAutoGRAPHSettings[]> optionSettings = null;
            // Unlike the common tree-view variant, treeViewNodes is used without a null check.
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode element))
            {
                return optionSettings;
            }
            optionSettings = new List<IAutoGRAPHSettings[]>();
            do
            {
                IAutoGRAPHSettings[] optionSetting = null;
                if (treeViewNodes[element.ID].GrpIndSettings.Settings != null) { treeViewNodes[element.ID].GrpIndSettings.Settings.TryGetValue(iModule, out optionSetting); }
                optionSettings.Add(optionSetting);
                // A missing ParentID leaves element null and ends the walk.
                treeViewNodes.TryGetValue(element.ParentID, out element);
            } while (element != null);
            return optionSettings;
        }

        private static List<IAutoGRAPHSettings[]>
            getInheritedIndividualOptionSettings(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids)
        {
            List<IAutoGRAPHSettings[]> optionSettings = null;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo element))
            {
                return optionSettings;
            }
            optionSettings = new List<IAutoGRAPHSettings[]>();
            // A null module gives an empty list, matching the common dictionary variant.
            if (iModule != null)
            {
                do
                {
                    IAutoGRAPHSettings[] optionSetting = null;
                    if (((ElementNode)element).GrpIndSettings.Settings != null) { ((ElementNode)element).GrpIndSettings.Settings.TryGetValue(iModule, out optionSetting); }
                    optionSettings.Add(optionSetting);
                    element = element.Parent;
                } while (element != null);
            }
            return optionSettings;
        }

        /// <summary>
        /// Writes element-level common settings (ElmComSettings); a null settings object means
        /// remove the entry for this module class. In setup mode both dictionaries go down so the
        /// writer can tell whether the tree-view node still shares its container with the element
        /// node.
        /// </summary>
        internal static SetSettingsResult
            setSettingsForGroupableCommon(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup, object settings)
        { if (setup) { return setSettingsForGroupableCommon(iModule, guid, guids, treeViewNodes, settings); } else { return setSettingsForGroupableCommon(iModule, guid, guids, settings); } }
        /// <summary>
        /// Returns GroupOrElementNotFound for an unknown guid and InvalidNode for a group. For an
        /// element, the container is first replaced with the result of
        /// ModuleClassSettings.CloneSettings when the element node in guids holds the same object,
        /// so later writes go through the tree-view node's own object. An equal value returns
        /// NoChange with nothing written; otherwise updateSettings runs and fixModifiedSettings
        /// gets CommonOptionSettings. Removal returns removeSettings' result directly and skips
        /// fixModifiedSettings.
        /// </summary>
        private static SetSettingsResult
            setSettingsForGroupableCommon(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, object settings)
        {
            SetSettingsResult setError = SetSettingsResult.NoError;
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode treeViewElm))
            {
                return SetSettingsResult.GroupOrElementNotFound;
            }
            if (treeViewElm.Type == GroupNodeType.Element)
            {
                ModuleClassSettings EGComSettings = treeViewElm.ElmComSettings;
                // guids may be null here; then no sharing check is made and the tree-view
                // container is edited as it is. The check runs before the equality test, so even a
                // call that ends in NoChange leaves the node holding the replaced container.
                if (guids != null && guids.TryGetValue(guid, out GroupOrElementInfo elmInfo) && ((ElementNode)elmInfo).ElmComSettings == EGComSettings)
                {
                    treeViewElm.ElmComSettings = EGComSettings = ModuleClassSettings.CloneSettings(EGComSettings);
                }
                if (settings != null)
                {
                    // settingsEquals compares serialized bytes, so an object equal in value to the
                    // stored one returns NoChange.
                    if (settings.settingsEquals(EGComSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                    EGComSettings.updateSettings(iModule, settings);
                }
                else
                {
                    return EGComSettings.removeSettings(iModule);
                }
                treeViewElm.fixModifiedSettings(SettingsType.CommonOptionSettings, iModule);
            }
            else
            {
                setError = SetSettingsResult.InvalidNode;
            }
            return setError;
        }
        /// <summary>
        /// Dictionary-only writer: edits the element node's ElmComSettings in place, with no
        /// container replacement and no fixModifiedSettings call.
        /// </summary>
        private static SetSettingsResult
            setSettingsForGroupableCommon(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, object settings)
        {
            SetSettingsResult setError = SetSettingsResult.NoError;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo elmInfo))
            {
                Trace.WriteLine("Group or Element " + guid.ToString() + " does not exist", "Warning");
                return SetSettingsResult.GroupOrElementNotFound;
            }
            if (elmInfo.Type == GroupNodeType.Element)
            {
                ModuleClassSettings EGComSettings = ((ElementNode)elmInfo).ElmComSettings;
                if (settings != null)
                {
                    if (settings.settingsEquals(EGComSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                    EGComSettings.updateSettings(iModule, settings);
                }
                else
                {
                    return EGComSettings.removeSettings(iModule);
                }
            }
            else
            {
                setError = SetSettingsResult.InvalidNode;
            }
            return setError;
        }

        /// <summary>
        /// Individual counterpart: writes ElmIndSettings keyed by the InstalledModule, with the
        /// same null-means-remove rule.
        /// </summary>
        internal static SetSettingsResult
            setSettingsForGroupableIndividual(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup, object settings)
        { if (setup) { return setSettingsForGroupableIndividual(iModule, guid, guids, treeViewNodes, settings); } else { return setSettingsForGroupableIndividual(iModule, guid, guids, settings); } }
        /// <summary>
        /// Same steps as the setup common writer, using InstalledModuleSettings.CloneSettings for
        /// the shared-container case and passing IndividualOptionSettings to fixModifiedSettings.
        /// </summary>
        private static SetSettingsResult
            setSettingsForGroupableIndividual(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, object settings)
        {
            SetSettingsResult setError = SetSettingsResult.NoError;
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode treeViewElm))
            {
                return SetSettingsResult.GroupOrElementNotFound;
            }
            if (treeViewElm.Type == GroupNodeType.Element)
            {
                InstalledModuleSettings EGIndSettings = treeViewElm.ElmIndSettings;
                if (guids != null && guids.TryGetValue(guid, out GroupOrElementInfo elmInfo) && ((ElementNode)elmInfo).ElmIndSettings == EGIndSettings)
                {
                    treeViewElm.ElmIndSettings = EGIndSettings = InstalledModuleSettings.CloneSettings(EGIndSettings);
                }
                if (settings != null)
                {
                    if (settings.settingsEquals(EGIndSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                    EGIndSettings.updateSettings(iModule, settings);
                }
                else
                {
                    return EGIndSettings.removeSettings(iModule);
                }
                treeViewElm.fixModifiedSettings(SettingsType.IndividualOptionSettings, iModule);
            }
            else
            {
                setError = SetSettingsResult.InvalidNode;
            }
            return setError;
        }

        /// <summary>
        /// Edits the element node's ElmIndSettings directly; groups give InvalidNode.
        /// </summary>
        private static SetSettingsResult
            setSettingsForGroupableIndividual(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, object settings)
        {
            SetSettingsResult setError = SetSettingsResult.NoError;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo elmInfo))
            {
                Trace.WriteLine("Group or Element " + guid.ToString() + " does not exist", "Warning");
                return SetSettingsResult.GroupOrElementNotFound;
            }
            if (elmInfo.Type == GroupNodeType.Element)
            {
                InstalledModuleSettings EGIndSettings = ((ElementNode)elmInfo).ElmIndSettings;
                if (settings != null)
                {
                    if (settings.settingsEquals(EGIndSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                    EGIndSettings.updateSettings(iModule, settings);
                }
                else
                {
                    return EGIndSettings.removeSettings(iModule);
                }
            }
            else
            {
                setError = SetSettingsResult.InvalidNode;
            }
            return setError;
        }

        /// <summary>
        /// Writes group-level common settings (GrpComSettings), the containers that getInheritedId
        /// and the merge readers climb through. There is no element check: groups and elements are
        /// both accepted.
        /// </summary>
        internal static SetSettingsResult
            setSettingsForInheritedCommon(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup, object settings)
        { if (setup) { return setSettingsForInheritedCommon(iModule, guid, guids, treeViewNodes, settings); } else { return setSettingsForInheritedCommon(iModule, guid, guids, settings); } }
        /// <summary>
        /// Replaces a container shared with guids before writing, like the element writers. On
        /// update it passes CommonSettings to fixModifiedSettings. On removal, a node whose
        /// ParentID is not a key in treeViewNodes is treated as the root and goes through
        /// removeSettingsRoot; any other node goes through removeSettings.
        /// </summary>
        private static SetSettingsResult
            setSettingsForInheritedCommon(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, object settings)
        {
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode treeViewElm))
            {
                return SetSettingsResult.GroupOrElementNotFound;
            }
            ModuleClassSettings EGComSettings = treeViewElm.GrpComSettings;
            if (guids != null && guids.TryGetValue(guid, out GroupOrElementInfo elmInfo) && ((ElementNode)elmInfo).GrpComSettings == EGComSettings)
            {
                treeViewElm.GrpComSettings = EGComSettings = ModuleClassSettings.CloneSettings(EGComSettings);
            }
            SetSettingsResult setError;
            if (settings != null)
            {
                if (settings.settingsEquals(EGComSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                EGComSettings.updateSettings(iModule, settings);
                setError = SetSettingsResult.NoError;
            }
            else
            {
                // Do not allow deletion if no parent!
                if (!treeViewNodes.TryGetValue(treeViewElm.ParentID, out ElementTreeViewNode PElmNode))
                {
                    // Root removal is handed to removeSettingsRoot and its result returned as it
                    // is.
                    return EGComSettings.removeSettingsRoot(iModule);
                }
                return EGComSettings.removeSettings(iModule);
            }
            // Only reached after an update, since both removal paths return earlier.
            treeViewElm.fixModifiedSettings(SettingsType.CommonSettings, iModule);
            return setError;
        }
        /// <summary>
        /// Dictionary form: edits GrpComSettings in place. Removing at the root (Parent null)
        /// returns DeleteRoot and removes nothing; elsewhere removeSettings' result is returned.
        /// </summary>
        private static SetSettingsResult
            setSettingsForInheritedCommon(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, object settings)
        {
            SetSettingsResult setError = SetSettingsResult.NoError;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo elmInfo))
            {
                Trace.WriteLine("Group or Element " + guid.ToString() + " does not exist", "Warning");
                return SetSettingsResult.GroupOrElementNotFound;
            }
            ModuleClassSettings EGComSettings = ((ElementNode)elmInfo).GrpComSettings;
            if (settings != null)
            {
                if (settings.settingsEquals(EGComSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                EGComSettings.updateSettings(iModule, settings);
            }
            else
            {
                // Do not allow deletion if no parent!
                if (elmInfo.Parent == null)
                {
                    // The root's entry is left in place.
                    setError = SetSettingsResult.DeleteRoot;
                }
                else
                {
                    return EGComSettings.removeSettings(iModule);
                }
            }
            return setError;
        }

        internal static SetSettingsResult
            setSettingsForInheritedIndividual(this InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, bool setup, object settings)
        { if (setup) { return setSettingsForInheritedIndividual(iModule, guid, guids, treeViewNodes, settings); } else { return setSettingsForInheritedIndividual(iModule, guid, guids, settings); } }
        /// <summary>
        /// Individual group-level writer for setup mode. Unlike the common one, removing at the
        /// root returns DeleteRoot without calling any removal method; other nodes return
        /// removeSettings' result. Updates pass IndividualSettings to fixModifiedSettings.
        /// </summary>
        private static SetSettingsResult
            setSettingsForInheritedIndividual(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, Dictionary<Guid, ElementTreeViewNode> treeViewNodes, object settings)
        {
            if (!treeViewNodes.TryGetValue(guid, out ElementTreeViewNode treeViewElm))
            {
                return SetSettingsResult.GroupOrElementNotFound;
            }
            InstalledModuleSettings EGIndSettings = treeViewElm.GrpIndSettings;
            // Same shared-container replacement, through InstalledModuleSettings.CloneSettings.
            if (guids != null && guids.TryGetValue(guid, out GroupOrElementInfo elmInfo) && ((ElementNode)elmInfo).GrpIndSettings == EGIndSettings)
            {
                treeViewElm.GrpIndSettings = EGIndSettings = InstalledModuleSettings.CloneSettings(EGIndSettings);
            }

            SetSettingsResult setError;
            if (settings != null)
            {
                if (settings.settingsEquals(EGIndSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                EGIndSettings.updateSettings(iModule, settings);
                setError = SetSettingsResult.NoError;
            }
            else
            {
                // Do not allow deletion if no parent!
                if (!treeViewNodes.TryGetValue(treeViewElm.ParentID, out ElementTreeViewNode PElmNode))
                {
                    return SetSettingsResult.DeleteRoot;
                }
                return EGIndSettings.removeSettings(iModule);
            }
            treeViewElm.fixModifiedSettings(SettingsType.IndividualSettings, iModule);
            return setError;
        }

        /// <summary>
        /// Dictionary form: in-place edit of GrpIndSettings; removal at the root gives DeleteRoot.
        /// </summary>
        private static SetSettingsResult
            setSettingsForInheritedIndividual(InstalledModule iModule, Guid guid, Dictionary<Guid, GroupOrElementInfo> guids, object settings)
        {
            SetSettingsResult setError = SetSettingsResult.NoError;
            if (!guids.TryGetValue(guid, out GroupOrElementInfo elmInfo))
            {
                Trace.WriteLine("Group or Element " + guid.ToString() + " does not exist", "Warning");
                return SetSettingsResult.GroupOrElementNotFound;
            }
            InstalledModuleSettings EGIndSettings = ((ElementNode)elmInfo).GrpIndSettings;
            if (settings != null)
            {
                if (settings.settingsEquals(EGIndSettings.getSettings(iModule))) { return SetSettingsResult.NoChange; }
                EGIndSettings.updateSettings(iModule, settings);
            }
            else
            {
                // Do not allow deletion if no parent!
                if (elmInfo.Parent == null)
                {
                    setError = SetSettingsResult.DeleteRoot;
                }
                else
                {
                    return EGIndSettings.removeSettings(iModule);
                }
            }
            return setError;
        }

        /// <summary>
        /// Value comparison used by every writer to detect NoChange. The same reference, including
        /// both null, is equal; exactly one null is unequal. Otherwise both objects are serialized
        /// with one SharpSerializer built from GlobalSettings.getSerializerBinarySettings and the
        /// byte arrays compared, so two separate arrays with the same contents compare equal, while
        /// objects whose serialized bytes differ do not.
        /// </summary>
        public static bool settingsEquals(this object settings1, object settings2)
        {
            if (settings1 == settings2)
            {
                return true;
            }
            if (settings1 == null || settings2 == null)
            {
                return false;
            }

            // Stays false if serialization throws, so a writer that cannot compare goes on to
            // update instead of reporting NoChange.
            bool result = false;
            // One serializer for both objects keeps their encodings comparable.
            var serializer = new SharpSerializer(GlobalSettings.getSerializerBinarySettings());
            try
            {
                // Serialize each object to its binary form.
                var ms1 = new MemoryStream();
                serializer.Serialize(settings1, ms1);

                var ms2 = new MemoryStream();
                serializer.Serialize(settings2, ms2);

                // Compare the two resulting byte arrays.
                result = ms1.ToArray().SequenceEqual(ms2.ToArray());
            }
            catch (Exception e)
            {
                GlobalSettings.LogWarn("Could not compare settings (they will be treated as not equal): " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Separator for option description strings: the first part names a header node, the second
        /// the option's display text, and an optional third is passed to the node constructor.
        /// </summary>
        static char[] delimiters = new char[] { '|' };

        /// <summary>
        /// Flags modules that look duplicated: each neighbouring pair in the sorted list with the
        /// same ModuleName and Caption (ignoring case), both with or both without a parentModule,
        /// has both entries set. Only neighbours are compared, so matching modules separated by
        /// another stay unflagged. Example: [A/x, A/x, B/y] gives [true, true, false]; an empty or
        /// one-item list gives all false. getOptionsTree passes the flag as `inherited` to the
        /// description builder.
        /// </summary>
        private static bool[] getModulesToIgnore(List<InstalledModule> modules)
        {
            bool[] result = new bool[modules.Count];
            for (int i = 0, ii = 1; ii < modules.Count; ++i, ++ii)
            {
                if (0 == string.Compare(modules[i].ModuleInfo.ModuleName, modules[ii].ModuleInfo.ModuleName, true) &&
                    0 == string.Compare(modules[i].Caption, modules[ii].Caption, true) &&
                    (modules[i].parentModule == null) == (modules[ii].parentModule == null))
                {
                    result[i] = result[ii] = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Flattens the Descriptions of each settings entry in order and appends to childNodes the
        /// count from each entry that has descriptions, so the caller can regroup the flat list per
        /// entry. The first values are then overwritten position by position with
        /// mci.getSettingsDescriptions, up to the shorter length. Example: entries with 2 and 1
        /// descriptions and one class description D give [D, d01, d10] with 2 and 1 appended. Null
        /// settings or no descriptions give null; childNodes is appended to, not cleared.
        /// </summary>
        private static string[] getAllSettingsDescription(ModuleClassInfo mci, IAutoGRAPHSettings[] settings,
            ElementType elementType, SettingsType setType, ref List<int> childNodes)
        {
            if (settings != null)
            {
                List<string> values = new List<string>();

                for (int i = 0; i < settings.Length; ++i)
                {
                    // Entries are dereferenced, so the array must hold no null items.
                    IAutoGRAPHSettings iSetting = settings[i];
                    if (iSetting.Descriptions != null)
                    {
                        childNodes.Add(iSetting.Descriptions.Length);
                        values.AddRange(iSetting.Descriptions);
                    }
                }
                if (values.Count > 0)
                {
                    string[] result = mci.getSettingsDescriptions(elementType, setType);
                    if (result != null)
                    {
                        for (int i = 0; i < values.Count && i < result.Length; ++i)
                        {
                            values[i] = result[i];
                        }
                    }
                    return values.ToArray();
                }
            }
            return null;
        }
        /// <summary>
        /// Object form for the option objects a module returns. A single IAutoGRAPHSettings
        /// contributes its Descriptions, an array contributes all its entries' Descriptions, and
        /// the same positional override from getSettingsDescriptions follows. Any other non-null
        /// object yields one label: the module class name for CommonOptionSettings, otherwise the
        /// module Caption, with the text (inherited) and the module Name appended when inherited is
        /// true. Null input or no descriptions give null.
        /// </summary>
        private static string[] getAllSettingsDescription(InstalledModule module, ModuleClassInfo mci, object settings,
            ElementType elementType, SettingsType setType, bool inherited = false)
        {
            if (settings != null)
            {
                List<string> values = new List<string>();

                if (settings is IAutoGRAPHSettings iSetting)
                {
                    // On this branch Descriptions must be non-null.
                    values = iSetting.Descriptions.ToList();
                }
                else if (settings is IAutoGRAPHSettings[] iSettings)
                {
                    for (int i = 0; i < iSettings.Length; ++i)
                    {
                        iSetting = iSettings[i];
                        if (iSetting.Descriptions != null)
                        {
                            values.AddRange(iSetting.Descriptions);
                        }
                    }
                }
                else
                {
                    // Option objects that are not settings types show as one node labelled by
                    // class for common options or by module for individual ones.
                    if (setType == SettingsType.CommonOptionSettings) { return new string[] { mci.ModuleName }; }
                    string[] ret = new string[] { module.Caption };
                    if (inherited) { ret[0] += " (inherited)" + module.Name; }
                    return ret;
                }
                if (values.Count > 0)
                {
                    string[] result = mci.getSettingsDescriptions(elementType, setType);
                    if (result != null)
                    {
                        for (int i = 0; i < values.Count && i < result.Length; ++i)
                        {
                            values[i] = result[i];
                        }
                    }
                    return values.ToArray();
                }
            }
            return null;
        }


        /// <summary>
        /// Builds the flat, ID-numbered node list for the options tree. Modules are copied and
        /// sorted, root group containers are picked up, and each module that has root common or
        /// individual settings, or returns an option object, contributes nodes: class-level nodes
        /// when its ModuleInfo differs from the previous included module's, then module-level
        /// nodes. Header nodes from getNodes go into the same list. FocusedNode is the last node
        /// matching formParameters, or null.
        /// </summary>
        public static GetModuleOptionsResult 
            getOptionsTree(this IEnumerable<InstalledModule> modules, ElementType elementType, ElementNode elementNode, 
            Dictionary<Guid, ElementTreeViewNode> elementsTreeViewNodes = null, OptionsFormStore formParameters = null, ElementTreeViewNode focusedTreeViewNode = null)
        {
            // Sorting a copy leaves the caller's sequence untouched; the duplicate flags index
            // this sorted order.
            List<InstalledModule> sortedActiveModules = new List<InstalledModule>(modules);
            sortedActiveModules.Sort(new InstalledModuleComparer());
            bool[] moduleIgnore = getModulesToIgnore(sortedActiveModules);

            //settings
            ModuleClassSettings GECommonSetting;
            InstalledModuleSettings EGIndSetting;
            // Without an element node the first value of elementsTreeViewNodes is taken as the
            // root, so that dictionary must be supplied and non-empty in this case. Either way,
            // only the root's group-level containers are read.
            if (elementNode == null)
            {
                ElementTreeViewNode tn = elementsTreeViewNodes.Values.FirstOrDefault();
                GECommonSetting = tn.GrpComSettings;
                EGIndSetting = tn.GrpIndSettings;
            }
            else
            {
                ElementNode rn = elementNode;
                while (rn.Parent != null) { rn = (ElementNode)rn.Parent; }                  // find root settings
                GECommonSetting = rn.GrpComSettings;
                EGIndSetting = rn.GrpIndSettings;
            }

            ModuleClassInfo classInfo = null;
            OptionsTreeViewNode node = null;
            OptionsTreeViewNode focusedNode = null;

            // indexing, and the node tree
            int index = 1;
            List<OptionsTreeViewNode> nodes = new List<OptionsTreeViewNode>();
            // index starts at 1 and is shared with getNodes, so every node and header gets a
            // distinct ID in creation order; 0 is what the constructors get as a parent ID when
            // there is no header.
            for (int i = 0; i < sortedActiveModules.Count; ++i)
            {
                InstalledModule iModule = sortedActiveModules[i];
                // Individual settings are read only for modules without a parentModule; for child
                // modules only the setup object can produce individual nodes.
                var mIndSettings = iModule.parentModule == null ? EGIndSetting.Settings : null;
                // Option objects come from the module for this element type: `settings` for common
                // options, `setup` for individual ones.
                object settings = iModule.Module.GetSettingsObject(iModule.ShellProvider, SettingsType.CommonOptionSettings, elementType);
                object setup = iModule.Module.GetSettingsObject(iModule.ShellProvider, SettingsType.IndividualOptionSettings, elementType);

                // && binds tighter than ||, so a module is included when any of four things holds:
                // the root common settings have its class, it returns a common option object, the
                // root individual settings have it, or it returns an individual option object.
                if (GECommonSetting.Settings != null && GECommonSetting.Settings.ContainsKey(iModule.ModuleInfo) ||
                    settings != null || mIndSettings != null && mIndSettings.ContainsKey(iModule) || setup != null)
                {
                    // Class-level nodes are built once per run of included modules sharing the
                    // same ModuleInfo instance; later modules in the run keep the earlier `node`
                    // for their individual nodes.
                    if (!ReferenceEquals(classInfo, iModule.ModuleInfo))
                    {
                        // Class Setting name
                        classInfo = iModule.ModuleInfo;

                        // childNodes receives one count per root common settings entry, used below
                        // to split the flat description list back into entries.
                        List<int> childNodes = new List<int>();
                        string[] optionGECommon = null;
                        if(GECommonSetting.Settings != null)
                        {
                            GECommonSetting.Settings.TryGetValue(classInfo, out IAutoGRAPHSettings[] setting);
                            optionGECommon = getAllSettingsDescription(classInfo, setting, elementType, SettingsType.CommonSettings, ref childNodes);
                        }
                        var optionCommon = getAllSettingsDescription(iModule, classInfo, settings, elementType, SettingsType.CommonOptionSettings);

                        // Reset so the first class-level node is built with no previous node and
                        // the later merge check only looks at this class's nodes.
                        node = null;
                        int optionGECommonIndex = 0;

                        // Class Settings and option names
                        if (optionGECommon != null && childNodes.Any())
                        {
                            // j is the settings entry, k counts within it and jj walks the flat
                            // list, guarded against running past its end. Example: counts [2,1]
                            // over three descriptions give (j,jj) = (0,0), (0,1), (1,2), while
                            // optionGECommonIndex goes 0, 1, 2 across entries.
                            for (int j = 0, jj = 0; j < childNodes.Count; ++j)
                            {
                                int value = childNodes[j];
                                for (int k = 0; k < value && jj < optionGECommon.Length; ++k, ++jj)
                                {
                                    string[] temp = optionGECommon[jj].Split(delimiters);
                                    if (temp.Length == 0) { continue; }
                                    OptionsTreeViewNode optionNodeparent = null;
                                    // getNodes returns the display text and may append a header
                                    // node, taking an ID before this node's.
                                    string optiontempName = getNodes(ref index, nodes, temp, ref optionNodeparent);
                                    // Both constructor calls take the same leading arguments; the
                                    // first ends with the tree-view dictionary and focused
                                    // tree-view node, the second with the element node. The third
                                    // description part, when present, goes in as the second
                                    // argument, and the previously built node is passed in as
                                    // well.
                                    node = elementNode == null ? new OptionsTreeViewNode(optiontempName, temp.Length >= 3 ? temp[2] : null, 1, null,
                                        optionNodeparent != null ? optionNodeparent.ID : 0,
                                        index++, iModule, SettingsType.CommonSettings,
                                        j, optionGECommonIndex, -1, node, false,
                                        elementsTreeViewNodes, focusedTreeViewNode) : new OptionsTreeViewNode(optiontempName, temp.Length >= 3 ? temp[2] : null, 1, null,
                                        optionNodeparent != null ? optionNodeparent.ID : 0,
                                        index++, iModule, SettingsType.CommonSettings,
                                        j, optionGECommonIndex, -1, node, false,
                                        elementNode);
                                    nodes.Add(node);
                                    // Focus goes to the class-level node whose running index
                                    // equals settingsGroupIndex for the selected class; a later
                                    // match replaces an earlier one.
                                    if (formParameters != null && optionGECommonIndex == formParameters.settingsGroupIndex
                                        && classInfo.TypeName == formParameters.selectedClassName)
                                    {
                                        focusedNode = node;
                                    }
                                    ++optionGECommonIndex;
                                }
                            }
                        }
                        if (optionCommon != null)
                        {
                            // Only the first option description is compared with the last
                            // class-settings node. If their display texts match, no node is added
                            // and that node's ElementSettingsGroupIndex is set to 0 instead.
                            // Example: a last settings node Colors and a first option text Colors
                            // give one node, not two.
                            bool compare = node != null;
                            foreach (var toptionInstance in optionCommon)
                            {
                                string[] tEmptyInstance = toptionInstance.Split(delimiters);
                                if (tEmptyInstance.Length == 0) { continue; }
                                OptionsTreeViewNode parent = null;
                                string optiontemp_tempName = getNodes(ref index, nodes, tEmptyInstance, ref parent);
                                if (compare)
                                {
                                    compare = false;
                                    if (node.Text == optiontemp_tempName)
                                    {
                                        node.ElementSettingsGroupIndex = 0;
                                        continue;
                                    }
                                }
                                // Option nodes pass 0 and -1 where settings nodes pass the entry
                                // and running index, and true where settings nodes pass false.
                                node = elementNode == null ? new OptionsTreeViewNode(optiontemp_tempName, tEmptyInstance.Length >= 3 ? tEmptyInstance[2] : null, 1, null,
                                    parent != null ? parent.ID : 0,
                                    index++, iModule, SettingsType.CommonSettings,
                                    0, -1, 0, node, true,
                                    elementsTreeViewNodes, focusedTreeViewNode) : new OptionsTreeViewNode(optiontemp_tempName, tEmptyInstance.Length >= 3 ? tEmptyInstance[2] : null, 1, null,
                                    parent != null ? parent.ID : 0,
                                    index++, iModule, SettingsType.CommonSettings,
                                    0, -1, 0, node, true,
                                    elementNode);
                                nodes.Add(node);
                                // Common option nodes are focused when settingsGroupIndex is -1
                                // and the class matches.
                                if (formParameters != null && -1 == formParameters.settingsGroupIndex &&
                                    classInfo.TypeName == formParameters.selectedClassName)
                                {
                                    focusedNode = node;
                                }
                                ++optionGECommonIndex;
                            }
                        }
                    }
                    // Runs for each included module, not only on a class change, so every
                    // installed module gets its own individual nodes, built with the current
                    // class-level `node`, which is null when the class produced none.
                    if (mIndSettings != null && mIndSettings.ContainsKey(iModule) || setup != null)
                    {
                        List<int> childNodes = new List<int>();
                        string[] optionIndividual = null;
                        if (mIndSettings != null)
                        {           
                            mIndSettings.TryGetValue(iModule, out IAutoGRAPHSettings[] setting);
                            optionIndividual = getAllSettingsDescription(classInfo, setting, elementType, SettingsType.IndividualSettings, ref childNodes);
                        }
                        // moduleIgnore[i] is passed as `inherited`, so a flagged duplicate whose
                        // setup object is not a settings type is labelled with its Caption, the
                        // (inherited) text and its Name.
                        var optionIndOptions = getAllSettingsDescription(iModule, classInfo, setup, elementType, SettingsType.IndividualOptionSettings, moduleIgnore[i]);

                        OptionsTreeViewNode indNode = null;
                        int optionIndividualIndex = 0;


                        // Same regrouping as the class-level pass, with optionIndividualIndex as
                        // the running index.
                        if (optionIndividual != null && childNodes.Any())
                        {
                            for (int j = 0, jj = 0; j < childNodes.Count; ++j)
                            {
                                int value = childNodes[j];
                                for (int k = 0; k < value && jj < optionIndividual.Length; ++k, ++jj)
                                {
                                    string[] temp = optionIndividual[jj].Split(delimiters);
                                    if (temp.Length == 0) { continue; }
                                    OptionsTreeViewNode optionNodeparent = null;
                                    string optiontempName = getNodes(ref index, nodes, temp, ref optionNodeparent);
                                    indNode = elementNode == null ? new OptionsTreeViewNode(optiontempName, temp.Length >= 3 ? temp[2] : null, 1, node,
                                        optionNodeparent != null ? optionNodeparent.ID : 0,
                                        index++, iModule, SettingsType.IndividualSettings,
                                        j, optionIndividualIndex, -1, indNode, false,
                                        elementsTreeViewNodes, focusedTreeViewNode) : new OptionsTreeViewNode(optiontempName, temp.Length >= 3 ? temp[2] : null, 1, node,
                                        optionNodeparent != null ? optionNodeparent.ID : 0,
                                        index++, iModule, SettingsType.IndividualSettings,
                                        j, optionIndividualIndex, -1, indNode, false,
                                        elementNode);
                                    nodes.Add(indNode);
                                    // Individual nodes match focus by module Name instead of class
                                    // TypeName.
                                    if (formParameters != null && optionIndividualIndex == formParameters.settingsGroupIndex
                                        && iModule.Name == formParameters.selectedModuleName)
                                    {
                                        focusedNode = indNode;
                                    }
                                    ++optionIndividualIndex;
                                }
                            }
                        }
                        if (optionIndOptions != null)
                        {
                            // Same merge rule as the common options: a first option text equal to
                            // the last individual-settings node reuses that node with
                            // ElementSettingsGroupIndex 0.
                            bool compare = indNode != null;
                            foreach (var toptionInstance in optionIndOptions)
                            {
                                string[] tEmptyInstance = toptionInstance.Split(delimiters);
                                if (tEmptyInstance.Length == 0) { continue; }
                                OptionsTreeViewNode parent = null;
                                string optiontemp_tempName = getNodes(ref index, nodes, tEmptyInstance, ref parent);
                                if (compare)
                                {
                                    compare = false;
                                    if (indNode.Text == optiontemp_tempName)
                                    {
                                        indNode.ElementSettingsGroupIndex = 0;
                                        continue;
                                    }
                                }
                                indNode = elementNode == null ? new OptionsTreeViewNode(optiontemp_tempName, tEmptyInstance.Length >= 3 ? tEmptyInstance[2] : null, 1, node,
                                    parent != null ? parent.ID : 0,
                                    index++, iModule, SettingsType.IndividualSettings,
                                    0, -1, 0, indNode, true,
                                    elementsTreeViewNodes, focusedTreeViewNode) : new OptionsTreeViewNode(optiontemp_tempName, tEmptyInstance.Length >= 3 ? tEmptyInstance[2] : null, 1, node,
                                    parent != null ? parent.ID : 0,
                                    index++, iModule, SettingsType.IndividualSettings,
                                    0, -1, 0, indNode, true,
                                    elementNode);
                                nodes.Add(indNode);
                                // Individual option nodes are focused when settingsGroupIndex is
                                // -1 and the module name matches.
                                if (formParameters != null && -1 == formParameters.settingsGroupIndex &&
                                    iModule.Name == formParameters.selectedModuleName)
                                {
                                    focusedNode = indNode;
                                }
                                ++optionIndividualIndex;
                            }
                        }
                    }
                }
            }
            // FocusedNode stays null when formParameters is null or nothing matched.
            return new GetModuleOptionsResult() { Nodes = nodes, FocusedNode = focusedNode };
        }



        /// <summary>
        /// Turns one split description into a display text and, when there is a header part, finds
        /// or creates the header node. One part: that part is the text and parent is left as the
        /// caller set it. Two or more: the second part is the text, and a blank first part means no
        /// header. Example: Colors|Background|tip gives text Background with a Colors header; the
        /// caller passes tip along itself.
        /// </summary>
        private static string getNodes(ref int index, List<OptionsTreeViewNode> nodes, string[] _value, ref OptionsTreeViewNode parent)
        {
            // Split returns at least one part, so index 0 is present.
            if (_value.Length < 2) { return _value[0]; }

            string result = _value[1];
            if (string.IsNullOrWhiteSpace(_value[0])) { return result; }

            // The last header with this text anywhere in the list is reused, so modules that share
            // a header text share one header node rather than getting one each.
            parent = nodes.LastOrDefault(o => o.Type == SettingsType.None && o.Text == _value[0]);

            if (parent == null)
            {
                // A new header takes the next index as its ID, with type None and no module, and
                // enters the list before the option node that refers to it.
                nodes.Add(parent = new OptionsTreeViewNode(_value[0], null, 0, null, 0, index++, null, SettingsType.None, -1, null));
            }
            return result;
        }
    }
}
