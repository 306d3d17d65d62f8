/*
 * Edits the registry properties of one element type in a DevExpress tree, beside a second tree
 * that shows the properties it inherits. Editing happens on a deep copy of the exchange settings
 * passed to the constructor. Changes to the local property list keep an upper-case name set
 * current, and that set decides which inherited rows are marked as overridden (Cross).
 * ConfigureControls wires the editors, data sources and buttons before the user works with the
 * trees. SaveSettings writes the focused name, counter and sorted properties into a GrpComSettings
 * object and copies non-blank captions from the working copy back into the source settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using GarraTix.Classes.Properties;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
    {
        #region Private fields

        /// <summary>
        /// Copied as it stands into GrpComSettings.DescChangeCount by SaveSettings.
        /// </summary>
        private int descChangeCount;

        private const string ItemTypeProperty = "Property";

        /// <summary>
        /// Upper-case names of the properties of this sheet
        /// </summary>
        private HashSet<string> addedNames = new HashSet<string>();

        private HashSet<string> inheritedUpperNames = new HashSet<string>();

        private const string ItemTypeDirectory = "Directory";

        private const string RegistryPropertyListName = "RegistryPropertyList";
        
        private readonly RepositoryItem defaultEditor = new RepositoryItem();

        /// <summary>
        /// Drop-down menu of the add button
        /// </summary>
        private CopyPastePopupMenu copyPasteMenu;

        private readonly IZennoDor zennoDor;

        /// <summary>
        /// Current exchange settings
        /// </summary>
        private readonly List<PropertyRegistrySettings> sourcePropertySettings;

        /// <summary>
        /// Working copy of the exchange settings
        /// </summary>
        private readonly List<PropertyRegistrySettings> clonedPropertySettings;

        private Guid elementGuid;

        /// <summary>
        /// When not blank, ConfigureControls focuses and scrolls to the first property matching
        /// HasNamedProperty.
        /// </summary>
        private string groupName;

        /// <summary>
        /// Data source of propertiesTree; its ListChanged event keeps addedNames and the inherited
        /// Cross marks in step.
        /// </summary>
        private readonly BindingList<RegistryProperty> properties = new BindingList<RegistryProperty>();

        private List<NodeSettings> nodeSettings;

        private readonly ElementType elementType;

        /// <summary>
        /// Data source of inheritedTree; each row's Cross flag is set by
        /// RefreshInheritedProperties.
        /// </summary>
        private BindingList<InheritedRegistryProperty> inheritedProperties = new BindingList<InheritedRegistryProperty>();

        private Dictionary<Guid, ElementTreeViewNode> nodesById = new Dictionary<Guid, ElementTreeViewNode>();

        #endregion Private fields

        #region Designer fields

        private IContainer components;
        private BindingSource bindingSource;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private OpenFileDialog openFileDialog;
        private TreeList propertiesTree;
        private TreeListColumn nameColumn;
        private TreeListColumn captionColumn;
        private TreeListColumn valueColumn;
        private TreeListColumn descriptionColumn;
        private RepositoryItemButtonEdit groupEditButton;
        private RepositoryItemButtonEdit buttonEditor;
        private RepositoryItemMemoExEdit memoEdit;
        private ImageCollection typeImages;
        private LayoutControl layoutControl;
        private DropDownButton dropDownAddButton;
        private SimpleButton confirmButton;
        private LayoutControlGroup rootLayoutGroup;
        private ToolTipController toolTipController;
        private GroupControl mainGroup;
        private PanelControl toolPanel;
        private GroupControl inheritedGroup;
        private TreeList inheritedTree;
        private TreeListColumn inheritedValueColumn;
        private TreeListColumn inheritedCaptionColumn;
        private TreeListColumn inheritedDescriptionColumn;
        private LayoutControlItem treeItem;
        private SplitterItem splitterItem;
        private TreeListColumn nameColumn2;
        private TreeListColumn captionEditColumn;
        private PopupMenu contextMenu;
        private BarButtonItem deleteItemButton;
        private LayoutControlItem buttonsItem;
        private TreeListColumn captionColumn2;
        private RepositoryItemButtonEdit deleteRepositoryEdit;
        private TreeListColumn checkColumn;

        #endregion Designer fields

        #region Public проперти

        /// <summary>
        /// Message for invalid property name error
        /// </summary>
        [Translatable]
        public string str_InvalidPropertyNameError = "Error";

        /// <summary>
        /// Message for same name property error
        /// </summary>
        [Translatable]
        public string str_SamePropertyNameError = "Property name already exists in this context. Please use unique numbers";

        /// <summary>
        /// Message for wrong symbols in name error
        /// </summary>
        [Translatable]
        public string
            str_NameASCIISymbolsWarning =
                "Property name includes no ASCII symbols. Usage of such property name can lead to errors during conversion exchange to DataLogic format.";

        /// <summary>
        /// Message for copy data error
        /// </summary>
        [Translatable]
        public string str_CantPaste = "Cannot paste the data due to the following reasons:";

        /// <summary>
        /// Message for clipboard error
        /// </summary>
        [Translatable]
        public string str_ClipboardNoData = "No data in clipboard.";

        [Translatable] public string StrGroupEditingToolTip =
            "Formatting string format is NumberFormatInfo.InvariantInfo.\nEX : X8,X4,X,I8,I4...";

        [Translatable] public string StrDeletePropertyToolTip =
            "Delete this property from this context and all child contexts";

        [Translatable]
        public string StrFileTooLarge = "Selected property list file is too large!";

        [Translatable] public string StrWarning = "Warning!";
        #endregion Публичные проперти

        #region Contructors

        /// <summary>
        /// Constructor. DO NOT USE THIS CONSTRUCTOR
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryGrpComOptSheet()
        {
            // Marked obsolete as an error, so code that calls it does not compile; the working
            // copy is still created so the readonly field is never null, while
            // sourcePropertySettings stays null and SaveSettings stops before syncing captions.
            this.InitializeComponent();
            this.clonedPropertySettings = new List<PropertyRegistrySettings>();
        }

        /// <summary>
        /// Constructor. Creates the sheet for the given element type
        /// </summary>
        public PropertiesRegistryGrpComOptSheet(ElementType elementType, IZennoDor shellProvider, List<PropertyRegistrySettings> exchagePropertiesSettings)
        {
            this.InitializeComponent();
            this.elementType = elementType;
            this.zennoDor = shellProvider;
            this.sourcePropertySettings = exchagePropertiesSettings;
            // Edits go to this clone, so the caller's list changes only when SaveSettings copies
            // captions back.
            this.clonedPropertySettings = ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject(this.sourcePropertySettings);
            //setting the rootVal of groups tree
            this.propertiesTree.RootValue = Guid.Empty;
            // With RootValue set to Guid.Empty, rows whose parent key is Guid.Empty are shown as
            // top-level nodes in both trees.
            this.inheritedTree.RootValue = Guid.Empty;
            // Subscribed last, after InitializeComponent, so the handler only sees changes made
            // once the trees exist.
            this.properties.ListChanged += this.OnRegistryPropertiesChanged;
        }

        private void OnRegistryPropertiesChanged(object sender, ListChangedEventArgs e)
        {
            var list = (BindingList<RegistryProperty>)sender;
            // The root expander is shown only when HasParent holds for at least one item.
            this.propertiesTree.OptionsView.ShowRoot = list.Any(HasParent);
            // The set is rebuilt only when the counts differ, so an edit that keeps the count
            // leaves the set and the Cross marks as they were. Names that collide after ToUpper
            // make the set smaller than the list, so the rebuild then runs on every change.
            if (list.Count != this.addedNames.Count)
            {
                this.addedNames.Clear();
                foreach (var variable in list)
                    this.addedNames.Add(variable.name.ToUpper());
                this.RefreshInheritedProperties();
            }
        }

        #endregion Contructors

        #region Private methods

        private void RefreshInheritedProperties()
        {
            // True when at least one Cross flag changed, so the tree is redrawn only if something
            // is different.
            var isBrokenReferences = false;
            foreach (var f in this.inheritedProperties)
            {
                // Matching ignores case. For example, a local "speed" overrides an inherited
                // "Speed", so that inherited row gets Cross set to true.
                var hasversion = this.addedNames.Contains(f.name.ToUpper());
                // An inherited row whose local override is gone gets its Cross mark cleared.
                if (!hasversion &&
                    f.Cross)
                {
                    f.Cross = false;
                    isBrokenReferences = true;
                    continue;
                }

                if (!hasversion)
                    continue;
                if (f.Cross)
                    continue;
                // Reached only when the name is local and the row is not yet marked.
                f.Cross = true;
                isBrokenReferences = true;
            }

            if (isBrokenReferences)
                this.inheritedTree.RefreshDataSource();
        }

        private void ConfigureControls(object sender, EventArgs e)
        {
            // Skipped in the designer, where zennoDor and the runtime repository are not
            // available.
            if (this.DesignMode)
                return;
            // Buttons 0 and 1 of the group editor are read by index, so the editor must define at
            // least two buttons.
            this.groupEditButton.Buttons[0].ToolTip = this.StrGroupEditingToolTip;
            this.groupEditButton.Buttons[1].ToolTip = this.StrDeletePropertyToolTip;
            var repository = new RegistryValuePersistentRepository(this.zennoDor,
                this.propertiesTree.LookAndFeel, null, true, this.HandleButtonPressed, true, false, false);
            this.propertiesTree.ExternalRepository = repository;
            // The same repository item serves both the inherited value column and the caption
            // column, so values in both trees are edited the same way.
            this.inheritedValueColumn.ColumnEdit =
                repository.Items[RepositoryItemName.RepositoryRegistryType.ToString()];
            this.captionColumn.ColumnEdit =
                repository.Items[RepositoryItemName.RepositoryRegistryType.ToString()];
            // Edits in the caption editor are committed as soon as the value changes, not only
            // when the cell loses focus.
            this.captionColumn.ColumnEdit.EditValueChanged += this.CommitTreeEdit;
            // The data sources are bound after the external repository is set, so the columns use
            // those editors from the first render.
            this.propertiesTree.DataSource = this.properties;
            this.inheritedTree.DataSource = this.inheritedProperties;

            // The images are appended to whatever typeImages already contains.
            var images = repository.GetTypeImages();
            for (var i = 0; i < images.Length; i++)
                this.typeImages.AddImage(images[i]);

            this.dropDownAddButton.DropDownControl = this.copyPasteMenu;
            this.dropDownAddButton.Click += this.InsertItem;
            this.confirmButton.Click += this.DeleteItem;

            if (!string.IsNullOrWhiteSpace(this.groupName))
            {
                // Only the first matching property is focused; when none matches, the focus stays
                // as it is.
                var element = this.properties.FirstOrDefault(this.HasNamedProperty);
                if (element != null)
                {
                    var node = this.propertiesTree.FindNodeByKeyID(element.ID);
                    this.propertiesTree.SetFocusedNode(node);
                    this.propertiesTree.MakeNodeVisible(node);
                }
            }

            // All inherited nodes are expanded so nested inherited properties are visible without
            // clicking.
            this.inheritedTree.ExpandAll();
        }

        /// <summary>
        /// Use for saving settings during tabs switching
        /// </summary>
        private void SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored.
            if (!(e.SettingsObject is GrpComSettings s))
                return;
            // With no focused node, s.Name keeps its previous value.
            if (this.propertiesTree.FocusedNode != null)
                s.Name = this.propertiesTree.FocusedNode.GetValue(this.nameColumn) as string;
            s.DescChangeCount = this.descChangeCount;
            // An empty list is stored as null, not as an empty array; otherwise the array is
            // ordered by name with the default string comparer.
            s.properties = this.properties.Count <= 0
                ? null
                : this.properties.OrderBy(x => x.name).ToArray();

            // Null only when the sheet came from the parameterless constructor.
            if (this.sourcePropertySettings == null)
                return;
            // Entries matched by AllNamesDiffer are dropped from the working copy before captions
            // are copied back.
            this.clonedPropertySettings.RemoveAll(this.AllNamesDiffer);
            foreach (var currentBufSetting in this.clonedPropertySettings)
            {
                // The caption is looked up by name inside the working copy itself, so an entry
                // with a repeated name gets the caption GetCaptionByName returns for that name.
                var existingCaption =
                    PropertiesRegistrySettings.GetCaptionByName(currentBufSetting.PropertyName, this.clonedPropertySettings);
                // A blank caption is never written back, so it cannot clear a caption that exists
                // in the source settings.
                if (string.IsNullOrWhiteSpace(existingCaption))
                    continue;
                PropertiesRegistrySettings.SetCaptionByName(currentBufSetting.PropertyName, existingCaption,
                    this.sourcePropertySettings);
            }
        }

        #endregion
    }
}
