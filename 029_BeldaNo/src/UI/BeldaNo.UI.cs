/*
 * Hosts a designer for a property card: a DevExpress LayoutControl where the user, while the
 * customization form is open, adds editors of thirteen kinds, copies and pastes them through the
 * clipboard, and removes them. SetControls turns a PropertyControls record (a tree of
 * PropertyControlItem entries plus saved layout bytes) into groups and editors. GetControls walks
 * the layout back into the same shape, so the two form a round trip driven by the control-settings
 * events. Each editor's Name is its field name and its Tag the property it shows. The fields and
 * fieldNames sets track these in upper case, so added and pasted editors are renamed until unique
 * regardless of case.
 */
using BeldaNo.UI.Properties;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.HitInfo;
using DevExpress.XtraLayout.Utils;
using BeldaNo.UI.PropEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BeldaNo.UI
{
	public partial class UCProps : ModuleControl
	{
		#region Translatable

		/// <summary>
		/// Captions for the toolbar's add menu and the context menu; nothing in this class assigns
		/// them, so they are set from outside before Load builds the menu.
		/// </summary>
		[Translatable] public string TypeTextEdit;
		[Translatable] public string TypeNumberEdit;
		[Translatable] public string TypeDateEdit;
		[Translatable] public string TypeTimeEdit;
		[Translatable] public string TypeMemoEdit;
		[Translatable] public string TypeColorEdit;
		[Translatable] public string TypeCheckboxEdit;
		[Translatable] public string TypeRadioGroupEdit;
		[Translatable] public string TypeProgressBarEdit;
		[Translatable] public string TypeImageEdit;
		[Translatable] public string TypeComboboxEdit;
		[Translatable] public string TypeFileEdit;
		[Translatable] public string TypeLinkEdit;
		[Translatable] public string StrAllFiles;
        [Translatable] public string StrExecutableFiles;
        [Translatable] public string StrAddElement;
        [Translatable] public string StrCopyElement;
        [Translatable] public string StrPasteElement;

		#endregion Translatable

		/// <summary>
		/// Used to translate the customization form and to log errors raised while loading layouts,
		/// building menus, pasting and removing.
		/// </summary>
		internal GarraTix.UI.IZennoDor appBase;
		private object lastSelectedItem;

		/// <summary>
		/// Upper-cased names already taken by editors; every lookup and insert calls ToUpper first,
		/// so "Name" and "NAME" count as the same entry.
		/// </summary>
		internal readonly HashSet<string> fields = new HashSet<string>();
		private readonly HashSet<string> fieldNames = new HashSet<string>();


		public UCProps()
		{
			InitializeComponent();
		}

		#region Design

		private void XProps_Load(object sender, EventArgs e)
		{
			// In the designer only the bare control is built; the runtime menu and customization
			// hooks are added on a real load.
			if (DesignMode)
				return;

			barBar1.Visible = true;
			// Each entry carries its PropType in Tag, which the context menu later reads back to
			// offer the same list under StrAddElement.
			barPropsContainer.AddItems(new BarItem[] {
				Option(TypeTextEdit,        Resources.kt, PropType.String),
				Option(TypeNumberEdit,      Resources.kp, PropType.Number),
				Option(TypeDateEdit,        Resources.kk, PropType.Date),
				Option(TypeTimeEdit,        Resources.kv, PropType.Time),
				Option(TypeMemoEdit,        Resources.ko, PropType.Memo),
				Option(TypeColorEdit, Resources.ki, PropType.Color),
				Option(TypeCheckboxEdit,    Resources.kg, PropType.Bool),
				Option(TypeRadioGroupEdit,  Resources.kr, PropType.Group),
				Option(TypeComboboxEdit,    Resources.kj, PropType.Combo),
				Option(TypeProgressBarEdit, Resources.kq, PropType.Progress),
				Option(TypeImageEdit,       Resources.kn, PropType.Image),
				Option(TypeFileEdit,        Resources.kl, PropType.File),
				Option(TypeLinkEdit,        Resources.ks, PropType.Link) });

			// Showing and hiding the customization form toggles which toolbar buttons are visible,
			// so editing commands appear only while customizing.
			propertyCardPanel.RegisterUserCustomizationForm(typeof(CustomizationForm));
			propertyCardPanel.HideCustomization += oLC_HideCustomization;
			propertyCardPanel.ShowCustomization += oLC_ShowCustomization;
		}

		private void oLC_ShowCustomization(object sender, EventArgs e)
		{
			var oLC = (LayoutControl)sender;
			// The customization form is created by the layout control, so it is translated each
			// time it opens rather than once at load.
			if (appBase != null)
				appBase.TranslateForm(oLC.CustomizationForm);

			barPropsContainer.Visibility = barRemoveItem.Visibility = BarItemVisibility.Always;
			barMakeItemEditable.Visibility = BarItemVisibility.Never;
		}

		private void oLC_HideCustomization(object sender, EventArgs e)
		{
			barPropsContainer.Visibility = barRemoveItem.Visibility = BarItemVisibility.Never;
			barMakeItemEditable.Visibility = BarItemVisibility.Always;
		}

		/// <summary>
		/// Builds one toolbar button that adds an editor of the given kind at the root. The local
		/// handler captures type, so each button adds its own kind no matter which button object
		/// raised the click.
		/// </summary>
		private BarButtonItem Option(string caption, Image glyph, PropType type)
		{
			var item = new BarButtonItem(barManager, caption);
			item.Glyph = glyph;
			item.Tag = type;
			void ItemClick(object _, ItemClickEventArgs __)
			{ AddItem(type); }
			item.ItemClick += ItemClick;
			return item;
		}

		/// <summary>
		/// Adds a new editor of the given kind. Without a menu item the target is the root. With
		/// one, the menu item's Tag holds the hit info of the right-click: a group target is used
		/// directly, and a control target yields its parent group. Any other hit returns without
		/// adding.
		/// </summary>
		private void AddItem(PropType type, DXMenuItem menuItem = null)
		{
			propertyCardPanel.BeginUpdate();
			try
			{
				var hitInfo = menuItem?.Tag as BaseLayoutItemHitInfo;
				LayoutControlGroup parent = null;
				if (hitInfo != null)
				{
					if (hitInfo.IsGroup)
						parent = hitInfo.Item as LayoutControlGroup;
					else if (hitInfo.Item is LayoutControlItem controlItem)
						parent = controlItem.Parent as LayoutControlGroup;
				}
				else
					parent = propertyCardPanel.Root;

				if (parent is null)
					return;

				var control = GetControl(type);
				if (control is null)
					return;

				// The default name equals the editor's type name, so a second TextEdit collides.
				// The current millisecond is appended until neither set holds the name, e.g.
				// "TextEdit" becomes "TextEdit417". Tag follows so the new field's property name
				// matches its editor name.
				while (fields.Contains(control.Name.ToUpper()) || fieldNames.Contains(control.Name.ToUpper()))
				{
					control.Name = control.Name + DateTime.Now.Millisecond.ToString();
					control.Tag = control.Name;
				}

				fields.Add(control.Name.ToUpper());
				fieldNames.Add(control.Name.ToUpper());
				// The layout item's own name comes from the parent's item count: a group holding 3
				// items names the new one "Item3".
				parent.AddItem("Item" + parent.Items.Count.ToString(), control).TextVisible = true;
			}
			finally
			{
				// In finally so the layout resumes drawing even when parent or control is null and
				// the method returns early.
				propertyCardPanel.EndUpdate();
			}
		}

		/// <summary>
		/// Maps an editor back to the PropType that GetControl would build it from. TextEdit is
		/// tested last so editors matched by an earlier test keep their kind even if they also
		/// derive from TextEdit. ExecutableLinkEdit is tested before HyperLinkEdit so it maps to
		/// Link, not File. Anything unmatched falls back to String.
		/// </summary>
		private PropType GetDesignPropType(BaseEdit editor)
		{
			if (editor is DateEdit)
				return PropType.Date;
			if (editor is TimeEdit)
				return PropType.Time;
			if (editor is MemoEdit)
				return PropType.Memo;
			if (editor is ColorPickEdit)
				return PropType.Color;
			if (editor is CheckEdit)
				return PropType.Bool;
			if (editor is RadioGroup)
				return PropType.Group;
			if (editor is LookUpEdit)
				return PropType.Combo;
			if (editor is SpinEdit)
				return PropType.Number;
			if (editor is ProgressBarControl)
				return PropType.Progress;
			if (editor is PictureEdit)
				return PropType.Image;
			if (editor is ExecutableLinkEdit)
				return PropType.Link;
			if (editor is HyperLinkEdit)
				return PropType.File;
			if (editor is TextEdit)
				return PropType.String;

			return PropType.String;
		}
		/// <summary>
		/// The editor of a new field of the given kind (the editors GetDesignPropType tells
		/// apart), named after its kind, with its Tag (the property it shows) equal to its name.
		/// </summary>
		private BaseEdit GetControl(PropType type)
		{
			BaseEdit control;
			switch (type)
			{
				case PropType.String: control = new TextEdit(); break;
				case PropType.Number: control = new SpinEdit(); break;
				case PropType.Date: control = new DateEdit(); break;
				case PropType.Time: control = new TimeEdit(); break;
				case PropType.Memo: control = new MemoEdit(); break;
				case PropType.Color: control = new ColorPickEdit(); break;
				case PropType.Bool: control = new CheckEdit { Text = "" }; break;
				case PropType.Group: control = new RadioGroup(); break;
				case PropType.Combo: control = new LookUpEdit(); break;
				case PropType.Progress: control = new ProgressBarControl(); break;
				case PropType.Image: control = new PictureEdit(); break;
				case PropType.File: control = new HyperLinkEdit(); break;
				case PropType.Link: control = new ExecutableLinkEdit(); break;
				default: return null;
			}
			control.Name = control.GetType().Name;
			control.Tag = control.Name;
			return control;
		}
		#endregion Design

		/// <summary>
		/// Rebuilds the card from a saved record. Controls are created first, then the saved layout
		/// bytes are restored over those items. If restoring fails, the error is logged and the
		/// items keep the arrangement AddGroupItem gave them.
		/// </summary>
		public void SetControls(PropertyControls source)
		{
			propertyCardPanel.BeginUpdate();
			propertyCardPanel.Clear();

			if (source.Controls != null)
			{
				for (int i = 0; i < source.Controls.Length; i++)
				{
					AddGroupItem(propertyCardPanel.Root, source.Controls[i]);
				}
			}
			if (source.Layout != null)
			{
				try
				{
					propertyCardPanel.RestoreLayoutFromStream(new MemoryStream(source.Layout));
				}
				catch (Exception exc)
				{
					appBase.Logger.LogError(PropertyCard_Resources.PropertyCardLayoutLoadError, exc.Message);
				}
			}
			propertyCardPanel.EndUpdate();
		}

		/// <summary>
		/// Recursively adds one saved entry under parent. Any entry with childItems becomes a group
		/// holding its children, and its own propertyType is ignored. Otherwise an editor of
		/// propertyType is built, named item.name, and tagged with item.propertyName. Unknown types
		/// are skipped.
		/// </summary>
		private void AddGroupItem(LayoutControlGroup parent, PropertyControlItem item)
		{
			if (item.childItems != null)
			{
				var group = parent.AddGroup(item.caption);
				group.Name = item.name;

				if (item.isbold)
					group.AppearanceItemCaption.Font = new Font(group.AppearanceItemCaption.Font, FontStyle.Bold);

				foreach (var child in item.childItems)
					AddGroupItem(group, child);

				return;
			}

			var control = GetControl(item.propertyType);
			if (control is null) return;
			control.Name = item.name;

			control.Tag = item.propertyName;
			if (item.propertyName != null) fields.Add(item.propertyName.ToUpper());
			fieldNames.Add(item.name.ToUpper());

			// An editor bound to no property is shown pink and gets no tooltip, which marks
			// unbound fields in the designer.
			if (string.IsNullOrEmpty(item.propertyName)) control.BackColor = Color.Pink;
			else control.ToolTip = item.toolTip;
			if (item.isbold) control.Font = new Font(control.Font, FontStyle.Bold);

			if (control is RadioGroup r)
				r.Properties.Items.AddRange((item.subItems ?? new PropertyControlSubItem[] {}).Select(i => new RadioGroupItem(i.Value, i.Caption)).ToArray());
			else if (control is LookUpEdit l)
				l.Properties.DataSource = item.subItems ?? new PropertyControlSubItem[] {};
			else if (control is SpinEdit s)
			{
				s.Properties.IsFloatValue = item.isfloat;
				// The "d" mask limits a non-float spinner to whole numbers; a float spinner clears
				// the mask.
				s.Properties.EditMask = item.isfloat ? null : "d";
				// Equal min and max (for example both 0 in an entry that never set them) leave the
				// editor's own limits untouched instead of pinning the value to one number.
				if (item.min != item.max)
				{
					s.Properties.MinValue = item.min;
					s.Properties.MaxValue = item.max;
				}
			}
			else if (control is ProgressBarControl p)
			{
				if (item.min != item.max)
				{
					p.Properties.Minimum = (int)item.min;
					p.Properties.Maximum = (int)item.max;
				}
			}

			parent.AddItem(item.caption, control);
		}

		/// <summary>
		/// Saves the current layout bytes and the item tree into one record, the form SetControls
		/// reads back.
		/// </summary>
		public PropertyControls GetControls()
		{
			var ms = new MemoryStream();
			try
			{
				propertyCardPanel.SaveLayoutToStream(ms);

				var layout = new PropertyControls();
				layout.Controls = GetControlsFromGroup(propertyCardPanel.Root.Items);
				layout.Layout = ms.ToArray();
				ms.Close();
				return layout;
			}
			finally
			{
				ms?.Dispose();
			}
		}

		/// <summary>
		/// Converts layout items to saved entries, recursing into plain groups and into the tab
		/// pages of tabbed groups. Only layout items whose control is a BaseEdit are kept; other
		/// items, such as empty space, produce no entry.
		/// </summary>
		private PropertyControlItem[] GetControlsFromGroup(BaseItemCollection items)
		{
			var result = new List<PropertyControlItem>();

			foreach (var i in items)
			{
				var group = i as LayoutControlGroup;
				if (group != null)
				{
					result.Add(new PropertyControlItem()
					{
						caption = group.Text,
						name = group.Name,
						isbold = group.AppearanceItemCaption.Font.Bold,
						childItems = GetControlsFromGroup(group.Items)
					});
					continue;
				}
                var tabGroup = i as TabbedControlGroup;
                if (tabGroup != null)
                {
					result.Add(new PropertyControlItem()
					{
						caption = tabGroup.Text,
						name = tabGroup.Name,
						isbold = tabGroup.AppearanceItemCaption.Font.Bold,
						childItems = GetControlsFromGroup(tabGroup.TabPages)
					});
					continue;
				}

				var l = i as LayoutControlItem;
				if (l == null)
					continue;

				if (!(l.Control is BaseEdit d))
					continue;

				var item = new PropertyControlItem
				{
					caption = l.Text,
					name = d.Name,
					propertyType = GetDesignPropType(d),
					propertyName = d.Tag as string,
					toolTip = d.ToolTip,
					isbold = d.Font.Bold,
					subItems = GetSubItems(d)
				};
                // Spin and progress limits are read back so AddGroupItem can restore them; for
                // other editors min and max keep their defaults.
                if (d is SpinEdit s)
                {
					item.isfloat = s.Properties.IsFloatValue;
					item.min = s.Properties.MinValue;
					item.max = s.Properties.MaxValue;
				}
				else if (d is ProgressBarControl p)
				{
					item.min = p.Properties.Minimum;
					item.max = p.Properties.Maximum;
				}
				result.Add(item);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Radio items are saved as integer Value and caption pairs; a combo's DataSource is
		/// returned only when it is a PropertyControlSubItem array. Every other editor yields an
		/// empty array, never null.
		/// </summary>
		private PropertyControlSubItem[] GetSubItems(BaseEdit control)
		{
			if (control is RadioGroup radio)
				return radio.Properties.Items.Cast<RadioGroupItem>().Select(i => new PropertyControlSubItem { Value = (int)i.Value, Caption = i.Description }).ToArray();
            if (control is LookUpEdit edit)
                return (edit.Properties.DataSource as PropertyControlSubItem[]) ?? new PropertyControlSubItem[] { };
            return new PropertyControlSubItem[] { };
		}

		#region PropertyCardSubMenus
		#region DesignMenu
		/// <summary>
		/// The settings events pass a PropertyControls record: Get fills the card from it, and Set
		/// overwrites its Controls and Layout with the card's current state. A missing or
		/// differently typed record is ignored.
		/// </summary>
		private void PropertyCardPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			var stack = e.SettingsObject as PropertyControls;
			if (stack != null)
				SetControls(stack);
		}

		private void PropertyCardPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			var stack = e.SettingsObject as PropertyControls;
			if (stack == null)
				return;

			var source = GetControls();
			stack.Controls = source.Controls;
			stack.Layout = source.Layout;
		}

		private void propertyCardPanel_ItemSelectionChanged(object sender, EventArgs e)
		{
			var group = sender as LayoutControlGroup;
			// The root group cannot be removed, so the remove command is disabled only while the
			// root is the selected item.
			barRemoveItem.Enabled = group == null || group != propertyCardPanel.Root;
			lastSelectedItem = sender;
		}

		private void propertyCardPanel_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			propertyCardPanel.RenameSelectedItem();
		}

		/// <summary>
		/// Extends the layout's right-click menu, but only while the customization form is open.
		/// Built-in entries whose action field holds a delegate with the method name from resources
		/// are hidden. Remove, add, copy and paste entries are then appended. Each new entry stores
		/// the clicked hit info or item in Tag for its handler. Errors are logged rather than
		/// thrown.
		/// </summary>
		private void propertyCard_PopupMenuShowing(object sender, DevExpress.XtraLayout.PopupMenuShowingEventArgs e)
		{
			try
			{
				var cf = propertyCardPanel.CustomizationForm;
				if (cf is null || !cf.Visible)
					return;

				foreach (var item in e.Menu.Items as DXMenuItemCollection)
				{
					if (item is DXMenuItem menuItem)
					{
						var info = menuItem.GetType();
                        var clickEvent = info?.GetField(PropertyCard_Resources.emptyActionField, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                        if (clickEvent is not null &&
							clickEvent.GetValue(menuItem) is Delegate del &&
							del.Method?.Name == PropertyCard_Resources.emptyActionDelegate)
							menuItem.Visible = false;
					}
				}

				(e.Menu.Items as DXMenuItemCollection).Add(
					new DXMenuItem(barRemoveItem.Caption, (_, __) => { barRemoveItem.PerformClick(); })
						{ Enabled = barRemoveItem.Enabled, BeginGroup = true });

				var addSubMenu = new DXSubMenuItem(StrAddElement);
				foreach (var link in barPropsContainer.ItemLinks.Cast<BarItemLink>())
				    addSubMenu.Items.Add(new DXMenuItem(link.Caption, (clicked, _) => AddItem((PropType)link.Item.Tag, (DXMenuItem)clicked)) { Tag = e.HitInfo, Image = link.Glyph });
				(e.Menu.Items as DXMenuItemCollection).Add(addSubMenu);

				// Copy is enabled only when the right-clicked item holds a BaseEdit, the only kind
				// CopyItem can serialize.
				var copyMenuItem = new DXMenuItem(StrCopyElement, (clicked, _) => CopyItem(clicked)) { Tag = e.HitInfo.Item, BeginGroup = true, Enabled = e.HitInfo.Item is LayoutControlItem l && l.Control is BaseEdit };
				(e.Menu.Items as DXMenuItemCollection).Add(copyMenuItem);

				(e.Menu.Items as DXMenuItemCollection).Add(new DXMenuItem(StrPasteElement, (clicked, _) => PasteItem(clicked)) { Tag = e.HitInfo.Item, Enabled = Clipboard.ContainsData(PropertyCard_Resources.LyObjectBuffer) });
			}
			catch (Exception exc)
			{
				appBase.Logger.LogError(PropertyCard_Resources.PropertyCardPopupMenuError, exc);
			}
		}

		/// <summary>
		/// Builds the same entry GetControlsFromGroup would for the clicked editor. The entry is
		/// XML-serialized and placed on the clipboard under the custom data format named in
		/// resources, so only PasteItem reads it back.
		/// </summary>
		private void CopyItem(object hitInfo)
		{
			if (!(hitInfo is DXMenuItem menuItem))
				return;

			if (!(menuItem.Tag is LayoutControlItem item))
				return;

			if (!((item.Control as BaseEdit) is BaseEdit control))
				return;

			var prop = new PropertyControlItem
			{
				caption = item.Text,
				name = control.Name,
				propertyType = GetDesignPropType(control),
				propertyName = control.Tag as string,
				toolTip = control.ToolTip,
				isbold = control.Font.Bold,
				subItems = GetSubItems(control)
			};
            if (control is SpinEdit s)
            {
				prop.isfloat = s.Properties.IsFloatValue;
				prop.min = s.Properties.MinValue;
				prop.max = s.Properties.MaxValue;
			}
			else if (control is ProgressBarControl p)
			{
				prop.min = p.Properties.Minimum;
				prop.max = p.Properties.Maximum;
			}

			var stream = new MemoryStream();
			try
			{
				new XmlSerializer(typeof(PropertyControlItem)).Serialize(stream, prop);
				Clipboard.SetDataObject(new DataObject(PropertyCard_Resources.LyObjectBuffer, stream.ToArray()));
			}
			finally
			{
				stream?.Dispose();
			}
		}

		/// <summary>
		/// Reads an entry from the clipboard and adds it under the clicked group, under the parent
		/// of a clicked control, or at the root when the menu item carries no Tag. The name and
		/// property name get millisecond suffixes until unused, like AddItem. Any failure,
		/// including malformed XML, is logged.
		/// </summary>
		private void PasteItem(object hitInfo)
		{
			try
			{
				if (!Clipboard.ContainsData(PropertyCard_Resources.LyObjectBuffer))
					return;

				var dataObj = Clipboard.GetDataObject();
				if (dataObj is null)
					return;
				byte[] objectBuffer = dataObj.GetData(PropertyCard_Resources.LyObjectBuffer) as byte[];

				if (objectBuffer == null)
					return;

				var stream = new MemoryStream(objectBuffer);
				try
				{
					var prop = new XmlSerializer(typeof(PropertyControlItem)).Deserialize(stream) as PropertyControlItem;
				    if (prop is null)
						return;

					LayoutControlGroup parent = null;
				    if (hitInfo is DXMenuItem menuItem && menuItem.Tag is not null)
				    {
						if (menuItem.Tag is LayoutControlGroup groupItem)
							parent = groupItem;
						else if (menuItem.Tag is LayoutControlItem controlItem)
							parent = controlItem.Parent as LayoutControlGroup;
					}
					else
						parent = propertyCardPanel.Root;
						
                    if (parent is null)
						return;

					propertyCardPanel.BeginUpdate();					
					
					try
					{
					while (fieldNames.Contains(prop.name.ToUpper()))
						prop.name = prop.name + DateTime.Now.Millisecond.ToString();

					while (fields.Contains(prop.propertyName?.ToUpper()))
						prop.propertyName = prop.propertyName + DateTime.Now.Millisecond.ToString();

					fields.Add(prop.name.ToUpper());
					fieldNames.Add(prop.propertyName?.ToUpper());
					AddGroupItem(parent, prop);
					
					}
					finally
					{
						propertyCardPanel.EndUpdate();
					}
				}
				finally
				{
					stream?.Dispose();
				}
			}
			catch (Exception exc)
			{
				appBase.Logger.LogError(PropertyCard_Resources.PropertyCardPasteError, exc);
			}
		}

		BarButtonItem barRemoveItem;


		private void barRemoveItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// Selected items are copied to a list first because removing them changes the
				// collection being enumerated. The root group is excluded. Each removed editor's
				// tag and name are dropped from the sets so they can be reused.
				foreach (var layoutItem in propertyCardPanel.Items.OfType<BaseLayoutItem>().Where(i => i.Selected && (!(i is LayoutControlGroup l) || l != propertyCardPanel.Root)).ToList())
				{
					if (layoutItem is LayoutControlItem lc)
					{
						if (lc.Control is BaseEdit be)
						{
							if (be.Tag is string tag)
								if (fields.Contains(tag.ToUpper()))
									fields.Remove(tag.ToUpper());

							if (fieldNames.Contains(be.Name.ToUpper()))
								fieldNames.Remove(be.Name.ToUpper());
						}
					}

					propertyCardPanel.Remove(layoutItem, true);
				}
			}
			catch (Exception exc)
			{
				appBase.Logger.LogError(Resources.PropertyCardLayoutRemoveError, exc.Message);
			}
		}
		
		
		/// <summary>
		/// Opens the customization form and shows the same toolbar state that oLC_ShowCustomization
		/// sets when the form is shown.
		/// </summary>
		private void barCustomizeContainer_ItemClick(object sender, ItemClickEventArgs e)
		{
			barPropsContainer.Visibility = barRemoveItem.Visibility = BarItemVisibility.Always;
			barMakeItemEditable.Visibility = BarItemVisibility.Never;
			propertyCardPanel.ShowCustomizationForm();
			barBar1.Visible = true;
		}

		private void dockPanel1_KeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Delete runs the same handler as the remove button, including its root-group
			// exclusion.
			if (e.KeyCode == Keys.Delete)
				barRemoveItem.PerformClick();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion DesignMenu

		#region Layout

		private System.ComponentModel.IContainer components;
		LayoutControlGroup tlpLibrary;
		LayoutControl propertyCardPanel;
		BarManager barManager;
		Bar barBar1;
		BarSubItem barPropsContainer;
		BarButtonItem barMakeItemEditable;
		BarDockControl barDockControlTop;
		BarDockControl barDockControlBottom;
		BarDockControl barDockControlLeft;
		BarDockControl barDockControlRight;
		OpenFileDialog openFileDialog1;

		/// <summary>
		/// Designer-generated layout. The add and remove buttons start hidden and are shown only
		/// while customizing. The settings events and Load are wired here, which ties the round
		/// trip and menu setup to the host's lifecycle.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tlpLibrary = new DevExpress.XtraLayout.LayoutControlGroup();
			this.propertyCardPanel = new DevExpress.XtraLayout.LayoutControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barBar1 = new DevExpress.XtraBars.Bar();
			this.barPropsContainer = new DevExpress.XtraBars.BarSubItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barRemoveItem = new DevExpress.XtraBars.BarButtonItem();
			this.barMakeItemEditable = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.tlpLibrary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propertyCardPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpLibrary
			// 
			this.tlpLibrary.CustomizationFormText = "LayoutControlGroup";
			this.tlpLibrary.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.tlpLibrary.GroupBordersVisible = false;
			this.tlpLibrary.Name = "tlpLibrary";
			this.tlpLibrary.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
			this.tlpLibrary.Size = new System.Drawing.Size(876, 481);
			this.tlpLibrary.TextVisible = false;
			// 
			// propertyCardPanel
			// 
			this.propertyCardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyCardPanel.Location = new System.Drawing.Point(0, 24);
			this.propertyCardPanel.Name = "propertyCard";
			this.propertyCardPanel.OptionsFocus.AllowFocusControlOnLabelClick = true;
			this.propertyCardPanel.Root = this.tlpLibrary;
			this.propertyCardPanel.Size = new System.Drawing.Size(876, 481);
			this.propertyCardPanel.TabIndex = 0;
			this.propertyCardPanel.ItemSelectionChanged += new System.EventHandler(this.propertyCardPanel_ItemSelectionChanged);
			this.propertyCardPanel.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(this.propertyCard_PopupMenuShowing);
			this.propertyCardPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.propertyCardPanel_MouseDoubleClick);
			this.propertyCardPanel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dockPanel1_KeyDown);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barBar1});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barPropsContainer,
            this.barRemoveItem,
            this.barMakeItemEditable});
			this.barManager.MaxItemId = 30;
			// 
			// barBar1
			// 
			this.barBar1.OptionsBar.AllowQuickCustomization = false;
			this.barBar1.OptionsBar.DisableClose = true;
			this.barBar1.OptionsBar.DisableCustomization = true;
			this.barBar1.OptionsBar.DrawDragBorder = false;
			this.barBar1.OptionsBar.UseWholeRow = true;
			this.barBar1.BarName = "Tools";
			this.barBar1.DockCol = 0;
			this.barBar1.DockRow = 0;
			this.barBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barPropsContainer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barRemoveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMakeItemEditable)});
			this.barBar1.Text = "Tools";
			// 
			// barPropsContainer
			// 
			this.barPropsContainer.Caption = "Props container";
			this.barPropsContainer.Id = 0;
			this.barPropsContainer.Name = "barPropsContainer";
			this.barPropsContainer.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(876, 24);
			// 
			// barRemoveItem
			// 
			this.barRemoveItem.Caption = "Delete a control";
			this.barRemoveItem.Id = 1;
			this.barRemoveItem.Name = "barRemoveItem";
			this.barRemoveItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barRemoveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRemoveItem_ItemClick);
			// 
			// barMakeItemEditable
			// 
			this.barMakeItemEditable.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barMakeItemEditable.Caption = "Cancel customization";
			this.barMakeItemEditable.Id = 24;
			this.barMakeItemEditable.Name = "barMakeItemEditable";
			this.barMakeItemEditable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCustomizeContainer_ItemClick);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 505);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(876, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 481);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(876, 24);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 481);
			// 
			// UCProps
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.propertyCardPanel);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "UCProps";
			this.Size = new System.Drawing.Size(876, 505);
			this.Text = "XProps";
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.PropertyCardPanel_GetControlSettings);
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.PropertyCardPanel_SetControlSettings);
			this.Load += new System.EventHandler(this.XProps_Load);
			((System.ComponentModel.ISupportInitialize)(this.tlpLibrary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertyCardPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Layout
		#endregion PropertyCardSubMenus
    }
}
