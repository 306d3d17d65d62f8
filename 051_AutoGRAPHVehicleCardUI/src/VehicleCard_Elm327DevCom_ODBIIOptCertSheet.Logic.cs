/*
 * A property sheet whose editors each carry a Tag naming a registry property, loaded and saved
 * through the shell's PropertiesRegistry. GetControlSettings collects those editors into props,
 * and in compact mode loads their values for the given element and Guid and wires the edit
 * handlers. Load then focuses the remembered editor or, outside compact mode, locks every editor.
 * An editor's ReadOnly state is the inherited flag: SaveChanges writes only the editable ones, and
 * the drop-down menu switches a field between inherited and local. SetControlSettings stores the
 * selected field's Tag and offers to save pending changes, so GetControlSettings must run before
 * Load and before any save.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHVehicleCard.UI
{
    public partial class VehicleCardElmDevComOptCertSheet : ModuleControl
    {
        GarraTix.IZennoDor shell;
        ElementType elm;
        Guid id;
        /// <summary>
        /// ID of the root directory property from CreateRootElement; every saved property gets it
        /// as ParentID.
        /// </summary>
        Guid _Elm;

        internal bool IsViewOnly;
        internal bool IsCompact;
        /// <summary>
        /// Editor to focus on Load, matched from settings.name; SetControlSettings writes its Tag
        /// back and clears it.
        /// </summary>
        BaseEdit selectedEdit;
        /// <summary>
        /// One-shot flag that swallows the next key press after a read-only field has been
        /// unlocked.
        /// </summary>
        bool shortcut;
        BaseEdit activeEdit;
        internal Guid selectedGroupId;

        /// <summary>
        /// Editors stretched to the right edge in scroll_Resize; controls not listed keep their
        /// designer width.
        /// </summary>
        List<BaseEdit> controls = new List<BaseEdit>();
        /// <summary>
        /// Maps each editor to the registry property named by its Tag.
        /// </summary>
        Dictionary<BaseEdit, RegistryProperty> props = new Dictionary<BaseEdit, RegistryProperty>();

        public VehicleCardElmDevComOptCertSheet()
        {
            InitializeComponent();
        }

        private void OptCertSheet_Load(object sender, EventArgs e)
        {
            controls.Add(deviceCode_Edit);
            controls.Add(obd_Edit);
            controls.Add(licencePlate_But);
            controls.Add(productionTime_But);
            controls.Add(productionDate_But);
            controls.Add(chasisNr_But);
            controls.Add(licenceCountry_But);
            controls.Add(licenceState_Edit);
            controls.Add(odDPingPeriod_Edit);
            controls.Add(odDFilterPeriod_Edit);
            controls.Add(transmission_But);
            controls.Add(transparencyLog_But);
            controls.Add(filterLog_But);
            controls.Add(ecuMonitoringPeriod_Edit);
            controls.Add(obdCompliance_But);
            controls.Add(obdProtocolVersion_But);

            Padding = new System.Windows.Forms.Padding(IsCompact ? 0 : 8);
			panel1.Visible = !IsViewOnly;

			if (IsCompact)
			{
				// selectedEdit is set only by GetControlSettings or a menu action, so it is null
				// unless settings.name matched a Tag.
				if (selectedEdit != null)
				{
					selectedEdit.Focus();
					selectedEdit = null;
				}
			}
			else
            {
                // props is filled by GetControlSettings; if it has not run yet, nothing is locked
                // here.
                foreach (var control in props)
                {
                    control.Key.Properties.ReadOnly = true;
                    if (control.Key is ButtonEdit)
                        ((ButtonEdit)control.Key).Properties.Buttons[0].Visible = false;
                }
            }
        }

        private void scroll_Resize(object sender, EventArgs e)
        {
            var size = scroll.ClientSize;
            // Example: client width 420 gives 419, or 411 with the vertical scrollbar; an editor
            // at X=128 then becomes 291 or 283 wide.
            int width = size.Width - 1;

            if (scroll.VerticalScroll.Visible)
                width -= 8;

            foreach(var control in controls)
                control.Width = width - control.Location.X;
        }

        void ustEssentialsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (IsCompact == false)
                return;

            var settings = e.SettingsObject as ElmDevComSettings;
            if (settings != null)
            {
                settings.name = selectedEdit != null ? (string)selectedEdit.Tag : null;
            }
            selectedEdit = null;

            // The button's Enabled state doubles as the unsaved-changes flag, so with no edits
            // nothing is asked or saved.
            if (this.saveChanges_But.Enabled == false)
				return;

            if (IsViewOnly)
            {
                SaveChanges(null);
                return;
            }

            var result = MessageBox.Show(str_SaveChanges, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            switch (result)
            {
                case System.Windows.Forms.DialogResult.Yes:
                    SaveChanges(null);
                    break;
                case System.Windows.Forms.DialogResult.No:
                    break;
                case System.Windows.Forms.DialogResult.Cancel:
                    // Cancel is signalled only by throwing, so the settings change is aborted in
                    // whatever raised this event.
                    throw new Exception(string.Empty);
                default:
                    break;
            }
        }

        void ustEssentialsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            string current = null;

            var settings = e.SettingsObject as ElmDevComSettings;
            if (settings != null)
                current = settings.name;

            #region Logic

            foreach (Control control in scroll.Controls)
            {
                if (control as BaseEdit != null && string.IsNullOrWhiteSpace(control.Tag as string) == false)
                {
                    // Dictionary.Add throws on a repeated key, so this must run once per instance.
                    props.Add((BaseEdit)control, new RegistryProperty((string)control.Tag));

                    if (current == (string)control.Tag)
                        selectedEdit = (BaseEdit)control;
                }
            }

			#endregion

			if (IsCompact)
			{
				shell = e.ShellProvider;
				elm = e.Element;
				id = e.Guid;
				// The root must exist before any save, because SaveChanges uses _Elm as ParentID.
				_Elm = CreateRootElement(id);
				shell.PropertiesRegistry.GetProps(elm, id, true, props.Values.ToArray());

				foreach (var prop in props)
				{
					// Values are loaded before EditValueChanged is subscribed below, so loading
					// does not enable the save button.
					prop.Key.EditValue = prop.Value.value;
					prop.Key.Properties.ReadOnly = prop.Value.inherited;
				}

				foreach (var prop in props)
				{
					prop.Key.KeyPress += control_KeyPress;
					prop.Key.EditValueChanged += control_EditValueChanged;

					if (prop.Key is ButtonEdit)
						((ButtonEdit)prop.Key).ButtonPressed += control_ButtonPressed;
				}
			}
			else elm = ElementType.UAVC;

            foreach (var prop in props)
				prop.Key.KeyDown += ustEssentialsSheet_KeyDown;
        }

		void ustEssentialsSheet_KeyDown(object sender, KeyEventArgs e)
		{
			bool forward = false;
			System.Windows.Forms.Control next = null;
			switch (e.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
					forward = !(e.KeyCode == Keys.Up);
					// Up moves backward and Down forward, to the next tab-stop editor.
					next = GetNextEdit(base.GetNextControl(sender as Control, forward), forward);
					if (next == null)
					{
						Control current = sender as Control;
						if (forward)
						{
							// At the end of the order, forward wraps to the lowest TabIndex and
							// backward to the highest; GetNextEdit then steps to the first editor
							// from there.
							foreach (Control control in scroll.Controls)
							{
								if (current.TabIndex > control.TabIndex)
									current = control;
							}
						}
						else
						{
							foreach (Control control in scroll.Controls)
							{
								if (current.TabIndex < control.TabIndex)
									current = control;
							}
						}
						next = GetNextEdit(current, forward);
					}

					if (next != null)
						next.Focus();

					e.Handled = true;
					break;
			}
		}

		void control_KeyPress(object sender, KeyPressEventArgs e)
        {
			// Every typed character is upper-cased.
			e.KeyChar = char.ToUpper(e.KeyChar);

			if (shortcut)
			{
				e.Handled = true;
				shortcut = false;
			}

			// The menu items act on this editor.
			activeEdit = (BaseEdit)sender;

			// A read-only field keeps the key from being typed in. The copy item is clicked
			// instead, and the next key press is swallowed once through the shortcut flag.
			if (activeEdit.Properties.ReadOnly)
			{
				copy.PerformClick();
				e.Handled = shortcut = true;
			}
		}

        void selectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            selectedEdit = activeEdit;
            saveChanges_But.Enabled = false;
            // Passing the active editor marks only that field inherited in this write; the other
            // editable fields go out as local values.
            SaveChanges(activeEdit);
        }

        /// <summary>
        /// Makes the active field a local value: it becomes editable and is written with the others.
        /// </summary>
        void copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            selectedEdit = activeEdit;
            // ReadOnly must be cleared before saving, since SaveChanges skips read-only editors.
            activeEdit.Properties.ReadOnly = false;
            saveChanges_But.Enabled = false;
            SaveChanges(null);
        }

        /// <summary>
        /// Clears the active field; its empty text is stored as null.
        /// </summary>
        void paste_ItemClick(object sender, ItemClickEventArgs e)
        {
            selectedEdit = activeEdit;
            activeEdit.EditValue = null;
            // Setting EditValue raises EditValueChanged, which re-enables the button; disabling it
            // afterwards is needed because the write happens right away.
            saveChanges_But.Enabled = false;
            SaveChanges(null);
        }

        /// <summary>
        /// The field's drop-down button opens the menu at the field's bottom-right corner: inherit
        /// and clear for a local value, a local value for an inherited one.
        /// </summary>
        void control_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
                return;
            activeEdit = (BaseEdit)sender;
            bool readOnly = activeEdit.Properties.ReadOnly;
            selectAll.Enabled = !readOnly;
            copy.Enabled = readOnly;
            paste.Enabled = !readOnly;
            popupMenu1.ShowPopup(activeEdit.PointToScreen(new System.Drawing.Point(activeEdit.Width, activeEdit.Height)));
        }

        void control_EditValueChanged(object sender, EventArgs e)
        {
            // Wired only in compact mode; this is the sole place that marks changes pending.
            saveChanges_But.Enabled = true;
        }

        void saveChanges_Click(object sender, EventArgs e)
        {
            saveChanges_But.Enabled = false;
            SaveChanges(null);
        }

        void SaveChanges(BaseEdit parent)
        {
            var pp = new List<RegistryProperty>();
            foreach (var prop in props)
            {
                bool inherited = prop.Key.Properties.ReadOnly;
                // Read-only editors hold inherited values and are not written.
                if (inherited == true)
                    continue;
                pp.Add(new RegistryProperty((string)prop.Key.Tag)
                {
                    type = PropType.str_,
                    value = string.IsNullOrEmpty(prop.Key.Text) ? null : prop.Key.Text,
                    inherited = prop.Key == parent,
                    ParentID = _Elm,
                });
            }

            // With no editable field nothing is written, and shell is not used.
            if (pp.Count > 0)
                shell.PropertiesRegistry.SetProps(elm, id, pp.ToArray(), false);
        }

        Guid CreateRootElement(Guid ID)
        {
            RegistryProperty main = new RegistryProperty(StringTable.GetString(22769));
            shell.PropertiesRegistry.GetProps(ElementType.UAVC, ID, true, main);

            // An existing directory property is reused; any other result is replaced by a new
            // read-only directory.
            if (main.IsEmpty == false)
            {
                if (main.IsDirectory == true)
                    return main.ID;
            }

            main = RegistryProperty.CreateDirectory(StringTable.GetString(22769));
            main.IsReadOnly = true;
            main.value = StringTable.GetString(22769);
            shell.PropertiesRegistry.SetProps(ElementType.UAVC, ID, main, false);

            return main.ID;
        }

        Control GetNextEdit(Control control, bool forward)
        {
            while (true)
            {
                // GetNextControl returns null past the last control, ending the walk with null.
                if (control == null)
                    break;

                var edit = control as BaseEdit;
                if (edit == null)
                {
                    control = base.GetNextControl(control, forward);
                    continue;
                }

                // Editors with TabStop off are skipped like other controls.
                if (edit.TabStop == true)
                    return control;

                control = base.GetNextControl(control, forward);
            }
            return null;
        }

        internal void BindShell(GarraTix.IZennoDor shell)
        {
            // Uses the shell argument, not the stored field; values come from the viewer's current
            // group or device, and the read-only flags are left unchanged.
            selectedGroupId = shell.Viewer.GetCurrentDSGroupOrDevice();
            shell.PropertiesRegistry.GetProps(elm, selectedGroupId, true, props.Values.ToArray());

            foreach (var prop in props)
                prop.Key.EditValue = prop.Value.value;
        }
    }
}
