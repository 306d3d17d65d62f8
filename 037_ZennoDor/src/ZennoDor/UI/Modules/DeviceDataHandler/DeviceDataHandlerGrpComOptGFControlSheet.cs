/*
 * Binds the sheet's editors to element properties held in the host's properties registry, keyed by
 * each editor's string Tag. GetControlSettings must run first: it maps the tagged editors to
 * registry properties, loads their values, makes editors with inherited values read-only, and
 * attaches the key, change and drop-down handlers. The drop-down button opens a menu whose items
 * are enabled according to whether the element has a parent and whether the editor is read-only.
 * Any value change sets a flag, so SetControlSettings later writes back every editable editor.
 * Clear writes at once and marks the chosen editor as inherited. The Tag of that editor goes into
 * the settings object, and on the next load the matching editor gets focus again.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;
using IZennoDor = GarraTix.IZennoDor;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptGFControlSheet : ModuleControl
  {
    private IZennoDor _zennoDor;
    private Guid _elementGuid;
    private ElementType _elementType;
    /// <summary>
    /// True when the element's node info has a parent; without one, all three menu items stay
    /// disabled.
    /// </summary>
    private bool _isParent;
    /// <summary>
    /// Set by any editor value change, and reset by Clear, so SetControlSettings saves only after
    /// an edit.
    /// </summary>
    private bool _isSetButtonClicked;
    /// <summary>
    /// The editor whose Tag goes into the settings name, and which gets focus on Load.
    /// </summary>
    private BaseEdit _activeEdit;
    /// <summary>
    /// Carries suppression across two key presses: a key redirected to Set on a read-only editor
    /// also swallows the next key press.
    /// </summary>
    private bool _isHandled;
    private BaseEdit _popupEdit;

    public DeviceDataHandlerGrpComOptGFControlSheet()
    {
      this.InitializeComponent();
    }

    private void DeviceDataHandlerGrpComOptGFControlSheet_Load(object sender, EventArgs e)
    {
      // Focus is applied once; clearing the field afterwards stops a later SetControlSettings from
      // storing a stale tag.
      this._activeEdit?.Focus();
      this._activeEdit = null;
    }

    private Dictionary<BaseEdit, RegistryProperty> _editToPropDict = new Dictionary<BaseEdit, RegistryProperty>();

    private void DeviceDataHandlerGrpComOptGFControlSheet_SetControlSettings(
      object sender,
      ControlSettingsEventArgs e)
    {
      GFSpeedCtrlSettings settingsObject = e.SettingsObject as GFSpeedCtrlSettings;
      // A null active editor stores a null name, so no editor is refocused next time.
      if (settingsObject != null)
        settingsObject.name = this._activeEdit != null ? (string) this._activeEdit.Tag : (string) null;
      this._activeEdit = (BaseEdit) null;
      if (!this._isSetButtonClicked)
        return;
      // Passing null marks no property as inherited, so every editable editor is saved as its own
      // value.
      this.SaveProperties((BaseEdit) null);
    }

    private void InitializeEditor(ControlCollection controlCollection, ref string editName)
    {
      foreach (Control control in controlCollection)
      {
        if (control is BaseEdit)
        {
          // Untagged editors and non-edit controls are left out, and they are never loaded or
          // saved.
          if (!string.IsNullOrWhiteSpace(control.Tag as string))
          {
            this._editToPropDict.Add((BaseEdit) control, new RegistryProperty((string) control.Tag));
            if (editName == (string) control.Tag)
              this._activeEdit = (BaseEdit) control;
          }
        }
      }
    }

    private void DeviceDataHandlerGrpComOptGFControlSheet_GetControlSettings(
      object sender,
      ControlSettingsEventArgs e)
    {
      string editName = null;
      GFSpeedCtrlSettings settingsObject = e.SettingsObject as GFSpeedCtrlSettings;
      if (settingsObject != null)
        editName = settingsObject.name;
      this.InitializeEditor(this.Controls, ref editName);
      this._zennoDor = e.ShellProvider;
      this._elementType = e.Element;
      this._elementGuid = e.Guid;
      // The loop below then reads each RegistryProperty's value and inherited flag, so the
      // properties in the dictionary must be the same objects passed here.
      this._zennoDor.PropertiesRegistry.GetProps(this._elementType, this._elementGuid, true, ((IEnumerable<RegistryProperty>) this._editToPropDict.Values).ToArray<RegistryProperty>());
      GroupOrElementInfo nodeInfo = this._zennoDor.GetElementNodeInfo(this._elementType, this._elementGuid);
      this._isParent = nodeInfo.Parent != null;
      foreach (KeyValuePair<BaseEdit, RegistryProperty> editToProp in this._editToPropDict)
      {
        editToProp.Key.EditValue = editToProp.Value.value;
        // An inherited value makes the editor read-only, and SaveProperties skips it.
        editToProp.Key.Properties.ReadOnly = editToProp.Value.inherited;
      }
      foreach (KeyValuePair<BaseEdit, RegistryProperty> editToProp in this._editToPropDict)
      {
        ((Control) editToProp.Key).KeyPress += new KeyPressEventHandler(this.OnKeyPress);
        editToProp.Key.EditValueChanged += new EventHandler(this.SimpleButtonApply_EditValueChanged);
        if (editToProp.Key is ButtonEdit)
          ((ButtonEdit) editToProp.Key).ButtonPressed += new ButtonPressedEventHandler(this.ButtonEdit_ButtonPressed);
      }
    }

    private void OnKeyPress(object sender, KeyPressEventArgs e)
    {
      if (this._isHandled)
      {
        e.Handled = true;
        this._isHandled = false;
      }
      this._popupEdit = (BaseEdit) sender;
      // Typing into a read-only editor does not change it; it triggers the Set menu item instead,
      // and the key is swallowed.
      if (!this._popupEdit.Properties.ReadOnly)
        return;
      this.SetButtonItem.PerformClick();
      e.Handled = this._isHandled = true;
    }

    private void ButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // Only the Combo button, which is the second of each editor's buttons, opens the menu.
      if (e.Button.Kind != ButtonPredefines.Combo)
        return;
      this._popupEdit = (BaseEdit) sender;
      bool isReadOnly = this._popupEdit.Properties.ReadOnly;
      this.ClearButtonItem.Enabled = this._isParent && !isReadOnly;
      this.SetButtonItem.Enabled = this._isParent & isReadOnly;
      this.InitializeButtonItem.Enabled = this._isParent && !isReadOnly;
      // The menu opens at the editor's bottom-right corner, converted to screen coordinates.
      this.EditPopupMenu.ShowPopup(this._popupEdit.PointToScreen(new Point(this._popupEdit.Width, this._popupEdit.Height)));
    }

    private void ClearButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Remembers the cleared editor so the next SetControlSettings stores its Tag.
      this._activeEdit = this._popupEdit;
      this._isSetButtonClicked = false;
      this.SaveProperties(this._popupEdit);
    }

    private void SimpleButtonApply_EditValueChanged(object sender, EventArgs e)
    {
      this._isSetButtonClicked = true;
    }

    private void SaveProperties(BaseEdit inheritedEdit)
    {
      List<RegistryProperty> registryPropertyList = new List<RegistryProperty>();
      foreach (KeyValuePair<BaseEdit, RegistryProperty> current in this._editToPropDict)
      {
        if (!current.Key.Properties.ReadOnly)
        {
          RegistryProperty registryProperty = new RegistryProperty((string) ((Control) current.Key).Tag);
          // The editor passed in is saved as inherited, and all others as explicit values.
          registryProperty.inherited = (object) current.Key == (object) inheritedEdit;
          if (current.Key is LookUpEdit || current.Key is SpinEdit)
          {
            registryProperty.type = PropType.Integer;
            // A null or non-decimal EditValue leaves value unset; for example, an emptied spin
            // editor stores no number.
            if (current.Key.EditValue is decimal)
              registryProperty.value = current.Key.EditValue;
          }
          else
          {
            registryProperty.type = PropType.String;
            if (!string.IsNullOrEmpty(((Control) current.Key).Text))
              registryProperty.value = (object) ((Control) current.Key).Text;
          }
          registryPropertyList.Add(registryProperty);
        }
      }
      if (registryPropertyList.Count <= 0)
        return;
      this._zennoDor.PropertiesRegistry.SetProps(this._elementType, this._elementGuid, registryPropertyList.ToArray(), false);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
