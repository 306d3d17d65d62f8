/*
 * Lets the user edit an element's own registry properties in an upper tree list, and shows in a
 * lower read-only tree list the properties found in other element nodes' settings. The editable
 * `properties` list feeds `_treeList`. Each change to it keeps `_ownerNames`, a set of upper-cased
 * own names, in step. HandleFilter then uses that set to mark same-named inherited rows as
 * crossed, and the draw handlers strike those rows through. User captions are edited in
 * `localPropertiesSettings`, a clone of the list given to the constructor. They reach that shared
 * list only when SetControlSettings runs, which also writes the sorted property array into a
 * GrpComSettings object. The Load handler has to run before editing, because it attaches the value
 * repository, the data sources and the button handlers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Classes.Properties;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
  public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
  {
    private const string ContainerPropertyName = "Property";
    private const string ContainerDirectoryName = "Directory";
    private const string ContainerListName = "RegistryPropertyList";
    /// <summary>
    /// Copy/paste menu. Its InsertButton and DeleteButton are clicked from code by the drop-down
    /// button, the delete button and the Delete button of the name editor.
    /// </summary>
    private CopyPastePopupMenu PopupMenu;

    #region Translatable strings

    /// <summary>
    /// Public translatable texts. They are used as validation error texts, tooltips and message box
    /// captions in the handlers below.
    /// </summary>
    [Translatable]
    public string str_InvalidPropertyNameError = "Invalid property name!";
    [Translatable]
    public string str_SamePropertyNameError = "Property with such a name already exists!";
    [Translatable]
    public string str_NameASCIISymbolsWarning = "Property name user friendly only consists of ASCII characters.";
    [Translatable]
    public string str_CantPaste = "Can't paste property, a property with the same name already exists";
    [Translatable]
    public string str_ClipboardNoData = "Can't paste, there is no data into the clipboard...";
    [Translatable]
    public string StrGroupEditingToolTip = "Open the group properties constructor";
    [Translatable]
    public string StrDeletePropertyToolTip = "Delete the property value";
    [Translatable]
    public string StrFileTooLarge = "File is too large";
    [Translatable]
    public string StrWarning = "Warning";
    #endregion

    /// <summary>
    /// Shell provider. Handlers cast it to GarraTix.IZennoDor for logging and editors, and to
    /// ShellProvider to reach the global settings.
    /// </summary>
    private GarraTix.UI.IZennoDor _shellProvider;
    /// <summary>
    /// List shared with the caller. The only place it is written is SetControlSettings, which
    /// copies captions into it.
    /// </summary>
    private List<PropertyRegistrySettings> exchangePropertiesSettings;
    /// <summary>
    /// Working copy of the caption settings. Caption edits, renames and multi-caption edits change
    /// only this list until SetControlSettings runs.
    /// </summary>
    private List<PropertyRegistrySettings> localPropertiesSettings;
    /// <summary>
    /// Element being edited. It is skipped when inherited properties are gathered and when pasting
    /// to selected elements.
    /// </summary>
    private Guid elementId;
    /// <summary>
    /// When this is not blank, the Load handler focuses and scrolls to the property whose name
    /// equals it exactly.
    /// </summary>
    private string filteredPropName;
    /// <summary>
    /// Counts EditValueChanged events of the multi-caption editor. The count is handed out as
    /// DescChangeCount.
    /// </summary>
    private int changeDescription;
    private ElementType elementType;
    /// <summary>
    /// Empty repository item. Cells that have no meaningful editor, such as non-name cells of
    /// directories, get this item instead of a type-specific one.
    /// </summary>
    private readonly RepositoryItem _captionRepItem = new RepositoryItem();
    /// <summary>
    /// Own properties bound to `_treeList`. The constructor hooks ListChanged so that additions and
    /// removals rebuild `_ownerNames`.
    /// </summary>
    private readonly BindingList<RegistryProperty> properties = new BindingList<RegistryProperty>();
    /// <summary>
    /// Inherited properties bound to `_procpropTreeList`. Their Cross flag tells the draw handlers
    /// whether an own property hides the row.
    /// </summary>
    private BindingList<InheritedRegistryProperty> _inheritedProperties = new BindingList<InheritedRegistryProperty>();
    /// <summary>
    /// Upper-cased names of own properties, so membership tests ignore case. For example, an own
    /// "foo" matches an inherited "FOO".
    /// </summary>
    private HashSet<string> _ownerNames = new HashSet<string>();
    /// <summary>
    /// Upper-cased names already placed in an inherited list. GetInheritedProperties keeps only the
    /// first occurrence of a name, counted across all elements in `_existingPropertyElements`
    /// order.
    /// </summary>
    private HashSet<string> _insertedProperty = new HashSet<string>();
    /// <summary>
    /// Maps element IDs to tree nodes. CollectInheritanceTree replaces it, and the owner column
    /// drawing reads it to find the name and icon of a property's element.
    /// </summary>
    private Dictionary<Guid, ElementTreeViewNode> _elementTree = new Dictionary<Guid, ElementTreeViewNode>();
    /// <summary>
    /// Pairs of element node and settings that GetInheritedProperties walks in order.
    /// </summary>
    private List<NodeSettings> _existingPropertyElements;
    /// <summary>
    /// Obsolete with the error flag set, so any call from source fails to compile. The constructor
    /// body only builds the components and an empty local settings list.
    /// </summary>
    [Obsolete("Use constructor with parameters", true)]
    public PropertiesRegistryGrpComOptSheet()
    {
      InitializeComponent();
      this.localPropertiesSettings = new List<PropertyRegistrySettings>();
    }

    /// <summary>
    /// Clones the exchange settings so caption edits stay local until SetControlSettings. A
    /// RootValue of Guid.Empty on both trees makes rows whose parent ID is Guid.Empty show at top
    /// level.
    /// </summary>
    public PropertiesRegistryGrpComOptSheet(ElementType elementType, GarraTix.UI.IZennoDor shellProvider, List<PropertyRegistrySettings> exchagePropertiesSettings)
    {
      InitializeComponent();
      this.elementType = elementType;

      this.properties.ListChanged += new ListChangedEventHandler(this.PropertiesListChanged);
      _treeList.RootValue = Guid.Empty;
      _procpropTreeList.RootValue = Guid.Empty;
      this._shellProvider = shellProvider;
      this.exchangePropertiesSettings = exchagePropertiesSettings;
      this.localPropertiesSettings = exchangePropertiesSettings.CloneObject();
    }

    /// <summary>
    /// Shows root lines only when at least one property sits inside a directory. It rebuilds
    /// `_ownerNames` only when its size differs from the list count. A rename keeps the count, so
    /// _treeList_ValidatingEditor updates the set for renames. For example, adding a third property
    /// while the set holds two names triggers a rebuild and a re-filter.
    /// </summary>
    private void PropertiesListChanged(object sender, ListChangedEventArgs e)
    {
      BindingList<RegistryProperty> registryProperties = (BindingList<RegistryProperty>) sender;
      this._treeList.OptionsView.ShowRoot = registryProperties.Any<RegistryProperty>((Func<RegistryProperty, bool>) (e1 => e1.ParentID != Guid.Empty));
      if (registryProperties.Count != this._ownerNames.Count)
      {
        this._ownerNames.Clear();
        foreach (RegistryProperty registryProperty in (Collection<RegistryProperty>) registryProperties)
          this._ownerNames.Add(registryProperty.name.ToUpper());
        this.HandleFilter();
      }
    }

    /// <summary>
    /// Handle filteration based on _ownerNames set. This set should be updated before invocation
    /// </summary>
    private void HandleFilter()
    {
      // Records whether any Cross flag changed, so the inherited tree is refreshed only when it
      // has to be.
      bool flag = false;
      foreach (InheritedRegistryProperty registryProperty in (Collection<InheritedRegistryProperty>) this._inheritedProperties)
      {
        // Both branches end with Cross equal to `crossed`. For example, an inherited "Size" gets
        // Cross true while an own "SIZE" exists, and false once that own property is gone.
        bool crossed = this._ownerNames.Contains(registryProperty.name.ToUpper());
        if (!crossed)
        {
          if (registryProperty.Cross != crossed)
          {
            registryProperty.Cross = crossed;
            flag = true;
          }
        }
        else if (!registryProperty.Cross)
        {
          registryProperty.Cross = true;
          flag = true;
        }
      }
      if (!flag)
        return;
      this._procpropTreeList.RefreshDataSource();
    }

    /// <summary>
    /// Sets the tooltips of the name editor's two buttons: index 0 is the default ellipsis and
    /// index 1 is Delete. It then builds the value repository that CustomNodeCellEdit draws editors
    /// from. Both type columns share the repository's PropType editor.
    /// </summary>
    protected virtual void PropertiesRegistryGrpComOptSheet_Load(object sender, EventArgs e)
    {
      if (this.DesignMode)
        return;
      this._openPropEditorBtn.Buttons[0].ToolTip = this.StrGroupEditingToolTip;
      this._openPropEditorBtn.Buttons[1].ToolTip = this.StrDeletePropertyToolTip;
      RegistryValuePersistentRepository persistentRepository = new RegistryValuePersistentRepository(this._shellProvider, this._treeList.LookAndFeel, null, true, new Action<object, ButtonPressedEventArgs>(this.PropertyValueButtonPressed), true, false, false);
      this._treeList.ExternalRepository = (PersistentRepository) persistentRepository;
      this.procpropTypeColumn.ColumnEdit = (RepositoryItem) persistentRepository.Items[RepositoryItemName.PropType.ToString()];
      this._propObtainCaptionColumn.ColumnEdit = (RepositoryItem) persistentRepository.Items[RepositoryItemName.PropType.ToString()];
      // Posting on every type change makes CellValueChanged fire right away, so correctByType runs
      // as soon as a type is picked.
      this._propObtainCaptionColumn.ColumnEdit.EditValueChanged += new EventHandler(this.EditorValueChanged);
      this._treeList.DataSource = (object) this.properties;
      this._procpropTreeList.DataSource = (object) this._inheritedProperties;

      // Type images are appended after the images loaded into `log`, whose index 0 is keyed
      // group.gif. That is why the GetSelectImage handlers use 0 for directories and the type
      // value plus one for properties.
      Image[] typeImages = persistentRepository.GetTypeImages();

      for (int index1 = 0; index1 < typeImages.Length; ++index1)
      {
        Image image = typeImages[index1];
        this.log.AddImage(image);
      }
      this.dropDownProp.DropDownControl = (DevExpress.Utils.Menu.IDXDropDownControl) this.PopupMenu;
      this.dropDownProp.Click += new EventHandler(this.dropDownProp_Click);
      this.btnDeleteProperty.Click += new EventHandler(this.btnDeleteProperty_ClickProc);
      // Focuses the property named by `filteredPropName`, if any. A name with no match leaves the
      // focus unchanged.
      if (!string.IsNullOrWhiteSpace(this.filteredPropName))
      {
        RegistryProperty registryProperty = this.properties.FirstOrDefault<RegistryProperty>(new Func<RegistryProperty, bool>(this.IsFocusedProperty));
        if (registryProperty != null)
        {
          TreeListNode node = this._treeList.FindNodeByKeyID((object) registryProperty.ID);
          this._treeList.SetFocusedNode(node);
          this._treeList.MakeNodeVisible(node);
        }
      }
      this._procpropTreeList.ExpandAll();
    }

    /// <summary>
    /// Writes the editor state into a GrpComSettings object; any other settings type is ignored.
    /// The property array is sorted by name, or set to null when the list is empty. The focused
    /// row's name becomes the settings name.
    /// </summary>
    protected virtual void PropertiesRegistryGrpComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      GrpComSettings settingsObject = e.SettingsObject as GrpComSettings;
      if (settingsObject == null)
        return;
      if (this._treeList.FocusedNode != null)
        settingsObject.Name = this._treeList.FocusedNode.GetValue((object) this._captionColumn) as String;
      settingsObject.DescChangeCount = this.changeDescription;
      settingsObject.properties = this.properties.Count<RegistryProperty>() > 0 ? this.properties.OrderBy<RegistryProperty, string>((Func<RegistryProperty, string>) (e1 => e1.name)).ToArray<RegistryProperty>() : (RegistryProperty[]) null;
      
      if (this.exchangePropertiesSettings == null)
        return;
      // Drops local caption settings whose name matches no current property, ignoring case. For
      // example, after "Color" is deleted its caption entry leaves the local list. Entries for it
      // already in the exchange list are not touched here.
      this.localPropertiesSettings.RemoveAll((Predicate<PropertyRegistrySettings>) (e1 => this.properties.All<RegistryProperty>((Func<RegistryProperty, bool>) (p => string.Compare(e1.PropertyName, p.name, true) != 0))));
      foreach (PropertyRegistrySettings setting in this.localPropertiesSettings)
      {
        // Only non-blank captions are copied, so a cleared caption does not overwrite the exchange
        // list's value.
        string captionByName = PropertiesRegistrySettings.GetCaptionByName(setting.PropertyName, this.localPropertiesSettings);
        if (!string.IsNullOrWhiteSpace(captionByName))
          PropertiesRegistrySettings.SetCaptionByName(setting.PropertyName, captionByName, this.exchangePropertiesSettings);
      }
    }

    /// <summary>
    /// Retrieves the parent Node settings
    /// </summary>
    private List<NodeSettings> CollectInheritanceTree(Guid elementId)
    {
      var sources = new ElementSources(this.elementType, (GlobalSettings)((ShellProvider)this._shellProvider).settings);
      this._elementTree = sources.ElementTreeViewNodes;
      List<NodeSettings> settingsList = null;
      if (this._elementTree != null && this._elementTree.ContainsKey(this.elementId))
      {
        ElementTreeViewNode elementTreeViewNode = this._elementTree[this.elementId];
        settingsList = new List<NodeSettings>();
        do
        {
          IAutoGRAPHSettings[] settingsArray = (IAutoGRAPHSettings[])null;
          if (this._elementTree[elementTreeViewNode.ID].GrpComSettings.Settings != null)
            this._elementTree[elementTreeViewNode.ID].GrpComSettings.Settings.TryGetValue(((ShellProvider)this._shellProvider).settings.propertiesRegistryModule.ModuleInfo, out settingsArray);
          GrpComSettings settings = (GrpComSettings)null;
          if (settingsArray != null && settingsArray.Length != 0 && settingsArray[0] is GrpComSettings)
            settings = (GrpComSettings)settingsArray[0];
          settingsList.Add(new NodeSettings(elementTreeViewNode, settings));
        }
        while (_elementTree.TryGetValue(elementTreeViewNode.ParentID, out elementTreeViewNode) && (elementTreeViewNode != null));
      }
      return settingsList;
    }


    /// <summary>
    /// Builds a fresh inherited list, skipping the edited element and elements without settings or
    /// properties. A name already in `_insertedProperty` is skipped, so the earliest element that
    /// has it wins. A property inside a folder is hung under an inherited directory with the same
    /// name, ignoring case. If no such directory exists yet, the folder is first added at top level
    /// and its name is recorded. A directory met later under that same name is then skipped.
    /// </summary>
    public BindingList<InheritedRegistryProperty> GetInheritedProperties()
    {
      var inheritedProperties = new BindingList<InheritedRegistryProperty>();
      foreach (var setting in _existingPropertyElements)
      {
        if (setting.Element.ID == this.elementId) continue;
        var source = setting.Settings;
        if (source == null) continue;
        var registryProperties = source.properties;
        if (registryProperties == null) continue;

        var settingsProp = setting.Settings;
        var settigsProperties = settingsProp?.properties;
        if (settigsProperties == null) continue;

        for (int i = 0; i < registryProperties.Length; ++i)
        {
          var property1 = registryProperties[i];
          if (!this._insertedProperty.Contains(property1.name.ToUpper()))
          {
            Guid itemParentGuid = Guid.Empty;

            if (!property1.IsDirectory && property1.ParentID != Guid.Empty)
            {
              var folder = settigsProperties.FirstOrDefault<RegistryProperty>(o => o.ID == property1.ParentID);

              if (folder != null && !string.IsNullOrWhiteSpace(folder.name))
              {
                var inherited = inheritedProperties.FirstOrDefault(o => (string.Compare(o.name, folder.name, true) == 0) && o.IsDirectory);
                if (inherited != null)
                  itemParentGuid = inherited.ID;
                else
                {
                  inheritedProperties.Add(new InheritedRegistryProperty(folder, setting.Element.ID, Guid.Empty, this._ownerNames.Contains(property1.name.ToUpper())));
                  this._insertedProperty.Add(folder.name.ToUpper());

                  // Looks the folder up again by name so the child can use the new entry's ID as
                  // its parent ID. A null result leaves the child at top level.
                  var parentFolder = inheritedProperties.FirstOrDefault(o => string.Compare(o.name, folder.name, true) == 0);
                  itemParentGuid = parentFolder?.ID ?? Guid.Empty;
                }
              }
            }
            inheritedProperties.Add(new InheritedRegistryProperty(property1, setting.Element.ID, itemParentGuid, this._ownerNames.Contains(property1.name.ToUpper())));
            this._insertedProperty.Add(property1.name.ToUpper());
          }
        }
      }
      return inheritedProperties;
    }


    /// <summary>
    /// Only ASCII chars are allowed in property names
    /// </summary>
    public bool nameHasOnlyASCIIChars(string str)
    {
      return Encoding.UTF8.GetByteCount(str) == str.Length;
    }

    /// <summary>
    /// Validates edits in the name column only. The checks run in order: name syntax, ASCII-only,
    /// then a name unique among the other own properties, ignoring case. The old name is read
    /// before the column check, while the record still holds it.
    /// </summary>
    protected virtual void _treeList_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
      TreeList treeList = (TreeList) sender;
      RegistryProperty registryProperty1 = (RegistryProperty) treeList.GetDataRecordByNode(treeList.FocusedNode);
      String oldName = registryProperty1 == null ? (string) null : registryProperty1.name;
      if (treeList.FocusedColumn != this._captionColumn)
        return;
      string str = e.Value != null ? e.Value.ToString() : (string) null;
      if (!RegistryProperty.checkPropertyName(str))
      {
        e.Valid = false;
        e.ErrorText = this.str_InvalidPropertyNameError;
      }
      else if (!nameHasOnlyASCIIChars(str))
      {
        e.Valid = false;
        e.ErrorText = this.str_NameASCIISymbolsWarning;
      }
      else
      {
        RegistryProperty registryProperty2 = (RegistryProperty) treeList.GetDataRecordByNode(treeList.FocusedNode);
        if (this.properties.Any<RegistryProperty>((Func<RegistryProperty, bool>) (e1 => e1 != registryProperty2 && string.Compare(str, e1.name, StringComparison.OrdinalIgnoreCase) == 0)))
        {
          e.Valid = false;
          e.ErrorText = this.str_SamePropertyNameError;
        }
        else
        {
          // Renames do not change the list count, so the owner set is patched here. For example,
          // renaming "Foo" to "Bar" removes FOO and adds BAR. If an inherited property is named
          // Foo, HandleFilter then un-crosses it.
          if (!string.IsNullOrWhiteSpace(oldName))
            this._ownerNames.Remove(oldName.ToUpper());

          if (!string.IsNullOrWhiteSpace(str))
            this._ownerNames.Add(str.ToUpper());

          if (!string.IsNullOrWhiteSpace(oldName) && this._insertedProperty.Contains(oldName.ToUpper()))
          {
            HandleFilter();
          }
          else if (!string.IsNullOrWhiteSpace(str) && this._insertedProperty.Contains(str.ToUpper()))
          {
            HandleFilter();
          }
        }
      }
    }

    /// <summary>
    /// Delete narrows the selection to the focused node before clicking the popup menu's delete
    /// button. Ellipsis needs non-empty text and a property that is not read-only. It then probes
    /// the name against every element node of this type. If any node reports the probe as
    /// read-only, it logs a warning and stops instead of opening the group editor.
    /// </summary>
    protected virtual void _treeList_OpenPropEditorBtn_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      if (e.Button.Kind == ButtonPredefines.Delete)
      {
        TreeListNode focusedNode = this._treeList.FocusedNode;
        this._treeList.Selection.Clear();
        this._treeList.SelectNode(focusedNode);
        this.PopupMenu.DeleteButton.PerformClick();
      }
      else if (e.Button.Kind == ButtonPredefines.Ellipsis)
      {
        if (!(sender is ButtonEdit item)) return;
        if (string.IsNullOrEmpty(item.Text)) return;
        if (this._treeList.FocusedNode == null)
          return;
        RegistryProperty registryProperty = (RegistryProperty) this._treeList.GetDataRecordByNode(this._treeList.FocusedNode);
        if (registryProperty.IsReadOnly)
          return;
        GarraTix.IZennoDor shell = (GarraTix.IZennoDor) this._shellProvider;
        foreach (ElementTreeViewNode elementNode in AppBootstrap.Settings.elementNodesToElementTreeViewNodeList(this.elementType, shell.GetElementNodes(this.elementType, Guid.Empty, true) as ElementNode[]))
        {
          // The probe starts with an undefined type, so that GetPropsTable can fill it in,
          // read-only flag included, for the given element node.
          RegistryProperty propKernelRuntime = new RegistryProperty(registryProperty.name) { type = PropType.PropTypeUndefined };
          shell.PropertiesRegistry.GetPropsTable(this.elementType, elementNode.ID, false, new RegistryProperty[] { propKernelRuntime }, true);
          if (propKernelRuntime.IsReadOnly)
          {
            shell.Logger.LogWarn("Can't complete process, check if property is available", Array.Empty<object>());
            return;
          }
        }
        this.OpenPropertiesConstructor(registryProperty);
      }
    }

    private void OpenPropertiesConstructor(RegistryProperty prop)
    {
      // Commits the pending cell edit so the group editor sees the current name.
      this._treeList.PostEditor();
      ((IPropertiesRegistryProvider) ((GarraTix.IZennoDor) this._shellProvider).PropertiesRegistry).ShowGroupPropertyEditor(this.elementType, this.elementId, prop, true, false);
    }

    /// <summary>
    /// Directory names use `memoEdit`, which has only a Delete button, so the group editor cannot
    /// be opened for a folder. The user caption column keeps its own multi-caption editor. Value
    /// cells get a type-specific editor, and the other cells of directories get the empty item.
    /// </summary>
    private void _treeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
      RegistryProperty data = (RegistryProperty) ((TreeList) sender).GetDataRecordByNode(e.Node);
      if (data == null)
        return;
      if (e.Column == this._captionColumn)
      {
        if (data.IsDirectory)
          e.RepositoryItem = this.memoEdit;
        return;
      }
      if (e.Column == this._userCaptionColumn)
        return;
      if (e.Column == this._valueColumn)
      {
        RegistryProperty registryProperty = data;
        e.RepositoryItem = registryProperty.IsDirectory ? _captionRepItem : ((RegistryValuePersistentRepository)this._treeList.ExternalRepository).GetRepositoryItem(registryProperty.type, registryProperty.value);
      }
      else if (data.IsDirectory)
        e.RepositoryItem = _captionRepItem;
    }

    /// <summary>
    /// Reacts only to type changes. The record's correctByType runs after the new type is stored,
    /// then the row is redrawn.
    /// </summary>
    private void _treeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      if (e.Column != this._propObtainCaptionColumn)
        return;
      TreeList treeList = (TreeList) sender;
      RegistryProperty registryProperty = (RegistryProperty) treeList.GetDataRecordByNode(e.Node);
      if (registryProperty != null)
        registryProperty.correctByType();
      treeList.RefreshNode(treeList.FocusedNode);
    }

    /// <summary>
    /// Handles buttons of the value editors from the repository. Ellipsis opens the period table.
    /// Glyph flips a boolean: Convert.ToBoolean turns a null value into false, so null becomes
    /// true. Plus loads a file for the FilePath, Binary and Image types.
    /// </summary>
    private void PropertyValueButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      RegistryProperty registryProperty = (RegistryProperty) this._treeList.GetDataRecordByNode(this._treeList.FocusedNode);
      if (registryProperty == null)
        return;
      if (e.Button.Kind == ButtonPredefines.Ellipsis)
      {
        this._treeList.PostEditor();
        this.OpenPropertyTableForm(registryProperty);
        return;
      }
      if (e.Button.Kind == ButtonPredefines.Glyph)
      {
        bool value = Convert.ToBoolean(registryProperty.value);
        value = !value;
        // Closing the editor first lets its pending value post before the flipped value is
        // written, so the flip is the last write.
        this._treeList.CloseEditor();
        registryProperty.value = (object) value;
        this._treeList.RefreshCell(this._treeList.FocusedNode, this._valueColumn);
        return;
      }
      if (e.Button.Kind != ButtonPredefines.Plus)
        return;
      if (registryProperty.type == PropType.FilePath || registryProperty.type == PropType.Binary || registryProperty.type == PropType.Image)
      {
        // Hides the editor without saving, so the loaded file value is not overwritten by the
        // editor's text.
        this._treeList.HideEditor();
        this.LoadBinaryValue(registryProperty);
        this._treeList.RefreshNode(this._treeList.FocusedNode);
      }
    }

    /// <summary>
    /// Edits a clone of an existing table, so Cancel leaves the property unchanged. A plain value
    /// is wrapped as a one-entry table carrying the value and comment. The saved form size is read
    /// from the Device view settings, or from a new ViewSettings when there are none.
    /// </summary>
    private void OpenPropertyTableForm(RegistryProperty property)
    {
      this._treeList.HideEditor();
      IAutoGRAPHSettings[] settingsArray = AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.View, ElementType.Device, Guid.Empty, InheritType.Inherited);
      ViewSettings viewSettings = (settingsArray != null && settingsArray.Length >= 1 ? settingsArray[0] as ViewSettings : null) ?? new ViewSettings();
      PropertyTable table;
      PropertyTable sourceTable = property.value as PropertyTable;
      if (sourceTable != null)
      {
        table = (PropertyTable) sourceTable.Clone();
      }
      else
      {
        PropertyTableItem item = new PropertyTableItem() { value = property.value, comment = property.comment };
        table = new PropertyTable(property.type);
        table.addEntry(item);
      }
      PropertiesRegistryTableForm form = new PropertiesRegistryTableForm(this._shellProvider, this.elementId, this.elementId, table, property.name);
      if (viewSettings.propertyTableFormSize != Size.Empty)
        form.Size = viewSettings.propertyTableFormSize;
      this._shellProvider.TranslateForm(form);
      if (form.ShowDialog(this) == DialogResult.OK)
      {
        // Simplifies the result after OK. No entries clears the value and comment and calls
        // correctByType. One entry without start or end dates becomes a plain value again.
        // Anything else keeps the whole table as the value.
        int count = table.Entries.Length;
        if (count == 0)
        {
          property.value = null;
          property.comment = null;
          property.correctByType();
        }
        else if (count == 1)
        {
          PropertyTableItem entry = table.Entries[0];
          if (entry != null && !entry.startDT.HasValue && !entry.endDT.HasValue)
          {
            property.value = entry.value;
            property.comment = entry.comment;
          }
          else
            property.value = (object) table;
        }
        else
          property.value = (object) table;
        this._treeList.RefreshNode(this._treeList.FocusedNode);
      }
      // The size is copied back whether the dialog returned OK or not.
      viewSettings.propertyTableFormSize = form.Size;
    }

    /// <summary>
    /// Picks a file filter by property type. Files longer than 10,000,000 bytes are refused with a
    /// warning. FilePath keeps the full path and no content. Other types keep the bytes and the
    /// bare file name. Any exception is swallowed, and the property keeps its old value because the
    /// value is assigned last.
    /// </summary>
    private void LoadBinaryValue(RegistryProperty property)
    {
      if (property.type == PropType.Image)
        this.opfile_dialog.Filter = ResourceStrings.Decrypt("", 58721);
      else if (property.type == PropType.FilePath)
        this.opfile_dialog.Filter = ResourceStrings.Decrypt("", 61261);
      else
        this.opfile_dialog.Filter = ResourceStrings.Decrypt("", 61277);
      if (this.opfile_dialog.ShowDialog(this) != DialogResult.OK)
        return;
      try
      {
        using (Stream stream = this.opfile_dialog.OpenFile())
        {
          if (stream.Length > 10000000L)
          {
            XtraMessageBox.Show(this, this.StrFileTooLarge, this.StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          else
          {
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            RegistryPropertyBinaryData binaryData = new RegistryPropertyBinaryData();
            if (property.type != PropType.FilePath)
            {
              binaryData.content = buffer;
              binaryData.name = Path.GetFileName(this.opfile_dialog.FileName);
            }
            else
              binaryData.name = this.opfile_dialog.FileName;
            property.value = (object) binaryData;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Reads a property array from the clipboard and merges it into the own GrpCom settings of
    /// every element selected in the main ElementsForm except this one. Settings are cloned before
    /// they are changed. Elements without settings get a new GrpComSettings. The result is saved
    /// back through the shell, sorted by name.
    /// </summary>
    private void PasteToSelectedElements()
    {
      List<RegistryProperty> pastedProperties = CopyPaste<RegistryProperty[]>.Paste(ResourceStrings.Decrypt("", 58116)).ToList<RegistryProperty>();
      if (!pastedProperties.Any<RegistryProperty>())
        return;
      ElementsForm elementsForm = AppBootstrap.MainForm as ElementsForm;
      if (elementsForm == null)
        return;
      GarraTix.IZennoDor shell = (GarraTix.IZennoDor) this._shellProvider;
      List<Guid> selectedGuids = elementsForm.GetSelectedGuids();
      selectedGuids.Remove(this.elementId);
      foreach (Guid guid in selectedGuids)
      {
        IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.GrpCom, this.elementType, guid, InheritType.None);
        if (settings == null)
          settings = new IAutoGRAPHSettings[] { new GrpComSettings() };
        settings = settings.CloneObject<IAutoGRAPHSettings[]>();
        GrpComSettings grpComSettings = settings.OfType<GrpComSettings>().FirstOrDefault<GrpComSettings>();
        if (grpComSettings == null)
          continue;
        List<RegistryProperty> targetProperties = grpComSettings.properties == null ? new List<RegistryProperty>() : grpComSettings.properties.ToList<RegistryProperty>();
        foreach (RegistryProperty copy in pastedProperties.Select<RegistryProperty, RegistryProperty>(RegistryProperty.Copy))
        {
          // A pasted property replaces a target property only on an exact, case-sensitive name
          // match.
          targetProperties.RemoveAll(p => p.name == copy.name);
          // Draws new GUIDs until the copy's ID clashes with none in the target list, so parent
          // links stay unique.
          while (targetProperties.Any<RegistryProperty>(p => p.ID == copy.ID))
            copy.ID = Guid.NewGuid();
          targetProperties.Add(copy);
        }
        grpComSettings.properties = targetProperties.OrderBy<RegistryProperty, string>(p => p.name).ToArray<RegistryProperty>();
        shell.SetMySettings(settings, SettingsType.GrpCom, this.elementType, guid);
      }
    }

    /// <summary>
    /// Blocks typed characters other than control keys, letters, digits and underscore. For
    /// example, '-' and ' ' are dropped, while Backspace still works. Non-ASCII letters pass here
    /// and are rejected later in validation.
    /// </summary>
    private void value_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
    }

    /// <summary>
    /// Cancels any change, such as a paste, that would give a null name or one containing a
    /// disallowed character. For a valid rename of a property that has a caption, the caption found
    /// under the old name is also set under the new name in the local settings.
    /// </summary>
    private void ValueChanging(object sender, ChangingEventArgs e)
    {
      string newName = e.NewValue as string;
      e.Cancel = newName == null || !newName.All<char>(ch => char.IsControl(ch) || char.IsLetterOrDigit(ch) || ch == '_');
      if (e.Cancel)
        return;
      string caption = PropertiesRegistrySettings.GetCaptionByName(e.OldValue as string, this.localPropertiesSettings);
      if (string.IsNullOrWhiteSpace(caption))
        return;
      if (!RegistryProperty.checkPropertyName(newName) || !this.nameHasOnlyASCIIChars(newName))
        return;
      PropertiesRegistrySettings.SetCaptionByName(newName, caption, this.localPropertiesSettings);
    }

    /// <summary>
    /// Makes the popup memo as wide as the cell editor that opened it.
    /// </summary>
    private void repositoryItemMemoExEdit1_QueryPopUp(object sender, CancelEventArgs e)
    {
      MemoExEdit item = (MemoExEdit)sender;
      item.Properties.PopupFormWidth = item.Width;
    }

    /// <summary>
    /// Gets image for left (plus minus expand collapse)
    /// </summary>
    private void _treeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
    {
      var currentProperty = (RegistryProperty)((TreeList)sender).GetDataRecordByNode(e.Node);
      if (currentProperty == null)
      {
        e.NodeImageIndex = -1;
      }
      else
      {
        if (currentProperty.IsDirectory)
        {
          e.NodeImageIndex = 0;
        }
        else
        {
          int imageIndex = (int)currentProperty.type;
          e.NodeImageIndex = (imageIndex == (int)PropType.PropTypeUndefined) ? -1 : imageIndex + 1;
        }
      }
    }

    /// <summary>
    /// Read-only properties open an editor only while Ctrl alone is held. Control.ModifierKeys must
    /// equal Keys.Control, so Ctrl+Shift still blocks.
    /// </summary>
    private void _treeList_ShowingEditor(object sender, CancelEventArgs e)
    {
      TreeList treeList = (TreeList) sender;
      if (treeList.FocusedNode == null)
        return;
      e.Cancel = Control.ModifierKeys != Keys.Control && ((RegistryProperty) treeList.GetDataRecordByNode(treeList.FocusedNode)).IsReadOnly;
    }

    /// <summary>
    /// For a read-only property opened with Ctrl, the editor stays open only if the mouse is over
    /// the last right-hand button. The point uses the mouse X relative to the editor and a fixed Y
    /// of 1, so only the horizontal position decides.
    /// </summary>
    private void ShownEditor(object sender, EventArgs e)
    {
      TreeList treeList = (TreeList) sender;
      RegistryProperty registryProperty = (RegistryProperty) treeList.GetDataRecordByNode(treeList.FocusedNode);
      if (registryProperty == null || !registryProperty.IsReadOnly)
        return;
      ButtonEdit buttonEdit = treeList.ActiveEditor as ButtonEdit;
      if (buttonEdit == null)
        return;
      Point point = new Point(treeList.PointToClient(Control.MousePosition).X - buttonEdit.Location.X, 1);
      ButtonEditViewInfo viewInfo = buttonEdit.GetViewInfo() as ButtonEditViewInfo;
      if (viewInfo == null)
        return;
      Rectangle bounds = viewInfo.RightButtons[viewInfo.RightButtons.Count - 1].Bounds;
      if (!bounds.Contains(point))
        treeList.CloseEditor();
    }

    /// <summary>
    /// Supplies an image tooltip for the value cells of Image properties in either tree, and only
    /// when no other handler has set info. Failures are logged instead of thrown.
    /// </summary>
    private void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      try
      {
        if (e.Info != null)
          return;
        if (e.SelectedControl == this._treeList)
        {
          TreeListHitInfo hitInfo = this._treeList.CalcHitInfo(e.ControlMousePosition);
          if (hitInfo.Column != this._valueColumn || hitInfo.Node == null)
            return;
          RegistryProperty registryProperty = (RegistryProperty) this._treeList.GetDataRecordByNode(hitInfo.Node);
          if (registryProperty == null || registryProperty.type != PropType.Image || !(registryProperty.value is RegistryPropertyBinaryData))
            return;
          RegistryPropertyBinaryData binaryData = registryProperty.value as RegistryPropertyBinaryData;
          e.Info = new ToolTipControlInfo((object) registryProperty, string.Empty);
          SuperToolTip superTip = this.CreateImageToolTip(binaryData);
          e.Info.SuperTip = superTip;
        }
        else if (e.SelectedControl == this._procpropTreeList)
        {
          TreeListHitInfo hitInfo = this._procpropTreeList.CalcHitInfo(e.ControlMousePosition);
          if (hitInfo.Column != this.procpropValueColumn || hitInfo.Node == null)
            return;
          InheritedRegistryProperty inheritedProperty = (InheritedRegistryProperty) this._procpropTreeList.GetDataRecordByNode(hitInfo.Node);
          if (inheritedProperty == null || inheritedProperty.type != PropType.Image || !(inheritedProperty.value is RegistryPropertyBinaryData))
            return;
          RegistryPropertyBinaryData binaryData = inheritedProperty.value as RegistryPropertyBinaryData;
          e.Info = new ToolTipControlInfo((object) inheritedProperty, string.Empty);
          SuperToolTip superTip = this.CreateImageToolTip(binaryData);
          e.Info.SuperTip = superTip;
        }
      }
      catch (Exception ex)
      {
        ((GarraTix.IZennoDor) this._shellProvider).Logger.LogError(ResourceStrings.Decrypt("", 58674) + ex.Message, Array.Empty<object>());
      }
    }

    /// <summary>
    /// Scales the image so its longer side is 300 pixels and keeps the aspect ratio. For example,
    /// 600×400 gives a ratio of 400/600, so the size is 300×200. A ratio of exactly 0 is replaced
    /// by 1, giving 300×300. The file name is shown as a footer when it is not the empty string.
    /// </summary>
    private SuperToolTip CreateImageToolTip(RegistryPropertyBinaryData binaryData)
    {
      SuperToolTip superToolTip = new SuperToolTip();
      SuperToolTipSetupArgs setupArgs = new SuperToolTipSetupArgs();
      using (MemoryStream stream = new MemoryStream(binaryData.content))
      {
        Bitmap bitmap = new Bitmap((Stream) stream);
        Size size;
        if (bitmap.Width <= bitmap.Height)
        {
          double ratio = (double) bitmap.Width / (double) bitmap.Height;
          if (ratio == 0.0)
            ratio = 1.0;
          size = new Size((int) (300.0 * ratio), 300);
        }
        else
        {
          double ratio = (double) bitmap.Height / (double) bitmap.Width;
          if (ratio == 0.0)
            ratio = 1.0;
          size = new Size(300, (int) (300.0 * ratio));
        }
        bitmap = new Bitmap((Image) bitmap, size);
        setupArgs.Contents.Image = (Image) bitmap;
        if (binaryData.name != string.Empty)
        {
          setupArgs.ShowFooterSeparator = true;
          setupArgs.Footer.Font = new Font(ResourceStrings.Decrypt("", 62983), 12f);
          setupArgs.Footer.Text = binaryData.name;
        }
        superToolTip.Setup(setupArgs);
      }
      return superToolTip;
    }

    /// <summary>
    /// Same index rules as _treeList_GetSelectImage, applied to inherited rows.
    /// </summary>
    private void _procpropTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
    {
      var currentProperty = ((TreeList)sender).GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
      if (currentProperty == null)
      {
        e.NodeImageIndex = -1;
      }
      else if (currentProperty.IsDirectory)
      {
        e.NodeImageIndex = 0;
      }
      else
      {
        int imageIndex = (int)currentProperty.type;
        e.NodeImageIndex = (imageIndex == (int)PropType.PropTypeUndefined) ? -1 : imageIndex + 1;
      }
    }

    /// <summary>
    /// Inherited directories show only their name; other cells get the empty item. For other
    /// inherited rows, only the value column gets a type-specific editor, taken from the upper
    /// tree's repository.
    /// </summary>
    private void _procpropTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
      InheritedRegistryProperty data = ((TreeList) sender).GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
      if (data == null)
        return;
      if (data.IsDirectory)
      {
        if (e.Column == this.procpropCaptionColumn)
          return;
        e.RepositoryItem = this._captionRepItem;
        return;
      }
      if (e.Column != this.procpropValueColumn)
        return;
      e.RepositoryItem = ((RegistryValuePersistentRepository)this._treeList.ExternalRepository).GetRepositoryItem(data.type, data.value);
    }

    /// <summary>
    /// Caption column: crossed inherited rows are struck through, and grayed unless selected. Owner
    /// column: draws the icon and name of the element found through ParentElementGuid. A group
    /// draws a 16-pixel folder icon with the tinted element icon inset. For example, scale 0.5
    /// gives an offset of (int)(Left+1.5)=Left+1, Top+2 and a 13×13 size. An element draws its
    /// tinted icon at 16×16.
    /// </summary>
    private void TreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
      if (e.Column == this.procpropCaptionColumn)
      {
        InheritedRegistryProperty crossedProperty = this._procpropTreeList.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
        if (crossedProperty == null || !crossedProperty.Cross)
          return;
        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
        if (e.Node.Selected)
          return;
        e.Appearance.ForeColor = Color.Gray;
        return;
      }
      if (e.Column != this.procpropOwnerColumn)
        return;
      InheritedRegistryProperty inheritedProperty = this._procpropTreeList.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
      if (inheritedProperty == null)
        return;
      ElementTreeViewNode ownerNode;
      if (!this._elementTree.TryGetValue(inheritedProperty.ParentElementGuid, out ownerNode))
        return;
      DevExpress.Utils.ImageCollection images = GraphicsExtenders.ToDEImageCollection(AppBootstrap.Settings.GetModuleImages(this.elementType)[1]);
      ImageAttributes attributes = new ImageAttributes();
      string text = ownerNode.Name;
      SizeF textSize = e.Graphics.MeasureString(text, e.Appearance.Font);
      Image image = images.Images[ownerNode.ImageIndex];
      GroupNodeType nodeType = ownerNode.Type;
      if (nodeType == GroupNodeType.Group)
      {
        Image folderImage = images.Images[ResourceStrings.Decrypt("", 57463)];
        if (folderImage != null)
        {
          // The images come from a shared collection, so each Image is locked while GDI+ draws it.
          lock (folderImage)
          {
            e.Graphics.DrawImage(folderImage, new Rectangle(e.Bounds.Left, e.Bounds.Top, 16, 16), 0, 0, folderImage.Width, folderImage.Height, GraphicsUnit.Pixel);
            if (image != null)
            {
              lock (image)
              {
                float scale = 0.5f;
                attributes.SetColorMatrix(ColorExtenders.getColorMatrix(ownerNode.hue));
                e.Graphics.DrawImage(image, new Rectangle((int) (e.Bounds.Left + 3f * scale), (int) (e.Bounds.Top + 5f * scale), (int) (16f - 6f * scale), (int) (16f - 6f * scale)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
              }
            }
          }
        }
      }
      else if (nodeType == GroupNodeType.Element && image != null)
      {
        lock (image)
        {
          attributes.SetColorMatrix(ColorExtenders.getColorMatrix(ownerNode.hue));
          e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Left, e.Bounds.Top, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }
      }
      // Text starts 16 pixels to the right when an icon was found, and is centered vertically in
      // the cell.
      int imageOffset = image != null ? 16 : 0;
      e.Graphics.DrawString(ownerNode.Name, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), new RectangleF((float) (e.Bounds.Left + imageOffset), e.Bounds.Top + (e.Bounds.Height - textSize.Height) / 2f, (float) (e.Bounds.Width - imageOffset), textSize.Height));
    }

    /// <summary>
    /// Selects every descendant of the node, depth first.
    /// </summary>
    private void SelectChildNodes(TreeListNode node)
    {
      foreach (TreeListNode childNode in node.Nodes)
      {
        this._procpropTreeList.SelectNode(childNode);
        if (childNode.Nodes.Count > 0)
          this.SelectChildNodes(childNode);
      }
    }

    /// <summary>
    /// Copies each selected inherited property into the own list with a new ID. A row is skipped
    /// when it is already owned, crossed or read-only. A parent folder is mapped by exact name to
    /// an own directory, or to top level when none matches. The name enters `_ownerNames` before
    /// the add, so ListChanged sees matching counts and does not re-filter. That is why Cross is
    /// set here and both trees are refreshed by hand.
    /// </summary>
    private void OpenEditorBarButton_ItemClickProc(object sender, ItemClickEventArgs e)
    {
      bool changed = false;
      foreach (TreeListNode node in this._procpropTreeList.Selection)
      {
        InheritedRegistryProperty inheritedProperty = (InheritedRegistryProperty) this._procpropTreeList.GetDataRecordByNode(node);
        if (this._ownerNames.Contains(inheritedProperty.name.ToUpper()) || inheritedProperty.Cross || inheritedProperty.Property.IsReadOnly)
          continue;
        this._ownerNames.Add(inheritedProperty.name.ToUpper());
        RegistryProperty property = inheritedProperty.Property.CloneObject<RegistryProperty>();
        property.ID = Guid.NewGuid();
        Guid parentId = Guid.Empty;
        if (inheritedProperty.ParentID != Guid.Empty)
        {
          string directoryName = this._inheritedProperties.FirstOrDefault<InheritedRegistryProperty>(o => o.IsDirectory && o.ID == inheritedProperty.ParentID)?.name;
          if (!string.IsNullOrEmpty(directoryName))
            parentId = this.properties.FirstOrDefault<RegistryProperty>(o => o.IsDirectory && o.name == directoryName)?.ID ?? Guid.Empty;
        }
        property.ParentID = parentId;
        this.properties.Add(property);
        changed = true;
        inheritedProperty.Cross = true;
      }
      if (!changed)
        return;
      this._procpropTreeList.RefreshDataSource();
      this._treeList.RefreshDataSource();
    }

    /// <summary>
    /// Draws a line across crossed inherited rows, starting after the indent of 16 pixels per
    /// level. The midpoint uses integer division: for example, Top 20 and Bottom 37 give a Y of 28.
    /// </summary>
    private void TreeList_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
    {
      if (!((InheritedRegistryProperty) this._procpropTreeList.GetDataRecordByNode(e.RowInfo.Node)).Cross)
        return;
      Rectangle bounds = e.Bounds;
      float lineY = (bounds.Top + e.Bounds.Bottom) / 2;
      e.Graphics.DrawLine(e.Appearance.GetForePen(e.Cache), (float) (e.RowInfo.Node.Level * 16 + e.Bounds.Left), lineY, (float) e.Bounds.Right, lineY);
    }

    /// <summary>
    /// Opens the group property editor for the element that owns the inherited property, not for
    /// the edited element.
    /// </summary>
    private void TreeList_DoubleClick(object sender, EventArgs e)
    {
      DXMouseEventArgs mouseArgs = e as DXMouseEventArgs;
      if (mouseArgs == null)
        return;
      TreeListHitInfo hitInfo = this._procpropTreeList.CalcHitInfo(mouseArgs.Location);
      if (hitInfo.Node == null)
        return;
      InheritedRegistryProperty inheritedProperty = this._procpropTreeList.GetDataRecordByNode(hitInfo.Node) as InheritedRegistryProperty;
      if (inheritedProperty == null)
        return;
      RegistryProperty property = inheritedProperty.Property;
      if (property == null)
        return;
      ((IPropertiesRegistryProvider) ((GarraTix.IZennoDor) this._shellProvider).PropertiesRegistry).ShowGroupPropertyEditor(this.elementType, inheritedProperty.ParentElementGuid, property, true, false);
    }

    /// <summary>
    /// Both name columns use custom sorting. When both values are strings,
    /// StringExtenders.NumCompare decides the order; otherwise the default comparison is kept.
    /// </summary>
    private void TreeList_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
    {
      string value1 = e.NodeValue1 as string;
      if (value1 == null)
        return;
      string value2 = e.NodeValue2 as string;
      if (value2 == null)
        return;
      e.Result = StringExtenders.NumCompare(value1, value2);
    }

    /// <summary>
    /// Extends the selection to every descendant of the selected nodes. Open Editor is enabled only
    /// if at least one selected row is not crossed.
    /// </summary>
    private void popupMenu1_BeforePopup(object sender, CancelEventArgs e)
    {
      TreeListNode[] selectedNodes = this._procpropTreeList.Selection.ToArray<TreeListNode>();
      this._procpropTreeList.Selection.Clear();
      for (int index = 0; index < selectedNodes.Length; ++index)
      {
        TreeListNode node = selectedNodes[index];
        this._procpropTreeList.SelectNode(node);
        this.SelectChildNodes(node);
      }
      foreach (TreeListNode node in this._procpropTreeList.Selection)
      {
        if (!((InheritedRegistryProperty) this._procpropTreeList.GetDataRecordByNode(node)).Cross)
        {
          this.OpenEditorButton.Enabled = true;
          return;
        }
      }
      this.OpenEditorButton.Enabled = false;
    }

    /// <summary>
    /// The unbound user caption column reads and writes the local caption settings by property
    /// name.
    /// </summary>
    private void _treeList_CustomColumnData(object sender, TreeListCustomColumnDataEventArgs e)
    {
      if (e.Column != this._userCaptionColumn)
        return;
      RegistryProperty registryProperty = e.Row as RegistryProperty;
      if (registryProperty == null)
        return;
      if (e.IsGetData)
        e.Value = (object) PropertiesRegistrySettings.GetCaptionByName(registryProperty.name, this.localPropertiesSettings);
      else if (e.IsSetData)
        PropertiesRegistrySettings.SetCaptionByName(registryProperty.name, e.Value as string, this.localPropertiesSettings);
    }

    /// <summary>
    /// Loads the property's multi-caption description, creating its setting if missing, into a
    /// dialog. The description is stored back and the row redrawn only when the dialog reports a
    /// change.
    /// </summary>
    private void MultiCaptionButtonClick(object sender, ButtonPressedEventArgs e)
    {
      RegistryProperty registryProperty = this._treeList.GetFocusedRow() as RegistryProperty;
      if (registryProperty == null)
        return;
      PropertyRegistrySettings setting = PropertiesRegistrySettings.GetOrCreateSettingsByName(registryProperty.name, this.localPropertiesSettings);
      DeviceMultiCaption multiCaption = new DeviceMultiCaption(registryProperty.name);
      multiCaption.LoadMultiCaption(setting.Description);
      ConstructorEditCaptionForm form = new ConstructorEditCaptionForm() { RightToLeft = this.RightToLeft };
      TranslateExtendersUi.TranslateForm(form);
      form.multiCaption = multiCaption;
      form.ShowDialog(this);
      if (!form.modified)
        return;
      setting.Description = multiCaption.CreateStore();
      this._treeList.RefreshNode(this._treeList.FocusedNode);
    }

    private void MultiCaptionEditValueChanged(object sender, EventArgs e)
    {
      this.changeDescription++;
    }

    /// <summary>
    /// The inherited caption column is read-only. It shows the local caption stored under the
    /// inherited property's name.
    /// </summary>
    private void _procpropTreeList_CustomUnboundColumnData(object sender, TreeListCustomColumnDataEventArgs e)
    {
      if (e.Column != this.colValue)
        return;
      InheritedRegistryProperty inheritedProperty = e.Row as InheritedRegistryProperty;
      if (inheritedProperty == null)
        return;
      if (e.IsGetData)
        e.Value = (object) PropertiesRegistrySettings.GetCaptionByName(inheritedProperty.name, this.localPropertiesSettings);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout: the upper group holds the editable tree and a panel with the edit drop-down and the
    /// delete button. A splitter separates it from the lower group, which holds the read-only
    /// inherited tree. popupMenu1 holds Open Editor. The custom SortMode on the name columns routes
    /// sorting through TreeList_CompareNodeValues.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesRegistryGrpComOptSheet));
        this.procpropBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this._barManager = new DevExpress.XtraBars.BarManager(this.components);
        this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
        this.OpenEditorButton = new DevExpress.XtraBars.BarButtonItem();
        this.opfile_dialog = new System.Windows.Forms.OpenFileDialog();
        this._treeList = new DevExpress.XtraTreeList.TreeList();
        this._captionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this._openPropEditorBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this._userCaptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.multiCaptionEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this._propObtainCaptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this._valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this._captionGridColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
        this.memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.log = new DevExpress.Utils.ImageCollection(this.components);
        this.ToolTip = new DevExpress.Utils.ToolTipController(this.components);
        this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
        this.btnDeleteProperty = new DevExpress.XtraEditors.SimpleButton();
        this.dropDownProp = new DevExpress.XtraEditors.DropDownButton();
        this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
        this._procpropTreeList = new DevExpress.XtraTreeList.TreeList();
        this.procpropCaptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.colValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.procpropTypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.procpropValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.procpropValueViewColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.procpropOwnerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
        this.sidePanel1 = new DevExpress.XtraLayout.SplitterItem();
        this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.procpropBindingSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._treeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._openPropEditorBtn)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.multiCaptionEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.log)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
        this.layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
        this.groupControl2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
        this.panelControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
        this.groupControl3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._procpropTreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sidePanel1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
        this.SuspendLayout();
        // 
        // _barManager
        // 
        this._barManager.DockControls.Add(this.barDockControl2);
        this._barManager.DockControls.Add(this.barDockControl3);
        this._barManager.DockControls.Add(this.barDockControl4);
        this._barManager.DockControls.Add(this.barDockControl1);
        this._barManager.Form = this;
        this._barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.OpenEditorButton});
        this._barManager.MaxItemId = 7;
        // 
        // barDockControl2
        // 
        this.barDockControl2.CausesValidation = false;
        this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControl2.Location = new System.Drawing.Point(0, 0);
        this.barDockControl2.Manager = this._barManager;
        this.barDockControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.barDockControl2.Size = new System.Drawing.Size(763, 0);
        // 
        // barDockControl3
        // 
        this.barDockControl3.CausesValidation = false;
        this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControl3.Location = new System.Drawing.Point(0, 542);
        this.barDockControl3.Manager = this._barManager;
        this.barDockControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.barDockControl3.Size = new System.Drawing.Size(763, 0);
        // 
        // barDockControl4
        // 
        this.barDockControl4.CausesValidation = false;
        this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControl4.Location = new System.Drawing.Point(0, 0);
        this.barDockControl4.Manager = this._barManager;
        this.barDockControl4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.barDockControl4.Size = new System.Drawing.Size(0, 542);
        // 
        // barDockControl1
        // 
        this.barDockControl1.CausesValidation = false;
        this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControl1.Location = new System.Drawing.Point(763, 0);
        this.barDockControl1.Manager = this._barManager;
        this.barDockControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.barDockControl1.Size = new System.Drawing.Size(0, 542);
        // 
        // OpenEditorButton
        // 
        this.OpenEditorButton.Caption = "Open Editor";
        this.OpenEditorButton.Id = 6;
        this.OpenEditorButton.Name = "OpenEditorButton";
        this.OpenEditorButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEditorBarButton_ItemClickProc);
        // 
        // _treeList
        // 
        this._treeList.Appearance.HeaderPanel.Options.UseTextOptions = true;
        this._treeList.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this._treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this._captionColumn,
            this._userCaptionColumn,
            this._propObtainCaptionColumn,
            this._valueColumn,
            this._captionGridColumn});
        this._treeList.Dock = System.Windows.Forms.DockStyle.Fill;
        this._treeList.Location = new System.Drawing.Point(2, 23);
        this._treeList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this._treeList.MinWidth = 23;
        this._treeList.Name = "_treeList";
        this._treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
        this._treeList.OptionsCustomization.AllowColumnMoving = false;
        this._treeList.OptionsCustomization.AllowQuickHideColumns = false;
        this._treeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
        this._treeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
        this._treeList.OptionsMenu.EnableColumnMenu = false;
        this._treeList.OptionsMenu.EnableFooterMenu = false;
        this._treeList.OptionsMenu.ShowAutoFilterRowItem = false;
        this._treeList.OptionsMenu.ShowExpandCollapseItems = false;
        this._treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
        this._treeList.OptionsSelection.MultiSelect = true;
        this._treeList.OptionsSelection.SelectNodesOnRightClick = true;
        this._treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
        this._treeList.OptionsView.ShowHorzLines = false;
        this._treeList.OptionsView.ShowIndicator = false;
        this._treeList.OptionsView.ShowVertLines = false;
        this._treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._openPropEditorBtn,
            this.memoEdit,
            this.repositoryItemMemoExEdit1,
            this.multiCaptionEdit});
        this._treeList.SelectImageList = this.log;
        this._treeList.Size = new System.Drawing.Size(755, 205);
        this._treeList.TabIndex = 5;
        this._treeList.ToolTipController = this.ToolTip;
        this._treeList.TreeLevelWidth = 21;
        this._treeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.TreeList_CompareNodeValues);
        this._treeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this._treeList_GetSelectImage);
        this._treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this._treeList_CustomNodeCellEdit);
        this._treeList.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this._treeList_CustomColumnData);
        this._treeList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this._treeList_ValidatingEditor);
        this._treeList.ShownEditor += new System.EventHandler(this.ShownEditor);
        this._treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeList_CustomDrawNodeCell);
        this._treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this._treeList_CellValueChanged);
        this._treeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this._treeList_ShowingEditor);
        // 
        // _captionColumn
        // 
        this._captionColumn.Caption = "Name";
        this._captionColumn.ColumnEdit = this._openPropEditorBtn;
        this._captionColumn.FieldName = "name";
        this._captionColumn.MinWidth = 40;
        this._captionColumn.Name = "_captionColumn";
        this._captionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        this._captionColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        this._captionColumn.Visible = true;
        this._captionColumn.VisibleIndex = 0;
        this._captionColumn.Width = 172;
        // 
        // _openPropEditorBtn
        // 
        this._openPropEditorBtn.AutoHeight = false;
        this._openPropEditorBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
        this._openPropEditorBtn.Name = "_openPropEditorBtn";
        this._openPropEditorBtn.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._treeList_OpenPropEditorBtn_ButtonPressed);
        this._openPropEditorBtn.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValueChanging);
        this._openPropEditorBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.value_KeyPress);
        // 
        // _userCaptionColumn
        // 
        this._userCaptionColumn.Caption = "Value";
        this._userCaptionColumn.ColumnEdit = this.multiCaptionEdit;
        this._userCaptionColumn.FieldName = ResourceStrings.Decrypt("", 57541);
        this._userCaptionColumn.Name = ResourceStrings.Decrypt("", 57541);
        this._userCaptionColumn.UnboundDataType = typeof(string);
        this._userCaptionColumn.Visible = true;
        this._userCaptionColumn.VisibleIndex = 1;
        this._userCaptionColumn.Width = 165;
        // 
        // multiCaptionEdit
        // 
        this.multiCaptionEdit.AutoHeight = false;
        this.multiCaptionEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.multiCaptionEdit.Name = ResourceStrings.Decrypt("", 61335);
        this.multiCaptionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.MultiCaptionButtonClick);
        this.multiCaptionEdit.EditValueChanged += new System.EventHandler(this.MultiCaptionEditValueChanged);
        // 
        // _propObtainCaptionColumn
        // 
        this._propObtainCaptionColumn.Caption = "Type";
        this._propObtainCaptionColumn.FieldName = "type";
        this._propObtainCaptionColumn.MinWidth = 23;
        this._propObtainCaptionColumn.Name = "_propObtainCaptionColumn";
        this._propObtainCaptionColumn.Visible = true;
        this._propObtainCaptionColumn.VisibleIndex = 2;
        this._propObtainCaptionColumn.Width = 57;
        // 
        // _valueColumn
        // 
        this._valueColumn.Caption = "Value";
        this._valueColumn.FieldName = "value";
        this._valueColumn.MinWidth = 23;
        this._valueColumn.Name = "_valueColumn";
        this._valueColumn.Visible = true;
        this._valueColumn.VisibleIndex = 3;
        this._valueColumn.Width = 208;
        // 
        // _captionGridColumn
        // 
        this._captionGridColumn.Caption = "View";
        this._captionGridColumn.ColumnEdit = this.repositoryItemMemoExEdit1;
        this._captionGridColumn.FieldName = "caption";
        this._captionGridColumn.MinWidth = 23;
        this._captionGridColumn.Name = "_captionGridColumn";
        this._captionGridColumn.Visible = true;
        this._captionGridColumn.VisibleIndex = 4;
        this._captionGridColumn.Width = 151;
        // 
        // repositoryItemMemoExEdit1
        // 
        this.repositoryItemMemoExEdit1.AutoHeight = false;
        this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
        this.repositoryItemMemoExEdit1.PopupFormMinSize = new System.Drawing.Size(12, 12);
        this.repositoryItemMemoExEdit1.ShowIcon = false;
        this.repositoryItemMemoExEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemMemoExEdit1_QueryPopUp);
        // 
        // memoEdit
        // 
        this.memoEdit.AutoHeight = false;
        this.memoEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
        this.memoEdit.Name = "memoEdit";
        this.memoEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._treeList_OpenPropEditorBtn_ButtonPressed);
        this.memoEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValueChanging);
        this.memoEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.value_KeyPress);
        // 
        // log
        // 
        this.log.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("log.ImageStream")));
        this.log.Images.SetKeyName(0, "group.gif");
        // 
        // ToolTip
        // 
        this.ToolTip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
        this.ToolTip.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTip_GetActiveObjectInfo);
        // 
        // layoutControl1
        // 
        this.layoutControl1.AllowCustomization = false;
        this.layoutControl1.Controls.Add(this.groupControl2);
        this.layoutControl1.Controls.Add(this.groupControl3);
        this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutControl1.Location = new System.Drawing.Point(0, 0);
        this.layoutControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.layoutControl1.Name = "layoutControl1";
        this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3076, 257, 650, 592);
        this.layoutControl1.Root = this.Root;
        this.layoutControl1.Size = new System.Drawing.Size(763, 542);
        this.layoutControl1.TabIndex = 10;
        // 
        // groupControl2
        // 
        this.groupControl2.Controls.Add(this._treeList);
        this.groupControl2.Controls.Add(this.panelControl1);
        this.groupControl2.Location = new System.Drawing.Point(2, 2);
        this.groupControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupControl2.MinimumSize = new System.Drawing.Size(758, 150);
        this.groupControl2.Name = "groupControl2";
        this.groupControl2.Size = new System.Drawing.Size(759, 266);
        this.groupControl2.TabIndex = 10;
        this.groupControl2.Text = "Constructor";
        // 
        // panelControl1
        // 
        this.panelControl1.Controls.Add(this.btnDeleteProperty);
        this.panelControl1.Controls.Add(this.dropDownProp);
        this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelControl1.Location = new System.Drawing.Point(2, 228);
        this.panelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.panelControl1.Name = "panelControl1";
        this.panelControl1.Size = new System.Drawing.Size(755, 36);
        this.panelControl1.TabIndex = 11;
        // 
        // btnDeleteProperty
        // 
        this.btnDeleteProperty.Location = new System.Drawing.Point(130, 6);
        this.btnDeleteProperty.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.btnDeleteProperty.Name = ResourceStrings.Decrypt("", 61474);
        this.btnDeleteProperty.Size = new System.Drawing.Size(117, 25);
        this.btnDeleteProperty.TabIndex = 7;
        this.btnDeleteProperty.Text = ResourceStrings.Decrypt("", 62502);
        // 
        // dropDownProp
        // 
        this.dropDownProp.Location = new System.Drawing.Point(6, 6);
        this.dropDownProp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.dropDownProp.MenuManager = this._barManager;
        this.dropDownProp.Name = "dropDownProp";
        this.dropDownProp.Size = new System.Drawing.Size(117, 25);
        this.dropDownProp.TabIndex = 8;
        this.dropDownProp.Text = "Edit property";
        // 
        // groupControl3
        // 
        this.groupControl3.Controls.Add(this._procpropTreeList);
        this.groupControl3.Location = new System.Drawing.Point(2, 282);
        this.groupControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupControl3.MinimumSize = new System.Drawing.Size(758, 150);
        this.groupControl3.Name = "groupControl3";
        this.groupControl3.Size = new System.Drawing.Size(759, 258);
        this.groupControl3.TabIndex = 9;
        this.groupControl3.Text = "Inherited from Parent";
        // 
        // _procpropTreeList
        // 
        this._procpropTreeList.Appearance.HeaderPanel.Options.UseTextOptions = true;
        this._procpropTreeList.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this._procpropTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.procpropCaptionColumn,
            this.colValue,
            this.procpropTypeColumn,
            this.procpropValueColumn,
            this.procpropValueViewColumn,
            this.procpropOwnerColumn});
        this._procpropTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
        this._procpropTreeList.Location = new System.Drawing.Point(2, 23);
        this._procpropTreeList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this._procpropTreeList.MinWidth = 23;
        this._procpropTreeList.Name = "_procpropTreeList";
        this._procpropTreeList.OptionsBehavior.Editable = false;
        this._procpropTreeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
        this._procpropTreeList.OptionsCustomization.AllowColumnMoving = false;
        this._procpropTreeList.OptionsCustomization.AllowQuickHideColumns = false;
        this._procpropTreeList.OptionsMenu.EnableColumnMenu = false;
        this._procpropTreeList.OptionsMenu.EnableFooterMenu = false;
        this._procpropTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
        this._procpropTreeList.OptionsMenu.ShowExpandCollapseItems = false;
        this._procpropTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
        this._procpropTreeList.OptionsSelection.MultiSelect = true;
        this._procpropTreeList.OptionsSelection.SelectNodesOnRightClick = true;
        this._procpropTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
        this._procpropTreeList.OptionsView.ShowHorzLines = false;
        this._procpropTreeList.OptionsView.ShowIndicator = false;
        this._procpropTreeList.OptionsView.ShowVertLines = false;
        this._procpropTreeList.SelectImageList = this.log;
        this._procpropTreeList.Size = new System.Drawing.Size(755, 233);
        this._procpropTreeList.TabIndex = 6;
        this._procpropTreeList.ToolTipController = this.ToolTip;
        this._procpropTreeList.TreeLevelWidth = 21;
        this._procpropTreeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.TreeList_CompareNodeValues);
        this._procpropTreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this._procpropTreeList_GetSelectImage);
        this._procpropTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this._procpropTreeList_CustomNodeCellEdit);
        this._procpropTreeList.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this._procpropTreeList_CustomUnboundColumnData);
        this._procpropTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeList_CustomDrawNodeCell);
        this._procpropTreeList.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.TreeList_CustomDrawRow);
        this._procpropTreeList.DoubleClick += new System.EventHandler(this.TreeList_DoubleClick);
        // 
        // procpropCaptionColumn
        // 
        this.procpropCaptionColumn.Caption = "Name";
        this.procpropCaptionColumn.FieldName = "name";
        this.procpropCaptionColumn.MinWidth = 40;
        this.procpropCaptionColumn.Name = "procpropCaptionColumn";
        this.procpropCaptionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        this.procpropCaptionColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        this.procpropCaptionColumn.Visible = true;
        this.procpropCaptionColumn.VisibleIndex = 0;
        this.procpropCaptionColumn.Width = 172;
        // 
        // colValue
        // 
        this.colValue.Caption = "Value";
        this.colValue.FieldName = "colValue";
        this.colValue.Name = "colValue";
        this.colValue.UnboundDataType = typeof(string);
        this.colValue.Visible = true;
        this.colValue.VisibleIndex = 1;
        this.colValue.Width = 165;
        // 
        // procpropTypeColumn
        // 
        this.procpropTypeColumn.Caption = "Type";
        this.procpropTypeColumn.FieldName = "type";
        this.procpropTypeColumn.MinWidth = 23;
        this.procpropTypeColumn.Name = "procpropTypeColumn";
        this.procpropTypeColumn.Visible = true;
        this.procpropTypeColumn.VisibleIndex = 2;
        this.procpropTypeColumn.Width = 57;
        // 
        // procpropValueColumn
        // 
        this.procpropValueColumn.Caption = "Value";
        this.procpropValueColumn.FieldName = "value";
        this.procpropValueColumn.MinWidth = 23;
        this.procpropValueColumn.Name = "procpropValueColumn";
        this.procpropValueColumn.Visible = true;
        this.procpropValueColumn.VisibleIndex = 3;
        this.procpropValueColumn.Width = 208;
        // 
        // procpropValueViewColumn
        // 
        this.procpropValueViewColumn.Caption = "View";
        this.procpropValueViewColumn.FieldName = "caption";
        this.procpropValueViewColumn.MinWidth = 23;
        this.procpropValueViewColumn.Name = "procpropValueViewColumn";
        this.procpropValueViewColumn.Visible = true;
        this.procpropValueViewColumn.VisibleIndex = 4;
        this.procpropValueViewColumn.Width = 79;
        // 
        // procpropOwnerColumn
        // 
        this.procpropOwnerColumn.Caption = "Owner";
        this.procpropOwnerColumn.FieldName = "ownerName";
        this.procpropOwnerColumn.MinWidth = 23;
        this.procpropOwnerColumn.Name = ResourceStrings.Decrypt("", 57524);
        this.procpropOwnerColumn.Visible = true;
        this.procpropOwnerColumn.VisibleIndex = 5;
        this.procpropOwnerColumn.Width = 72;
        // 
        // Root
        // 
        this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.Root.GroupBordersVisible = false;
        this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.sidePanel1});
        this.Root.Name = ResourceStrings.Decrypt("", 60761);
        this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        this.Root.Size = new System.Drawing.Size(763, 542);
        this.Root.TextVisible = false;
        // 
        // layoutControlItem1
        // 
        this.layoutControlItem1.Control = this.groupControl3;
        this.layoutControlItem1.Location = new System.Drawing.Point(0, 280);
        this.layoutControlItem1.Name = "layoutControlItem1";
        this.layoutControlItem1.Size = new System.Drawing.Size(763, 262);
        this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem1.TextVisible = false;
        // 
        // layoutControlItem2
        // 
        this.layoutControlItem2.Control = this.groupControl2;
        this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
        this.layoutControlItem2.Name = "layoutControlItem2";
        this.layoutControlItem2.Size = new System.Drawing.Size(763, 270);
        this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem2.TextVisible = false;
        // 
        // sidePanel1
        // 
        this.sidePanel1.AllowHotTrack = true;
        this.sidePanel1.Location = new System.Drawing.Point(0, 270);
        this.sidePanel1.Name = "sidePanel1";
        this.sidePanel1.Size = new System.Drawing.Size(763, 10);
        // 
        // popupMenu1
        // 
        this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.OpenEditorButton)});
        this.popupMenu1.Manager = this._barManager;
        this.popupMenu1.Name = "popupMenu1";
        this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
        // 
        // PropertiesRegistryGrpComOptSheet
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.layoutControl1);
        this.Controls.Add(this.barDockControl4);
        this.Controls.Add(this.barDockControl1);
        this.Controls.Add(this.barDockControl3);
        this.Controls.Add(this.barDockControl2);
        this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.Name = "PropertiesRegistryGrpComOptSheet";
        this.Size = new System.Drawing.Size(763, 542);
        this.Text = "Group Properties Constructor";
        this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.PropertiesRegistryGrpComOptSheet_SetControlSettings);
        this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.Tree_OptSheet_ComposedRegistry_GetControlSettings);
        this.Load += new System.EventHandler(this.PropertiesRegistryGrpComOptSheet_Load);
        ((System.ComponentModel.ISupportInitialize)(this.procpropBindingSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._treeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._openPropEditorBtn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.multiCaptionEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.log)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
        this.layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
        this.groupControl2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
        this.panelControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
        this.groupControl3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._procpropTreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sidePanel1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Posts the type editor's value at once, so CellValueChanged fires without leaving the cell.
    /// </summary>
    private void EditorValueChanged(object sender, EventArgs e)
    {
      this._treeList.PostEditor();
    }

    private void dropDownProp_Click(object sender, EventArgs e)
    {
      this.PopupMenu.InsertButton.PerformClick();
    }

    private void btnDeleteProperty_ClickProc(object sender, EventArgs e)
    {
      this.PopupMenu.DeleteButton.PerformClick();
    }

    /// <summary>
    /// Exact, case-sensitive match against `filteredPropName`.
    /// </summary>
    private bool IsFocusedProperty(RegistryProperty property)
    {
      return property.name == this.filteredPropName;
    }

    /// <summary>
    /// new Guid() equals Guid.Empty, so the new string property is created at top level.
    /// </summary>
    private RegistryProperty CreateProperty()
    {
      return RegistryProperty.CreateProperty(this.GetNewPropertyName(ResourceStrings.Decrypt("", 60671)), PropType.String, new Guid());
    }

    /// <summary>
    /// Like CreateProperty, but makes a directory, also at top level.
    /// </summary>
    private RegistryProperty CreateDirectory()
    {
      return RegistryProperty.CreateDirectory(this.GetNewPropertyName(ResourceStrings.Decrypt("", 57542)), new Guid());
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource procpropBindingSource;
    private BarManager _barManager;
    private BarDockControl barDockControl2;
    private BarDockControl barDockControl3;
    private BarDockControl barDockControl4;
    private BarDockControl barDockControl1;
    private OpenFileDialog opfile_dialog;
    /// <summary>
    /// Editable tree of own properties; its name column edits through `_openPropEditorBtn`.
    /// </summary>
    private TreeList _treeList;
    private TreeListColumn _captionColumn;
    private TreeListColumn _propObtainCaptionColumn;
    private TreeListColumn _valueColumn;
    private TreeListColumn _captionGridColumn;
    private RepositoryItemButtonEdit _openPropEditorBtn;
    private RepositoryItemButtonEdit memoEdit;
    private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
    /// <summary>
    /// Image list shared by both trees: index 0 is the group image, and type images are appended on
    /// load.
    /// </summary>
    private DevExpress.Utils.ImageCollection log;
    private LayoutControl layoutControl1;
    private DevExpress.XtraEditors.DropDownButton dropDownProp;
    private DevExpress.XtraEditors.SimpleButton btnDeleteProperty;
    private LayoutControlGroup Root;
    private DevExpress.Utils.ToolTipController ToolTip;
    private DevExpress.XtraEditors.GroupControl groupControl3;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    /// <summary>
    /// Read-only tree of inherited properties; a row can only be copied into the own list through
    /// the popup menu.
    /// </summary>
    private TreeList _procpropTreeList;
    private TreeListColumn procpropTypeColumn;
    private TreeListColumn procpropValueColumn;
    private TreeListColumn procpropValueViewColumn;
    private LayoutControlItem layoutControlItem2;
    private SplitterItem sidePanel1;
    private TreeListColumn procpropCaptionColumn;
    private TreeListColumn procpropOwnerColumn;
    private DevExpress.XtraBars.PopupMenu popupMenu1;
    private BarButtonItem OpenEditorButton;
    private LayoutControlItem layoutControlItem1;
    private TreeListColumn _userCaptionColumn;
    private RepositoryItemButtonEdit multiCaptionEdit;
    private TreeListColumn colValue;
  }
}
