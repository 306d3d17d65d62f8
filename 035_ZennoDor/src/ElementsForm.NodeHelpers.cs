/*
 * Helpers for the elements form. They resolve main-image properties for an element, find nodes and
 * GUIDs in the wgn tree, and build settings tab pages for module controls. They also turn an
 * exchange item tree into ElementTreeViewNode objects. GetSettingsPages and
 * CreateNodesFromExchange are lazy iterators, so their argument checks and side effects run only
 * when the caller enumerates them. CreateNodesFromExchange yields each parent before its
 * descendants and passes one usedGUIDs set through all its recursive calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using KML;
using AGClasses;
using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.MainImageSelector;
using BINParser;
using ClosedXML.Excel;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using NLog;

namespace ZennoDor
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Layers get the global current props directly. Otherwise the module's settings for
        /// modGUID are resolved with backward inheritance. Null is returned when no selector module
        /// exists or the first setting is missing or not a GrpElmComSettings.
        /// </summary>
        private MainImageProps GetMainImageProps(ElementType elType, Guid modGUID)
        {
            if (GlobalSettings.Instance.mainImageSelectorModule != null)
            {
                if (elType == ElementType.layer) return GlobalSettings.Instance.curMainImageProps;

                bool defCom;
                var settings = TreeHelper.GetModuleNodeSettings(
                    GlobalSettings.Instance.mainImageSelectorModule, modGUID, InheritType.Backward, null, wdy, true,
                    out defCom);
                if (settings != null && settings.Length >= 1 && settings[0] is ZennoDor.Modules.MainImageSelector.GrpElmComSettings)
                    return MainImageProps.FromGrpElmComSetting((GrpElmComSettings) settings[0]);
            }

            return null;
        }

        private int GetIndexOfNode(TreeListNode curNode)
        {
            return ElementsReflection.GetIndexOfNode(wgn, curNode);
        }

        /// <summary>
        /// Only the first root node of wgn is treated as non-element; every other node counts as an
        /// element node.
        /// </summary>
        private bool IsElementNode(TreeListNode pos) => pos != wgn.Nodes.FirstNode;

        private int CompareNodes(ElementTreeViewNode node1, ElementTreeViewNode node2)
        {
            return this.CompareNodeOrder(node1, node2);
        }

        private Guid GetElementGUID(TreeListNode curNode)
        {
            return ElementsReflection.ElementGUID((ElementTreeViewNode)TreeReflection.GetElementNode(wgn, curNode));
        }

        private IEnumerable<XtraTabPage> GetSettingsPages(IEnumerable<ModuleControl> controls, InstalledModule iModule, SettingsType actionType, int layerId, int elmId, SortedDictionary<string, ServerSecurityInfo> securityInfo)
        {
            // Null controls or a null module make the sequence empty rather than throwing.
            if (controls == null || iModule == null)
                yield break;

            var modCfg = iModule.ModuleInfo.xmlElement;

            foreach (var modCon in controls)
            {
                // For element or common settings, a control matches only when its layer id equals
                // layerId. For any other action type, every control matches whenever elmId is
                // non-negative, so elmId -1 yields no pages at all.
                bool isLayerType = actionType == SettingsType.element || actionType == SettingsType.common;
                if (isLayerType ? LayersSettings.GetLayerId(modCon) == layerId : elmId >= 0)
                {
                    // Load XML settings for module
                    if (modCfg != null)
                        ModuleUtils.LoadFromXml(modCon, modCfg.SelectSingleNode(modCon.GetType().Name) as XmlElement, true);

                    // Get control's security level
                    var curSecLevel = !securityManager.IsReadOnly(securityInfo)
                        ? SettingsSheetInfo.GetSecurityLevel(iModule, securityInfo.Keys.ToArray(), this.elementType, actionType, modCon.GetType())
                        : SecurityLevel.SecureVisible;

                    // When the security info is read-only, the level is forced to SecureVisible,
                    // which also locks the control here.
                    ElementsReflection.SetReadOnly(modCon, curSecLevel == SecurityLevel.SecureVisible);

                    var page = new XtraTabPage(); page.Text = modCon.ModuleName(); page.Tag = new SettingsPageControl(modCon, actionType);
                    page.Padding = new Padding(8);
                    // A page whose level casts to 0 is still yielded, but it stays hidden.
                    page.PageVisible = (int)curSecLevel >= 1;
                    page.ImageIndex = isLayerType ? -1 : 0;
                    yield return page;
                }
            }
        }

        private IEnumerable<ElementTreeViewNode> CreateNodesFromExchange(Guid parentGUID, ElementExchangeItem item, ISet<Guid> usedGUIDs)
        {
            if (usedGUIDs == null)
                usedGUIDs = new HashSet<Guid>();

            // A GUID already present as a key in wdy is replaced with a fresh one, and recursive
            // calls pass this new GUID to children as their ParentGUID.
            Guid guid = wdy.ContainsKey(item.GUID) ? Guid.NewGuid() : item.GUID;

            var node = new ElementTreeViewNode();
            node.Name = item.Name;
            node.GUID = guid;
            node.ParentGUID = parentGUID;
            node.Type = item.Type;
            node.Icon = item.Icon;
            node.hue = Color.FromArgb(item.Color);
            node.Description = item.Description;

            // Items that are neither elements nor groups yield nothing, and their children are
            // never visited.
            if (item.Type != GroupNodeType.element && item.Type != GroupNodeType.group)
                yield break;

            ApplyExchangeSettings(item, node);

            var descriptionProperty = new RegistryProperty("");
            var commentProperty = new RegistryProperty("");
            GlobalSettings.Instance.LoadRegistryProperties(elementType, node.GUID, elementType, false,
                new RegistryProperty[] { descriptionProperty, commentProperty }, default(DateTime));

            // The registry description is used only as a fallback for an empty exchange
            // description, while the comment always comes from the registry.
            if (string.IsNullOrEmpty(node.Description))
                node.Description = descriptionProperty.Value as string;
            node.Comment = commentProperty.Value as string;

            bool skip = false;
            if (elementType == ElementType.device)
            {
                node.DeviceInfo = GetDeviceInfo(node);
                // Device elements that fail IsDeviceAllowed are dropped; groups are never skipped
                // by this check.
                if (item.Type == GroupNodeType.element && !IsDeviceAllowed(node))
                    skip = true;
            }
            else if (elementType == ElementType.geofence)
            {
                ApplyGeofenceExchange(item, node);
            }

            if (skip)
                yield break;

            // Only nodes that are actually yielded are recorded in usedGUIDs.
            usedGUIDs.Add(node.GUID);
            yield return node;

            // Element items stop here. Groups recurse into each child with their own GUID as
            // parent, so output order is depth-first pre-order.
            if (item.Type != GroupNodeType.group)
                yield break;

            foreach (var child in item.Children)
                foreach (var childNode in CreateNodesFromExchange(node.GUID, child, usedGUIDs))
                    yield return childNode;
        }
    }
}
