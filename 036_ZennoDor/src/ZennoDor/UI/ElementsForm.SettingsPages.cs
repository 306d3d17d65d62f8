/*
 * Builds the settings tab pages and the import node list for the element form, both as lazy
 * iterators whose code runs only as the caller enumerates. handleSettings turns each module
 * control into a tab page, after filtering by scope and group, translating its contents from the
 * module XML and setting its enabled and visible state from the security level.
 * EnumerateElementNodes walks an exchange item tree depth-first, parent before children, and
 * yields one tree node per accepted element or group. A single shared set collects the ID of every
 * node it yields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTab;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    public partial class ElementsForm : CustomSetupForm
    {
        #region handleSettings

        private IEnumerable<XtraTabPage> handleSettings(IEnumerable<ModuleControl> moduleSource, InstalledModule module, SettingsType scopeType, int groupIndex, int count, SortedDictionary<string, ServerSecurityInfo> securityInfos)
        {
            if (moduleSource == null || module == null)
            {
                yield break;
            }

            var xmlElement = module.ModuleInfo.xmlElement;
            foreach (var uc in moduleSource)
            {
                bool isGlobaldata = scopeType == SettingsType.Globaldata || scopeType == SettingsType.Production;
                // && binds tighter than ||, so global and production scopes keep only controls
                // whose group index matches, while any other scope keeps every control unless
                // count is negative.
                if (isGlobaldata && uc.SettingsGroupIndex != groupIndex ||
                  !isGlobaldata && count < 0)
                {
                    continue;
                }
                if (xmlElement != null)
                {
                    // The child element is looked up by the control's runtime type name; when none
                    // matches, the null result is still passed to the translator.
                    XmlElement extenderElement = xmlElement.SelectSingleNode(uc.GetType().Name) as XmlElement;
                    TranslateExtendersUi.TranslateFormContents(uc, extenderElement, true);
                }

                // Full access short-circuits the per-type lookup; otherwise the lowest level
                // across all security info keys decides, so one restrictive entry limits the whole
                // page.
                SecurityLevel level = this.administration.IsFullAccess(securityInfos) ? SecurityLevel.FullAccess : module.GetMinimumSecurityLevel(securityInfos.Keys.ToArray(), this.SelectedElementType, scopeType, uc.GetType());
                // Only full access leaves the control editable; lower levels that still pass the
                // Deny check show the page with the control disabled.
                uc.Enabled = level == SecurityLevel.FullAccess;
                var tabPage = new XtraTabPage
                {
                    Text = uc.Text,
                    Tag = new global::ControlSettingsPair(uc, scopeType),
                    Padding = new Padding(8),
                    PageVisible = level >= SecurityLevel.Deny,
                    ImageIndex = isGlobaldata ? -1 : 0
                };
                yield return tabPage;
            }
        }
        #endregion

        #region import
        private IEnumerable<ElementTreeViewNode> EnumerateElementNodes(Guid parentId, ElementExchangeItem exchangeItem, ISet<Guid> visitedPelrimex)
        {
            // A null set is replaced so the top call can pass null, and the same set is then
            // shared by all recursive calls.
            if (visitedPelrimex == null)
                visitedPelrimex = new HashSet<Guid>();
            // An ID already present in nodesById gets a fresh Guid so the imported node cannot
            // collide with an existing one.
            Guid id = this.nodesById.ContainsKey(exchangeItem.ID) ? Guid.NewGuid() : exchangeItem.ID;

            ElementTreeViewNode groupTreeNode = new ElementTreeViewNode
            {
                Name = exchangeItem.Name,
                ID = id,
                ParentID = parentId,
                Type = exchangeItem.Type,
                ImageIndex = exchangeItem.ImageIndex,
                hue = Color.FromArgb(exchangeItem.hue),
                Number = exchangeItem.Number
            };

            // Items that are neither elements nor groups yield nothing, and the node built above
            // is discarded.
            if (exchangeItem.Type != GroupNodeType.Element && exchangeItem.Type != GroupNodeType.Group)
                yield break;

            FillNodeFromExchangeItem(exchangeItem, groupTreeNode);

            RegistryProperty registryProperty = new RegistryProperty("Number");
            RegistryProperty registryProperty2 = new RegistryProperty("Identifier");
            // GetProps is given the two property objects and their values are read back from them
            // below.
            global::AppBootstrap.AppSettings.GetProps(this.SelectedElementType, groupTreeNode.ID, this.SelectedElementType, allInheritedProps: false, new RegistryProperty[2] { registryProperty, registryProperty2 }, default(DateTime));

            // A Number carried by the exchange item wins; the stored value is used only when it is
            // null or empty.
            if (string.IsNullOrEmpty(groupTreeNode.Number))
            {
                groupTreeNode.Number = registryProperty.value as string;
            }

            groupTreeNode.Identifier = registryProperty2.value as string;

            bool isGroupConfigProblem = false;

            if (this.SelectedElementType == ElementType.ModuleOperation)
            {
                groupTreeNode.SerialNo = GetSerialNumber(groupTreeNode);
                if (exchangeItem.Type == GroupNodeType.Element && !this.IsAllowedElement(groupTreeNode))
                {
                    isGroupConfigProblem = true;
                }
            }

            if (this.SelectedElementType == ElementType.SchemeInstance)
            {
                groupTreeNode.setCachedInformation();
            }

            // A disallowed element is neither recorded in the set nor yielded.
            if (isGroupConfigProblem)
                yield break;

            visitedPelrimex.Add(groupTreeNode.ID);

            yield return groupTreeNode;

            if (exchangeItem.Type != GroupNodeType.Group)
                yield break;

            foreach (var child in exchangeItem.Childs)
            {
                foreach (var xx in EnumerateElementNodes(groupTreeNode.ID, child, visitedPelrimex))
                {
                    yield return xx;
                }
            }
        }
        #endregion
    }
}
