/*
 * Builds one translation subtree for a list of module classes, as paired XML elements plus a
 * matching WinForms tree node. Each module type is instantiated and asked for its settings
 * objects; these feed AddModuleControls, whose de-duplicated controls go to AppendControlNodes,
 * followed by bar items, setting elements, assembly forms and controls, and the module object
 * itself. Every piece is written twice, into the element under originelement and into the one
 * under elem, while values already under originelement2 are copied into the elem side only when
 * non-blank. Counts returned by the helpers are summed, and the shared "TMP" container is attached
 * to its parents only when that sum is positive.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Modules.ElementSelector;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Returns the number of entries produced for all modules in moduleClassList, or 0 when the
        /// list is empty, in which case nothing is created or attached; moduleTypeTest is bound to
        /// each module in turn and decides which assembly types belong to it.
        /// </summary>
        private int BuildModuleTree(
            XmlElement originelement,
            XmlElement elem,
            XmlElement originelement2,
            TreeNode treenode,
            Assembly asm,
            List<ModuleClassInfo> moduleClassList,
            Func<Type, ModuleClassInfo, bool> moduleTypeTest,
            XmlElement windowsnFormsoriginelement)
        {
            var moduleLocalCount = 0;

            if (moduleClassList.Count <= 0)
            {
                return moduleLocalCount;
            }

            // Each container is created by the document that owns its future parent, because
            // XmlNode.AppendChild throws when the child comes from a different XmlDocument.
            var targetOriginElem = originelement.OwnerDocument.CreateElement("TMP");
            var targetElem = elem.OwnerDocument.CreateElement("TMP");
            // Earlier values are looked up under the "TMP" child of originelement2; when
            // originelement2 is null or lacks that child, every later copy step is skipped and
            // elem keeps only empty structure.
            var srcSubElem = originelement2 != null ? originelement2.SelectSingleNode("TMP") as XmlElement : null;

            // The container node is built before the loop but only added to treenode at the end,
            // if anything was counted.
            var resultTreeNode = new TreeNode(targetOriginElem.Name, 0, 0);

            foreach (var module in moduleClassList)
            {
                // Needs a public parameterless constructor on module.Type; a type without one, or
                // one that does not implement IAutoGRAPHModule, makes this line throw and stops
                // the whole build.
                var module_instance = (GarraTix.IAutoGRAPHModule)Activator.CreateInstance(module.Type);
                var settingsSource = module_instance;

                // The Option description and stub, and the group name and description of each of
                // the five element types, are fetched once per module because they are passed as
                // context into several AddModuleControls calls below.
                var optionDesc = settingsSource.GetSettingsObject(null, SettingsType.Description, ElementType.Option);
                var optionStub = settingsSource.GetSettingsObject(null, SettingsType.InitializerStub, ElementType.Option);
                var innerGroup = settingsSource.GetSettingsObject(null, SettingsType.GroupName, ElementType.Inner);
                var innerDesc = settingsSource.GetSettingsObject(null, SettingsType.Description, ElementType.Inner);
                var collectionGroup = settingsSource.GetSettingsObject(null, SettingsType.GroupName, ElementType.Collection);
                var collectionDesc = settingsSource.GetSettingsObject(null, SettingsType.Description, ElementType.Collection);
                var sequencerGroup = settingsSource.GetSettingsObject(null, SettingsType.GroupName, ElementType.Sequencer);
                var sequencerDesc = settingsSource.GetSettingsObject(null, SettingsType.Description, ElementType.Sequencer);
                var compositeGroup = settingsSource.GetSettingsObject(null, SettingsType.GroupName, ElementType.Composite);
                var compositeDesc = settingsSource.GetSettingsObject(null, SettingsType.Description, ElementType.Composite);
                var leafGroup = settingsSource.GetSettingsObject(null, SettingsType.GroupName, ElementType.Leaf);
                var leafDesc = settingsSource.GetSettingsObject(null, SettingsType.Description, ElementType.Leaf);

                var moduleOriginElem = targetOriginElem.OwnerDocument.CreateElement(module.TypeName);
                var moduleElem = targetElem.OwnerDocument.CreateElement(module.TypeName);
                // Per-module lookup of earlier values by the same type name used for the new
                // elements; null when there is no earlier container or no child with that name.
                var moduleSrcElem = srcSubElem != null ? srcSubElem.SelectSingleNode(module.TypeName) as XmlElement : null;

                var targetItemTreeNode = new TreeNode(moduleOriginElem.Name, 2, 2);

                // _c counts only what is nested under this module's tree node and is stored in its
                // NodeTag; setting-element counts below go straight to moduleLocalCount instead.
                var _c = 0;

                // Bar items are asked for only when the module implements IBarItems, and
                // BuildMenuTree runs only for a non-null, non-empty sequence.
                var barItems = module_instance is IBarItems ? ((IBarItems)module_instance).GetModuleBarItems(null, ModuleControlsFlags.None, 0) : null;
                if (barItems != null)
                {
                    if (barItems.Any())
                    {
                        _c += BuildMenuTree(moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode, barItems);
                    }
                }

                var mcList = new List<ModuleControl>();

                // Option controls are gathered first, for Global, Description and InitializerStub,
                // and only the stub call receives the Option description as context.
                AddModuleControls(module_instance, mcList, ElementType.Option, SettingsType.Global, null, null, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Option, SettingsType.Description, null, null, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Option, SettingsType.InitializerStub, optionDesc, null, null, null);

                // Each of the five element types repeats the same four calls; GroupName and
                // Description get only the Option pair, while Initializer and InitializerStub also
                // get that type's own group name and description.
                AddModuleControls(module_instance, mcList, ElementType.Inner, SettingsType.GroupName, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Inner, SettingsType.Initializer, optionDesc, optionStub, innerGroup, innerDesc);
                AddModuleControls(module_instance, mcList, ElementType.Inner, SettingsType.Description, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Inner, SettingsType.InitializerStub, optionDesc, optionStub, innerGroup, innerDesc);

                AddModuleControls(module_instance, mcList, ElementType.Collection, SettingsType.GroupName, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Collection, SettingsType.Initializer, optionDesc, optionStub, collectionGroup, collectionDesc);
                AddModuleControls(module_instance, mcList, ElementType.Collection, SettingsType.Description, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Collection, SettingsType.InitializerStub, optionDesc, optionStub, collectionGroup, collectionDesc);

                AddModuleControls(module_instance, mcList, ElementType.Sequencer, SettingsType.GroupName, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Sequencer, SettingsType.Initializer, optionDesc, optionStub, sequencerGroup, sequencerDesc);
                AddModuleControls(module_instance, mcList, ElementType.Sequencer, SettingsType.Description, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Sequencer, SettingsType.InitializerStub, optionDesc, optionStub, sequencerGroup, sequencerDesc);

                AddModuleControls(module_instance, mcList, ElementType.Composite, SettingsType.GroupName, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Composite, SettingsType.Initializer, optionDesc, optionStub, compositeGroup, compositeDesc);
                AddModuleControls(module_instance, mcList, ElementType.Composite, SettingsType.Description, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Composite, SettingsType.InitializerStub, optionDesc, optionStub, compositeGroup, compositeDesc);

                AddModuleControls(module_instance, mcList, ElementType.Leaf, SettingsType.GroupName, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Leaf, SettingsType.Initializer, optionDesc, optionStub, leafGroup, leafDesc);
                AddModuleControls(module_instance, mcList, ElementType.Leaf, SettingsType.Description, optionDesc, optionStub, null, null);
                AddModuleControls(module_instance, mcList, ElementType.Leaf, SettingsType.InitializerStub, optionDesc, optionStub, leafGroup, leafDesc);

                // Controls are sorted so the nodes are appended in a stable order; the loop below
                // then keeps only the first control of each runtime type name, comparing against
                // every earlier entry, so two controls of the same class produce one set of nodes.
                mcList.Sort(new ModuleControlByTypeNameComparer());
                for (int i = 0; i < mcList.Count; i++)
                {
                    var mc = mcList[i];
                    var isSame = false;
                    for (int k = 0; k < i; k++)
                    {
                        if (mc.GetType().Name == mcList[k].GetType().Name)
                        {
                            isSame = true;
                            break;
                        }
                    }
                    if (!isSame)
                    {
                        _c += AppendControlNodes(moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode, mc, windowsnFormsoriginelement);
                    }
                }

                // Initializer and stub objects are fetched only here, since they are needed only
                // for the setting elements that follow.
                var innerInit = settingsSource.GetSettingsObject(null, SettingsType.Initializer, ElementType.Inner);
                var innerStub = settingsSource.GetSettingsObject(null, SettingsType.InitializerStub, ElementType.Inner);
                var collectionInit = settingsSource.GetSettingsObject(null, SettingsType.Initializer, ElementType.Collection);
                var collectionStub = settingsSource.GetSettingsObject(null, SettingsType.InitializerStub, ElementType.Collection);
                var sequencerInit = settingsSource.GetSettingsObject(null, SettingsType.Initializer, ElementType.Sequencer);
                var sequencerStub = settingsSource.GetSettingsObject(null, SettingsType.InitializerStub, ElementType.Sequencer);
                var compositeInit = settingsSource.GetSettingsObject(null, SettingsType.Initializer, ElementType.Composite);
                var compositeStub = settingsSource.GetSettingsObject(null, SettingsType.InitializerStub, ElementType.Composite);
                var leafInit = settingsSource.GetSettingsObject(null, SettingsType.Initializer, ElementType.Leaf);
                var leafStub = settingsSource.GetSettingsObject(null, SettingsType.InitializerStub, ElementType.Leaf);

                // Twenty-two setting elements are appended in a fixed order: the Option
                // description and stub, then for Inner, Collection, Sequencer, Composite and Leaf
                // the group name, initializer, description and stub, each under its own resource
                // label.
                moduleLocalCount += AppendSettingElement(optionDesc, global::ResourceStrings.DecryptString("", 62932), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(optionStub, global::ResourceStrings.DecryptString("", 59522), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(innerGroup, global::ResourceStrings.DecryptString("", 58181), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(innerInit, global::ResourceStrings.DecryptString("", 63363), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(innerDesc, global::ResourceStrings.DecryptString("", 62974), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(innerStub, global::ResourceStrings.DecryptString("", 58079), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(collectionGroup, global::ResourceStrings.DecryptString("", 62045), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(collectionInit, global::ResourceStrings.DecryptString("", 59105), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(collectionDesc, global::ResourceStrings.DecryptString("", 63441), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(collectionStub, global::ResourceStrings.DecryptString("", 63130), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(sequencerGroup, global::ResourceStrings.DecryptString("", 62573), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(sequencerInit, global::ResourceStrings.DecryptString("", 59855), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(sequencerDesc, global::ResourceStrings.DecryptString("", 61842), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(sequencerStub, global::ResourceStrings.DecryptString("", 59231), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(compositeGroup, global::ResourceStrings.DecryptString("", 61318), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(compositeInit, global::ResourceStrings.DecryptString("", 61746), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(compositeDesc, global::ResourceStrings.DecryptString("", 59457), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(compositeStub, global::ResourceStrings.DecryptString("", 57453), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(leafGroup, global::ResourceStrings.DecryptString("", 57853), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(leafInit, global::ResourceStrings.DecryptString("", 62770), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(leafDesc, global::ResourceStrings.DecryptString("", 61659), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);
                moduleLocalCount += AppendSettingElement(leafStub, global::ResourceStrings.DecryptString("", 61620), moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode);

                // Modules of type GeoFenceSelector, DriverSelector or ImplementSelector skip the
                // scan of asm for forms and controls; every other module gets both passes,
                // filtered by moduleTypeTest bound to the current module.
                if (!(module.Type == typeof(GeoFenceSelector)))
                {
                    if (module.Type != typeof(DriverSelector) && module.Type != typeof(ImplementSelector))
                    {
                        _c += AppendAssemblyFormNodes(moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode, asm, (a) => moduleTypeTest(a, module), windowsnFormsoriginelement);
                        _c += CreateControls(moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode, asm, (a) => moduleTypeTest(a, module), windowsnFormsoriginelement);
                    }
                }
                // The module instance itself is walked by AppendObjectNodes starting at depth 0,
                // with the same resource label used for both label arguments.
                _c += AppendObjectNodes(moduleOriginElem, moduleElem, moduleSrcElem, targetItemTreeNode, module_instance, global::ResourceStrings.DecryptString("", 58315), global::ResourceStrings.DecryptString("", 58315), 0);

                // TreeNodeName is always written on the original side, even when the attribute's
                // ModuleName is blank, and each module adds 1 to the total for its own node.
                moduleOriginElem.SetAttribute("TreeNodeName", module.Attribute.ModuleName);
                moduleLocalCount += 1;
                // An earlier TreeNodeName replaces nothing on the original side; it is copied to
                // moduleElem only when non-blank, and GetAttribute returns an empty string for a
                // missing attribute, so absent values are skipped too.
                if (moduleSrcElem != null)
                {
                    var o = moduleSrcElem.GetAttribute("TreeNodeName");
                    if (!string.IsNullOrWhiteSpace(o))
                    {
                        moduleElem.SetAttribute("TreeNodeName", o);
                    }
                }
                // OptionsTreeNodeLabel and Description are written only when the module attribute
                // supplies a non-blank value, and the earlier value is carried over only in that
                // case.
                if (!string.IsNullOrWhiteSpace(module.Attribute.GroupName))
                {
                    moduleOriginElem.SetAttribute("OptionsTreeNodeLabel", module.Attribute.GroupName);
                    if (moduleSrcElem != null)
                    {
                        var g = moduleSrcElem.GetAttribute("OptionsTreeNodeLabel");
                        if (!string.IsNullOrWhiteSpace(g))
                        {
                            moduleElem.SetAttribute("OptionsTreeNodeLabel", g);
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(module.Attribute.Description))
                {
                    moduleOriginElem.SetAttribute("Description", module.Attribute.Description);
                    if (moduleSrcElem != null)
                    {
                        var e = moduleSrcElem.GetAttribute("Description");
                        if (!string.IsNullOrWhiteSpace(e))
                        {
                            moduleElem.SetAttribute("Description", e);
                        }
                    }
                }
                // Module elements are added to the containers even when they received no
                // attributes, so both sides keep the same child structure.
                targetOriginElem.AppendChild(moduleOriginElem);
                targetElem.AppendChild(moduleElem);

                // The tag pairs both elements with the nested count _c, so the node carries its
                // original element, its editable element and how many entries it holds.
                targetItemTreeNode.Tag = new NodeTag(moduleOriginElem, moduleElem, _c);

                AssignNodeImages(targetItemTreeNode);

                resultTreeNode.Nodes.Add(targetItemTreeNode);
                // _c is added to the total only after it has been stored in the tag, so the total
                // holds the module's own 1, its setting elements and its nested entries; for
                // example, 3 nested entries and 2 setting elements add 6.
                moduleLocalCount += _c;
            }

            // Each processed module adds at least 1 above, so a non-empty list reaches this attach
            // step unless helper counts are negative.
            if (moduleLocalCount > 0)
            {
                originelement.AppendChild(targetOriginElem);
                elem.AppendChild(targetElem);
                // The container's tag holds the grand total across all modules, which is also the
                // value returned to the caller.
                resultTreeNode.Tag = new NodeTag(targetOriginElem, targetElem, moduleLocalCount);
                AssignNodeImages(resultTreeNode);
                treenode.Nodes.Add(resultTreeNode);
            }
            return moduleLocalCount;
        }
    }
}
