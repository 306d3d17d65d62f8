/*
 * Builds a property card at run time from a stored design of groups and typed editors, binds each
 * editor to a named registry property of one element, and shows or edits those values.
 * Controls_GetControlSettings and LoadCard drive the flow: SetLayout creates the editors,
 * FindControlsRecursive pairs each one with a RegistryProperty in the controls dictionary, and
 * RegisterControlDataChangesToRepository fills them from the registry. Outside edit mode every
 * editor is read-only, and dated value tables are resolved for the moment set in the test panel.
 * In edit mode the context menu and editor buttons change values, which SaveDataRevision writes
 * back. editMode must be set before the design is built, because editor buttons and menus depend
 * on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using BeldaNo.UI.PropEditor;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.HitInfo;

namespace BeldaNo.UI
{
	/// <summary>
	/// This user control is a panel containing a property card.
	/// 
	/// It builds its editors from the stored card design and shows the property values of the
	/// element selected in the shell. In edit mode the values can be changed; otherwise they are
	/// shown for the date chosen in the test panel.
	/// </summary>
    public partial class PropertyCardPanel : ModuleControl
    {
	    /// <summary>
	    /// The shell that hosts this panel.
	    /// </summary>
	    private GarraTix.UI.IZennoDor shell;
	    /// <summary>
	    /// The type of the element the card applies to.
	    /// </summary>
	    private ElementType caType;
	    /// <summary>
	    /// The id of the element whose properties are shown.
	    /// </summary>
	    private Guid id;
	    /// <summary>
	    /// The id of the parent directory entry of the card's properties.
	    /// </summary>
	    private Guid parentGuid;
	    /// <summary>
	    /// The memory version of the card design loaded.
	    /// </summary>
	    private PropertyControls pc;
	    /// <summary>
	    /// True if the card is shown in edit mode.
	    /// </summary>
	    internal bool editMode;
	    /// <summary>
	    /// True once a key press on a read-only control has been handled.
	    /// </summary>
	    private bool keyPressHandled;
	    /// <summary>
	    /// The control the context menu or the last key press applies to.
	    /// </summary>
	    private BaseEdit activeControl;
	    /// <summary>
	    /// A flag that tells whether any of the properties in the design were changed or not.
	    /// </summary>
	    private bool somethingChanged;
	    /// <summary>
	    /// The control that gets the focus when the card is loaded again.
	    /// </summary>
	    private BaseEdit relevantControl;
	    /// <summary>
	    /// The name of the property card.
	    /// </summary>
	    private const string tagFilter = "PropertyCard";
	    /// <summary>
	    /// Owns the popup menus and the bar manager created with it; Dispose releases them through
	    /// this container.
	    /// </summary>
	    private System.ComponentModel.IContainer components;
	    /// <summary>
	    /// Hosts every editor built from the design. Its Items are searched to find the caption
	    /// item of an editor, and it is cleared and refilled whenever the design is rebuilt.
	    /// </summary>
	    private DevExpress.XtraLayout.LayoutControl layoutControlCard;
	    private DevExpress.XtraLayout.LayoutControlGroup layoutCard;
	    /// <summary>
	    /// Shared by the reference, executable and image pickers. Each sets its own Filter just
	    /// before showing it, so no filter carries over between them.
	    /// </summary>
	    private System.Windows.Forms.OpenFileDialog fileDialog1;
	    /// <summary>
	    /// Context menu for single editors, attached to each editor only in edit mode;
	    /// PopupMenu_Popup decides on each click which items are enabled, or cancels the menu.
	    /// </summary>
	    private DevExpress.XtraBars.PopupMenu popupMenuConfigureControl;
	    private DevExpress.XtraBars.BarManager barManager1;
	    private DevExpress.XtraBars.BarDockControl barDockControl1;
	    private DevExpress.XtraBars.BarDockControl barDockControlBottom2;
	    private DevExpress.XtraBars.BarDockControl barDockControlLeft2;
	    private DevExpress.XtraBars.BarDockControl barDockControlRight2;
	    /// <summary>
	    /// barButtonItem1 marks the clicked editor's property as inherited and saves the card.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
	    /// <summary>
	    /// barButtonItem2 makes a read-only, inherited editor editable; Controls_KeyPress also
	    /// triggers it from code.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
	    /// <summary>
	    /// barButtonItem3 empties the editor and saves at once.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barButtonItem3;
	    /// <summary>
	    /// barButtonItem4 loads an image file into a picture editor.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barButtonItem4;
	    /// <summary>
	    /// barButtonItem5 removes the editor's value, and saves at once only when that value was a
	    /// table.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barButtonItem5;
	    /// <summary>
	    /// barEditItem1 opens the dated value table of the editor's property.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barEditItem1;
	    /// <summary>
	    /// barButtonItem7 and barButtonItem8 sit on popupMenu1, the card-wide menu used outside
	    /// edit mode, to save a picture of the card or preview it for print.
	    /// </summary>
	    private DevExpress.XtraBars.BarButtonItem barButtonItem7;
	    private DevExpress.XtraBars.BarButtonItem barButtonItem8;
	    private DevExpress.XtraBars.PopupMenu popupMenu1;
	    /// <summary>
	    /// Holds the test panel with the date and time editors; it is visible only outside edit
	    /// mode.
	    /// </summary>
	    private DevExpress.XtraEditors.PanelControl xtraUserControl1_Left_Panel;
	    private DevExpress.XtraEditors.LabelControl labelControl1;
	    private DevExpress.XtraEditors.GroupControl xtraUserControl1_Fill_Panel;
	    private DevExpress.Utils.Layout.TablePanel tablePanel1;
	    /// <summary>
	    /// Supplies the time of day of the shown moment, combined with textBox1 in
	    /// TestSpoofDTControl_EditValueChanged.
	    /// </summary>
	    private DevExpress.XtraEditors.TimeEdit textBox2;
	    /// <summary>
	    /// Supplies the date of the shown moment; its Redo button resets the moment to now.
	    /// </summary>
	    private DevExpress.XtraEditors.DateEdit textBox1;
	    /// <summary>
	    /// The text on the file dialog filter for executable files.
	    /// </summary>
	    [Translatable]
	    public string StrExecutableFiles = @"Executable files|*.exe|Batch scripts|*.bat|Terminal emulators|*.cmd|Visual Basic scripts|*.vbs|CScript Scripts|*.wsf|Shell scripts|*.sh|Python scripts|*.py|Ruby scripts|*.rb";
	    /// <summary>
	    /// The text on the file dialog filter for any file.
	    /// </summary>
	    [Translatable]
	    public string StrAllFiles = @"All files";
	    /// <summary>
	    /// The error text in case the selected file is too big.
	    /// </summary>
	    [Translatable]
	    public string StrFileTooLarge = @"The file is too big, please select a smaller image.";
	    /// <summary>
	    /// "Warning" text.
	    /// </summary>
	    [Translatable]
	    public string StrWarning = @"Warning";
	    /// <summary>
	    /// The editors that the user control handles and their registry properties.
	    /// </summary>
	    private Dictionary<BaseEdit, RegistryProperty> controls = new Dictionary<BaseEdit, RegistryProperty>();
	    /// <summary>
	    /// The captions of the controls as given by the design.
	    /// </summary>
	    private Dictionary<BaseEdit, string> defaultCaptions = new Dictionary<BaseEdit, string>();
		/// <summary>
		/// The moment for which the property values are shown when not in edit mode.
		/// </summary>
		private DateTime currSpoofDT = DateTime.Now;

	    /// <summary>
	    /// Whether the panel shows its icon (module panels do, element panels do not).
	    /// </summary>
	    public bool CanDrawIcon { get; set; }

        /// <summary>
        /// Builds the fixed controls only; the card stays empty until Controls_GetControlSettings
        /// or LoadCard builds it from the design.
        /// </summary>
        public PropertyCardPanel()
		{
			InitializeComponent();
			// Users may not rearrange the card at run time, so its layout comes only from the
			// stored design.
			layoutControlCard.AllowCustomization = false;
		}
		/// <summary>
		/// Goes through the given controls and registers whichever are editors bound to a property.
		/// </summary>
		/// <param name="controls">
		/// The controls to track.
		/// </param>
		private void FindControlsRecursive(Control.ControlCollection controls)
		{
			// Only the direct children of the given collection are examined. An editor whose Tag
			// holds a non-blank string gets a fresh RegistryProperty named by that string. Editors
			// with no property name have a null Tag and are skipped. Adding an editor already in
			// the dictionary would throw, so callers clear controls first.
			foreach (Control child in controls)
				// only register editors that carry a property name
				if (child is BaseEdit edit && string.IsNullOrWhiteSpace(edit.Tag as string) == false)
					this.controls.Add(edit, new RegistryProperty(edit.Tag as string));
		}
		/// <summary>
		/// Reads the property values from the registry and shows them in the controls.
		/// </summary>
		private void RegisterControlDataChangesToRepository()
		{
			// The RegistryProperty objects of the controls dictionary are passed to the registry
			// as the array, and the loops below read their value, inherited and comment fields
			// afterwards.
			var registry = shell.PropertiesRegistry;
			ElementType ct = caType;
			Guid id = this.id;
			bool combineDistinctDesigns = true; 
			RegistryProperty[] regProperties = controls.Values.ToArray();
			bool hasBeenUpdated = true;
	        registry.GetPropsTable(ct, id, combineDistinctDesigns, regProperties, hasBeenUpdated);

	        // Outside edit mode every editor is read-only and no change handlers are attached, so
	        // nothing typed can reach SaveDataRevision.
	        if (!editMode)
	        {
		        foreach (var kvp in controls)
		        {
			        AddValue(kvp.Key, kvp.Value);
			        kvp.Key.Properties.ReadOnly = true;
		        }
		        return;
	        }

	        // The parent directory is looked up or created only in edit mode; its ID is stamped as
	        // ParentID on every property saved.
	        parentGuid = GetParentGUID();

	        foreach (var kvp in controls)
	        {
		        AddValue(kvp.Key, kvp.Value);

		        // An inherited value stays read-only until the override item or a key press makes
		        // it editable.
		        kvp.Key.Properties.ReadOnly = kvp.Value.inherited;
		        ((Control)kvp.Key).KeyPress += Controls_KeyPress;
		        // EditValueChanging cancels edits of tables and read-only properties.
		        // EditValueChanged sets somethingChanged, so the next settings save writes the
		        // values.
		        kvp.Key.EditValueChanging += Controls_EditValueChanging;
		        kvp.Key.EditValueChanged += Controls_EditValueChanged;
	        }
		}
		/// <summary>
		/// Adds the given property value to the given control.
		/// </summary>
		/// <param name="ctrl">
		/// The control to which to add the property value.
		/// </param>
		/// <param name="prop">
		/// The property, which contains the information to add to the control.
		/// </param>
		private void AddValue(BaseEdit ctrl, RegistryProperty prop)
		{
			// Resolves the value for the current mode first, so a dated table shows only the entry
			// valid at the chosen moment.
			object value = GetCurrentRegPropContentString(prop);

			// Pictures get the raw bytes of the binary data; other binary data are shown as text
			// further down.
			if (ctrl is PictureEdit && value is RegistryPropertyBinaryData imageData)
			{
				ctrl.EditValue = imageData.content;
			}
			else if (ctrl is RadioGroup radioCtrl)
			{
				// Radio items carry decimal values, so the stored value must be a boxed decimal to
				// match. With no match, or with a null value, the lookup yields null and no item
				// is selected.
				radioCtrl.SelectedIndex =
					radioCtrl.Properties.Items.IndexOf(
						radioCtrl.Properties.Items.Cast<RadioGroupItem>().FirstOrDefault(cond => cond.Value.Equals(value)));
			}
			else if (ctrl is CheckEdit checkCtrl)
			{
				// The null-to-false handler is detached while loading, so a stored null shows as a
				// grayed box instead of becoming false.
				checkCtrl.EditValueChanging -= Control_EditValueChanging;
				checkCtrl.EditValue = value;
				checkCtrl.EditValueChanging += Control_EditValueChanging;
			}
			else
			{
				RegistryPropertyBinaryData regBinaryData = value as RegistryPropertyBinaryData;
				if (regBinaryData != null)
				{
					// Binary data in a text-like editor, such as a reference or an executable
					// link, show as their comment or their file name.
					ctrl.EditValue = GetRegPropContentString(prop, regBinaryData);
				}
				else
				{
					ctrl.EditValue = value;
				}
			}

			// The caption lives on the layout item that hosts the editor, found by comparing its
			// Control. An editor not found in the layout keeps its caption unchanged.
			BaseLayoutItem relevantSibling =
				layoutControlCard.Items.Cast<BaseLayoutItem>().FirstOrDefault(cond => (cond as LayoutControlItem)?.Control == ctrl);

			if (relevantSibling == null)
				return;

			if (editMode)
			{
				var ptable = prop.value as PropertyTable;
				if (ptable != null)
				{
					// In edit mode a dated table shows its size after the design caption. For
					// example, a caption Speed with three entries reads Speed, then a line break,
					// then (3 entries).
					relevantSibling.Text = defaultCaptions[ctrl] + "\r\n(" + ptable.Entries.Length + " entries)";
					return;
				}
			}

			// Restores the design caption, so a value that stopped being a table loses the entry
			// count.
			relevantSibling.Text = defaultCaptions[ctrl];
		}
		/// <summary>
		/// Gets the value of a property that is to be shown: in edit mode the current value,
		/// otherwise the value of the table entry valid at the chosen moment.
		/// </summary>
		/// <param name="prop">
		/// The property to examine.
		/// </param>
		/// <returns>
		/// The property's value to show, or null if there is none at the chosen moment.
		/// </returns>
		private object GetCurrentRegPropContentString(RegistryProperty prop)
		{
			// In edit mode a table shows its current value. The table itself stays on the
			// property, so saving writes it back whole.
			if (editMode)
			{
				if (prop.value is PropertyTable)
					return ((PropertyTable)prop.value).GetCurrentValue();
				return prop.value;
			}

			var ptab = prop.value as PropertyTable;
			if (ptab == null)
				return prop.value;

			// The test moment is treated as local time and converted to UTC before being compared
			// with the entry start and end times.
			DateTime ctime = TimeZoneInfo.ConvertTimeToUtc(currSpoofDT);
			PropertyTableItem[] entries = ptab.Entries;

			// An empty table has nothing valid at any moment.
			if (entries.Length == 0)
				return null;

			// Picks the entry nearest to the moment with PositionType.Last; the checks below
			// reject it when the moment lies outside that entry's span.
			int entryIndex = ptab.GetNearestEntryIndex(ctime, PositionType.Last);

			// Comparing with a missing start yields false, so an entry without a start is never
			// excluded here. For example, an entry starting at 10:00 gives null for a moment of
			// 09:30.
			if (ctime < entries[entryIndex].startDT)
				return null;

			// entries that ended before the chosen moment are excluded
			DateTime? endDT = entries[entryIndex].endDT;
			// The end is exclusive: an entry ending at 12:00 still shows at 11:59 but not at
			// 12:00. An entry with no end stays valid from its start onward.
			if (endDT.HasValue &&
			    ctime >= entries[entryIndex].endDT)
				return null;

			return entries[entryIndex].value;
		}
		/// <summary>
		/// Gets the text to show for a property holding binary data: its comment if there is
		/// one, otherwise the name of the binary data.
		/// </summary>
		/// <param name="prop">
		/// The property.
		/// </param>
		/// <param name="regPropBinaryData">
		/// The binary data of the property.
		/// </param>
		/// <returns>
		/// The text to show in the control.
		/// </returns>
		private string GetRegPropContentString(RegistryProperty prop, RegistryPropertyBinaryData regPropBinaryData)
		{
			// For a table, the comment of the previous or current entry wins; otherwise the
			// property's own comment is used. The file name is the fallback in both cases.
			PropertyTable ctab = prop.value as PropertyTable;
			if (ctab != null)
			{
				PropertyTableItem entry = ctab.GetPrevOrCurrentEntry();
				if (!string.IsNullOrWhiteSpace(entry.comment))
					return entry.comment;
				return regPropBinaryData.name;
			}

			if (!string.IsNullOrWhiteSpace(prop.comment))
				return prop.comment;
			return regPropBinaryData.name;
		}
		/// <summary>
		/// Gets the ID of the parent directory entry of the card's properties, creating it
		/// if it doesn't exist yet.
		/// </summary>
		/// <returns>
		/// The ID of the parent directory entry.
		/// </returns>
		private Guid GetParentGUID()
		{
			// Asks the registry for the hidden _regparent property of this element. input and
			// output are the same object, so its fields are read back below.
			RegistryProperty input = new RegistryProperty("_regparent");
			var registry = shell.PropertiesRegistry;
			ElementType ct = caType;
			Guid id = this.id;
			bool combineDistinctDesigns = true;
			RegistryProperty output = input;
			registry.GetProps(ct, id, combineDistinctDesigns, output, default(DateTime));

			// An existing non-empty directory entry is reused, so repeated calls return the same
			// ID.
			if (!input.IsEmpty && input.IsDirectory)
				return input.ID;

			// Otherwise a new read-only directory entry is created under an empty parent ID and
			// stored at once.
			input = RegistryProperty.CreateDirectory("_regparent", Guid.Empty);
			input.IsReadOnly = true;
			input.value = "_regparent";
			shell.PropertiesRegistry.SetProps(caType, id, input, false, default(DateTime));
			// Marks the card as changed, so the next settings save also writes the values under
			// the new parent.
			somethingChanged = true;
			return input.ID;
		}


		#region control selection handling
        /// <summary>
        /// Creates the controls of the design and restores their layout.
        /// </summary>
        /// <param name="controls">
        /// The design's controls.
        /// </param>
        /// <param name="layoutArray">
        /// The stored layout of the controls.
        /// </param>
        private void SetLayout(PropertyControlItem[] controls, byte[] layoutArray)
		{
			// Removes earlier editors and groups. The controls and defaultCaptions dictionaries
			// must be cleared by the caller before a rebuild, since AddControlsRecursive adds to
			// them.
			layoutControlCard.Clear();

			// Editors are created first so the restored layout can place them by their design
			// names.
			if (controls != null)
				foreach (var controlsItem in controls)
					AddControlsRecursive(layoutControlCard.Root, controlsItem);

			// place the controls like in the card's design
			if (layoutArray != null)
			{
				try
				{
					// A damaged or mismatched layout stream is logged and ignored, and the editors
					// stay in their default order.
					layoutControlCard.RestoreLayoutFromStream(new MemoryStream(layoutArray));
				}
				catch (Exception exception)
				{
                    shell.Logger.LogError("The PropertyCard encountered a problem when trying to re-register controls. Details:", exception);
				}
			}
		}
        /// <summary>
        /// Recursively adds a design item (a group with its children, or a single control)
        /// to the given layout group.
        /// </summary>
        /// <param name="layoutGroup">
        /// The group to which to add the item.
        /// </param>
        /// <param name="controlItem">
        /// The design item to add.
        /// </param>
		private void AddControlsRecursive(LayoutControlGroup layoutGroup, PropertyControlItem controlItem)
		{
			// An item with a child array, even an empty one, becomes a group; only items without
			// children become editors.
			if (controlItem.childItems != null)
			{
				LayoutControlGroup currGroup = layoutGroup.AddGroup(controlItem.caption);
				currGroup.Name = controlItem.name;

				if (controlItem.isbold)
					currGroup.AppearanceItemCaption.Font = new Font(currGroup.AppearanceItemCaption.Font, FontStyle.Bold);

				foreach (var childItems in controlItem.childItems)
					AddControlsRecursive(currGroup, childItems);
				return;
			}

			// Unsupported property types yield null, and the item is skipped without a caption
			// entry.
			BaseEdit ctrl = GetControlByPropertyType(controlItem.propertyType);

			if (ctrl == null)
				return;

			ctrl.Name = controlItem.name;
			// The Tag is replaced by the property name, which FindControlsRecursive and
			// SaveDataRevision use as the registry key. Without a name the editor is marked pink
			// and is never registered.
			ctrl.Tag = controlItem.propertyName;
			if (string.IsNullOrEmpty(controlItem.propertyName))
			{
				ctrl.BackColor = Color.Pink;
			}
			else
			{
				ctrl.ToolTip = controlItem.toolTip;
			}

			if (controlItem.isbold)
				ctrl.Font = new Font(ctrl.Font, FontStyle.Bold);

			if (ctrl is RadioGroup radio)
			{
				// Radio item values are converted to decimal, so AddValue and GetControlDataValue
				// work with decimal values for tristate properties.
				radio.Properties.Items.AddRange((controlItem.subItems ?? new PropertyControlSubItem[0])
					.Select(cond => new RadioGroupItem(Convert.ToDecimal(cond.Value), cond.Caption)).ToArray());
			}
			else if (ctrl is LookUpEdit lookUp)
			{
				// The drop-down lists the design's sub-items, with their Value both shown and
				// stored; a missing list gives an empty drop-down.
				lookUp.Properties.DataSource = (controlItem.subItems ?? new PropertyControlSubItem[0]);
			}
			else if (ctrl is SpinEdit spin)
			{
				spin.Properties.IsFloatValue = controlItem.isfloat;
				spin.Properties.EditMask = controlItem.isfloat ? "n" : "n0";
				// Equal minimum and maximum, such as 0 and 0, mean no range was set, and the
				// editor keeps its default limits.
				if (controlItem.min != controlItem.max)
				{
					spin.Properties.MinValue = controlItem.min;
					spin.Properties.MaxValue = controlItem.max;
				}
			}
			else if (ctrl is ProgressBarControl prog)
			{
				if (controlItem.min != controlItem.max)
				{
					// The progress range is truncated to whole numbers; for example, 0.5 to 99.9
					// becomes 0 to 99.
					prog.Properties.Minimum = (int)controlItem.min;
					prog.Properties.Maximum = (int)controlItem.max;
				}
			}

			layoutGroup.AddItem(controlItem.caption, ctrl);
			// Each editor's design caption is remembered so AddValue can restore it after it has
			// shown a table's entry count. Adding the same editor twice would throw.
			defaultCaptions.Add(ctrl, controlItem.caption);
		}
        /// <summary>
        /// Given a property type, returns an edit control to be placed in the user control.
        /// </summary>
        /// <param name="regPropertyType">
        /// The property type being evaluated.
        /// </param>
        /// <returns>
        /// An equivalent control to the given property type. Null if there is none.
        /// </returns>
		private BaseEdit GetControlByPropertyType(PropType regPropertyType)
		{
			// Besides choosing the editor class, sets behaviour for each type: left-aligned text,
			// nullable inputs, and the handlers for mouse, double click, links and buttons.
			BaseEdit newControl;
			switch (regPropertyType)
			{
				case PropType.String:
				case PropType.Text:
					newControl = new TextEdit();
					newControl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					break;
				case PropType.Date:
					newControl = new DateEdit();
					newControl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					((DateEdit)newControl).Properties.AllowDropDownWhenReadOnly = DefaultBoolean.False;
					break;
				case PropType.Time:
					newControl = new TimeEdit();
					newControl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					((TimeEdit)newControl).Properties.AllowNullInput = DefaultBoolean.True;
					break;
				case PropType.Memo:
					newControl = new MemoEdit();
					newControl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					break;
				case PropType.Color:
					newControl = new ColorPickEdit();
					((ColorPickEdit)newControl).Properties.StoreColorAsInteger = true;
					((ColorPickEdit)newControl).Properties.AllowNullInput = DefaultBoolean.True;
					((ColorPickEdit)newControl).Properties.ShowSystemColors = false;
					break;
				case PropType.Tristate:
					newControl = new RadioGroup();
					break;
				case PropType.Integer:
					newControl = new SpinEdit();
					newControl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					((SpinEdit)newControl).Properties.AllowNullInput = DefaultBoolean.True;
					break;
				case PropType.Boolean:
					// a checkbox, either checked, unchecked or grayed
					newControl = new CheckEdit {Text = ""};
					((CheckEdit)newControl).Properties.AllowGrayed = true;
					((CheckEdit)newControl).EditValueChanging += Control_EditValueChanging;
					break;
				case PropType.Progress:
					newControl = new ProgressBarControl();
					// Both the down and the move handler set the value, so clicking or dragging
					// along the bar picks a value.
					newControl.MouseDown += ProgressBarControlMouseDown;
					newControl.MouseMove += ProgressBarControlMouseMove;
					((ProgressBarControl)newControl).Properties.ShowTitle = true;
					break;
				case PropType.Image:
					newControl = new PictureEdit();
					((PictureEdit)newControl).Properties.SizeMode = PictureSizeMode.Squeeze;
					((PictureEdit)newControl).MouseDoubleClick += PicturePropertyControlMouseDoubleClick;
					break;
				case PropType.Reference:
					// a link to a stored file
					newControl = new HyperLinkEdit();
					RepositoryItemHyperLinkEdit item = ((HyperLinkEdit)newControl).Properties;
					// The file button exists only when editMode is already true at build time.
					if (editMode)
					{
						item.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) {Image = Properties.Resources.file_go});
						item.ButtonClick += ReferencePropertyControlButtonClick;
					}
					((HyperLinkEdit)newControl).OpenLink += ReferenceHyperLinkEditControlOpenLink;
					break;
				case PropType.Choice:
					// a bunch of choices in a drop-down box
					newControl = new LookUpEdit();
					((LookUpEdit)newControl).Properties.Columns.Add(new LookUpColumnInfo("Value"));
					((LookUpEdit)newControl).Properties.ShowHeader = false;
					((LookUpEdit)newControl).Properties.ShowFooter = false;
					((LookUpEdit)newControl).Properties.DisplayMember = "Value";
					((LookUpEdit)newControl).Properties.ValueMember = "Value";
					((LookUpEdit)newControl).Properties.NullText = "";
					break;
				case PropType.ExecutableLink:
					newControl = new ExecutableLinkEdit();
					RepositoryItemHyperLinkEdit prop = ((ExecutableLinkEdit)newControl).Properties;
					if (editMode)
					{
						prop.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) {Image = Properties.Resources.file_go});
						prop.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) {Image = Properties.Resources.file_args});
						// Both buttons share one handler, which tells them apart by button index:
						// 0 picks the program and 1 edits its arguments.
						prop.ButtonClick += ExecutableLinkControl_ButtonClick;
					}

					((ExecutableLinkEdit)newControl).OpenLink += ExecutableLinkControlOpenLink;
					break;
				default:
					return null;
			}

			newControl.Visible = true;
			// The timestamp name is provisional; AddControlsRecursive replaces Name and Tag with
			// the design's values.
			newControl.Name = "PropertyControl" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
			newControl.Tag = newControl.Name;

			// Only edit mode attaches the per-editor context menu; outside edit mode the card-wide
			// menu is used.
			if (editMode)
				barManager1.SetPopupContextMenu(newControl, popupMenuConfigureControl);

			return newControl;
		}

        /// <summary>
        /// Given a control, returns the equivalent property type.
        /// </summary>
        /// <param name="control">
        /// The control to convert into a property type.
        /// </param>
        /// <returns>
        /// An equivalent property type to the given control; text if the control isn't recognized.
        /// </returns>
		private PropType GetCardControlType(BaseEdit control)
		{
			// Maps an editor back to the property type that is stored on save.
			if (control is DateEdit) return PropType.Date;
			if (control is TimeEdit) return PropType.Time;
			if (control is MemoEdit) return PropType.Memo;
			if (control is ColorPickEdit) return PropType.Color;
			if (control is CheckEdit) return PropType.Boolean;
			if (control is RadioGroup) return PropType.Tristate;
			if (control is LookUpEdit) return PropType.Choice;
			if (control is SpinEdit) return PropType.Integer;
			if (control is ProgressBarControl) return PropType.Progress;
			if (control is PictureEdit) return PropType.Image;
			// ExecutableLinkEdit is tested before HyperLinkEdit so it is not reported as a
			// reference. TextEdit comes last because DateEdit, TimeEdit, MemoEdit, SpinEdit and
			// other editors above derive from it in DevExpress.
			if (control is ExecutableLinkEdit) return PropType.ExecutableLink;
			if (control is HyperLinkEdit) return PropType.Reference;
			if (control is TextEdit) return PropType.Text;
			return PropType.Text;
		}
        #endregion
        #region control update content handling
        /// <summary>
        /// Gets a control's value to be saved to the registry.
        /// </summary>
        /// <param name="ctrl">
        /// The control whose value is being evaluated.
        /// </param>
        /// <returns>
        /// The control's value, or null if it is empty.
        /// </returns>
		private object GetControlDataValue(BaseEdit ctrl)
		{
			// A table is saved whole, whatever the editor shows.
			if (controls[ctrl].value is PropertyTable)
				return controls[ctrl].value;

			// Date, time and memo values are saved as their displayed text, and an empty text is
			// saved as null.
			if (ctrl is DateEdit || ctrl is TimeEdit || ctrl is MemoEdit)
			{
				if (string.IsNullOrEmpty(ctrl.Text))
					return null;

				return ctrl.Text;
			}

			if (ctrl is ColorPickEdit)
			{
				// Colors are stored as integers, so 0 or null counts as no color and is saved as
				// null.
				if (ctrl.EditValue == null || ctrl.EditValue.Equals(0))
					return null;

				return ctrl.EditValue;
			}

			if (ctrl is CheckEdit checkCtrl)
			{
				// The three check states map to true, false and null.
				if (checkCtrl.CheckState == CheckState.Checked)
					return true;

				if (checkCtrl.CheckState == CheckState.Unchecked)
					return false;

				return null;
			}

			if (ctrl is RadioGroup || ctrl is LookUpEdit)
			{
				if (string.IsNullOrEmpty(ctrl.Text))
					return null;

				// A radio group saves its decimal item value, while a drop-down saves its
				// displayed text.
				return ctrl is RadioGroup ? ctrl.EditValue : ctrl.Text;
			}

			if (ctrl is SpinEdit)
				return ctrl.EditValue;

			if (ctrl is ProgressBarControl)
			{
				if (string.IsNullOrEmpty(ctrl.Text))
					return null;

				return ctrl.Text;
			}

			// the binary data are kept in the property itself
			if (ctrl is PictureEdit || ctrl is ExecutableLinkEdit || ctrl is HyperLinkEdit)
				return controls[ctrl].value;

			if (string.IsNullOrEmpty(ctrl.Text))
				return null;

			return ctrl.Text;
		}
        #endregion
        #region control behaviors
        /// <summary>
        /// Sets the shown moment to now and focuses the control that was last selected.
        /// </summary>
        /// <param name="sender">
        /// The user control.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
		private void PropertyCardPanel_Load(object sender, EventArgs e)
		{
			// The shown moment is reset to now on every load, and the test editors are updated
			// without reloading the values.
			ChangeSpoofDT(DateTime.Now);

			if (DesignMode)
				return;

			if (pc == null)
				return;

			// The design's name field holds the Tag of the editor that was selected when settings
			// were last saved; in edit mode that editor gets the focus again.
			string name = pc.name;
			if (!editMode || name == null)
				return;

			relevantControl = controls.Keys.FirstOrDefault(cond => (string)cond.Tag == name);
			if (relevantControl == null)
				return;

			relevantControl.Focus();
			if (layoutControlCard != null)
				layoutControlCard.ActiveControl = relevantControl;
			// Cleared so that a later settings save doesn't record a stale selection.
			relevantControl = null;
		}
		/// <summary>
		/// Stores the selected control in the design and saves the changed values.
		/// </summary>
		/// <param name="sender">
		/// The user control.
		/// </param>
		/// <param name="e">
		/// The arguments giving access to the shell.
		/// </param>
		private void Controls_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!editMode)
				return;

			// Records which editor to focus next time, taken from relevantControl, which the menu
			// handlers set.
			var design = e.ShellProvider.GetMySettings(SettingsType.Control, ElementType.Common, Guid.Empty, InheritType.Inherited)
				.To<PropertyControls>();

			if (design != null)
				design.name = relevantControl != null ? (string)relevantControl.Tag : null;

			relevantControl = null;
			// Only a pending change triggers the save; menu handlers that have already saved reset
			// the flag first.
			if (somethingChanged)
				SaveDataRevision(null);
		}
		/// <summary>
		/// Loads the card design and the property values of the given element.
		/// </summary>
		/// <param name="sender">
		/// The user control.
		/// </param>
		/// <param name="e">
		/// The arguments giving the shell and the element's id.
		/// </param>
		private void Controls_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Sets the shell, the element id and the design in that order; everything below
			// depends on them.
			shell = (GarraTix.UI.IZennoDor)e.ShellProvider;
			id = e.Guid;
			pc = e.ShellProvider.GetMySettings(SettingsType.Control, ElementType.Common, Guid.Empty, InheritType.Inherited).To<PropertyControls>();

			if (pc != null)
			{
				// The design decides which element type the card applies to, and that type is used
				// for every registry access.
				caType = pc.ApplyTo;
				// The card is hidden and updates are batched during the rebuild, so the layout
				// isn't redrawn for each editor added.
				layoutControlCard.BeginUpdate();
				layoutControlCard.Visible = false;
				controls.Clear();
				defaultCaptions.Clear();
				SetLayout(pc.Controls, pc.Layout);
				// Must follow SetLayout, because editors are registered only once they are in the
				// layout. It must also precede the value load, which reads the dictionary.
				FindControlsRecursive(layoutControlCard.Controls);
				RegisterControlDataChangesToRepository();
				layoutControlCard.EndUpdate();
				layoutControlCard.Visible = true;
			}

			if (editMode)
			{
				// Edit mode hides the test panel and returns before the card-wide menu is
				// attached.
				xtraUserControl1_Left_Panel.Visible = false;
				return;
			}

			xtraUserControl1_Left_Panel.Visible = true;
			barManager1.SetPopupContextMenu(layoutControlCard, popupMenu1);
		}
		/// <summary>
		/// Reloads the card for the element currently selected in the viewer.
		/// </summary>
		/// <param name="agShell">
		/// The shell.
		/// </param>
		/// <param name="rebuild">
		/// True to rebuild the controls from the design.
		/// </param>
		internal void LoadCard(GarraTix.IZennoDor agShell, bool rebuild)
		{
			// Rereads the design each time. With rebuild false the existing editors are kept, and
			// only the element and the values change.
			pc = agShell.GetMySettings(SettingsType.Control, ElementType.Common, Guid.Empty, InheritType.Inherited).To<PropertyControls>();

			if (rebuild)
			{
				if (pc != null)
				{
					defaultCaptions.Clear();
					SetLayout(pc.Controls, pc.Layout);
				}
				// The dictionary is rebuilt from whatever editors the layout holds, even when no
				// design was found.
				controls.Clear();
				FindControlsRecursive(layoutControlCard.Controls);
			}

			// With no registered editors there is nothing to show, and the element id is left as
			// it was.
			if (!controls.Any())
				return;

			var viewer = (IViewerProvider)agShell.Viewer;

			// The current element or group of the card's type comes from the viewer; other types
			// get an empty id.
			switch (caType)
			{
				case ElementType.Device:
					id = viewer.GetCurrentDSGroupOrDevice();
					break;
				case ElementType.GeoFence:
					id = viewer.GetCurrentGSGroupOrGeoFence();
					break;
				case ElementType.Driver:
					id = viewer.GetCurrentDrSGroupOrDriver();
					break;
				case ElementType.Implement:
					id = viewer.GetCurrentISGroupOrImplement();
					break;
				default:
					id = Guid.Empty;
					break;
			}

			RegisterControlDataChangesToRepository();
		}
		/// <summary>
		/// Prevents changing values that are property tables or read-only.
		/// </summary>
		/// <param name="sender">
		/// The changed control.
		/// </param>
		/// <param name="e">
		/// Arguments providing the new value.
		/// </param>
		private void Controls_EditValueChanging(object sender, ChangingEventArgs e)
		{
			if (!editMode)
				return;

			BaseEdit ctrl = sender as BaseEdit;
			if (ctrl == null)
				return;

			// Property tables change only through the table editor, and read-only properties not
			// at all, so direct edits are cancelled.
			if (controls[ctrl].value is PropertyTable || controls[ctrl].IsReadOnly)
				e.Cancel = true;
		}
		/// <summary>
		/// Handles key presses on the controls; typing into a read-only control triggers the
		/// override menu item.
		/// </summary>
		/// <param name="sender">
		/// The control.
		/// </param>
		/// <param name="e">
		/// The key press arguments.
		/// </param>
		private void Controls_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (keyPressHandled)
				e.Handled = true;

			// Remembers the editor so the override handler invoked below acts on it.
			activeControl = (BaseEdit)sender;

			if (activeControl.Properties.ReadOnly)
			{
				// Typing into a read-only editor runs the override item's click, which makes the
				// editor editable, and the key itself is swallowed.
				barButtonItem2.PerformClick();
				e.Handled = keyPressHandled = true;
			}
		}
		/// <summary>
		/// Check boxes cannot have an empty value; an empty value becomes false.
		/// </summary>
		/// <param name="sender">
		/// The control whose value is changing.
		/// </param>
		/// <param name="e">
		/// Arguments specifying new value information for the control.
		/// </param>
		private void Control_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Turns a cleared check box into false. Code that must store null detaches this
			// handler around the assignment.
			if (e.NewValue == null)
				e.NewValue = false;
		}
		/// <summary>
		/// Remembers that a value was changed.
		/// </summary>
		/// <param name="sender">
		/// The changed control.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		private void Controls_EditValueChanged(object sender, EventArgs e)
		{
			// Read by Controls_SetControlSettings to decide whether to save.
			somethingChanged = true;
		}
		/// <summary>
		/// Sets the progress bar value with the mouse.
		/// </summary>
		/// <param name="sender">
		/// The progress bar.
		/// </param>
		/// <param name="e">
		/// The mouse arguments.
		/// </param>
		private void ProgressBarControlMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			ProgressBarControl ctrl = sender as ProgressBarControl;

			// Read-only bars and table-valued properties ignore the mouse.
			if (ctrl == null || ctrl.ReadOnly || ctrl.Properties.ReadOnly || controls[ctrl].value is PropertyTable)
				return;

			// The click position divided by the width gives the fraction of the range. For
			// example, x = 50 on a bar 200 pixels wide with range 0 to 100 gives 25.
			ctrl.EditValue = (int)((e.Location.X / (double)ctrl.Width) *
			                       (ctrl.Properties.Maximum - ctrl.Properties.Minimum));
		}
		/// <summary>
		/// Sets the progress bar value while the mouse is dragged.
		/// </summary>
		/// <param name="sender">
		/// The progress bar.
		/// </param>
		/// <param name="e">
		/// The mouse arguments.
		/// </param>
		private void ProgressBarControlMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			ProgressBarControl ctrl = sender as ProgressBarControl;

			if (ctrl == null || ctrl.ReadOnly || ctrl.Properties.ReadOnly || controls[ctrl].value is PropertyTable)
				return;

			// Same calculation as on mouse down, repeated while the left button is held, so the
			// value follows a drag.
			ctrl.EditValue = (int)((e.Location.X / (double)ctrl.Width) *
			                       (ctrl.Properties.Maximum - ctrl.Properties.Minimum));
		}
		/// <summary>
		/// Opens the image of a picture control in its default application.
		/// </summary>
		/// <param name="sender">
		/// The image control whose contents to display.
		/// </param>
		/// <param name="e">
		/// The mouse arguments.
		/// </param>
		private void PicturePropertyControlMouseDoubleClick(object sender, MouseEventArgs e)
		{
			PictureEdit ctrl = sender as PictureEdit;

			if (ctrl == null)
				return;

			if (!controls.ContainsKey(ctrl))
				return;

			// Uses the value valid for the current mode, so a dated table opens the image of the
			// entry that is shown.
			RegistryPropertyBinaryData regImageData = GetCurrentRegPropContentString(controls[ctrl]) as RegistryPropertyBinaryData;

			if (regImageData == null)
				return;

			// Only the file name is kept, so the image is written directly into the temporary
			// folder, replacing any file of the same name there.
			string fullPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(regImageData.name));
			File.WriteAllBytes(fullPath, regImageData.content);

			// The shell opens the file with the application associated with its extension.
			Process.Start(new ProcessStartInfo {FileName = fullPath, UseShellExecute = true});
		}
		/// <summary>
		/// Lets the user choose a file to store in a reference control.
		/// </summary>
		/// <param name="sender">
		/// The control whose button had been clicked.
		/// </param>
		/// <param name="e">
		/// The button arguments.
		/// </param>
		private void ReferencePropertyControlButtonClick(object sender, ButtonPressedEventArgs e)
		{
			BaseEdit ctrl = sender as BaseEdit;

			if (ctrl == null)
				return;

			// Same guards as for other edits: read-only editors, tables and read-only properties
			// can't take a file.
			if (ctrl.Properties.ReadOnly || controls[ctrl].value is PropertyTable || controls[ctrl].IsReadOnly)
				return;

			fileDialog1.Filter = StrAllFiles + " (*.*)|*.*";

	        if (fileDialog1.ShowDialog() != DialogResult.OK)
		        return;

	        // The stream serves only the size check; the content is read again by path below.
	        Stream fileRead = fileDialog1.OpenFile();
	        try
	        {
		        // Files above 10,000,000 bytes are rejected with a warning before their content is
		        // read.
		        if (fileRead.Length > 10000000)
		        {
			        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			        return;
		        }

		        // The whole file is read into memory and stored under its bare file name.
		        RegistryPropertyBinaryData regImageData = new RegistryPropertyBinaryData
		        {
			        name = Path.GetFileName(fileDialog1.FileName),
			        content = File.ReadAllBytes(fileDialog1.FileName),
		        };

		        ctrl.EditValue = regImageData.name;
		        // Only the property changes here; the data reach the registry with the next
		        // SaveDataRevision.
		        controls[ctrl].value = regImageData;
	        }
	        finally
	        {
		        if (fileRead != null) ((IDisposable)fileRead).Dispose();
	        }
        }
		/// <summary>
		/// Lets the user choose the program (first button) or its arguments (second button)
		/// of an executable link control.
		/// </summary>
		/// <param name="sender">
		/// The control whose button had been clicked.
		/// </param>
		/// <param name="e">
		/// The button arguments.
		/// </param>
		private void ExecutableLinkControl_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			BaseEdit ctrl = sender as BaseEdit;

			if (ctrl == null)
				return;

			if (ctrl.Properties.ReadOnly || controls[ctrl].value is PropertyTable || controls[ctrl].IsReadOnly)
				return;

			RegistryPropertyBinaryData regImageData;
			int buttonIndex = e.Button.Index;

	        if (buttonIndex == 0)
	        {
		        // Executable types come first in the filter, then all files.
		        fileDialog1.Filter = StrExecutableFiles + "|All files|*.*";

		        // exit early because the user selected "cancel" in the file dialog
		        if (fileDialog1.ShowDialog() != DialogResult.OK)
			        return;

		        // The full path is kept as the name and no content is stored, so the link points
		        // to the program on this machine.
		        regImageData = new RegistryPropertyBinaryData
		        {
			        name = fileDialog1.FileName,
			        content = null,
		        };

		        ctrl.EditValue = regImageData.name;
		        controls[ctrl].value = regImageData;
		        return;
	        }

	        if (buttonIndex != 1)
		        return;

	        // Button 1 edits the arguments. The path is shown in the form, but only the arguments
	        // are read back.
	        ExecutableArgumentsEdit form = new ExecutableArgumentsEdit();
	        try
	        {
		        object regProp = controls[ctrl]?.value;
		        regImageData = regProp as RegistryPropertyBinaryData;

		        if (regImageData != null)
		        {
			        form.textBoxFilePath.Text = regImageData.name;
			        form.textBoxParameters.Text = regImageData.args;
		        }
		        else
		        {
			        // Without existing link data, a new empty record holds the arguments.
			        regImageData = new RegistryPropertyBinaryData();
		        }

		        // Translates the form's texts through the shell before showing it.
		        shell.TranslateForm(form);

		        if (form.ShowDialog() == DialogResult.OK)
		        {
			        regImageData.args = form.textBoxParameters.Text;

			        controls[ctrl].value = regImageData;
		        }
	        }
	        finally
	        {
		        if (form != null) ((IDisposable)form).Dispose();
	        }
        }
		/// <summary>
		/// Opens the file stored in a reference control.
		/// </summary>
		/// <param name="sender">
		/// The control whose link was activated.
		/// </param>
		/// <param name="e">
		/// The link arguments.
		/// </param>
		private void ReferenceHyperLinkEditControlOpenLink(object sender, OpenLinkEventArgs e)
		{
			HyperLinkEdit ctrl = sender as HyperLinkEdit;

			if (ctrl == null)
				return;

			RegistryPropertyBinaryData regImageData = GetCurrentRegPropContentString(controls[ctrl]) as RegistryPropertyBinaryData;

			if (regImageData == null)
				return;

			// As with pictures, the stored bytes are written to the temporary folder under their
			// file name and opened from there.
			string fullPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(regImageData.name));
			File.WriteAllBytes(fullPath, regImageData.content);

			try
			{
				Process.Start(new ProcessStartInfo { FileName = fullPath, UseShellExecute = true });
			}
			catch (Exception exception)
			{
				// A failure to open is logged, and the link still counts as handled.
				shell.Logger.LogError("The card was unable to launch the file containing the fax graphic data.", exception);
			}

			// handled: do not open any additional links in a browser
			e.Handled = true;
		}
		/// <summary>
		/// Starts the program stored in an executable link control with its arguments.
		/// </summary>
		/// <param name="sender">
		/// The control whose link was activated.
		/// </param>
		/// <param name="e">
		/// The link arguments.
		/// </param>
		private void ExecutableLinkControlOpenLink(object sender, OpenLinkEventArgs e)
		{
			HyperLinkEdit ctrl = sender as HyperLinkEdit;

			if (ctrl == null)
				return;

			RegistryPropertyBinaryData regImageData = GetCurrentRegPropContentString(controls[ctrl]) as RegistryPropertyBinaryData;

			// Nothing is started without a stored program path.
			if (regImageData?.name == null)
				return;

			try
			{
				// Environment variables in the path, such as %ProgramFiles%, are expanded, and the
				// placeholders in the arguments are filled from the current element.
				Process.Start(new ProcessStartInfo
				{
					FileName = Environment.ExpandEnvironmentVariables(regImageData.name),
					Arguments = GetRegArgsValue(regImageData.args),
					UseShellExecute = true,
				});
			}
			catch (Exception exception)
			{
				shell.Logger.LogError("There was a problem launching the hyperlink/executable file.", exception);
			}

			// handled: do not open any additional links in a browser
			e.Handled = true;
		}
		/// <summary>
		/// Replaces the placeholders in the arguments of a program with the values of the
		/// current element.
		/// </summary>
		/// <param name="args">
		/// The arguments with placeholders.
		/// </param>
		/// <returns>
		/// The arguments with the values filled in.
		/// </returns>
		private string GetRegArgsValue(string args)
		{
			// Empty or null arguments give an empty string without querying the shell.
			if (string.IsNullOrEmpty(args))
				return string.Empty;

			var values = new Dictionary<string, string>();
			// {ID} is always available; the other placeholders need the shell.
			values.Add("{ID}", id.ToString());

			if (shell != null)
			{
				// First throws when no node of the card's type has the current id, so the current
				// element must be among the shell's nodes.
				GroupOrElementInfo element = shell.GetElementNodes(caType, Guid.Empty, true).First(IsCurrentElement);
				values.Add("{Name}", element.Name);
				values.Add("{ParentID}", (element.Parent != null ? element.Parent.GUID : Guid.Empty).ToString());
				values.Add("{ParentName}", element.Parent != null ? element.Parent.Name : "");

				OnlineInfo[] onlineInfos = ((IViewerProvider)shell.Viewer).GetOnlineInfoArray(id) ?? new OnlineInfo[0];
				// Live parameters are preferred and archived ones are the fallback; with neither,
				// no {Param:...} placeholders are added.
				OnlineInfo online = onlineInfos.FirstOrDefault(info => info.sourceType == SourceType.Online)
				                    ?? onlineInfos.FirstOrDefault(info => info.sourceType == SourceType.Archive);

				if (online?.finalParams != null)
					foreach (var param in online.finalParams)
						values.Add("{Param:" + param.Key.Replace("{", "").Replace("}", "") + "}",
							param.Value == null ? "" : param.Value.ToString());

				// Binary property types are left out. Every other property of the element becomes
				// a {Prop:name} placeholder holding its current value, or an empty string for
				// null.
				RegistryProperty[] props = shell.PropertiesRegistry.GetPropTypes(caType, id, true)
					.Where(type => type.Value != PropType.Reference && type.Value != PropType.Image &&
					               type.Value != PropType.File && type.Value != PropType.ExecutableLink)
					.Select(type => new RegistryProperty(type.Key))
					.ToArray();
				shell.PropertiesRegistry.GetProps(caType, id, true, props, default(DateTime));

				foreach (RegistryProperty prop in props)
					values.Add("{Prop:" + prop.name + "}", prop.value != null ? prop.value.ToString() : "");
			}

			foreach (var pair in values)
			{
				// Quotes inside a value are escaped, and a value containing a space or a quote is
				// wrapped in quotes; for example, a name Truck 7 becomes "Truck 7" in the
				// arguments.
				string value = pair.Value.Replace("\"", "\\\"");
				args = args.Replace(pair.Key, value.Contains(' ') || value.Contains('"') ? "\"" + value + "\"" : value);
			}

			return args;
		}
		/// <summary>
		/// Tells whether the given element is the current one.
		/// </summary>
		private bool IsCurrentElement(GroupOrElementInfo element)
		{
			// Predicate for the node search in GetRegArgsValue.
			return element.GUID == id;
		}

		#endregion
		#region control popup menu handling
		/// <summary>
		/// Gets a callback just before the context menu of a control gets shown and enables
		/// its items.
		/// </summary>
		/// <param name="sender">
		/// The popup menu.
		/// </param>
		/// <param name="e">
		/// The arguments that allow cancelling the popup menu.
		/// </param>
		private void PopupMenu_Popup(object sender, CancelEventArgs e)
		{
			// Outside edit mode the per-editor menu never opens.
			if (!editMode)
			{
				e.Cancel = true;
				return;
			}

			// The mouse position, not the focus, decides which layout item was clicked.
			Point relativePos = layoutControlCard.PointToClient(Control.MousePosition);
			var hitInfo = layoutControlCard.CalcHitInfo(relativePos);

			LayoutControlItem ctrl = hitInfo.Item as LayoutControlItem;

			// Only a click on an editor item that carries a property name opens the menu;
			// otherwise the item tags are cleared and the menu is cancelled.
			if ((hitInfo.HitType != LayoutItemHitTest.Item && hitInfo.HitType != LayoutItemHitTest.ControlsArea) ||
			    ctrl == null ||
			    !(ctrl.Control is BaseEdit) ||
			    string.IsNullOrEmpty(ctrl.Control.Tag as string))
			{
				barButtonItem2.Tag =
					barButtonItem3.Tag =
						barButtonItem1.Tag =
							barButtonItem4.Tag =
								barButtonItem5.Tag = null;
				e.Cancel = true;
				return;
			}

			// Sets the editor that all item handlers act on.
			activeControl = ctrl.Control as BaseEdit;

			bool isTable = controls[activeControl].value is PropertyTable;
			bool isReadOnly = controls[activeControl].IsReadOnly;

			// Each item is enabled only when its handler can act. The table editor and the clear
			// item need both an editable property and an editable editor.
			barEditItem1.Enabled = !isReadOnly && !activeControl.ReadOnly;

			barButtonItem2.Tag =
				barButtonItem3.Tag =
					barButtonItem1.Tag =
						barButtonItem4.Tag =
							barButtonItem5.Tag = ctrl;

			// Override is offered only for an editor made read-only by inheritance while its
			// property itself is writable.
			barButtonItem2.Enabled = !isReadOnly && activeControl.ReadOnly;

			// Marking a property as inherited needs a value to give up.
			barButtonItem1.Enabled = !isReadOnly &&
			                         activeControl.EditValue != null &&
			                         !activeControl.ReadOnly;

			barButtonItem3.Enabled = !isReadOnly && !activeControl.ReadOnly;

			// Loading an image applies only to picture editors holding a plain value.
			barButtonItem4.Enabled = !isReadOnly &&
			                         ctrl.Control is PictureEdit &&
			                         !activeControl.ReadOnly &&
			                         !isTable;

			// Deletion checks the read-only flag of the editor's properties and needs a value.
			barButtonItem5.Enabled = !isReadOnly &&
			                         !activeControl.Properties.ReadOnly &&
			                         activeControl.EditValue != null;
		}


		/// <summary>
		/// Clears the value of the control and saves the card.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void ClearMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Remembered so the settings save gives this editor the focus again.
			relevantControl = activeControl;

			// Link and picture data live in the property, so they are cleared there as well.
			if (activeControl is PictureEdit || activeControl is ExecutableLinkEdit || activeControl is HyperLinkEdit)
				controls[activeControl].value = null;

			if (activeControl is CheckEdit checkCtrl)
			{
				checkCtrl.EditValueChanging -= Control_EditValueChanging;
				checkCtrl.EditValue = null;
				checkCtrl.EditValueChanging += Control_EditValueChanging;
			}
			else
			{
				activeControl.EditValue = null;
			}

			// The flag is reset before saving because SaveDataRevision writes every editable value
			// at once.
			somethingChanged = false;
			SaveDataRevision(null);
		}
		/// <summary>
		/// Marks the control's property as inherited from the parent and saves the card.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void ContextUndoSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			relevantControl = activeControl;
			somethingChanged = false;
			// Passing the editor marks its property as inherited in the saved set; every other
			// editable value is saved too.
			SaveDataRevision(activeControl);
		}
		/// <summary>
		/// Opens the dated value table of the control's property.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void ContextSensitiveMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Read-only properties have no table editor.
			RegistryProperty regProp = controls[activeControl];

			if (regProp.IsReadOnly)
				return;

			PropertyTable regTable = regProp.value as PropertyTable;

			PropertyTable customItems;
	        if (regTable != null)
	        {
		        // Works on a copy, so cancelling the table form leaves the stored table untouched.
		        customItems = (PropertyTable)regTable.Clone();
	        }
			else
	        {
		        // A plain value starts the table as a single entry holding the editor's current
		        // value.
		        PropertyTableItem customItem = new PropertyTableItem
		        {
			        value = GetControlDataValue(activeControl),
		        };

				customItems = new PropertyTable(GetCardControlType(activeControl));
				customItems.addEntry(customItem);
			}

			// The table form edits customItems in place; false means the form was cancelled, and
			// nothing changes.
			if (shell.OpenPropertiesRegistryTableForm(id, regProp.ID, customItems, activeControl.Tag as string) == false)
				return;

	        int count = customItems.Entries.Length;

	        // With no entries the value is removed, and the property is reset for its type through
	        // correctByType.
	        if (count == 0)
	        {
		        regProp.value = null;
		        regProp.comment = null;
		        regProp.correctByType();
	        }
	        else if (count == 1)
	        {
		        PropertyTableItem item = customItems.Entries[0];
		        // A single entry with neither start nor end is not dated, so it is stored as a
		        // plain value and shown in the editor; a single dated entry stays a table.
		        if (item != null && !item.startDT.HasValue && !item.endDT.HasValue)
		        {
			        // a single undated entry is kept as a plain value
			        regProp.value = item.value;
			        regProp.comment = item.comment;
			        activeControl.EditValue = regProp.value;
		        }
		        else
		        {
			        regProp.value = customItems;
		        }
	        }
	        else
	        {
		        regProp.value = customItems;
	        }

			// Saved at once, since tables are never changed by editing in the editor itself.
			SaveDataRevision(null);
		}
		/// <summary>
		/// Lets the user choose an image for a picture control.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void FileSelectionMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			PictureEdit relevantEditor = activeControl as PictureEdit;

			if (relevantEditor == null)
				return;

			if (controls[relevantEditor].IsReadOnly)
				return;

			List<string> extensions = new List<string>();
			List<string> descriptions = new List<string>();

			// Offers every image format the system can decode.
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
			{
				extensions.Add(codec.FilenameExtension);
				descriptions.Add(codec.FormatDescription + "|" + codec.FilenameExtension);
			}

			// Each format adds its own filter entry. The last entry, labelled with StrAllFiles,
			// combines all image extensions joined by semicolons.
			fileDialog1.Filter = descriptions.Aggregate((aggregate, next) => aggregate + "|" + next) + "|" +
			                     StrAllFiles + "|" +
			                     extensions.Aggregate((aggregate, next) => aggregate + ";" + next);

	        if (fileDialog1.ShowDialog() != DialogResult.OK)
		        return;

	        Stream fileStreamed = fileDialog1.OpenFile();
	        try
	        {
		        // too large a file, ask for a smaller one
		        if (fileStreamed.Length > 10000000)
		        {
			        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			        return;
		        }

		        RegistryPropertyBinaryData regImageData = new RegistryPropertyBinaryData
		        {
			        name = Path.GetFileName(fileDialog1.FileName),
			        content = File.ReadAllBytes(fileDialog1.FileName),
		        };

		        // The editor shows the raw bytes while the property keeps name and content. The
		        // property also stops being inherited, and it is written at the next save.
		        relevantEditor.EditValue = regImageData.content;
				controls[activeControl].value = regImageData;
		        controls[activeControl].inherited = false;
	        }
	        finally
	        {
				if (fileStreamed != null)
					((IDisposable)fileStreamed).Dispose();
			}
        }
		/// <summary>
		/// Removes the value of the control; a removed table is saved at once.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void DeleteValueMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (activeControl.Properties.ReadOnly || controls[activeControl].IsReadOnly)
				return;

			// Whether the removed value was a table decides whether to save now.
			bool wasTable = controls[activeControl].value is PropertyTable;
			controls[activeControl].value = null;

			// check boxes cannot have an empty value
			if (activeControl is CheckEdit checkCtrl)
			{
				checkCtrl.EditValueChanging -= Control_EditValueChanging;
				activeControl.EditValue = null;
				checkCtrl.EditValueChanging += Control_EditValueChanging;
			}
			else
			{
				activeControl.EditValue = null;
			}

			// A removed table is saved at once; a removed plain value waits for the next save.
			if (wasTable)
				SaveDataRevision(null);
		}
		/// <summary>
		/// Lets the control's inherited value be overridden on this element: the control becomes
		/// editable.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void OverrideMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			relevantControl = activeControl;
			// The override lasts until the next load, when the read-only state is again taken from
			// the inherited flag.
			controls[activeControl].inherited = false;
			activeControl.Properties.ReadOnly = false;
		}
		/// <summary>
		/// Saves a picture of the card to a file the user chooses.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (var dialog = new SaveFileDialog { Filter = "PNG|*.png" })
			{
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				// The picture has the card's current on-screen size.
				using (var image = new Bitmap(layoutControlCard.Width, layoutControlCard.Height))
				{
					layoutControlCard.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
					image.Save(dialog.FileName, ImageFormat.Png);
				}
			}
		}
		/// <summary>
		/// Shows the print preview of the card.
		/// </summary>
		/// <param name="sender">
		/// The menu item.
		/// </param>
		/// <param name="e">
		/// The item click arguments.
		/// </param>
		private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				layoutControlCard.ShowRibbonPrintPreview();
			}
			catch (Exception exception)
			{
				// A failing preview is logged, not shown to the user.
				shell.Logger.LogError(exception.Message);
			}
		}
		/// <summary>
		/// Saves the values of all editable controls to the registry.
		/// </summary>
		/// <param name="inheritControl">
		/// The control whose property is to be marked as inherited, or null.
		/// </param>
		private void SaveDataRevision(BaseEdit inheritControl)
		{
			var props = new List<RegistryProperty>();
			var names = new HashSet<string>();

			foreach (var kvp in controls)
			{
				// The Tag is the property name. The first editor with a given name wins, and later
				// editors bound to the same property are skipped.
				string name = (string)kvp.Key.Tag;
				// Read-only editors, including inherited ones that have not been overridden, are
				// left out, so their values stay untouched in the registry.
				if (names.Contains(name) || kvp.Key.Properties.ReadOnly || kvp.Value.IsReadOnly)
					continue;

				names.Add(name);
				// Only the editor passed in is flagged as inherited; all others are saved as
				// overriding values.
				props.Add(new RegistryProperty(name)
				{
					type = GetCardControlType(kvp.Key),
					value = GetControlDataValue(kvp.Key),
					inherited = kvp.Key == inheritControl,
					ParentID = parentGuid,
				});
			}

			// Nothing is written when no editor is editable.
			if (props.Count > 0)
				shell.PropertiesRegistry.SetPropsTable(caType, id, props.ToArray());
		}
		/// <summary>
		/// Shows the values for the date and time chosen in the test panel.
		/// </summary>
		/// <param name="sender">
		/// The date or time edit.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		private void TestSpoofDTControl_EditValueChanged(object sender, EventArgs e)
		{
			// The date part of the date editor and the time of day of the time editor form the
			// moment, for example that date at 14:30; the values are then reloaded for it.
			currSpoofDT = textBox1.DateTime.Date.Add(textBox2.Time.TimeOfDay);
			RegisterControlDataChangesToRepository();
		}
		/// <summary>
		/// Fires whenever a button is pressed in the test spoof date edit.
		/// </summary>
		/// <param name="sender">
		/// The date edit that the button is attached to.
		/// </param>
		/// <param name="e">
		/// The arguments that notify the control whether the current time button was pressed.
		/// </param>
		private void TestSpoofDTControl_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Only the Redo button resets the moment; the drop-down button opens the calendar as
			// usual.
			if (e.Button.Kind == ButtonPredefines.Redo)
				ChangeSpoofDT(DateTime.Now);
		}
		#endregion
		#region glue logic

		/// <summary>
		/// Changes the moment for which the property values are shown, and shows it in the
		/// test panel.
		/// </summary>
		/// <param name="e">
		/// The new moment.
		/// </param>
		private void ChangeSpoofDT(DateTime e)
		{
			currSpoofDT = e;
			// The handlers are detached while both editors are set, so the values aren't reloaded
			// for each one, and are attached again afterwards.
			textBox1.EditValueChanged -= TestSpoofDTControl_EditValueChanged;
			textBox2.EditValueChanged -= TestSpoofDTControl_EditValueChanged;
			textBox1.EditValue = currSpoofDT;
			textBox2.EditValue = currSpoofDT;
			textBox2.EditValueChanged += TestSpoofDTControl_EditValueChanged;
			textBox1.EditValueChanged += TestSpoofDTControl_EditValueChanged;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise false.</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the components container, and with it the menus and the bar manager created
			// in it.
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
	    {
		    this.components = new System.ComponentModel.Container();
		    this.layoutControlCard = new DevExpress.XtraLayout.LayoutControl();
		    this.layoutCard = new DevExpress.XtraLayout.LayoutControlGroup();
		    this.fileDialog1 = new System.Windows.Forms.OpenFileDialog();
		    this.popupMenuConfigureControl = new DevExpress.XtraBars.PopupMenu(this.components);
		    this.barEditItem1 = new DevExpress.XtraBars.BarButtonItem();
		    this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
		    this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
		    this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
		    this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
		    this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
		    this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
		    this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlBottom2 = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlLeft2 = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlRight2 = new DevExpress.XtraBars.BarDockControl();
		    this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
		    this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
		    this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
		    this.xtraUserControl1_Left_Panel = new DevExpress.XtraEditors.PanelControl();
		    this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
		    this.textBox1 = new DevExpress.XtraEditors.DateEdit();
		    this.textBox2 = new DevExpress.XtraEditors.TimeEdit();
		    this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
		    this.xtraUserControl1_Fill_Panel = new DevExpress.XtraEditors.GroupControl();
		    ((System.ComponentModel.ISupportInitialize)(this.layoutControlCard)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.layoutCard)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.popupMenuConfigureControl)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.xtraUserControl1_Left_Panel)).BeginInit();
		    this.xtraUserControl1_Left_Panel.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
		    this.tablePanel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties.CalendarTimeProperties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.xtraUserControl1_Fill_Panel)).BeginInit();
		    this.xtraUserControl1_Fill_Panel.SuspendLayout();
		    this.SuspendLayout();
		    this.layoutControlCard.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.layoutControlCard.Location = new System.Drawing.Point(2, 2);
		    this.layoutControlCard.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		    this.layoutControlCard.Name = "layoutControlCard";
		    this.layoutControlCard.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(392, 288, 650, 400);
		    this.layoutControlCard.Root = this.layoutCard;
		    this.layoutControlCard.Size = new System.Drawing.Size(512, 334);
		    this.layoutControlCard.TabIndex = 0;
		    this.layoutControlCard.Text = "layoutControlCard";
		    this.layoutCard.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		    this.layoutCard.GroupBordersVisible = false;
		    this.layoutCard.Name = "Root";
		    this.layoutCard.Size = new System.Drawing.Size(512, 334);
		    this.layoutCard.TextVisible = false;
		    this.popupMenuConfigureControl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
		    this.popupMenuConfigureControl.Manager = this.barManager1;
		    this.popupMenuConfigureControl.Name = "popupMenuConfigureControl";
		    this.popupMenuConfigureControl.BeforePopup += new System.ComponentModel.CancelEventHandler(this.PopupMenu_Popup);
		    this.barEditItem1.Caption = "Revert To Parent Default";
		    this.barEditItem1.CategoryGuid = new System.Guid("badef20b-2435-4324-b027-9732390b91f2");
		    this.barEditItem1.Id = 30;
		    this.barEditItem1.Name = "barEditItemContextSettings";
		    this.barEditItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ContextSensitiveMenuItem_ItemClick);
		    this.barButtonItem1.Caption = "Delete File";
		    this.barButtonItem1.CategoryGuid = new System.Guid("badef20b-2435-4324-b027-9732390b91f2");
		    this.barButtonItem1.Id = 25;
		    this.barButtonItem1.Name = "barButtonItemFileDeletion";
		    this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ContextUndoSettings_ItemClick);
		    this.barButtonItem2.Caption = "Clear Entry";
		    this.barButtonItem2.CategoryGuid = new System.Guid("badef20b-2435-4324-b027-9732390b91f2");
		    this.barButtonItem2.Id = 26;
		    this.barButtonItem2.Name = "barButtonItemClear";
		    this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OverrideMenuItem_ItemClick);
		    this.barButtonItem3.Caption = "Paste";
		    this.barButtonItem3.CategoryGuid = new System.Guid("badef20b-2435-4324-b027-9732390b91f2");
		    this.barButtonItem3.Id = 27;
		    this.barButtonItem3.Name = "barButtonItemPaste";
		    this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearMenuItem_ItemClick);
		    this.barButtonItem4.Caption = "Load Image";
		    this.barButtonItem4.CategoryGuid = new System.Guid("badef20b-2435-4324-b027-9732390b91f2");
		    this.barButtonItem4.Id = 28;
		    this.barButtonItem4.Name = "barButtonItemContextAction";
		    this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FileSelectionMenuItem_ItemClick);
		    this.barButtonItem5.Caption = "Add to Spoof Device";
		    this.barButtonItem5.CategoryGuid = new System.Guid("badef20b-2435-4324-b027-9732390b91f2");
		    this.barButtonItem5.Id = 29;
		    this.barButtonItem5.Name = "barButtonItemCompilevalues";
		    this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteValueMenuItem_ItemClick);
		    this.barManager1.AllowCustomization = false;
		    this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Edit", new System.Guid("badef20b-2435-4324-b027-9732390b91f2"))});
		    this.barManager1.DockControls.Add(this.barDockControl1);
		    this.barManager1.DockControls.Add(this.barDockControlBottom2);
		    this.barManager1.DockControls.Add(this.barDockControlLeft2);
		    this.barManager1.DockControls.Add(this.barDockControlRight2);
		    this.barManager1.Form = this;
		    this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditItem1,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem7,
            this.barButtonItem8});
		    this.barManager1.MaxItemId = 33;
		    this.barDockControl1.CausesValidation = false;
		    this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
		    this.barDockControl1.Location = new System.Drawing.Point(0, 0);
		    this.barDockControl1.Manager = this.barManager1;
		    this.barDockControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		    this.barDockControl1.Size = new System.Drawing.Size(516, 0);
		    this.barDockControlBottom2.CausesValidation = false;
		    this.barDockControlBottom2.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.barDockControlBottom2.Location = new System.Drawing.Point(0, 369);
		    this.barDockControlBottom2.Manager = this.barManager1;
		    this.barDockControlBottom2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		    this.barDockControlBottom2.Size = new System.Drawing.Size(516, 0);
		    this.barDockControlLeft2.CausesValidation = false;
		    this.barDockControlLeft2.Dock = System.Windows.Forms.DockStyle.Left;
		    this.barDockControlLeft2.Location = new System.Drawing.Point(0, 0);
		    this.barDockControlLeft2.Manager = this.barManager1;
		    this.barDockControlLeft2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		    this.barDockControlLeft2.Size = new System.Drawing.Size(0, 369);
		    this.barDockControlRight2.CausesValidation = false;
		    this.barDockControlRight2.Dock = System.Windows.Forms.DockStyle.Right;
		    this.barDockControlRight2.Location = new System.Drawing.Point(516, 0);
		    this.barDockControlRight2.Manager = this.barManager1;
		    this.barDockControlRight2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		    this.barDockControlRight2.Size = new System.Drawing.Size(0, 369);
		    this.barButtonItem7.Caption = "Save Output Image";
		    this.barButtonItem7.Id = 31;
		    this.barButtonItem7.Name = "barButtonItemSaveOutput";
		    this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
		    this.barButtonItem8.Caption = "PrintOut";
		    this.barButtonItem8.Id = 32;
		    this.barButtonItem8.Name = "barButtonItemPrintOut";
		    this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
		    this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8)});
		    this.popupMenu1.Manager = this.barManager1;
		    this.popupMenu1.Name = "popupMenu1";
		    this.xtraUserControl1_Left_Panel.Controls.Add(this.tablePanel1);
		    this.xtraUserControl1_Left_Panel.Dock = System.Windows.Forms.DockStyle.Top;
		    this.xtraUserControl1_Left_Panel.Location = new System.Drawing.Point(0, 0);
		    this.xtraUserControl1_Left_Panel.Name = "xtraUserControl1_Left_Panel";
		    this.xtraUserControl1_Left_Panel.Size = new System.Drawing.Size(516, 31);
		    this.xtraUserControl1_Left_Panel.TabIndex = 4;
		    this.xtraUserControl1_Left_Panel.Visible = false;
		    this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 10F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 112F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 117F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 138F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F)});
		    this.tablePanel1.Controls.Add(this.textBox1);
		    this.tablePanel1.Controls.Add(this.textBox2);
		    this.tablePanel1.Controls.Add(this.labelControl1);
		    this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tablePanel1.Location = new System.Drawing.Point(2, 2);
		    this.tablePanel1.Name = "tablePanel1";
		    this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F)});
		    this.tablePanel1.Size = new System.Drawing.Size(512, 27);
		    this.tablePanel1.TabIndex = 1;
		    this.tablePanel1.SetColumn(this.textBox1, 3);
		    this.textBox1.EditValue = null;
		    this.textBox1.Location = new System.Drawing.Point(202, 3);
		    this.textBox1.MenuManager = this.barManager1;
		    this.textBox1.Name = "dateEditTestCurrentDT";
		    this.textBox1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
		    this.textBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
		    this.textBox1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		    this.textBox1.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
		    this.textBox1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
		    this.textBox1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
		    this.textBox1.Properties.MaskSettings.Set("mask", "yyyy-MM-dd");
		    this.tablePanel1.SetRow(this.textBox1, 0);
		    this.textBox1.Size = new System.Drawing.Size(132, 20);
		    this.textBox1.TabIndex = 2;
		    this.textBox1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TestSpoofDTControl_ButtonClick);
		    this.textBox1.EditValueChanged += new System.EventHandler(this.TestSpoofDTControl_EditValueChanged);
		    this.tablePanel1.SetColumn(this.textBox2, 2);
		    this.textBox2.EditValue = new System.DateTime(2021, 10, 12, 0, 0, 0, 0);
		    this.textBox2.Location = new System.Drawing.Point(85, 3);
		    this.textBox2.MenuManager = this.barManager1;
		    this.textBox2.Name = "timeEditTestCurrentDT";
		    this.textBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		    this.textBox2.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
		    this.tablePanel1.SetRow(this.textBox2, 0);
		    this.textBox2.Size = new System.Drawing.Size(111, 20);
		    this.textBox2.TabIndex = 1;
		    this.textBox2.EditValueChanged += new System.EventHandler(this.TestSpoofDTControl_EditValueChanged);
		    this.tablePanel1.SetColumn(this.labelControl1, 1);
		    this.labelControl1.Dock = System.Windows.Forms.DockStyle.Right;
		    this.labelControl1.Location = new System.Drawing.Point(13, 3);
		    this.labelControl1.Name = "labelTestCurrentDT";
		    this.tablePanel1.SetRow(this.labelControl1, 0);
		    this.labelControl1.Size = new System.Drawing.Size(66, 21);
		    this.labelControl1.TabIndex = 0;
		    this.labelControl1.Text = "Test Spoof DT";
		    this.xtraUserControl1_Fill_Panel.Controls.Add(this.layoutControlCard);
		    this.xtraUserControl1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.xtraUserControl1_Fill_Panel.Location = new System.Drawing.Point(0, 31);
		    this.xtraUserControl1_Fill_Panel.Name = "xtraUserControl1_Fill_Panel";
		    this.xtraUserControl1_Fill_Panel.ShowCaption = false;
		    this.xtraUserControl1_Fill_Panel.Size = new System.Drawing.Size(516, 338);
		    this.xtraUserControl1_Fill_Panel.TabIndex = 1;
		    this.xtraUserControl1_Fill_Panel.Text = "";
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		    this.Controls.Add(this.xtraUserControl1_Fill_Panel);
		    this.Controls.Add(this.xtraUserControl1_Left_Panel);
		    this.Controls.Add(this.barDockControlLeft2);
		    this.Controls.Add(this.barDockControlRight2);
		    this.Controls.Add(this.barDockControlBottom2);
		    this.Controls.Add(this.barDockControl1);
		    this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
		    this.Name = "PropertyCard";
		    this.Size = new System.Drawing.Size(516, 369);
		    this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.Controls_SetControlSettings);
		    this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.Controls_GetControlSettings);
		    this.Load += new System.EventHandler(this.PropertyCardPanel_Load);
		    ((System.ComponentModel.ISupportInitialize)(this.layoutControlCard)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.layoutCard)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.popupMenuConfigureControl)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.xtraUserControl1_Left_Panel)).EndInit();
		    this.xtraUserControl1_Left_Panel.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
		    this.tablePanel1.ResumeLayout(false);
		    this.tablePanel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties.CalendarTimeProperties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.xtraUserControl1_Fill_Panel)).EndInit();
		    this.xtraUserControl1_Fill_Panel.ResumeLayout(false);
		    this.ResumeLayout(false);
		    this.PerformLayout();
		}

		#endregion

	}
}
