/*
 * A property sheet that binds tagged editors to one element's entries in the shell's properties
 * registry, and writes edited values back. When settings are read, each directly contained
 * BaseEdit with a non-blank string Tag is paired with a registry property of that name, loaded,
 * and hooked to key, value and button events. On load, the value lookup is filled with type
 * descriptions, and the editor whose tag matches the saved name gets focus. When settings are
 * written, the selected editor's tag is stored, and changes are saved if any value was edited.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	using GarraTix;
	using GarraTix.UI;
	using IZennoDor = GarraTix.IZennoDor;
	using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
	using ZennoDor.Extenders;
	using ZennoDor.Modules.DeviceDataHandler;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	public partial class DeviceDataHandlerGrpComOptGFPropsSheet : ModuleControl
	{
		internal IZennoDor Shell;
		internal GFTypeDescription[] GfTypeDescriptions;
		/// <summary>
		/// Together with elementGuid, this identifies the registry target for both GetProps and
		/// SetProps, so Sheet_GetControlSettings must run before any save.
		/// </summary>
		private ElementType element;
		private Guid elementGuid;
		/// <summary>
		/// Add, Clear and Remove in the delete popup are only enabled when the element node has a
		/// parent.
		/// </summary>
		private bool hasParent;
		/// <summary>
		/// Set on any value change and cleared by Remove; Sheet_SetControlSettings saves only when
		/// this is true.
		/// </summary>
		private bool isModified;
		private BaseEdit selectedEdit;
		/// <summary>
		/// After a key press on a read-only editor is swallowed, this flag also swallows the next
		/// key press.
		/// </summary>
		private bool keyPressHandled;
		/// <summary>
		/// The editor that the popup menu items act on.
		/// </summary>
		private BaseEdit activeEdit;
		internal IDeviceDataHandler deviceDataHandler;

		private void Sheet_Load(object sender, EventArgs e)
		{
			LookUpEditItem[] items = global::ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(this.GfTypeDescriptions);
			this.valueLookUpEdit.Properties.DataSource = items;
			// The drop-down shows at most 20 rows; for example, 35 items show 20 rows, while 7
			// items show 7.
			this.valueLookUpEdit.Properties.DropDownRows = items.Length <= 20 ? items.Length : 20;
			// Focus is applied once and then cleared, so a later settings write does not report a
			// stale editor.
			if (this.selectedEdit == null)
			{
				return;
			}
			this.selectedEdit.Focus();
			this.selectedEdit = null;
		}

		#region Designer generated code

		private IContainer components;

		private LabelControl valueLabel;

		private LookUpEdit valueLookUpEdit;

		private LabelControl typeLabel;

		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem addBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem clearBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem removeBarButtonItem;
		private DevExpress.XtraBars.PopupMenu deletePopupMenu;
		private ButtonEdit typeDescButtonEdit;
		#endregion

		/// <summary>
		/// Maps each tagged editor to the registry property named by its Tag. It is filled by
		/// CollectEdits.
		/// </summary>
		private Dictionary<BaseEdit, RegistryProperty> editProperties = new Dictionary<BaseEdit, RegistryProperty>();

		public DeviceDataHandlerGrpComOptGFPropsSheet()
		{
			this.InitializeComponent();
		}

		private void Sheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			GFPropsSettings settings = e.SettingsObject as GFPropsSettings;
			if (settings != null)
			{
				// The stored tag lets the next Sheet_GetControlSettings refocus the same editor.
				settings.name = this.selectedEdit != null ? (string)this.selectedEdit.Tag : null;
			}
			this.selectedEdit = null;
			if (!this.isModified)
			{
				return;
			}
			// A null argument marks no editor as inherited.
			this.SaveProperties((BaseEdit)null);
		}

		private void CollectEdits(Control.ControlCollection controls, ref string selectedTag)
		{
			foreach (Control control in controls)
			{
				BaseEdit baseEdit = control as BaseEdit;
				if (baseEdit == null)
				{
					continue;
				}
				// Controls without a non-blank string Tag have no registry name, so they are
				// skipped.
				if (string.IsNullOrWhiteSpace(control.Tag as string))
				{
					continue;
				}
				this.editProperties.Add(baseEdit, new RegistryProperty((string)control.Tag));
				if (selectedTag == (string)control.Tag)
				{
					this.selectedEdit = baseEdit;
				}
			}
		}

		private void Sheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			GroupOrElementInfo groupOrElementInfo = default(GroupOrElementInfo);
			string text = null;
			GFPropsSettings settings = e.SettingsObject as GFPropsSettings;
			if (settings != null)
			{
				text = settings.name;
			}
			this.CollectEdits(base.Controls, ref text);
			this.Shell = e.ShellProvider;
			this.element = e.Element;
			this.elementGuid = e.Guid;
			// The values and inherited flags read below come from the same RegistryProperty
			// instances passed here.
			this.Shell.PropertiesRegistry.GetProps(this.element, this.elementGuid, true, this.editProperties.Values.ToArray(), default(DateTime));
			groupOrElementInfo = this.Shell.GetElementNodeInfo(this.element, this.elementGuid);
			this.hasParent = groupOrElementInfo.Parent != null;
			foreach (KeyValuePair<BaseEdit, RegistryProperty> item in this.editProperties)
			{
				item.Key.EditValue = item.Value.value;
				// Inherited values become read-only, which Edit_KeyPress and SaveProperties rely
				// on.
				item.Key.Properties.ReadOnly = item.Value.inherited;
			}
			// Handlers are attached after the values are assigned, so loading does not set
			// isModified.
			foreach (KeyValuePair<BaseEdit, RegistryProperty> item2 in this.editProperties)
			{
				item2.Key.KeyPress += this.Edit_KeyPress;
				item2.Key.EditValueChanged += this.Edit_EditValueChanged;
				if (item2.Key is ButtonEdit)
				{
					((ButtonEdit)item2.Key).ButtonPressed += this.Edit_ButtonPressed;
				}
			}
		}

		/// <summary>
		/// Typing into an inherited, read-only editor runs Clear and swallows that key and the
		/// following one.
		/// </summary>
		private void Edit_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.keyPressHandled)
			{
				e.Handled = true;
				this.keyPressHandled = false;
			}
			this.activeEdit = (BaseEdit)sender;
			if (this.activeEdit.Properties.ReadOnly)
			{
				this.clearBarButtonItem.PerformClick();
				e.Handled = (this.keyPressHandled = true);
			}
		}

		private void Edit_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind != ButtonPredefines.Delete)
			{
				return;
			}
			this.activeEdit = (BaseEdit)sender;
			bool readOnly = this.activeEdit.Properties.ReadOnly;
			this.addBarButtonItem.Enabled = this.hasParent && !readOnly;
			// Clear applies only to inherited values, while Add and Remove apply only to the
			// element's own values. For example, with hasParent true and readOnly false, Add and
			// Remove are enabled and Clear is disabled.
			this.clearBarButtonItem.Enabled = this.hasParent & readOnly;
			this.removeBarButtonItem.Enabled = this.hasParent && !readOnly;
			// The popup opens at the editor's bottom-right corner, converted to screen
			// coordinates.
			this.deletePopupMenu.ShowPopup(this.activeEdit.PointToScreen(new Point(this.activeEdit.Width, this.activeEdit.Height)));
		}

		private void RemoveBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.selectedEdit = this.activeEdit;
			this.activeEdit.EditValue = null;
			// This is reset because the save follows immediately.
			this.isModified = false;
			this.SaveProperties((BaseEdit)null);
		}

		private void Edit_EditValueChanged(object sender, EventArgs e)
		{
			this.isModified = true;
		}

		/// <summary>
		/// Read-only editors are skipped so inherited values are not written. Lookup and spin
		/// editors save as Number, with a value only when EditValue is a decimal. Other editors
		/// save as Text, with a value only when the text is non-empty. SetProps is skipped when
		/// every editor is read-only.
		/// </summary>
		private void SaveProperties(BaseEdit inheritedEdit)
		{
			List<RegistryProperty> list = new List<RegistryProperty>();
			using (Dictionary<BaseEdit, RegistryProperty>.Enumerator enumerator = this.editProperties.GetEnumerator())
			{
				KeyValuePair<BaseEdit, RegistryProperty> current;
				while (enumerator.MoveNext())
				{
					current = enumerator.Current;
					if (current.Key.Properties.ReadOnly)
					{
						continue;
					}
					RegistryProperty item = new RegistryProperty((string)current.Key.Tag)
					{
						inherited = (current.Key == inheritedEdit)
					};
					if (!(current.Key is LookUpEdit) && !(current.Key is SpinEdit))
					{
						item.type = PropType.Text;
						if (!string.IsNullOrEmpty(((Control)current.Key).Text))
						{
							item.value = ((Control)current.Key).Text;
						}
					}
					else
					{
						item.type = PropType.Number;
						if (current.Key.EditValue is decimal)
						{
							item.value = current.Key.EditValue;
						}
					}
					list.Add(item);
				}
			}
			if (list.Count > 0)
			{
				this.Shell.PropertiesRegistry.SetProps(this.element, this.elementGuid, list.ToArray(), false, default(DateTime));
			}
		}

		/// <summary>
		/// Returns one entry holding name items built from the handler's type descriptions. Shell
		/// must already be set by Sheet_GetControlSettings.
		/// </summary>
		public Dictionary<string, object[]> GetLookups()
		{
			Dictionary<string, object[]> dictionary = new Dictionary<string, object[]>();
			dictionary.Add("", this.deviceDataHandler.GetGFTypeDescriptions(this.Shell).ToNameItems());
			return dictionary;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The Tags "Value" and "TypeDesc" are what CollectEdits binds to the registry. The Delete
		/// button on each editor opens the popup with Add, Clear and Remove.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.valueLabel = new LabelControl();
			this.valueLookUpEdit = new LookUpEdit();
			this.typeLabel = new LabelControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.addBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.clearBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.removeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.deletePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.typeDescButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.valueLookUpEdit.Properties).BeginInit();
			((ISupportInitialize)this.barManager).BeginInit();
			((ISupportInitialize)this.deletePopupMenu).BeginInit();
			((ISupportInitialize)this.typeDescButtonEdit.Properties).BeginInit();
			base.SuspendLayout();
			this.valueLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.valueLabel.Location = new Point(0, 0);
			this.valueLabel.Margin = new Padding(0, 0, 0, 4);
			this.valueLabel.Name = "lrtLabel";
			this.valueLabel.Size = new Size(64, 20);
			this.valueLabel.TabIndex = 0;
			this.valueLabel.Text = ResourceStrings.Decrypt("", 60412);
			this.valueLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.valueLookUpEdit.Location = new Point(64, 0);
			this.valueLookUpEdit.Margin = new Padding(0, 0, 0, 4);
			this.valueLookUpEdit.Name = ResourceStrings.Decrypt("", 60529);
			((RepositoryItemButtonEdit)this.valueLookUpEdit.Properties).Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Delete)
			});
			this.valueLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("Text", "Value")
			});
			((RepositoryItemLookUpEditBase)this.valueLookUpEdit.Properties).DisplayMember = "Text";
			((RepositoryItem)this.valueLookUpEdit.Properties).NullText = "";
			((RepositoryItemLookUpEditBase)this.valueLookUpEdit.Properties).ValueMember = "Value";
			this.valueLookUpEdit.Size = new Size(304, 20);
			this.valueLookUpEdit.TabIndex = 1;
			this.valueLookUpEdit.Tag = "Value";
			this.typeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.typeLabel.Location = new Point(0, 24);
			this.typeLabel.Margin = new Padding(0, 0, 0, 8);
			this.typeLabel.Name = "lrtLabel2";
			this.typeLabel.Size = new Size(64, 20);
			this.typeLabel.TabIndex = 2;
			this.typeLabel.Text = "Filter Type:";
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
				this.addBarButtonItem,
				this.clearBarButtonItem,
				this.removeBarButtonItem
			});
			this.barManager.MaxItemId = 3;
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new Size(368, 0);
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 67);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new Size(368, 0);
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new Size(0, 67);
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new Point(368, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new Size(0, 67);
			this.addBarButtonItem.Caption = "Add";
			this.addBarButtonItem.Id = 0;
			this.addBarButtonItem.Name = "lbarbtnAdd";
			this.addBarButtonItem.ItemClick += this.AddBarButtonItem_ItemClick;
			this.clearBarButtonItem.Caption = "Clear";
			this.clearBarButtonItem.Id = 1;
			this.clearBarButtonItem.Name = "lbarbtnClear";
			this.clearBarButtonItem.ItemClick += this.ClearBarButtonItem_ItemClick;
			this.removeBarButtonItem.Caption = "Remove";
			this.removeBarButtonItem.Id = 2;
			this.removeBarButtonItem.Name = "lbarbtnRemove";
			this.removeBarButtonItem.ItemClick += this.RemoveBarButtonItem_ItemClick;
			this.deletePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.addBarButtonItem),
				new DevExpress.XtraBars.LinkPersistInfo(this.clearBarButtonItem),
				new DevExpress.XtraBars.LinkPersistInfo(this.removeBarButtonItem)
			});
			this.deletePopupMenu.Manager = this.barManager;
			this.deletePopupMenu.Name = "lpopDelete";
			this.deletePopupMenu.ShowCaption = true;
			this.typeDescButtonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.typeDescButtonEdit.Location = new Point(64, 24);
			this.typeDescButtonEdit.Margin = new Padding(0, 0, 0, 8);
			this.typeDescButtonEdit.Name = "lrtAssemblyName";
			this.typeDescButtonEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Delete)
			});
			this.typeDescButtonEdit.Size = new Size(304, 20);
			this.typeDescButtonEdit.TabIndex = 3;
			this.typeDescButtonEdit.Tag = "TypeDesc";
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(this.valueLabel);
			base.Controls.Add(this.valueLookUpEdit);
			base.Controls.Add(this.typeLabel);
			base.Controls.Add(this.typeDescButtonEdit);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.Name = "DeviceDataHandlerGrpComOptGFPropsSheet";
			base.SettingsGroupIndex = 2;
			base.Size = new Size(368, 67);
			this.Text = "GenericFilterTypeDescription";
			base.SetControlSettings += this.Sheet_SetControlSettings;
			base.GetControlSettings += this.Sheet_GetControlSettings;
			base.Load += this.Sheet_Load;
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.valueLookUpEdit.Properties).EndInit();
			((ISupportInitialize)this.barManager).EndInit();
			((ISupportInitialize)this.deletePopupMenu).EndInit();
			((ISupportInitialize)this.typeDescButtonEdit.Properties).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
