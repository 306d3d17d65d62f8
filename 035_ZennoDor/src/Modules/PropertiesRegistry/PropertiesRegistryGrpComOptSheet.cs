/*
 * A user control that edits an element's registry properties in a DevExpress tree list and keeps
 * them in the element's GrpComSettings. OnLoad, handling LoadControlSettings, copies the stored
 * properties into _rpsBindingList, gives any duplicate Guid a new value, and installs the toolbar
 * handlers. OnControlLoad, handling Load, reads _elementsGuid, _toolStripHandlers and
 * _elementsGroupEngCode, so settings need to be loaded before Load for those to be filled. Tree
 * events check names, choose editors per cell and open table or file dialogs that write into the
 * focused record. OnInitNewElement writes the list back, sorted by name, and
 * PasteToCheckedElements saves clipboard properties into other checked elements' settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;

// ReSharper disable LocalizableElement

namespace ZennoDor.Modules.PropertiesRegistry  
    {  
    public class PropertiesRegistryGrpComOptSheet:
        ModuleControl,
        IWebLookups{
        /// <summary>
        /// Base name for new properties; GetNewPropertyEngCode appends 2, 3 and so on while the
        /// name is taken.
        /// </summary>
        private const string Property = "Property";  
        /// <summary>
        /// Base name for new property sets, made unique the same way as Property.
        /// </summary>
        private const string Directory = "Directory";  
        /// <summary>
        /// Clipboard format key passed to ToolStripHandlers.Install and read by
        /// PasteToCheckedElements, so both sides use the same key.
        /// </summary>
        private const string PropertyList = "RegistryPropertyList";  
              
        /// <summary>
        /// With the error flag set, any compiled call to this constructor fails to build; it leaves
        /// _shellProvider and _moduleElementType unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]  
        public PropertiesRegistryGrpComOptSheet() 
        {  
            InitializeComponent();  
        }  
  
        /// <summary>
        /// ListChanged is hooked before any record is added, so root visibility follows every later
        /// change. RootValue Guid.Empty makes records whose parent is Guid.Empty the top-level
        /// nodes.
        /// </summary>
        public PropertiesRegistryGrpComOptSheet(ElementType elementType, IZennoDor shellProvider)  
            {  
            InitializeComponent();  

            _rpsBindingList.ListChanged += RpsBindingListListChanged;  
            treeListProps.RootValue = Guid.Empty;  
            _moduleElementType = elementType;  
            _shellProvider = shellProvider;  
            }  
  
        #region Public fields    

        /// <summary>
        /// User-facing texts kept as public fields marked Translatable; they feed the name
        /// validation errors, the name editor's button tooltips and the file-size warning.
        /// </summary>
        [Translatable]  
        public string str_InvalidPropertyNameError = $"Invalid Property Name.";  
        [Translatable]  
        public string str_SamePropertyNameError = $"Cannot have two properties of the same name.";  
        [Translatable]  
        public string str_CantPaste = $"Can't Paste, no valid data?";  
        [Translatable]  
        public string str_ClipboardNoData = $"Clipboard has no ElementData";  
        [Translatable]
        public string StrGroupEditingToolTip = "Property Value Editing\r\nCtrl Key overrides";
        [Translatable]
        public string StrDeletePropertyToolTip = "Delete Property";
        /// <summary>
        /// Must match the 10,000,000-byte limit tested in InsertFileName.
        /// </summary>
        [Translatable]
        public string StrFileTooLarge = "File too Large. Maximum allowed is 10,000,000 bytes";
        [Translatable]
        public string StrWarning = "Warning";
        #endregion  
  
        #region Fields  

        /// <summary>
        /// Bare editor that OnCustomNodeCellEdit puts in every non-name cell of a property-set row,
        /// replacing that column's normal editor.
        /// </summary>
        private readonly RepositoryItem _leftAlign = new RepositoryItem();  
  
        /// <summary>
        /// Single data source of the tree: filled by OnLoad, written back by OnInitNewElement, and
        /// the set against which names are checked for uniqueness.
        /// </summary>
        private readonly BindingList<RegistryProperty> _rpsBindingList = new BindingList<RegistryProperty>();  

        /// <summary>
        /// Created in OnLoad and null before it; the Add and Remove buttons and the name editor's
        /// Delete button all click its items.
        /// </summary>
        private ToolStripHandler _toolStripHandlers;

        private readonly IZennoDor _shellProvider;

        /// <summary>
        /// Element being edited, taken from the load event; passed to repository calls and left out
        /// of paste targets.
        /// </summary>
        private Guid _elementsGuid;

        /// <summary>
        /// Name of the row focused at last save; OnControlLoad focuses that row again if it still
        /// exists.
        /// </summary>
        private string _elementsGroupEngCode;

        private readonly ElementType _moduleElementType;
 
        #endregion  

        /// <summary>
        /// The root is shown only while some record has Guid.Empty as its parent, e.g. an empty
        /// list hides it.
        /// </summary>
        private void RpsBindingListListChanged(object sender, ListChangedEventArgs e)  
            {  
            var bl = (BindingList<RegistryProperty>)sender;  
            treeListProps.OptionsView.ShowRoot = bl.Any(p => p.ParentGuid == Guid.Empty);  
            }

        private void OnControlLoad(object sender, EventArgs e)  
            {  
            // In the designer the parameterless constructor has run, so _shellProvider is null and
            // the wiring below can't be done.
            if (DesignMode)
                return;  
            // Buttons[0] is the default-kind button and Buttons[1] the Delete button, as added in
            // InitializeComponent.
            repositoryItemButtonEditName.Buttons[0].ToolTip = StrGroupEditingToolTip;  
            repositoryItemButtonEditName.Buttons[1].ToolTip = StrDeletePropertyToolTip;  
            // The repository is kept in the tree's Tag so OnCustomNodeCellEdit can fetch value
            // editors from it; EditGroup handles the buttons of those editors.
            var treeHandler = new RegistryValuePersistentRepository(_shellProvider, treeListProps.MenuManager, null, _elementsGuid, EditGroup, true, false, false);  
            treeListProps.Tag = treeHandler;  
            colType.ColumnEdit = treeHandler.RepositoryItems[RepositoryItemName.PropertyType.ToString()];  
            // The type editor posts on every change, so CellValueChanged and OnValueChanged fire
            // right after a type is picked.
            colType.ColumnEdit.EditValueChanged += OnTypeEditValueChanged;  
            treeListProps.DataSource = _rpsBindingList;  
            // Type images are appended after the property-set image at index 0, which is why
            // OnGetSelectImage adds 1 to the type number.
            foreach (var bitmap in treeHandler.GetTypeImages())  
                {  
                imageCollectionIcons.AddImage(bitmap);  
                }  
            dropDownButtonGroupEditOptions.DropDownControl = _toolStripHandlers;  
            dropDownButtonGroupEditOptions.Click += OnAddButtonClick;  
            simpleButtonRemoveRows.Click += OnRemoveButtonClick;  
            // Restores focus to the row saved in LastFocusedEngCode, scrolling it into view.
            if (!string.IsNullOrEmpty(_elementsGroupEngCode))  
                {  
                var selectProperty = _rpsBindingList.FirstOrDefault(p => p.EngCode == _elementsGroupEngCode);  
                if (selectProperty != null)  
                    {  
                    var node = treeListProps.FindNodeByKeyID(selectProperty.Guid);  
                    treeListProps.MakeNodeVisible(node);  
                    treeListProps.SetFocusedNode(node);  
                    }  
                }  
            }

        /// <summary>
        /// Saves into GrpComSettings only; other settings types are left untouched.
        /// </summary>
        private void OnInitNewElement(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.Settings is GrpComSettings element))
            {
                return;
            }
            if (treeListProps.FocusedNode != null)
            {
                element.LastFocusedEngCode = treeListProps.FocusedNode.GetValue(colName) as string; 
            }
            // Records are saved sorted by name, and an empty list is stored as null, which OnLoad
            // treats the same as no properties.
            element.RegistryProperties = _rpsBindingList.Count > 0 ? _rpsBindingList.OrderBy(p => p.EngCode).ToArray() : null;  
        }  
  
        private void OnLoad(object sender, ControlSettingsEventArgs e)  
            {  
            // Set before the settings type check, so the element Guid is known even when the
            // settings are of another type.
            _elementsGuid = e.ElementGuid;  
            if (!(e.Settings is GrpComSettings element))  
                {  
                return;  
                }  
            _elementsGroupEngCode = element.LastFocusedEngCode;  
            if (element.RegistryProperties != null)
                {  
                if (element.RegistryProperties.Length > 0)  
                    {
                    // Guid is the tree's node key, so a repeated Guid is replaced by new ones
                    // until unique; for two records sharing a Guid, the second gets a fresh one.
                    // The incoming record is changed in place.
                    var guids = new HashSet<Guid>();
                    foreach (var mrr in element.RegistryProperties)
                        {
                        while (!guids.Add(mrr.Guid))
                            {
                            mrr.Guid = Guid.NewGuid();
                            }  
                        _rpsBindingList.Add(mrr);
                        }
                    }
                }  

            // Installs add, add-set and paste actions on the toolbar, bound to the factory methods
            // and the PropertyList clipboard key.
            _toolStripHandlers = ToolStripHandlers<RegistryProperty>.Install(((ModuleHost)e.Sender).Services.Shell, treeListProps, barManager, PropertyList, CreateNewProperty, CreatePropertySet, PasteToCheckedElements);  
            }  
  
        /// <summary>
        /// Checks only the name column: the text must be a valid engineering code and unused by any
        /// other record. E.g. renaming a row to "Property2" fails if another row already has that
        /// name; keeping its own name passes, as the focused record is skipped.
        /// </summary>
        private void OnValidateEditor(object sender, BaseContainerValidateEditorEventArgs e)  
            {  
            var tl = (TreeList)sender;  
            if (!Equals(tl.FocusedColumn, colName))  
                return;  
            var engCode = e.Value != null ? Convert.ToString(e.Value) : null;  
            if (!StringHelper.IsValidEngineeringCode(engCode))  
                {  
                e.Valid = false;  
                e.ErrorText = str_InvalidPropertyNameError;  
                return;  
                }  
            var propertyIsInUse = (RegistryProperty)tl.GetDataRecordByNode(tl.FocusedNode);  
            if (!_rpsBindingList.Any(p => p != propertyIsInUse && p.EngCode == engCode))  
                {  
                return;  
                }  
            e.Valid = false;  
            e.ErrorText = str_SamePropertyNameError;  
        }  
  
        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)  
            {  
            // Resetting the editor before the toolbar delete keeps the pending text from being
            // posted to the record being removed.
            if (e.Button.Kind == ButtonPredefines.Delete)  
                {  
                // The active editor is reset before its node is removed, so no pending edit is
                // posted to the deleted record; the toolbar's delete removes the focused row.
                treeListProps.ActiveEditor.Reset();  
                _toolStripHandlers.DeleteItem.PerformClick();  
                return;  
                }  
            // The default button first adds an UNDEFINED property of the same name to every
            // element from GetTreeViewNodes; if an added copy comes back read-only it logs and
            // stops, otherwise it then saves the edited property for this element.
            if (e.Button.Kind == ButtonPredefines.Ellipsis)  
                {  
                if(!(sender is ButtonEdit btnEdit))  
                    return;  
                if(string.IsNullOrWhiteSpace(btnEdit.Text)) 
                    return;  
                if (treeListProps.FocusedNode == null)
                    return;  
                var rp = (RegistryProperty)treeListProps.GetDataRecordByNode(treeListProps.FocusedNode);  
                if (RegistryPropertyHelper.IsReadOnly(rp))  
                    {  
                    return;  
                    }  
                var elements = _shellProvider.GetElements(_moduleElementType, default(Guid), true) as ElementNode[];
                foreach (var ur in ShellGlobals.Modules.GetTreeViewNodes(_moduleElementType, elements))
                    {  
                    var addProperty = RegistryProperty.FromEngCode(rp.EngCode);  
                    addProperty.Type = PropType.UNDEFINED;  
                    RegistryPropsAdder.AddProperties(_shellProvider.Repository, _moduleElementType, ur.ElementGuid, false, new[]{ addProperty}, true);  
                    if (RegistryPropertyHelper.IsReadOnly(addProperty))  
                        {  
                        _shellProvider.Logger.Error("An error occurred: ", new object[0]);  
                        return;  
                        }  
                    }  
                AddProperty(rp); 
                }  
            }  
  
        /// <summary>
        /// PostEditor commits the open cell first so the saved record holds the value being typed.
        /// </summary>
        private void AddProperty(RegistryProperty registryProperty)  
            {  
            treeListProps.PostEditor();  
            var changedProp = Registry.AddOrEditProperty(_shellProvider.Repository, _moduleElementType, _elementsGuid, registryProperty, true, false);  
            }  
  
        /// <summary>
        /// Tries the base name, then base+2, base+3 and so on, never base+1. With "Property" and
        /// "Property2" in the list it returns "Property3"; the loop ends because the list is
        /// finite.
        /// </summary>
        private string GetNewPropertyEngCode(string engCode)  
            {  
            var count = 1;  
            string result;  
            for (;;)  
                {  
                result = engCode;  
                if (count > 1)  
                    result += count;  
                if (_rpsBindingList.All(p => p.EngCode != result)) 
                    return result;  
                count++;  
                }  
            }  
  
        /// <summary>
        /// Property-set rows keep the column editor only for the name and get _leftAlign elsewhere;
        /// ordinary rows get a value editor chosen by type and current value, and their other
        /// columns keep the column editors.
        /// </summary>
        private void OnCustomNodeCellEdit(
            object sender,   
            GetCustomNodeCellEditEventArgs e)  
            {  
            var tl = (TreeList)sender;  
            var rp = (RegistryProperty)tl.GetDataRecordByNode(e.Node);  
            if (rp == null)  
                {  
                return;  
                }  
            if (rp.IsPropertySetName())  
                {  
                if (!Equals(e.Column, colName))  
                    {  
                    e.RepositoryItem = _leftAlign;  
                    }  
                return;  
                }  
            if (!Equals(e.Column, colValue))  
                {  
                return;  
                } 
            e.RepositoryItem = ((RegistryValuePersistentRepository)treeListProps.Tag).GetRepositoryItem(rp.Type, rp.Value);  
            }  
  
        /// <summary>
        /// After a type change the value is checked against the new type and the focused node is
        /// redrawn, which also refreshes its icon and value editor.
        /// </summary>
        private void OnValueChanged(object sender, CellValueChangedEventArgs e)  
            {  
            if (!Equals(e.Column, colType))  
                return;  
            var tl = (TreeList)sender;  
            var rp = (RegistryProperty)tl.GetDataRecordByNode(e.Node);  
            if (rp != null)  
                rp.ValidateValue();  
            tl.RefreshNode(tl.FocusedNode);  
            }  
  
        /// <summary>
        /// Button handler for the value editors: the default button opens the table dialog, Glyph
        /// flips a boolean value, and Right picks a file for IMAGE or FILE properties only.
        /// </summary>
        private void EditGroup(object sender, ButtonPressedEventArgs e)  
            {  
            var rp = (RegistryProperty)treeListProps.GetDataRecordByNode(treeListProps.FocusedNode);  
            if (rp == null)  
                {  
                return;  
                }  
            if (e.Button.Kind == ButtonPredefines.Ellipsis)  
                {  
                treeListProps.PostEditor();  
                EditGroup(rp);  
                }  
            else if (e.Button.Kind == ButtonPredefines.Glyph)  
                {  
                // Convert.ToBoolean turns a null value into false, so a null value becomes true
                // here.
                var toInherit = Convert.ToBoolean(rp.Value);  
                toInherit = !toInherit;  
                // The editor is hidden before SetValue so it does not write its old value back
                // over the new one.
                treeListProps.HideEditor();  
                rp.SetValue(toInherit);  
                treeListProps.RefreshCell(treeListProps.FocusedNode, colValue);  
                }  
            else if (e.Button.Kind == ButtonPredefines.Right)  
                {  
                if (rp.Type == PropType.IMAGE || rp.Type == PropType.FILE)  
                    {  
                    treeListProps.CloseEditor();  
                    InsertFileName(rp);  
                    treeListProps.RefreshNode(treeListProps.FocusedNode);  
                    }  
                }  
            }  
  
        /// <summary>
        /// The dialog works on a clone of an existing table, or on a new one-row table wrapping the
        /// plain value and comment, so cancelling leaves rp as it was.
        /// </summary>
        private void EditGroup(RegistryProperty rp)  
            {  
            treeListProps.CloseEditor();  
            var settingsType = ShellGlobals.Modules.propertiesRegistryModule.ShellProvider.RepositoryGetAllTech(SettingsType.PropertiesTableView, ElementType.TECH_PROPERTIES, default(Guid), InheritType.Inherit);  
            // Uses the first stored setting only if it is a ViewSettings; otherwise a new default
            // ViewSettings supplies the size.
            var viewSettings = settingsType != null && settingsType.Length >= 1 ? settingsType[0] as ViewSettings : null;  
            if (viewSettings == null)  
                {  
                viewSettings = new ViewSettings();  
                }  
            PropertyTable propTable;  
            if (rp.Value is PropertyTable table)  
                {  
                propTable = (PropertyTable)table.Clone();  
                }  
            else  
                {  
                var newRow = new PropertyTableItem();  
                newRow.SetValue(rp.Value);  
                newRow.SetComment(rp.Comment);  
                var propertyTable = new PropertyTable(rp.Type);  
                propertyTable.Add(newRow);  
                propTable = propertyTable;  
                }  
            var ectpForm = new PropertiesRegistryTableForm(_shellProvider, _elementsGuid, _elementsGuid, propTable, rp.EngCode);  
      
            if (viewSettings.Size != Size.Empty)  
                {  
                ectpForm.Size = viewSettings.Size;  
                }  
            _shellProvider.Translate(ectpForm);  
            if (ectpForm.ShowDialog(this) == DialogResult.OK)  
                {  
                // Result by checked rows: none clears value and comment; one row without a date
                // range is stored as a plain value and comment; anything else, e.g. one dated row
                // or two rows, stores the whole table.
                var checkItems = propTable.CheckedItems.Length;  
                switch (checkItems)  
                    {  
                    case 0:  
                        rp.SetValue(null);  
                        rp.SetComment(null);  
                        rp.ResetValue();  
                        break;  
                    case 1:  
                        {  
                        var item = propTable.CheckedItems[0];  
                        if (item != null && !item.DateFrom.HasValue && !item.DateTo.HasValue)  
                            {  
                            rp.SetValue(item.Value);  
                            rp.SetComment(item.Comment);  
                            break;  
                            }  
                        rp.SetValue(propTable);  
                        break;  
                        }  
                    default:  
                        rp.SetValue(propTable);  
                        break;  
                    }  
                treeListProps.RefreshNode(treeListProps.FocusedNode);  
                }  
  
            // The dialog size is kept on viewSettings whatever button closed the dialog.
            viewSettings.Size = ectpForm.Size;  
            }  
  
        /// <summary>
        /// IMAGE properties get a jpeg filter first; FILE properties see all files. The whole file
        /// becomes RegistryPropertyBinaryData carrying the file name, which the value tooltip shows
        /// as its footer.
        /// </summary>
        private void InsertFileName(RegistryProperty rp)  
            {  
            if (rp.Type == PropType.FILE)  
                {  
                uxOpenFileDialog.Filter = "All files (*.*)|*.*";  
                }  
            else  
                {  
                uxOpenFileDialog.Filter = "jpeg files (*.jpg)|*.jpg|All files (*.*)|*.*";  
                }  
            if (uxOpenFileDialog.ShowDialog(this) != DialogResult.OK)  
                {  
                return;  
                }  
            try  
                {  
                using (var stream = uxOpenFileDialog.OpenFile())  
                    {  
                    // Files over 10,000,000 bytes only raise the warning and leave the value
                    // unchanged.
                    if (stream.Length > 10000000)  
                        {  
                        var result = MessageBox.Show(this, StrFileTooLarge , StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);  
                        }  
                    else  
                        {  
                        var buf = new byte[stream.Length];  
                        var count = stream.Read(buf, 0, buf.Length);  
                        var retVal = new RegistryPropertyBinaryData();  
                        retVal.SetValue(buf);  
                        retVal.SetPropertyNameToDisplay(Path.GetFileName(uxOpenFileDialog.FileName));  
                        rp.SetValue(retVal);  
                        }  
                    }  
                }
            catch (Exception)
                {  
                }  
            }  
  
        /// <summary>
        /// Nothing happens when the clipboard holds no properties or the main form is not an
        /// ElementsForm; the element being edited is never a target.
        /// </summary>
        private void PasteToCheckedElements()  
        {  
            var allData = ClipboardHelper.GetObjects<RegistryProperty>(PropertyList).ToList();
            if (!allData.Any())
            {  
                return;  
            }  
     
            if (ShellGlobals.MainForm is ElementsForm form)
            {  
                var guids = form.GetCheckedElementGuids();
                guids.Remove(_elementsGuid);

                foreach (var guid in guids)
                {
                    // Only the element's own settings are read (InheritType.None); an element
                    // without any gets a new GrpComSettings.
                    var autoGraphSettings = _shellProvider.RepositoryGetAllTech(SettingsType.PropertiesRegistryView, _moduleElementType, guid, InheritType.None);

                    if (autoGraphSettings == null)
                    {
                        autoGraphSettings = new IAutoGRAPHSettings[]{new GrpComSettings()};
                    }

                    // Changes are made on a deep copy, and that copy is what gets saved.
                    autoGraphSettings = ObjectCopier.DeepCopy(autoGraphSettings);

                    var grpComSettings = autoGraphSettings.OfType<GrpComSettings>().FirstOrDefault();
                        
                    if (grpComSettings != null)
                    {
                        var list = grpComSettings.RegistryProperties == null
                            ? new List<RegistryProperty>()
                            : grpComSettings.RegistryProperties.ToList();

                        // Pasted properties replace same-named ones: a target with A and B pasted
                        // B and C ends with A, the pasted B and C, sorted by name.
                        foreach (var rp in allData)
                        {
                            list.RemoveAll(rp2 => rp2.EngCode == rp.EngCode);
                            list.Add(rp);
                        }

                        grpComSettings.RegistryProperties = list.OrderBy(p => p.EngCode).ToArray();

                        _shellProvider.RepositorySave(autoGraphSettings, SettingsType.PropertiesRegistryView, _moduleElementType, guid);
                    }
                }
            }
        }  
  
        /// <summary>
        /// Typed characters other than control keys, letters, digits and underscore are swallowed
        /// in the name editor.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)  
            {  
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_');  
            }  
  
        /// <summary>
        /// Covers values set without typing, such as paste: a change is cancelled unless it is a
        /// string of letters, digits, underscores or control characters. An empty string passes;
        /// null is cancelled.
        /// </summary>
        private void OnInvalidValue(object sender, ChangingEventArgs e)  
            {  
            e.Cancel = !(e.NewValue is string c) || !c.All(ch => char.IsControl(ch) || char.IsLetterOrDigit(ch) || ch == '_');  
            }  
  
        private void OnMemoQueryPopUp(object sender, CancelEventArgs e)  
            {  
            var me = (MemoExEdit)sender;  
            // The comment popup opens at the editor's current size each time.
            me.Properties.PopupFormSize = me.Size;  
            }

        /// <summary>
        /// Index 0 is the property-set image; other rows use type number plus 1, so type 0 shows
        /// image 1, and type -1 or a missing record shows none.
        /// </summary>
        private void OnGetSelectImage(object sender, GetSelectImageEventArgs e)  
            {  
            var rp = (RegistryProperty)((TreeList)sender).GetDataRecordByNode(e.Node);  
            if (rp != null)  
                {  
                if (rp.IsPropertySetName())  
                    {  
                    e.NodeImageIndex = 0;  
                    }  
                else  
                    {  
                    var collectionIndex = (int)rp.Type;  
                    e.NodeImageIndex = collectionIndex == -1 ? -1 : collectionIndex + 1;  
                    }  
                }  
            else  
                {  
                e.NodeImageIndex = -1;  
                }  
            }  
  
        private void OnShowingEditor(object sender, CancelEventArgs e)  
            {  
            var tl = (TreeList)sender; 
            if(tl.FocusedNode == null)
                return; 
            // A read-only row opens an editor only while Ctrl alone is held, the override named in
            // the name button's tooltip.
            e.Cancel = ModifierKeys != Keys.Control && RegistryPropertyHelper.IsReadOnly((RegistryProperty)tl.GetDataRecordByNode(tl.FocusedNode));  
            }  
  
        /// <summary>
        /// For a read-only row opened with Ctrl, the editor stays only if the mouse is over its
        /// last right-hand button. The mouse X is turned into editor coordinates, and Y is fixed at
        /// 1 so only the horizontal position counts.
        /// </summary>
        private void OnShownEditor(object sender, EventArgs e)  
        {
            var tl = (TreeList)sender;
            if (!RegistryPropertyHelper.IsReadOnly((RegistryProperty)tl.GetDataRecordByNode(tl.FocusedNode)))
                return;
            if (!(tl.ActiveEditor is ButtonEdit b))  
                return;  
            var pos = tl.PointToClient(MousePosition).X;  
            var point = new Point(pos - b.Location.X, 1);  
            if (!(b.GetViewInfo() is ButtonEditViewInfo viewInfo))  
                return;  
            var rect = viewInfo.RightButtons[viewInfo.RightButtons.Count - 1].Bounds;  
            if (rect.Contains(point) == false)  
                {  
                tl.HideEditor();  
                }  
            }  
  
        private void OnSuperToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)  
        {  
            try
            {
                // Runs only when no other tooltip info is set and the mouse is over a value cell
                // of a FILE property that holds binary data.
                if (e.Info != null)
                    return;
                if (e.SelectedControl != treeListProps)
                    return;
                var hitInfo = treeListProps.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.Column != colValue || hitInfo.Node == null)
                    return;
                var rp = (RegistryProperty)treeListProps.GetDataRecordByNode(hitInfo.Node);
                if (rp == null || rp.Type != PropType.FILE)
                    return;
                if (!(rp.Value is RegistryPropertyBinaryData bIN))
                    return;

                e.Info = new ToolTipControlInfo(rp, string.Empty);  
                var superToolTip = new SuperToolTip();  
                var toolTipArgs = new SuperToolTipSetupArgs(); 

                using (var stream = new MemoryStream(bIN.GetValue()))  
                    {  
                    var bitmap = new Bitmap(stream);  
                    Size size;  
                    // Scales the longer side to 300 and keeps the aspect ratio: 600×300 gives
                    // ratio 0.5 and 300×150; 1200×2400 gives 150×300. A ratio of exactly 0 is
                    // replaced by 1.
                    if (bitmap.Width > bitmap.Height)  
                        {  
                        var num1 = bitmap.Height / (double)bitmap.Width;  
                        if (num1 == 0.0)  
                            {  
                            num1 = 1.0;  
                            }  
                        size = new Size(300, (int)(300.0 * num1));  
                        }  
                    else  
                        {  
                        var num1 = bitmap.Width / (double)bitmap.Height;  
                        if (num1 == 0.0)  
                            {  
                            num1 = 1.0;  
                            }  
                        size = new Size((int)(300.0 * num1), 300);  
                        }  
                    bitmap = new Bitmap(bitmap, size);  
                    toolTipArgs.Contents.Image = bitmap;  
  
                    // The file name is shown as a footer only when one was stored with the data.
                    if (bIN.GetPropertyNameToDisplay() != string.Empty)  
                            {  
                            toolTipArgs.ShowFooterSeparator = true;  
                            toolTipArgs.Footer.Font = new Font("Tahoma", 12f);  
                            toolTipArgs.Footer.Text = bIN.GetPropertyNameToDisplay();  
                            }  
  
                    superToolTip.Setup(toolTipArgs);  
                    e.Info.SuperTip = superToolTip;  
                    }  
            }
            catch (Exception exception)
            {
                // Errors, such as bytes that are not an image, are logged instead of shown.
                _shellProvider.Logger.Error("An error occurred: " + exception.Message, new object[0]);
            }
        }  

        private void OnTypeEditValueChanged(object sender, EventArgs e)
            {
            // Committing at once fires CellValueChanged, so OnValueChanged revalidates the value
            // right after a type is picked.
            treeListProps.PostEditor();
            }

        private void OnAddButtonClick(object sender, EventArgs e)
            {
            // The Add and Remove buttons click the toolbar items, so both paths run the same
            // handlers.
            _toolStripHandlers.AddItem.PerformClick();
            }

        private void OnRemoveButtonClick(object sender, EventArgs e)
            {
            _toolStripHandlers.DeleteItem.PerformClick();
            }

        private RegistryProperty CreateNewProperty()
            {
            // New STRING property with a free name from GetNewPropertyEngCode.
            return new RegistryProperty(GetNewPropertyEngCode(Property), PropType.STRING, default(Guid));
            }

        private RegistryProperty CreatePropertySet()
            {
            // New property set named from the Directory base, made unique the same way.
            return RegistryProperty.CreatePropertySet(GetNewPropertyEngCode(Directory), default(Guid));
            }

        #region Component Designer generated code

        private IContainer components;
        private BindingSource bindingSourceProperties;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private OpenFileDialog uxOpenFileDialog;
        private TreeList treeListProps;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colComment;
        private RepositoryItemButtonEdit repositoryItemButtonEditName;
        private RepositoryItemMemoExEdit repositoryItemMemoExEditComment;
        private ImageCollection imageCollectionIcons;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DropDownButton dropDownButtonGroupEditOptions;
        private SimpleButton simpleButtonRemoveRows;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTree;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRemove;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroupEdit;
        private ToolTipController toolTipController;

        /// <summary>
        /// Disposing components also disposes what was created with that container: the binding
        /// source, bar manager, image collection and tooltip controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree with name, type, value and comment columns, sorted by name,
        /// and editors opening on mouse-down in a focused cell; the Add and Remove buttons below;
        /// the tree and editor event handlers; and the Save, Load and LoadControlSettings hooks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(PropertiesRegistryGrpComOptSheet));
            this.bindingSourceProperties = new BindingSource(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.uxOpenFileDialog = new OpenFileDialog();
            this.treeListProps = new TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEditName = new RepositoryItemButtonEdit();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colComment = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoExEditComment = new RepositoryItemMemoExEdit();
            this.imageCollectionIcons = new ImageCollection(this.components);
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.dropDownButtonGroupEditOptions = new DropDownButton();
            this.simpleButtonRemoveRows = new SimpleButton();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRemove = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemGroupEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.toolTipController = new ToolTipController(this.components);
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceProperties)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.treeListProps)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEditName)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMemoExEditComment)).BeginInit();
            ((ISupportInitialize)(this.imageCollectionIcons)).BeginInit();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemTree)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemRemove)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemGroupEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(654, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 342);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(654, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 342);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(654, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 342);
            // 
            // treeListProps
            // 
            this.treeListProps.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.treeListProps.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListProps.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colType,
            this.colValue,
            this.colComment});
            this.treeListProps.Cursor = Cursors.Default;
            this.treeListProps.DataSource = null;
            this.treeListProps.Location = new Point(2, 2);
            this.treeListProps.Name = "treeListProps";
            this.treeListProps.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            this.treeListProps.OptionsCustomization.AllowColumnMoving = false;
            this.treeListProps.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeListProps.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            this.treeListProps.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
            this.treeListProps.OptionsMenu.EnableColumnMenu = false;
            this.treeListProps.OptionsMenu.EnableFooterMenu = false;
            this.treeListProps.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListProps.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListProps.OptionsSelection.MultiSelect = true;
            this.treeListProps.OptionsSelection.UseIndicatorForSelection = true;
            this.treeListProps.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.treeListProps.OptionsView.ShowHorzLines = false;
            this.treeListProps.OptionsView.ShowIndicator = false;
            this.treeListProps.OptionsView.ShowVertLines = false;
            this.treeListProps.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemButtonEditName,
            this.repositoryItemMemoExEditComment});
            this.treeListProps.SelectImageList = this.imageCollectionIcons;
            this.treeListProps.Size = new Size(650, 312);
            this.treeListProps.TabIndex = 5;
            this.treeListProps.ToolTipController = this.toolTipController;
            this.treeListProps.GetSelectImage += new GetSelectImageEventHandler(this.OnGetSelectImage);
            this.treeListProps.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
            this.treeListProps.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.OnValidateEditor);
            this.treeListProps.ShownEditor += new EventHandler(this.OnShownEditor);
            this.treeListProps.CellValueChanged += new CellValueChangedEventHandler(this.OnValueChanged);
            this.treeListProps.ShowingEditor += new CancelEventHandler(this.OnShowingEditor);
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.ColumnEdit = this.repositoryItemButtonEditName;
            this.colName.FieldName = "EngCode";
            this.colName.MinWidth = 34;
            this.colName.Name = "colName";
            this.colName.SortOrder = SortOrder.Ascending;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 246;
            // 
            // repositoryItemButtonEditName
            // 
            this.repositoryItemButtonEditName.AutoHeight = false;
            this.repositoryItemButtonEditName.Buttons.AddRange(new EditorButton[] {
            new EditorButton(),
            new EditorButton(ButtonPredefines.Delete)});
            this.repositoryItemButtonEditName.Name = "repositoryItemButtonEditName";
            this.repositoryItemButtonEditName.ButtonPressed += new ButtonPressedEventHandler(this.OnButtonPressed);
            this.repositoryItemButtonEditName.EditValueChanging += new ChangingEventHandler(this.OnInvalidValue);
            this.repositoryItemButtonEditName.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 1;
            this.colType.Width = 98;
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 2;
            this.colValue.Width = 176;
            // 
            // colComment
            // 
            this.colComment.Caption = "Comment";
            this.colComment.ColumnEdit = this.repositoryItemMemoExEditComment;
            this.colComment.FieldName = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.Visible = true;
            this.colComment.VisibleIndex = 3;
            this.colComment.Width = 128;
            // 
            // repositoryItemMemoExEditComment
            // 
            this.repositoryItemMemoExEditComment.AutoHeight = false;
            this.repositoryItemMemoExEditComment.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.DropDown)});
            this.repositoryItemMemoExEditComment.Name = "repositoryItemMemoExEditComment";
            this.repositoryItemMemoExEditComment.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemMemoExEditComment.ShowIcon = false;
            this.repositoryItemMemoExEditComment.QueryPopUp += new CancelEventHandler(this.OnMemoQueryPopUp);
            // 
            // imageCollectionIcons
            // 
            this.imageCollectionIcons.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollectionIcons.ImageStream");
            this.imageCollectionIcons.Images.SetKeyName(0, "propertyset.png");
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.dropDownButtonGroupEditOptions);
            this.layoutControl.Controls.Add(this.simpleButtonRemoveRows);
            this.layoutControl.Controls.Add(this.treeListProps);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new Size(654, 342);
            this.layoutControl.TabIndex = 10;
            // 
            // dropDownButtonGroupEditOptions
            // 
            this.dropDownButtonGroupEditOptions.Location = new Point(2, 318);
            this.dropDownButtonGroupEditOptions.MaximumSize = new Size(100, 0);
            this.dropDownButtonGroupEditOptions.MenuManager = this.barManager;
            this.dropDownButtonGroupEditOptions.MinimumSize = new Size(100, 0);
            this.dropDownButtonGroupEditOptions.Name = "dropDownButtonGroupEditOptions";
            this.dropDownButtonGroupEditOptions.Size = new Size(100, 22);
            this.dropDownButtonGroupEditOptions.StyleController = this.layoutControl;
            this.dropDownButtonGroupEditOptions.TabIndex = 8;
            this.dropDownButtonGroupEditOptions.Text = "Add";
            // 
            // simpleButtonRemoveRows
            // 
            this.simpleButtonRemoveRows.Location = new Point(106, 318);
            this.simpleButtonRemoveRows.MaximumSize = new Size(100, 0);
            this.simpleButtonRemoveRows.MinimumSize = new Size(100, 0);
            this.simpleButtonRemoveRows.Name = "simpleButtonRemoveRows";
            this.simpleButtonRemoveRows.Size = new Size(100, 22);
            this.simpleButtonRemoveRows.StyleController = this.layoutControl;
            this.simpleButtonRemoveRows.TabIndex = 7;
            this.simpleButtonRemoveRows.Text = "Remove";
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTree,
            this.layoutControlItemRemove,
            this.emptySpaceItem,
            this.layoutControlItemGroupEdit});
            this.layoutControlGroupRoot.Name = "Root";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new Size(654, 342);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutControlItemTree
            // 
            this.layoutControlItemTree.Control = this.treeListProps;
            this.layoutControlItemTree.Location = new Point(0, 0);
            this.layoutControlItemTree.Name = "layoutControlItemTree";
            this.layoutControlItemTree.Size = new Size(654, 316);
            this.layoutControlItemTree.TextSize = new Size(0, 0);
            this.layoutControlItemTree.TextVisible = false;
            // 
            // layoutControlItemRemove
            // 
            this.layoutControlItemRemove.Control = this.simpleButtonRemoveRows;
            this.layoutControlItemRemove.Location = new Point(104, 316);
            this.layoutControlItemRemove.Name = "layoutControlItemRemove";
            this.layoutControlItemRemove.Size = new Size(104, 26);
            this.layoutControlItemRemove.TextSize = new Size(0, 0);
            this.layoutControlItemRemove.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new Point(208, 316);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new Size(446, 26);
            this.emptySpaceItem.TextSize = new Size(0, 0);
            // 
            // layoutControlItemGroupEdit
            // 
            this.layoutControlItemGroupEdit.Control = this.dropDownButtonGroupEditOptions;
            this.layoutControlItemGroupEdit.Location = new Point(0, 316);
            this.layoutControlItemGroupEdit.Name = "layoutControlItemGroupEdit";
            this.layoutControlItemGroupEdit.Size = new Size(104, 26);
            this.layoutControlItemGroupEdit.TextSize = new Size(0, 0);
            this.layoutControlItemGroupEdit.TextVisible = false;
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.OnSuperToolTipController_GetActiveObjectInfo);
            // 
            // PropertiesRegistryGrpComOptSheet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropertiesRegistryGrpComOptSheet";
            this.Size = new Size(654, 342);
            this.Text = "Properties";
            this.SaveControlSettings += new ControlSettingsEventHandler(this.OnInitNewElement);
            this.LoadControlSettings += new ControlSettingsEventHandler(this.OnLoad);
            this.Load += new EventHandler(this.OnControlLoad);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.bindingSourceProperties)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.treeListProps)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEditName)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMemoExEditComment)).EndInit();
            ((ISupportInitialize)(this.imageCollectionIcons)).EndInit();
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemTree)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemRemove)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemGroupEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion  
        }  
    }  
