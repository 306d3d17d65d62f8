/*
 * Binds tagged editors on this sheet to registry properties of one element, shows inherited values
 * as read-only and writes overrides back. LoadSettings maps the editors to properties, loads the
 * inherited values into them and hooks their events, and Load then fills the lookup list. Any edit
 * sets modified, and SaveSettings stores the focused editor's tag and pushes all editable values
 * through edit_controls_InheritedValueChanged. The ellipsis popup menu and keypresses on read-only
 * editors switch a single editor between inherited and overridden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.DeviceDataHandler
{
	public class DeviceDataHandlerGrpComOptGFPropsSheet : ModuleControl, IWebLookups
	{
		internal IZennoDor shell;
		internal GFTypeDescription[] gfTypes;

		private ElementType elementType;
		private Guid elementId;

		/// <summary>
		/// Keyed by editor; each value is parsed from that editor's Tag and receives its loaded
		/// value and inherited flag.
		/// </summary>
		private Dictionary<BaseEdit, RegistryProperty> properties = new Dictionary<BaseEdit, RegistryProperty>();
		private bool hasParent;
		/// <summary>
		/// Set by any EditValueChanged after loading; SaveSettings writes back only while it is
		/// true.
		/// </summary>
		private bool modified;
		/// <summary>
		/// Holds the editor named by the saved ActiveTab until Load focuses it, or the editor a
		/// menu action last touched.
		/// </summary>
		private BaseEdit activeEdit;
		/// <summary>
		/// Set when a keypress on a read-only editor has already been swallowed, so the following
		/// keypress is swallowed too.
		/// </summary>
		private bool suppressKeyPress;
		/// <summary>
		/// Editor that opened the popup menu or got the last keypress; the menu handlers act on it.
		/// </summary>
		private BaseEdit menuEdit;
		internal IDeviceDataHandler handler;

		private IContainer components;
		private LabelControl _TipTypeLabelControl;
		private LookUpEdit _TipTypeLookUpEdit;
		private LabelControl _ValueLabelControl;
		private BarManager _BarManager;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem _EditGoToParentBarButtonItem;
		private BarButtonItem _EditClearOverrideBarButtonItem;
		private BarButtonItem _EditCancelBarButtonItem;
		private PopupMenu _PopupMenu;
		private ButtonEdit _ValueButtonEdit;

		public DeviceDataHandlerGrpComOptGFPropsSheet()
		{
			InitializeComponent();
		}

		private void mod_remote_cache_api_LookUpControlSettingsUpdate(object sender, EventArgs e)
		{
			var lookup = GF.GetLookUp(gfTypes);
			_TipTypeLookUpEdit.Properties.DataSource = lookup;

			var repositoryItemLookUpEdit = _TipTypeLookUpEdit.Properties;
			// Caps the visible rows at 20, so 35 entries show 20 rows and 7 entries show 7.
			var height = lookup.Length > 20 ? 20 : lookup.Length;
			repositoryItemLookUpEdit.DropDownRows = height;

			if (activeEdit != null)
			{
				activeEdit.Focus();
				activeEdit = null;
			}
		}

		private void mod_remote_cache_api_ControlPreferencesUpdate(object sender, ControlSettingsEventArgs e)
		{
			var prefs = e.Settings as GFPropsSettings;
			if (prefs != null)
				prefs.ActiveTab = activeEdit != null ? (string)activeEdit.Tag : null;

			activeEdit = null;

			if (!modified)
				return;

			edit_controls_InheritedValueChanged(null);
		}

		private void init_controls(Control.ControlCollection controls, ref string active_tab)
		{
			foreach (Control control in controls)
			{
				if (control is BaseEdit)
				{
					if (!string.IsNullOrWhiteSpace(control.Tag as string))
					{
						// Only direct child controls are scanned; Dictionary.Add throws if the
						// same editor is added again.
						properties.Add((BaseEdit)control, ControllerClass.StrToProp((string)control.Tag));
						if (string.Equals(active_tab, (string)control.Tag))
							activeEdit = (BaseEdit)control;
					}
				}
			}
		}

		private void mod_remote_cache_api_ElementOptionsUpdate(object sender, ControlSettingsEventArgs e)
		{
			string active_tab = null;

			var prefs = e.Settings as GFPropsSettings;
			if (prefs != null)
				active_tab = prefs.ActiveTab;

			init_controls(Controls, ref active_tab);

			shell = e.Shell;
			elementType = e.ElementType;
			elementId = e.ElementID;

			// Fills the RegistryProperty objects in place, so the loop below reads Value and
			// inherited from them.
			shell.Registry.LoadInheritedProps(elementType, elementId, true,
				properties.Values.ToArray(), new DateTime());

			var ggg = shell.GetElement(elementType, elementId);
			hasParent = ggg.Parent != null;

			foreach (var a in properties)
			{
				a.Key.EditValue = a.Value.Value;
				a.Key.Properties.ReadOnly = a.Value.inherited;
			}

			// Handlers are attached after the values are assigned, so loading does not set
			// modified.
			foreach (var a in properties)
			{
				a.Key.KeyPress += edit_controls_KeyPress;
				a.Key.EditValueChanged += mod_remote_cache_api_ControlReady;
				if (a.Key is ButtonEdit)
					((ButtonEdit)a.Key).ButtonClick += edit_controls_MouseDown;
			}
		}

		private void edit_controls_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Once a read-only edit has been turned into an override, the next keypress on any
			// edit is swallowed and suppressKeyPress is reset.
			if (suppressKeyPress)
			{
				e.Handled = true;
				suppressKeyPress = false;
			}

			menuEdit = (BaseEdit)sender;
			// Typing into an inherited editor first turns it into an override and drops that key.
			if (menuEdit.Properties.ReadOnly)
			{
				_EditClearOverrideBarButtonItem.PerformClick();
				e.Handled = suppressKeyPress = true;
			}
		}

		private void edit_controls_MouseDown(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind != ButtonPredefines.Ellipsis)
				return;

			menuEdit = (BaseEdit)sender;
			var is_inherited = menuEdit.Properties.ReadOnly;
			// Without a parent every item is disabled; an inherited editor offers only
			// clear-override, an overridden one offers go-to-parent and cancel.
			_EditGoToParentBarButtonItem.Enabled = hasParent && !is_inherited;
			_EditClearOverrideBarButtonItem.Enabled = hasParent && is_inherited;
			_EditCancelBarButtonItem.Enabled = hasParent && !is_inherited;
			_PopupMenu.ShowPopup(menuEdit.PointToScreen(new Point(menuEdit.Width, menuEdit.Height)));
		}

		private void _EditGoToParentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			activeEdit = menuEdit;
			modified = false;
			// Passing the editor marks its property as inherited in the write-back below.
			edit_controls_InheritedValueChanged(menuEdit);
		}

		private void _EditClearOverrideBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			activeEdit = menuEdit;
			menuEdit.Properties.ReadOnly = false;
			modified = false;
			edit_controls_InheritedValueChanged(null);
		}

		private void _EditCancelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			activeEdit = menuEdit;
			menuEdit.EditValue = null;
			modified = false;
			edit_controls_InheritedValueChanged(null);
		}

		private void mod_remote_cache_api_ControlReady(object sender, EventArgs e)
		{
			modified = true;
		}

		/// <summary>
		/// Rebuilds each editable property from its Tag: LookUpEdit and SpinEdit send a decimal
		/// value, other editors send their text, and empty or non-decimal values are left unset.
		/// Read-only editors are skipped, and the registry is not called when none remain.
		/// </summary>
		private void edit_controls_InheritedValueChanged(BaseEdit sender)
		{
			var props = new List<RegistryProperty>();

			foreach (var a in properties)
			{
				if (a.Key.Properties.ReadOnly)
					continue;

				var prop = ControllerClass.StrToProp((string)a.Key.Tag);
				prop.inherited = a.Key == sender;

				if (a.Key is LookUpEdit || a.Key is SpinEdit)
				{
					prop.Type = PropType.@decimal;
					if (a.Key.EditValue is decimal)
						prop.Value = a.Key.EditValue;
				}
				else
				{
					prop.Type = PropType.@string;
					if (!string.IsNullOrEmpty(a.Key.Text))
						prop.Value = a.Key.Text;
				}

				props.Add(prop);
			}

			if (props.Count > 0)
				shell.Registry.ApplyInheritedProps(elementType, elementId, props.ToArray(), false, new DateTime());
		}

		public Dictionary<string, object[]> GetLookups()
		{
			var lookups = new Dictionary<string, object[]>();
			// Returns one entry whose values are the handler's GF types for the current shell.
			lookups.Add("selected_gui_input_setup_id=", handler.GetGFTypes(shell).ToArray<object>());
			return lookups;
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the BarManager and PopupMenu, so disposing it releases them too.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the two labelled editors, the bar manager and a popup menu of three items with
		/// Ids 0–2, and wires the Load, LoadSettings and SaveSettings handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this._TipTypeLabelControl = new LabelControl();
			this._TipTypeLookUpEdit = new LookUpEdit();
			this._ValueLabelControl = new LabelControl();
			this._BarManager = new BarManager(this.components);
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this._EditGoToParentBarButtonItem = new BarButtonItem();
			this._EditClearOverrideBarButtonItem = new BarButtonItem();
			this._EditCancelBarButtonItem = new BarButtonItem();
			this._PopupMenu = new PopupMenu(this.components);
			this._ValueButtonEdit = new ButtonEdit();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this._TipTypeLookUpEdit.Properties).BeginInit();
			((ISupportInitialize)this._BarManager).BeginInit();
			((ISupportInitialize)this._PopupMenu).BeginInit();
			((ISupportInitialize)this._ValueButtonEdit.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// _TipTypeLabelControl
			// 
			this._TipTypeLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
			this._TipTypeLabelControl.Location = new Point(0, 0);
			this._TipTypeLabelControl.Margin = new Padding(0, 0, 0, 4);
			this._TipTypeLabelControl.Name = "";
			this._TipTypeLabelControl.Size = new Size(64, 20);
			this._TipTypeLabelControl.TabIndex = 0;
			this._TipTypeLabelControl.Text = "";
			// 
			// _TipTypeLookUpEdit
			// 
			this._TipTypeLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._TipTypeLookUpEdit.Location = new Point(64, 0);
			this._TipTypeLookUpEdit.Margin = new Padding(0, 0, 0, 4);
			this._TipTypeLookUpEdit.Name = "";
			this._TipTypeLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Ellipsis)});
			this._TipTypeLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("", "")});
			this._TipTypeLookUpEdit.Properties.DisplayMember = "";
			this._TipTypeLookUpEdit.Properties.NullText = "";
			this._TipTypeLookUpEdit.Properties.ValueMember = "";
			this._TipTypeLookUpEdit.Size = new Size(304, 20);
			this._TipTypeLookUpEdit.TabIndex = 1;
			this._TipTypeLookUpEdit.Tag = "";
			// 
			// _ValueLabelControl
			// 
			this._ValueLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
			this._ValueLabelControl.Location = new Point(0, 24);
			this._ValueLabelControl.Margin = new Padding(0, 0, 0, 8);
			this._ValueLabelControl.Name = "";
			this._ValueLabelControl.Size = new Size(64, 20);
			this._ValueLabelControl.TabIndex = 2;
			this._ValueLabelControl.Text = "";
			// 
			// _BarManager
			// 
			this._BarManager.DockControls.Add(this.barDockControlTop);
			this._BarManager.DockControls.Add(this.barDockControlBottom);
			this._BarManager.DockControls.Add(this.barDockControlLeft);
			this._BarManager.DockControls.Add(this.barDockControlRight);
			this._BarManager.Form = this;
			this._BarManager.Items.AddRange(new BarItem[] {
				this._EditGoToParentBarButtonItem,
				this._EditClearOverrideBarButtonItem,
				this._EditCancelBarButtonItem});
			this._BarManager.MaxItemId = 3;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Size = new Size(368, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 67);
			this.barDockControlBottom.Size = new Size(368, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 0);
			this.barDockControlLeft.Size = new Size(0, 67);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(368, 0);
			this.barDockControlRight.Size = new Size(0, 67);
			// 
			// _EditGoToParentBarButtonItem
			// 
			this._EditGoToParentBarButtonItem.Caption = "";
			this._EditGoToParentBarButtonItem.Id = 0;
			this._EditGoToParentBarButtonItem.Name = "";
			this._EditGoToParentBarButtonItem.ItemClick += new ItemClickEventHandler(this._EditGoToParentBarButtonItem_ItemClick);
			// 
			// _EditClearOverrideBarButtonItem
			// 
			this._EditClearOverrideBarButtonItem.Caption = "";
			this._EditClearOverrideBarButtonItem.Id = 1;
			this._EditClearOverrideBarButtonItem.Name = "";
			this._EditClearOverrideBarButtonItem.ItemClick += new ItemClickEventHandler(this._EditClearOverrideBarButtonItem_ItemClick);
			// 
			// _EditCancelBarButtonItem
			// 
			this._EditCancelBarButtonItem.Caption = "";
			this._EditCancelBarButtonItem.Id = 2;
			this._EditCancelBarButtonItem.Name = "";
			this._EditCancelBarButtonItem.ItemClick += new ItemClickEventHandler(this._EditCancelBarButtonItem_ItemClick);
			// 
			// _PopupMenu
			// 
			this._PopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this._EditGoToParentBarButtonItem),
				new LinkPersistInfo(this._EditClearOverrideBarButtonItem),
				new LinkPersistInfo(this._EditCancelBarButtonItem)});
			this._PopupMenu.Manager = this._BarManager;
			this._PopupMenu.Name = "";
			this._PopupMenu.ShowCaption = true;
			// 
			// _ValueButtonEdit
			// 
			this._ValueButtonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._ValueButtonEdit.Location = new Point(64, 24);
			this._ValueButtonEdit.Margin = new Padding(0, 0, 0, 8);
			this._ValueButtonEdit.Name = "";
			this._ValueButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Ellipsis)});
			this._ValueButtonEdit.Size = new Size(304, 20);
			this._ValueButtonEdit.TabIndex = 3;
			this._ValueButtonEdit.Tag = "";
			// 
			// DeviceDataHandlerGrpComOptGFPropsSheet
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this._TipTypeLabelControl);
			this.Controls.Add(this._TipTypeLookUpEdit);
			this.Controls.Add(this._ValueLabelControl);
			this.Controls.Add(this._ValueButtonEdit);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "";
			this.Order = 2;
			this.Size = new Size(368, 67);
			this.Text = "";
			this.SaveSettings += new ControlSettingsEventHandler(this.mod_remote_cache_api_ControlPreferencesUpdate);
			this.LoadSettings += new ControlSettingsEventHandler(this.mod_remote_cache_api_ElementOptionsUpdate);
			this.Load += new EventHandler(this.mod_remote_cache_api_LookUpControlSettingsUpdate);
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this._TipTypeLookUpEdit.Properties).EndInit();
			((ISupportInitialize)this._BarManager).EndInit();
			((ISupportInitialize)this._PopupMenu).EndInit();
			((ISupportInitialize)this._ValueButtonEdit.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
