/*
 * Binds the sheet's tagged editors to registry properties for one element. GetControlSettings
 * collects each BaseEdit whose Tag is non-blank into _regDict, loads its stored value and
 * inherited flag, and shows inherited values as read-only. User edits, keystrokes on read-only
 * editors and the glyph-button popup menu lead to RegistryValuesOnSelectedChanged, which writes
 * the writable editors back through Shell.PropertiesRegistry. The Shell, element and guid captured
 * in GetControlSettings must be set before any write, so GetControlSettings has to run before the
 * menu actions or SetControlSettings.
 */
using System;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptImplTypesSheet : ModuleControl
    {
        #region Variables

        internal IZennoDor Shell;
        internal GFTypeDescription[] TypeDescriptions;

        private ElementType _element;
        private Guid _guid;
        private bool HasParent;
        private bool HasGfNameChanged;
        /// <summary>
        /// Holds two roles: the editor to focus on Load (set when its Tag matches the saved name)
        /// and the editor whose Tag SetControlSettings saves as the selected name.
        /// </summary>
        private BaseEdit _lastMenuEdit;
        /// <summary>
        /// Keyed by editor; each value is a registry property named after that editor's Tag.
        /// </summary>
        private Dictionary<BaseEdit, RegistryProperty> _regDict = new Dictionary<BaseEdit, RegistryProperty>();
        private bool _ctrlCAlreadyPressed;
        /// <summary>
        /// The editor the popup menu items and the copy shortcut act on, recorded by the last key
        /// press or glyph click.
        /// </summary>
        private BaseEdit _ctrlClickProcessingMenuItem;

        #endregion

        public DeviceDataHandlerGrpComOptImplTypesSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerGrpComOptImplTypesSheet_Load(object sender, EventArgs e)
        {
            var items = global::ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(TypeDescriptions);
            lookUpEditGFType.Properties.DataSource = items;
            // Caps the visible drop-down list at 20 rows, e.g. 35 items show 20 rows with
            // scrolling, while 7 items show 7.
            lookUpEditGFType.Properties.DropDownRows = items.Length <= 20 ? items.Length : 20;
            if (_lastMenuEdit != null)
            {
                _lastMenuEdit.Focus();
                _lastMenuEdit = null;
            }
        }

        #region Override Methods

        /// <summary>
        /// Saves the focused editor's Tag as the selected name, and writes registry values only if
        /// an editor's value changed since loading.
        /// </summary>
        void DeviceDataHandlerGrpComOptImplTypesSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ImplTypeSettings;
            if (settings != null)
            {
                settings.name = _lastMenuEdit != null
                    ? (string)_lastMenuEdit.Tag
                    : null;
            }
            _lastMenuEdit = null;
            if (HasGfNameChanged)
                RegistryValuesOnSelectedChanged(null);
        }
        /// <summary>
        /// In the designer layout only lookUpEditGFType is a BaseEdit with a Tag, so it is the one
        /// editor registered.
        /// </summary>
        private void registerProperties(Control.ControlCollection op, ref string selected)
        {
            foreach (Control oo in op)
            {
                var edit = oo as BaseEdit;
                if (edit == null)
                    continue;
                if (string.IsNullOrWhiteSpace(oo.Tag as string))
                    continue;

                _regDict.Add(edit, new RegistryProperty(((string)oo.Tag)));
                if (selected != (string)oo.Tag)
                    continue;

                _lastMenuEdit = edit;
            }
        }
        private void DeviceDataHandlerGrpComOptImplTypesSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {

            var settings = e.SettingsObject as ImplTypeSettings;

            string selected = null;
            GroupOrElementInfo groupInfo = default(GroupOrElementInfo);
            if (settings != null)
                selected = settings.name;

            registerProperties(Controls, ref selected);

            Shell = (GarraTix.UI.IZennoDor)e.ShellProvider;
            _element = e.Element;
            _guid = e.Guid;

            // GetProps receives the RegistryProperty objects held in _regDict, so _regDict must be
            // filled first; the loop below reads their value and inherited fields back.
            Shell.PropertiesRegistry.GetProps(_element, _guid, true, _regDict.Values.ToArray(), default(DateTime));

            groupInfo = Shell.GetElementNodeInfo(_element, _guid);
            HasParent = groupInfo.Parent != null;

            foreach (var item in _regDict)
            {
                item.Key.EditValue = item.Value.value;
                // Inherited values are locked; the glyph menu and key presses use this ReadOnly
                // state to tell inherited from local values.
                item.Key.Properties.ReadOnly = item.Value.inherited;
            }

            // Handlers are attached only after the loaded values are assigned, so filling the
            // editors does not set HasGfNameChanged.
            foreach (var pair in _regDict)
            {
                pair.Key.KeyPress += DeviceDataHandlerGrpComOptImplTypesSheet_KeyPressed;
                pair.Key.EditValueChanged += DeviceDataHandlerGrpComOptImplTypesSheet_EditValueChanged;
                if (pair.Key is ButtonEdit)
                    ((ButtonEdit)pair.Key).ButtonPressed += DeviceDataHandlerGrpComOptImplTypesSheet_ButtonPressed;
            }
        }
        private void DeviceDataHandlerGrpComOptImplTypesSheet_EditValueChanged(object sender, EventArgs e)
        {
            HasGfNameChanged = true;
        }
        private void DeviceDataHandlerGrpComOptImplTypesSheet_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // After the first key press on a read-only editor, every later key press is swallowed
            // because the flag stays set.
            if (_ctrlCAlreadyPressed)
                e.Handled = true;
            _ctrlClickProcessingMenuItem = (BaseEdit)sender;
            if (!_ctrlClickProcessingMenuItem.Properties.ReadOnly)
                return;
            // Typing into an inherited editor does not edit it; it raises copyMenuItem's ItemClick
            // handler instead.
            copyMenuItem.PerformClick();
            e.Handled = _ctrlCAlreadyPressed = true;
        }
        #endregion

        #region Registry Methods

        private void DeviceDataHandlerGrpComOptImplTypesSheet_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the Glyph button opens the menu; the Combo button keeps its normal drop-down
            // behaviour.
            if (e.Button.Kind != ButtonPredefines.Glyph)
                return;
            _ctrlClickProcessingMenuItem = (BaseEdit)sender;

            // Without a parent node all three items are disabled; otherwise copy is offered only
            // for inherited editors, and the other two only for local ones.
            setDefaultMenuItem.Enabled = HasParent && !_ctrlClickProcessingMenuItem.Properties.ReadOnly;
            copyMenuItem.Enabled = HasParent && _ctrlClickProcessingMenuItem.Properties.ReadOnly;
            removeInheritedMenuItem.Enabled = HasParent && !_ctrlClickProcessingMenuItem.Properties.ReadOnly;
            // Opens the menu at the editor's bottom-right corner, e.g. a 304x20 editor converts
            // point (304,20) to screen coordinates.
            menuContext.ShowPopup(_ctrlClickProcessingMenuItem.PointToScreen(new Point(_ctrlClickProcessingMenuItem.Width, _ctrlClickProcessingMenuItem.Height)));
        }

        private void DeviceDataHandlerGrpComOptImplTypesSheetToDefaults(object sender, ItemClickEventArgs e)
        {
            _lastMenuEdit = _ctrlClickProcessingMenuItem;
            HasGfNameChanged = false;
            RegistryValuesOnSelectedChanged(_ctrlClickProcessingMenuItem);
        }

        private void DeviceDataHandlerGrpComOptImplTypesSheetResetInherited(object sender, ItemClickEventArgs e)
        {
            _lastMenuEdit = _ctrlClickProcessingMenuItem;
            // Clearing the value fires EditValueChanged and sets HasGfNameChanged, so the flag is
            // reset after it, not before.
            _ctrlClickProcessingMenuItem.EditValue = null;
            HasGfNameChanged = false;
            RegistryValuesOnSelectedChanged(null);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds properties only for editable editors and marks the one passed in as inherited;
        /// with null none is marked.
        /// </summary>
        private void RegistryValuesOnSelectedChanged(BaseEdit edit)
        {
            var _regDictLocal = new List<RegistryProperty>();
            foreach (var item in _regDict)
            {
                if (item.Key.Properties.ReadOnly)
                    continue;
                RegistryProperty prop = new RegistryProperty((string)item.Key.Tag);
                prop.inherited = item.Key == edit;
                if (item.Key is LookUpEdit ||
                    item.Key is SpinEdit)
                {
                    prop.type = PropType.number;
                    // Number values are sent only when EditValue is a Decimal; otherwise the
                    // property goes out with no value.
                    if (item.Key.EditValue is Decimal)
                        prop.value = item.Key.EditValue;
                }
                else
                {
                    prop.type = PropType.text;
                    if (!String.IsNullOrEmpty(item.Key.Text))
                        prop.value = item.Key.Text;
                }
                _regDictLocal.Add(prop);
            }
            // When every editor is read-only nothing is written.
            if (_regDictLocal.Count > 0)
                Shell.PropertiesRegistry.SetProps(_element, _guid, _regDictLocal.ToArray(), false, default(DateTime));
        }
        #endregion
    }
}
