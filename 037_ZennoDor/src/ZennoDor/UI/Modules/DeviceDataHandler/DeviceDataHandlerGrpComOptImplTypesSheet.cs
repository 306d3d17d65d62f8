/*
 * Lists type descriptions in a lookup editor and keeps the sheet's tagged editors in step with
 * ShellProvider.PropertiesRegistry for one element and guid. GetControlSettings registers every
 * tagged editor, loads values through GetProps, makes inherited values read-only and only then
 * hooks the change events. Any edit sets bModified, and SetControlSettings then writes editable
 * values back through Sheet_StoreProperties and records which editor was active. Load fills the
 * lookup and refocuses that editor. The ellipsis menu's Send makes an inherited value local, and
 * Retrieve clears it.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptImplTypesSheet : ModuleControl
    {
        internal IZennoDor ShellProvider;
        internal GFTypeDescription[] TypeDescriptions;
        private ElementType element;
        private Guid guid;
        /// <summary>
        /// True only when the element's node has a parent; the ellipsis menu enables its items only
        /// in that case.
        /// </summary>
        private bool bEdit;
        private bool bModified;
        private BaseEdit activeControl;
        /// <summary>
        /// Once set by Edit_KeyPress, every later key press in any registered editor is marked
        /// handled.
        /// </summary>
        private bool KeyPressed;
        /// <summary>
        /// The editor that last took a key press or ellipsis click; the menu actions act on it.
        /// </summary>
        private BaseEdit edit_SettingBrowserActiveControl;
        private IContainer components;
        private LabelControl lbImplType;
        private LookUpEdit cboImplType;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem engStoreValue;
        private BarButtonItem engSendValue;
        private BarButtonItem engRetrieve;
        private PopupMenu edit_PropertyBrowserContextMenu;

        private void Sheet_Load(object sender, EventArgs e)
        {
            // TypeDescriptions must be set before Load, since the lookup rows are built from it.
            LookUpEditItem[] lookups = ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(TypeDescriptions);

            void fill()
            {
                var props = cboImplType.Properties;
                props.DataSource = lookups;
                // Caps the visible drop-down height at 20 rows, so 5 descriptions show 5 rows and
                // 40 show 20 with scrolling.
                cboImplType.Properties.DropDownRows = Math.Min(lookups.Length, 20);
                
                // activeControl is only set when the remembered name matched a registered editor's
                // Tag, or by Send or Retrieve.
                if (activeControl == null)
                {
                    return;
                }

                activeControl.Focus();
                activeControl = null;
            }

            fill();
        }

        /// <summary>
        /// Maps each editor whose Tag is a non-blank string to the registry property of that name,
        /// in the order RegisterControls found them.
        /// </summary>
        private readonly Dictionary<BaseEdit, RegistryProperty> controls = new();

        public DeviceDataHandlerGrpComOptImplTypesSheet() : base() => InitializeComponent();

        private void Sheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ImplTypeSettings settings)
            {
                // Saves the active editor's Tag so the next GetControlSettings can make that
                // editor active again; otherwise null is saved.
                settings.name = activeControl != null ? (string)activeControl.Tag : null;
            }
            activeControl = null;

            if (!bModified)
            {
                return;
            }

            // Passing null means no stored property is marked inherited.
            Sheet_StoreProperties(null);
        }

        private void RegisterControls(Control.ControlCollection controlCollection, ref string name)
        {
            // Only direct children are scanned, so editors nested inside panels are not
            // registered.
            foreach (Control control in controlCollection)
            {
                if (control is BaseEdit edit)
                {
                    if (!string.IsNullOrWhiteSpace(control.Tag as string))
                    {
                        // Dictionary.Add throws if the same editor is already a key.
                        controls.Add(edit, new RegistryProperty((string)control.Tag));
                        if (name == (string)control.Tag)
                        {
                            activeControl = edit;
                        }
                    }
                }
            }
        }

        private void Sheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            string name = null;
            GroupOrElementInfo _nodeInfo;

            void setSheet()
            {
                if (e.SettingsObject is ImplTypeSettings settings)
                {
                    name = settings.name;
                }

                RegisterControls(base.Controls, ref name);
            }

            void setControls()
            {
                ShellProvider = e.ShellProvider;
                element = e.Element;
                guid = e.Guid;
                // Controls must be registered first so GetProps receives their property objects to
                // fill.
                ShellProvider.PropertiesRegistry.GetProps(element, guid, true, controls.Values.ToArray(), default);
                _nodeInfo = ShellProvider.GetElementNodeInfo(element, guid);
                // A node without a parent leaves every ellipsis menu item disabled.
                bEdit = _nodeInfo.Parent != null;
            }

            void setBinds()
            {
                foreach (var editAndProp in controls)
                {
                    editAndProp.Key.EditValue = editAndProp.Value.value;
                    // Inherited values become read-only, so Sheet_StoreProperties skips them until
                    // Send unlocks them.
                    editAndProp.Key.Properties.ReadOnly = editAndProp.Value.inherited;
                }

                // Handlers are attached after the values are assigned, so loading does not set
                // bModified.
                foreach (var item2 in controls)
                {
                    item2.Key.KeyPress += Edit_KeyPress;
                    item2.Key.EditValueChanged += Edit_EditValueChanged;
                    if (item2.Key is ButtonEdit buttonEdit)
                    {
                        buttonEdit.ButtonPressed += edit_SettingBrowserClicked;
                    }
                }
            }

            setSheet();
            setControls();
            setBinds();
        }

        private void Edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressed)
            {
                e.Handled = true;
            }

            edit_SettingBrowserActiveControl = (BaseEdit)sender;
            var isReadOnly = edit_SettingBrowserActiveControl.Properties.ReadOnly;
            if (!isReadOnly)
            {
                return;
            }

            // Typing in a read-only inherited field first runs Send, which unlocks and stores the
            // field; the key itself is swallowed.
            engSendValue.PerformClick();
            e.Handled = KeyPressed = true;
        }

        private void edit_SettingBrowserClicked(object sender, ButtonPressedEventArgs e)
        {
            // Only the ellipsis button opens the menu; the combo button keeps its normal
            // drop-down.
            if ((!(e.Button.Kind == ButtonPredefines.Ellipsis)))
            {
                return;
            }

            edit_SettingBrowserActiveControl = (BaseEdit)sender;
            // Despite its name, this holds ReadOnly: Store and Retrieve need an editable value,
            // while Send needs an inherited one.
            var enabled = edit_SettingBrowserActiveControl.Properties.ReadOnly;
            engStoreValue.Enabled = bEdit && !enabled;
            engSendValue.Enabled = bEdit && enabled;
            engRetrieve.Enabled = bEdit && !enabled;

            // Places the menu at the editor's bottom-right corner, converted to screen
            // coordinates.
            edit_PropertyBrowserContextMenu.ShowPopup(edit_SettingBrowserActiveControl.PointToScreen(new Point(edit_SettingBrowserActiveControl.Width, edit_SettingBrowserActiveControl.Height)));
        }

        private void Sheet_SendSetting(object sender, ItemClickEventArgs e)
        {
            activeControl = edit_SettingBrowserActiveControl;
            void act()
            {
                edit_SettingBrowserActiveControl.Properties.ReadOnly = false;
                // Clears bModified so the next SetControlSettings does not store again.
                bModified = false;
                Sheet_StoreProperties(null);
            }
            act();
        }

        private void Sheet_RetrieveSetting(object sender, ItemClickEventArgs e)
        {
            activeControl = edit_SettingBrowserActiveControl;

            void act()
            {
                // Setting null raises EditValueChanged and sets bModified, so bModified is reset
                // afterwards.
                edit_SettingBrowserActiveControl.EditValue = null;
                bModified = false;
                Sheet_StoreProperties(null);
            }
            act();
        }

        void Edit_EditValueChanged(object sender, EventArgs e) => bModified = true;

        /// <summary>
        /// e names the editor whose stored property is flagged inherited; every other written
        /// property is not.
        /// </summary>
        private void Sheet_StoreProperties(BaseEdit e)
        {
            var modProperties = new List<RegistryProperty>();
            using var x = controls.GetEnumerator();
            void act()
            {
                var valueAndKey = x.Current;
                // Read-only editors hold inherited values and are left out of the write.
                if (valueAndKey.Key.Properties.ReadOnly)
                {
                    return;
                }

                var modProperty = new RegistryProperty((string)valueAndKey.Key.Tag)
                {
                    inherited = valueAndKey.Key == e
                };
                // For cboImplType, tagged GSRealizationManagerBind, this produces one Number
                // property whose value is set only when EditValue is a decimal, and stays unset
                // otherwise.
                if (valueAndKey.Key is LookUpEdit || valueAndKey.Key is SpinEdit)
                {
                    modProperty.type = PropType.Number;
                    if (valueAndKey.Key.EditValue is decimal)
                    {
                        modProperty.value = valueAndKey.Key.EditValue;
                    }
                }
                else
                {
                    modProperty.type = PropType.String;
                    // An empty text leaves value unset rather than storing an empty string.
                    if (!string.IsNullOrEmpty(valueAndKey.Key.Text))
                    {
                        modProperty.value = valueAndKey.Key.Text;
                    }
                }
                modProperties.Add(modProperty);
            }
            while (x.MoveNext())
            {
                act();
            }

            // When every editor is read-only the list is empty and the registry is not called.
            if (modProperties.Count <= 0)
            {
                return;
            }

            ShellProvider.PropertiesRegistry.SetProps(element, guid, modProperties.ToArray(), false, default);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the bar manager and popup menu, which were created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag on cboImplType is the registry name RegisterControls keys on, and its Ellipsis
        /// button opens the settings menu; the three sheet events are wired at the end of this
        /// method.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lbImplType = new DevExpress.XtraEditors.LabelControl();
            cboImplType = new DevExpress.XtraEditors.LookUpEdit();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            engStoreValue = new DevExpress.XtraBars.BarButtonItem();
            engSendValue = new DevExpress.XtraBars.BarButtonItem();
            engRetrieve = new DevExpress.XtraBars.BarButtonItem();
            edit_PropertyBrowserContextMenu = new DevExpress.XtraBars.PopupMenu(components);
            ((ISupportInitialize)cboImplType.Properties).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)edit_PropertyBrowserContextMenu).BeginInit();
            base.SuspendLayout();
            lbImplType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lbImplType.Location = new System.Drawing.Point(0, 0);
            lbImplType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            lbImplType.Name = "modDataType.lbl";
            lbImplType.Size = new System.Drawing.Size(64, 20);
            lbImplType.TabIndex = 0;
            lbImplType.Text = "Type";
            cboImplType.Anchor = (AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            cboImplType.Location = new System.Drawing.Point(64, 0);
            cboImplType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            cboImplType.Name = "modDataType.edit";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)cboImplType.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis) });
            cboImplType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "GSRealizationManagerBind") });
            ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)cboImplType.Properties).DisplayMember = "Name";
            cboImplType.Properties.NullText = "";
            ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)cboImplType.Properties).ValueMember = "guid";
            cboImplType.Size = new System.Drawing.Size(304, 20);
            cboImplType.TabIndex = 1;
            cboImplType.Tag = "GSRealizationManagerBind";
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { engStoreValue, engSendValue, engRetrieve });
            barManager.MaxItemId = 3;
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(368, 0);
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 27);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(368, 0);
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 27);
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(368, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 27);
            engStoreValue.Caption = "Store Setting";
            engStoreValue.Id = 0;
            engStoreValue.Name = "modBarBtnSaveValue";
            engStoreValue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Sheet_StoreSetting);
            engSendValue.Caption = "Send";
            engSendValue.Id = 1;
            engSendValue.Name = "modBarBtnSendValue";
            engSendValue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Sheet_SendSetting);
            engRetrieve.Caption = "Retrieve";
            engRetrieve.Id = 2;
            engRetrieve.Name = "modBarBtnRetrieveValue";
            engRetrieve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Sheet_RetrieveSetting);
            edit_PropertyBrowserContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(engStoreValue), new DevExpress.XtraBars.LinkPersistInfo(engSendValue), new DevExpress.XtraBars.LinkPersistInfo(engRetrieve) });
            edit_PropertyBrowserContextMenu.Manager = barManager;
            edit_PropertyBrowserContextMenu.Name = "modMenu";
            edit_PropertyBrowserContextMenu.ShowCaption = true;
            AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.Controls.Add(lbImplType);
            base.Controls.Add(cboImplType);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            Name = "modDataType";
            base.Size = new System.Drawing.Size(368, 27);
            Text = "modDataType";
            base.SetControlSettings += new ControlSettingsEventHandler(Sheet_SetControlSettings);
            base.GetControlSettings += new ControlSettingsEventHandler(Sheet_GetControlSettings);
            base.Load += new EventHandler(Sheet_Load);
            ((ISupportInitialize)cboImplType.Properties).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)edit_PropertyBrowserContextMenu).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
