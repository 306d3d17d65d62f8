/*
 * Builds settings tab pages for a module's controls, flattens an exchange-item tree into view
 * nodes, and runs a file-import dialog. CreateTabPages filters controls by settings group, applies
 * per-control XML from the module and sets visibility and enablement from the security level.
 * EnumerateElementNodes walks an exchange item and its children depth-first, filling each node
 * from the exchange data and from registry properties. HandlerThreadPrms bundles the arguments and
 * counters of one import run. The import dialog only shows progress and hands the start of the
 * import to its owning ElementsForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTab;
using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        // Создать вкладки для элементов управления модуля.
        private IEnumerable<XtraTabPage> CreateTabPages(IEnumerable<ModuleControl> controls, InstalledModule installedModule,
            SettingsType settingsType, int settingsGroupIndex, int groupFilter,
            SortedDictionary<string, ServerSecurityInfo> securityInfos)
        {
            // This is an iterator, so nothing runs until the result is enumerated; a null controls
            // or module gives an empty sequence.
            if (controls != null && installedModule != null)
            {
                var moduleXml = installedModule.ModuleInfo.xmlElement;

                foreach (var control in controls)
                {
                    var isGroupSettings = settingsType is SettingsType.GroupMesSettings or SettingsType.GroupMvuSettings;
                    // For group settings, only controls whose group index equals
                    // settingsGroupIndex get a page; for any other type, a negative groupFilter
                    // skips every control, e.g. groupFilter -1 yields no pages at all.
                    if (isGroupSettings ? control.SettingsGroupIndex != settingsGroupIndex : groupFilter < 0)
                        continue;
                    
                    if (moduleXml != null)
                    {
                        // The child element is found by the control's runtime type name; if none
                        // matches, null is passed on.
                        var controlXml = moduleXml.SelectSingleNode(control.GetType().Name) as XmlElement;
                        TranslateExtendersUi.ApplyFormXml(control, controlXml, true);
                    }
                    
                    // Full access short-circuits the lookup; otherwise the level is the module's
                    // minimum over all keys of securityInfos.
                    var securityLevel = administration.IsFullAccess(securityInfos) ?
                        SecurityLevel.FullAccess : installedModule.GetMinimumSecurityLevel(
                            securityInfos.Keys.ToArray(), ElementType, settingsType, control.GetType());
                    // Below full access the page can still be visible, but its control is
                    // disabled, so it is read-only.
                    control.Enabled = securityLevel == SecurityLevel.FullAccess;

                    // The page Tag keeps the control together with its settings type.
                    yield return new XtraTabPage
                    {
                        Text = control.Text,
                        Tag = new ModuleBinding(control, settingsType),
                        Padding = new Padding(8),
                        PageVisible = securityLevel != SecurityLevel.None,
                        ImageIndex = isGroupSettings ? -1 : 0
                    };
                }
            }
        }

        // Создать узлы дерева из элемента обмена и его дочерних элементов.
        private IEnumerable<ElementTreeViewNode> EnumerateElementNodes(Guid parentId, ElementExchangeItem exchangeItem,
            ISet<Guid> visitedPelrimex = null)
        {
            visitedPelrimex ??= new HashSet<Guid>();
            // An ID already present in nodesById is replaced by a fresh Guid so node IDs stay
            // unique; children are then linked to the new ID through node.ID.
            var id = nodesById.ContainsKey(exchangeItem.ID) ? Guid.NewGuid() : exchangeItem.ID;

            var node = new ElementTreeViewNode
            {
                Name = exchangeItem.Name,
                ID = id,
                ParentID = parentId,
                Type = exchangeItem.Type,
                ImageIndex = exchangeItem.ImageIndex,
                hue = System.Drawing.Color.FromArgb(exchangeItem.hue),
                Number = exchangeItem.Number
            };

            // Types other than element or group yield nothing, and neither do their children.
            if (exchangeItem.Type != GroupNodeType.Element && exchangeItem.Type != GroupNodeType.Group)
                yield break;

            ApplyExchangeSettings(exchangeItem, node);

            RegistryProperty
                numberProperty = new("INFO.ELEMENT.ID"),
                identifierProperty = new("INFO.ELEMENT.IDENTIFIER");
            
            // GetProps fills the value of both property objects, which are read right after; a
            // value that is not a string becomes null.
            AppBootstrap.Settings.GetProps(ElementType, node.ID, ElementType,
                false, new[] { numberProperty, identifierProperty }, default);

            // A number from the exchange item takes precedence; the registry ID only fills an
            // empty one.
            if (String.IsNullOrEmpty(node.Number))
            {
                node.Number = numberProperty.value as String;
            }
            
            node.Identifier = identifierProperty.value as String;
            
            var skip = false;
            // Only in module mode can an element be dropped, when IsNodeAllowed rejects it; groups
            // are never dropped.
            if (ElementType == ElementType.Module)
            {
                node.SerialNo = GetSerialNumber(node);
                if (exchangeItem.Type == GroupNodeType.Element && !IsNodeAllowed(node))
                {
                    skip = true;
                }
            }

            if (ElementType == ElementType.Element)
                node.setCachedInformation();

            if (skip)
                yield break;

            // The set is shared by the whole recursion and collects the ID of every node yielded.
            visitedPelrimex.Add(node.ID);
            yield return node;
            
            // Pre-order: a group is yielded before all of its descendants.
            if (exchangeItem.Type != GroupNodeType.Group)
                yield break;

            foreach (var child in exchangeItem.Childs)
            {
                foreach (var childNode in EnumerateElementNodes(node.ID, child, visitedPelrimex))
                {
                    yield return childNode;
                }
            }
        }
    }

    /// <summary>
    /// Counters start at zero and selectedNodes starts empty for each run.
    /// </summary>
    public class HandlerThreadPrms
    {
        public CustomImportForm elementsImportFilesForm;
        public ImportMode importMode;
        public List<int> snList;
        public string[] fileNames;
        public TreeListNode parentNode;
        public bool addGroupsAndElements;
        public bool updateSettings;
        public int newGroupsCount;
        public int newElementsCount;
        public int settingsUpdatesCount;
        public List<TreeListNode> selectedNodes = new List<TreeListNode>();

        public HandlerThreadPrms(CustomImportForm elementsImportFilesForm, ImportMode importMode, List<int> snList, string[] fileNames,
            TreeListNode parentNode, bool addGroupsAndElements, bool updateSettings)
        {
            this.elementsImportFilesForm = elementsImportFilesForm;
            this.importMode = importMode;
            this.snList = snList;
            this.fileNames = fileNames;
            this.parentNode = parentNode;
            this.addGroupsAndElements = addGroupsAndElements;
            this.updateSettings = updateSettings;
        }
    }

    public partial class ElementsImportFromFilesForm : CustomImportForm
    {
        readonly string[] fileNamesParam;
        private IContainer components;
        private SimpleButton btStart;
        private ProgressBarControl progressBarControl1;

        /// <summary>
        /// Any call from code fails to compile because the error flag is true.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public ElementsImportFromFilesForm()
        {
            InitializeComponent();
        }

        public ElementsImportFromFilesForm(TreeListNode parentNode, string[] fileNames)
        {
            InitializeComponent();
            ParentNode = parentNode;
            fileNamesParam = fileNames;
        }

        private void FormResultProcViaThread_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the import is working, but CancelImport on the owner is
            // called either way; Owner must be an ElementsForm or the cast throws.
            e.Cancel = ThreadWorking;
            ((ElementsForm)Owner).CancelImport();
        }

        internal override void UpdateProgress(int val)
        {
            progressBarControl1.Position = val;
            // Update forces an immediate repaint so the new position shows while the import runs.
            progressBarControl1.Update();
        }

        /// <summary>
        /// Imports the stored file names under ParentNode with no serial-number list, adding groups
        /// and elements and updating settings.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            ((ElementsForm)Owner).StartImport(this, ImportMode.FromFiles,
                null, fileNamesParam, ParentNode, true, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
