// Stand-in for DevExpress.XtraEditors.Repository (DevExpress is not served by NuGet here): the settings
// ("Properties") of each editor. An item tells the editor that owns it when a setting changes, so the
// editor shows it; only the members the code calls.
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem : Component, ISupportInitialize
	{
		private int initLevel;

		public string Name { get; set; }

		/// <summary>Shown when the value is empty (kept; the editors that show it override it).</summary>
		public virtual string NullText { get; set; }

		/// <summary>The name of the editor these settings are for.</summary>
		public virtual string EditorTypeName => GetType().Name.StartsWith("RepositoryItem") ? GetType().Name.Substring("RepositoryItem".Length) : GetType().Name;

		/// <summary>Takes the other item's common settings.</summary>
		public virtual void Assign(RepositoryItem item)
		{
			if (item == null)
				return;
			AutoHeight = item.AutoHeight;
			readOnly = item.readOnly;
			Appearance.Assign(item.Appearance);
		}

		public bool AutoHeight { get; set; } = true;

		/// <summary>Kept for the editor; nothing paints with it.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		private bool readOnly;

		public bool ReadOnly
		{
			get => readOnly;
			set
			{
				readOnly = value;
				OnPropertiesChanged();
			}
		}
		public FormatInfo DisplayFormat { get; } = new FormatInfo();

		public FormatInfo EditFormat { get; } = new FormatInfo();

		/// <summary>The editor whose settings these are; null for an item kept in a grid's repository.</summary>
		public BaseEdit OwnerEdit { get; internal set; }

		/// <summary>Raised when an editor of this item is double-clicked.</summary>
		public event EventHandler DoubleClick;

		public void RaiseDoubleClick(object editor) => DoubleClick?.Invoke(editor ?? this, EventArgs.Empty);

		public void BeginInit() => initLevel++;

		public void EndInit()
		{
			if (initLevel > 0)
				initLevel--;
			OnPropertiesChanged();
		}

		protected void OnPropertiesChanged()
		{
			if (initLevel == 0)
			{
				OwnerEdit?.OnPropertiesChanged();
				PropertiesChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>Raised when an editor of this item changes its value (the editor is the sender).</summary>
		public event EventHandler EditValueChanged;

		/// <summary>Raised before an editor of this item keeps a new value; a handler may cancel it.</summary>
		public event ChangingEventHandler EditValueChanging;

		public event System.Windows.Forms.KeyPressEventHandler KeyPress;
		public event System.Windows.Forms.KeyEventHandler KeyDown;
		public event CancelEventHandler Validating;

		/// <summary>Lets handlers give the text an editor of this item shows for a value.</summary>
		public event CustomDisplayTextEventHandler CustomDisplayText;

		public event EventHandler PropertiesChanged;

		public object Tag { get; set; }
		public bool AllowFocused { get; set; } = true;
		public bool AllowMouseWheel { get; set; } = true;
		public bool UseReadOnlyAppearance { get; set; } = true;
		public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public int EditValueChangedDelay { get; set; }

		internal bool RaiseEditValueChanging(object editor, ChangingEventArgs e)
		{
			EditValueChanging?.Invoke(editor, e);
			return !e.Cancel;
		}

		internal void RaiseKeyPress(object editor, System.Windows.Forms.KeyPressEventArgs e) => KeyPress?.Invoke(editor, e);

		internal void RaiseKeyDown(object editor, System.Windows.Forms.KeyEventArgs e) => KeyDown?.Invoke(editor, e);

		internal void RaiseValidating(object editor, CancelEventArgs e) => Validating?.Invoke(editor, e);

		/// <summary>The text shown for a value: the given text, unless a CustomDisplayText handler sets another.</summary>
		internal string RaiseCustomDisplayText(object editor, object value, string displayText)
		{
			if (CustomDisplayText == null)
				return displayText;
			var e = new CustomDisplayTextEventArgs(value, displayText);
			CustomDisplayText(editor, e);
			return e.DisplayText;
		}

		internal void RaiseEditValueChanged(object editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);

		/// <summary>Makes an editor of the kind these settings are for (a registered custom editor, else the editor of that name).</summary>
		public DevExpress.XtraEditors.BaseEdit CreateEditor()
		{
			var editors = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors;
			var info = editors[EditorTypeName] ?? System.Linq.Enumerable.FirstOrDefault(editors, i => i.PropertiesType == GetType());
			var type = info?.EditorType ?? typeof(DevExpress.XtraEditors.BaseEdit).Assembly.GetType("DevExpress.XtraEditors." + EditorTypeName);
			var editor = type == null ? new DevExpress.XtraEditors.TextEdit() : (DevExpress.XtraEditors.BaseEdit)Activator.CreateInstance(type);
			editor.Properties.Assign(this);
			return editor;
		}
	}

	public class RepositoryItemCollection : Collection<RepositoryItem>
	{
		/// <summary>The item of the name, or null.</summary>
		public RepositoryItem this[string name] => this.FirstOrDefault(i => i.Name == name);

		public void AddRange(RepositoryItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public RepositoryItemTextEdit()
		{
			Mask = new MaskProperties(OnPropertiesChanged);
		}

		public MaskProperties Mask { get; }

		/// <summary>Shown when the value is empty (kept).</summary>
		public override string NullText { get; set; }

		private char passwordChar;

		/// <summary>Shown for each character typed, when set.</summary>
		public char PasswordChar
		{
			get => passwordChar;
			set { passwordChar = value; OnPropertiesChanged(); }
		}

		private System.Windows.Forms.CharacterCasing characterCasing;

		public System.Windows.Forms.CharacterCasing CharacterCasing
		{
			get => characterCasing;
			set
			{
				characterCasing = value;
				OnPropertiesChanged();
			}
		}
		public int MaxLength { get; set; }

		public string EditMask
		{
			get => Mask.EditMask;
			set => Mask.EditMask = value;
		}

		public DefaultBoolean AllowNullInput { get; set; }

		/// <summary>The mask settings by name (kept).</summary>
		public MaskSettings MaskSettings { get; } = new MaskSettings();

		public bool UseMaskAsDisplayFormat { get; set; }
		public System.Drawing.Image ContextImage { get; set; }
		public string NullValuePrompt { get; set; }
		public bool NullValuePromptShowForEmptyValue { get; set; }
		public bool ShowNullValuePromptWhenFocused { get; set; }
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public System.Windows.Forms.ScrollBars ScrollBars { get; set; }
		public bool WordWrap { get; set; }
		public bool UseSystemPasswordChar { get; set; }
	}

	/// <summary>The settings editors with a drop-down share, and the events about it.</summary>
	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public virtual System.Drawing.Size PopupFormSize { get; set; }
		public System.Drawing.Size PopupFormMinSize { get; set; }
		public bool PopupSizeable { get; set; } = true;
		public bool ShowPopupShadow { get; set; } = true;
		public virtual bool ShowPopupCloseButton { get; set; } = true;
		public bool ImmediatePopup { get; set; }
		public DevExpress.Utils.KeyShortcut CloseUpKey { get; set; }

		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		public event CloseUpEventHandler CloseUp;
		public event ClosedEventHandler Closed;

		/// <summary>False when a QueryPopUp handler keeps the drop-down closed.</summary>
		internal bool RaiseQueryPopUp(object editor)
		{
			var e = new CancelEventArgs();
			QueryPopUp?.Invoke(editor, e);
			return !e.Cancel;
		}

		internal void RaisePopup(object editor) => Popup?.Invoke(editor, EventArgs.Empty);

		internal void RaiseCloseUp(object editor, CloseUpEventArgs e) => CloseUp?.Invoke(editor, e);

		internal void RaiseClosed(object editor) => Closed?.Invoke(editor, new ClosedEventArgs(PopupCloseMode.Normal));

		public bool ValidateOnEnterKey { get; set; }
		public int PopupFormWidth { get; set; }
		public DevExpress.Utils.DefaultBoolean AcceptEditorTextAsNewValue { get; set; }
		public bool SuppressMouseEventOnOuterMouseClick { get; set; }
		public bool CloseOnLostFocus { get; set; } = true;
		public bool CloseOnOuterMouseClick { get; set; } = true;
		public bool ShowSizeGrip { get; set; } = true;
	}

	public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		public virtual TextEditStyles TextEditStyle { get; set; }

		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

		public RepositoryItemButtonEdit() => Buttons.Add(Buttons.Default = new EditorButton());

		public event ButtonPressedEventHandler ButtonClick;

		/// <summary>Raised when a button is pressed (before ButtonClick).</summary>
		public event ButtonPressedEventHandler ButtonPressed;

		/// <summary>Raises ButtonPressed and ButtonClick for a press of one of the buttons.</summary>
		public void RaiseButtonClick(ButtonPressedEventArgs e) => RaiseButtonClick(OwnerEdit ?? (object)this, e);

		/// <summary>The same for a press in an editor of these settings that does not own them (a grid cell's in-place editor).</summary>
		public void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
		{
			ButtonPressed?.Invoke(editor, e);
			ButtonClick?.Invoke(editor, e);
		}

		public DefaultBoolean AllowHtmlDraw { get; set; }

		public DevExpress.XtraEditors.Controls.BorderStyles ButtonsStyle { get; set; }

		/// <summary>A copy of these settings (with the buttons' kinds and captions).</summary>
		public virtual object Clone()
		{
			var copy = (RepositoryItemButtonEdit)Activator.CreateInstance(GetType());
			copy.Assign(this);
			copy.TextEditStyle = TextEditStyle;
			copy.Buttons.Clear();
			foreach (var button in Buttons.Cast<EditorButton>())
				copy.Buttons.Add(new EditorButton(button.Kind) { Caption = button.Caption, Visible = button.Visible, Enabled = button.Enabled, Tag = button.Tag, Image = button.Image });
			return copy;
		}
	}

	public partial class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
		public bool ShowSystemColors { get; set; } = true;
		public bool ShowWebColors { get; set; } = true;
		public bool StoreColorAsInteger { get; set; }

		/// <summary>Raised when an editor of this item changes its colour (the editor is the sender).</summary>
		public event EventHandler ColorChanged;

		internal void RaiseColorChanged(object editor) => ColorChanged?.Invoke(editor, EventArgs.Empty);
	}

	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{

		public TimeEditStyle TimeEditStyle { get; set; }

		public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
	}

	/// <summary>A time-span editor's settings; MinValue and MaxValue bound the span (from DateTime.MinValue).</summary>
	public partial class RepositoryItemTimeSpanEdit : RepositoryItemTimeEdit
	{
		public System.DateTime MinValue { get; set; }

		public System.DateTime MaxValue { get; set; }

		public bool AllowEditSeconds { get; set; } = true;
		public int MaxDays { get; set; }
		public int MaxHours { get; set; }
		public int MaxMinutes { get; set; }
	}

	public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
	{

		public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

		public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }


		public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
		public DefaultBoolean CalendarTimeEditing { get; set; }
		public System.DateTime MinValue { get; set; }
		public System.DateTime MaxValue { get; set; }
		public bool ShowClear { get; set; } = true;
		public event QueryProcessKeyEventHandler QueryProcessKey;

		public bool ShowToday { get; set; } = true;
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
	}

	/// <summary>The settings of popup editors that search as the user types.</summary>
	public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase
	{
	}

	public partial class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearchEdit
	{
		private TextEditStyles textEditStyle;

		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

		public TextEditStyles TextEditStyle
		{
			get => textEditStyle;
			set { textEditStyle = value; OnPropertiesChanged(); }
		}

		/// <summary>How many items the drop-down shows without scrolling.</summary>
		public int DropDownRows { get; set; } = 7;

		public bool AutoComplete { get; set; } = true;
	}

	public partial class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEdit
	{
		/// <summary>The tree the drop-down would show.</summary>
		public DevExpress.XtraTreeList.TreeList TreeList { get; set; } = new DevExpress.XtraTreeList.TreeList();

		public bool AutoExpandAllNodes { get; set; } = true;
		public DevExpress.XtraEditors.PopupFilterMode PopupFilterMode { get; set; }
		public int PopupFormWidth { get; set; }

		public bool AutoComplete { get; set; } = true;
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private bool isFloatValue = true;
		private decimal minValue;
		private decimal maxValue;

		public bool IsFloatValue
		{
			get => isFloatValue;
			set { isFloatValue = value; OnPropertiesChanged(); }
		}

		/// <summary>With MinValue and MaxValue both 0 the value is not limited.</summary>
		public decimal MinValue
		{
			get => minValue;
			set { minValue = value; OnPropertiesChanged(); }
		}

		public decimal MaxValue
		{
			get => maxValue;
			set { maxValue = value; OnPropertiesChanged(); }
		}


		/// <summary>The step of the spin buttons (kept).</summary>
		public decimal Increment { get; set; } = 1;

		/// <summary>A copy of these settings.</summary>
		public object Clone()
		{
			var copy = (RepositoryItemSpinEdit)Activator.CreateInstance(GetType());
			copy.Assign(this);
			copy.IsFloatValue = IsFloatValue;
			copy.MinValue = MinValue;
			copy.MaxValue = MaxValue;
			copy.Increment = Increment;
			return copy;
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		private object dataSource;
		private string displayMember = string.Empty;
		private string valueMember = string.Empty;

		public override object DataSource
		{
			get => dataSource;
			set { dataSource = value; OnPropertiesChanged(); }
		}

		public override string DisplayMember
		{
			get => displayMember;
			set { displayMember = value ?? string.Empty; OnPropertiesChanged(); }
		}

		public override string ValueMember
		{
			get => valueMember;
			set { valueMember = value ?? string.Empty; OnPropertiesChanged(); }
		}

		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

		/// <summary>The value of the field in the data source's row at the index, or null when there is no such row.</summary>
		public object GetDataSourceValue(string fieldName, int rowIndex)
		{
			var rows = dataSource == null ? null : System.Windows.Forms.ListBindingHelper.GetList(dataSource) as System.Collections.IList;
			if (rows == null || rowIndex < 0 || rowIndex >= rows.Count)
				return null;
			object row = rows[rowIndex];
			return string.IsNullOrEmpty(fieldName) ? row : System.ComponentModel.TypeDescriptor.GetProperties(row).Find(fieldName, true)?.GetValue(row);
		}
		public bool ShowFooter { get; set; } = true;
		public bool ShowHeader { get; set; } = true;
		public bool ShowLines { get; set; } = true;
		public int DropDownRows { get; set; } = 7;

		/// <summary>The index of the first data source row whose field holds the value, or -1.</summary>
		public int GetDataSourceRowIndex(string fieldName, object value)
		{
			var rows = dataSource == null ? null : System.Windows.Forms.ListBindingHelper.GetList(dataSource) as System.Collections.IList;
			for (int i = 0; rows != null && i < rows.Count; i++)
				if (Equals(GetDataSourceValue(fieldName, i), value))
					return i;
			return -1;
		}

	
		/// <summary>Width of the drop-down list (kept).</summary>
		public int PopupWidth { get; set; }

		public string KeyMember { get; set; } = string.Empty;
		public int ActionButtonIndex { get; set; }


		/// <summary>The display value of the row whose key (ValueMember) is the given value.</summary>
		public object GetDisplayValueByKeyValue(object keyValue)
		{
			var rows = DataSource == null ? null : System.Windows.Forms.ListBindingHelper.GetList(DataSource) as System.Collections.IList;
			if (rows == null)
				return null;
			for (int i = 0; i < rows.Count; i++)
				if (Equals(GetDataSourceValue(ValueMember, i), keyValue))
					return GetDataSourceValue(DisplayMember, i);
			return null;
		}
	}

	public class RepositoryItemCheckedComboBoxEdit : RepositoryItemLookUpEdit
	{
		public RepositoryItemCheckedComboBoxEdit()
		{
			Items = new CheckedComboBoxItemCollection(OnPropertiesChanged);
		}

		public bool SelectAllItemVisible { get; set; } = true;

		/// <summary>The items the list shows when no DataSource is set.</summary>
		public CheckedComboBoxItemCollection Items { get; }

		/// <summary>The character between the checked values in the editor's text.</summary>
		public char SeparatorChar { get; set; } = ',';

		public event DevExpress.XtraEditors.ListBoxDrawItemEventHandler DrawListBoxItem;

		/// <summary>Makes one item per value of a flags enum, in the order of their values.</summary>
		public void SetFlags(Type enumType)
		{
			Items.BeginUpdate();
			Items.Clear();
			foreach (var value in Enum.GetValues(enumType).Cast<object>().OrderBy(v => Convert.ToInt64(v)))
				Items.Add(new CheckedListBoxItem(value, value.ToString()));
			Items.EndUpdate();
		}

		public EditValueTypeCollection EditValueType { get; set; }
		public bool ShowButtons { get; set; } = true;

		/// <summary>The checked values.</summary>
		public object GetCheckedItems() => string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == System.Windows.Forms.CheckState.Checked).Select(i => Convert.ToString(i.Value)));

		/// <summary>Shows the data source's rows again.</summary>
		public void RefreshDataSource() => OnPropertiesChanged();
	}

	/// <summary>How a checked combo box gives its checked values: as text or as a list (kept).</summary>
	public enum EditValueTypeCollection { CSV, List }

	/// <summary>The items of a checked combo box; the editor shows them again when they change.</summary>
	public class CheckedComboBoxItemCollection : Collection<CheckedListBoxItem>
	{
		private readonly Action changed;
		private int updateLevel;

		internal CheckedComboBoxItemCollection(Action changed)
		{
			this.changed = changed;
		}

		public void BeginUpdate() => updateLevel++;

		public void EndUpdate()
		{
			if (updateLevel > 0)
				updateLevel--;
			Changed();
		}

		public void AddRange(CheckedListBoxItem[] items)
		{
			BeginUpdate();
			foreach (var item in items)
				Add(item);
			EndUpdate();
		}

		public void Add(object value, string description) => base.Add(new CheckedListBoxItem(value, description));

		// an item is added as it is (this overload is the one a call with an item reaches, the collection's own Add being hidden)
		public void Add(object value) => base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));

		/// <summary>Whether an item stands for the value.</summary>
		public bool Contains(object value) => IndexOf(value) >= 0;

		/// <summary>The index of the item that stands for the value.</summary>
		public int IndexOf(object value)
		{
			for (int i = 0; i < Count; i++)
				if (Equals(this[i].Value, value) || ReferenceEquals(this[i], value))
					return i;
			return -1;
		}

		private void Changed()
		{
			if (updateLevel == 0)
				changed?.Invoke();
		}

		protected override void InsertItem(int index, CheckedListBoxItem item)
		{
			base.InsertItem(index, item);
			Changed();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Changed();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed();
		}
	}

	public partial class RepositoryItemCheckEdit : RepositoryItem
	{
		public bool AutoWidth { get; set; }
		/// <summary>The values the checked and unchecked states stand for (kept).</summary>
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		private string caption = "Check";

		public CheckStyles CheckStyle { get; set; }

		/// <summary>Where the check box sits (kept).</summary>
		public HorzAlignment GlyphAlignment { get; set; }

		/// <summary>Radio-style editors with the same index beside each other are exclusive.</summary>
		public int RadioGroupIndex { get; set; } = -1;

		public string Caption
		{
			get => caption;
			set { caption = value; OnPropertiesChanged(); }
		}

		/// <summary>Lets the editor show a third, grayed state.</summary>
		public bool AllowGrayed { get; set; }

		public DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo CreateViewInfo() => new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(this);
		public DevExpress.XtraEditors.Drawing.CheckEditPainter CreatePainter() => new DevExpress.XtraEditors.Drawing.CheckEditPainter();

		public event EventHandler CheckedChanged;
		public DevExpress.XtraEditors.Controls.CheckEditImageOptions ImageOptions { get; } = new DevExpress.XtraEditors.Controls.CheckEditImageOptions();
		public StyleIndeterminate NullStyle { get; set; }

		internal void RaiseCheckedChanged(object editor) => CheckedChanged?.Invoke(editor, EventArgs.Empty);
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		private PictureSizeMode sizeMode = PictureSizeMode.Clip;

		public PictureSizeMode SizeMode
		{
			get => sizeMode;
			set { sizeMode = value; OnPropertiesChanged(); }
		}

		public bool ShowMenu { get; set; } = true;
		public DefaultBoolean AllowScrollOnMouseWheel { get; set; }
		public DefaultBoolean AllowZoomOnMouseWheel { get; set; }
		public DefaultBoolean ShowZoomSubMenu { get; set; }

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public override string NullText { get; set; }
		public DevExpress.XtraEditors.Controls.CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
		public bool UseDisabledStatePainter { get; set; } = true;
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		private int minimum;
		private int maximum = 100;

		public int Minimum
		{
			get => minimum;
			set { minimum = value; OnPropertiesChanged(); }
		}

		public int Maximum
		{
			get => maximum;
			set { maximum = value; OnPropertiesChanged(); }
		}

		public bool ShowTitle { get; set; }
		public int Step { get; set; } = 10;

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public System.Drawing.Color StartColor { get; set; }
		public System.Drawing.Color EndColor { get; set; }
		public bool PercentView { get; set; } = true;
		public ProgressViewStyle ProgressViewStyle { get; set; }
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		/// <summary>The number of columns the items are laid out in (0: automatic).</summary>
		public int Columns { get; set; }

		public RepositoryItemRadioGroup()
		{
			Items = new RadioGroupItemCollection(OnPropertiesChanged);
		}

		public RadioGroupItemCollection Items { get; }

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

		/// <summary>The indent between the item columns.</summary>
		public int ColumnIndent { get; set; }
	}

	public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
	{
		public int PopupFormWidth { get; set; }
		public bool ShowIcon { get; set; } = true;

		public int PopupWidth { get; set; }
	}

	public class RepositoryItemColorPickEdit : RepositoryItemColorEdit
	{
		public bool StoreColorAsInteger { get; set; }
		public bool ShowSystemColors { get; set; } = true;


		/// <summary>The colour offered as "automatic" (kept).</summary>
		public System.Drawing.Color AutomaticColor { get; set; }
	}

	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{

		public bool SingleClick { get; set; }

		public bool LinkColorUseParentAppearance { get; set; }
		public bool StartLinkOnClickingEmptySpace { get; set; } = true;
	}

	public enum TimeEditStyle { SpinButtons, TouchUI }

	public class MaskSettings
	{
		private readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();

		public void Set(string name, object value) => values[name] = value;

		public object Get(string name) => values.TryGetValue(name, out var value) ? value : null;
	}
}

// Editor settings that part 035 uses (same stand-in rules as above).
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemImageComboBox : RepositoryItemPopupBase
	{
		public DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection Items { get; } = new DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection();

		public object SmallImages { get; set; }

		public object LargeImages { get; set; }

		public HorzAlignment GlyphAlignment { get; set; }
		public ShowDropDown ShowDropDown { get; set; }

		public int DropDownRows { get; set; } = 7;

		public int ActionButtonIndex { get; set; }
		public event CancelEventHandler QueryCloseUp;
	}

}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		public PopupContainerControl PopupControl { get; set; }
		public bool ValidateOnEnterKey { get; set; }
		public bool UseBaseParamsOnly { get; set; }
		/// <summary>Asked before the popup closes (the stand-in's popups close without asking).</summary>
		public event System.ComponentModel.CancelEventHandler QueryCloseUp;
	}

}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings look-up editors share: the list they choose from.</summary>
	public abstract class RepositoryItemLookUpEditBase : RepositoryItemPopupBaseAutoSearchEdit
	{
		public abstract object DataSource { get; set; }
		public abstract string DisplayMember { get; set; }

		/// <summary>The field of the list's rows that gives the editor's value.</summary>
		public abstract string ValueMember { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>Settings of a track bar: its range and steps (passed to the bar), labels (kept).</summary>
	public class RepositoryItemTrackBar : RepositoryItem
	{
		private int minimum;
		private int maximum = 10;
		private int largeChange = 5;
		private int smallChange = 1;
		private int tickFrequency = 1;

		public int TickFrequency
		{
			get => tickFrequency;
			set { tickFrequency = value; OnPropertiesChanged(); }
		}

		public int Minimum
		{
			get => minimum;
			set { minimum = value; OnPropertiesChanged(); }
		}

		public int Maximum
		{
			get => maximum;
			set { maximum = value; OnPropertiesChanged(); }
		}

		public int LargeChange
		{
			get => largeChange;
			set { largeChange = value; OnPropertiesChanged(); }
		}

		public int SmallChange
		{
			get => smallChange;
			set { smallChange = value; OnPropertiesChanged(); }
		}

		public DevExpress.Utils.AppearanceObject LabelAppearance { get; } = new DevExpress.Utils.AppearanceObject();
	
		/// <summary>Kept; the bar keeps the size it is given.</summary>
		public bool AutoSize { get; set; } = true;

		public System.Windows.Forms.TickStyle TickStyle { get; set; } = System.Windows.Forms.TickStyle.BottomRight;
	}

	/// <summary>Settings of the zoom track bar: a track bar's, with the middle mark (kept).</summary>
	public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
	{
		public int Middle { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings of an MRU editor: how many values it keeps, and whether they may be removed.</summary>
	public class RepositoryItemMRUEdit : RepositoryItemComboBox
	{
		public bool AllowRemoveMRUItems { get; set; } = true;
		public int MaxItemCount { get; set; } = 10;

		public event AddingMRUItemEventHandler AddingMRUItem;

		/// <summary>Puts the value at the top of the items (once), keeping at most MaxItemCount.</summary>
		internal void AddMRUItem(object value)
		{
			if (value == null || string.IsNullOrEmpty(value.ToString()))
				return;
			var e = new AddingMRUItemEventArgs(value);
			AddingMRUItem?.Invoke(OwnerEdit ?? (object)this, e);
			if (e.Cancel)
				return;
			Items.Remove(e.Item);
			Items.Insert(0, e.Item);
			while (MaxItemCount > 0 && Items.Count > MaxItemCount)
				Items.RemoveAt(Items.Count - 1);
		}

		public bool CycleOnDblClick { get; set; } = true;
		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;
	}

	/// <summary>The settings of a popup gallery editor: its gallery.</summary>
	public class RepositoryItemPopupGalleryEdit : RepositoryItemComboBox
	{
		public DevExpress.XtraEditors.PopupGalleryEditGallery Gallery { get; } = new DevExpress.XtraEditors.PopupGalleryEditGallery();

		public bool ShowButtons { get; set; } = true;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>Repository items kept apart from any one control, which several controls share.</summary>
	/// <summary>Repository items kept apart from a control.</summary>
	public class EditorsRepositoryBase : Component
	{
		public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
	}

	public class PersistentRepository : EditorsRepositoryBase
	{
		public PersistentRepository()
		{
		}

		public PersistentRepository(IContainer container) : this()
		{
			container?.Add(this);
		}

	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings of a grid look-up editor: a look-up's, with the grid view its drop-down shows.</summary>
	public partial class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit
	{
		public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; } = new DevExpress.XtraGrid.Views.Grid.GridView();
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		public int MarqueeAnimationSpeed { get; set; } = 100;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemButtonEdit
	{
		/// <summary>Raised when an editor of this item is clicked.</summary>
		public event System.EventHandler Click;

		/// <summary>Raised for each button before the editor shows its buttons (a button made invisible is not shown).</summary>
		public event DevExpress.XtraEditors.Controls.CustomDrawButtonEventHandler CustomDrawButton;

		/// <summary>Asks the handlers of CustomDrawButton about each button.</summary>
		public void RaiseCustomDrawButtons()
		{
			foreach (DevExpress.XtraEditors.Controls.EditorButton button in Buttons)
				CustomDrawButton?.Invoke(this, new DevExpress.XtraEditors.Controls.CustomDrawButtonEventArgs(button));
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemTreeListLookUpEdit
	{
		/// <summary>Whether the list drops down on a read-only editor (kept).</summary>
		public DevExpress.Utils.DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemTimeSpanEdit
	{
		public bool AllowEditDays { get; set; } = true;
		public int MaxSeconds { get; set; }
		public int MaxMilliseconds { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemGridLookUpEdit
	{
		/// <summary>The grid view the drop-down shows (the same view as View).</summary>
		public DevExpress.XtraGrid.Views.Grid.GridView PopupView
		{
			get => View;
			set => View = value;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemButtonEdit
	{
		/// <summary>Takes the other item's settings and copies of its buttons (a copy's button changes leave the other's alone).</summary>
		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (!(item is RepositoryItemButtonEdit other) || other == this)
				return;
			Buttons.Clear();
			Buttons.Default = null;
			foreach (DevExpress.XtraEditors.Controls.EditorButton b in other.Buttons)
				Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(b.Kind) { Caption = b.Caption, Visible = b.Visible, Enabled = b.Enabled, Tag = b.Tag, Image = b.Image, ToolTip = b.ToolTip });
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem
	{
		public void BeginUpdate() => BeginInit();
		public void EndUpdate() => EndInit();
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}

// the map module (019)
namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemColorEdit
	{
		/// <summary>The colours of the custom palette.</summary>
		public Color[] CustomColors { get; } = new Color[16];
	}

	public partial class RepositoryItemComboBox
	{
		/// <summary>Raised before the drop-down closes; a handler may keep it open.</summary>
		public event CancelEventHandler QueryCloseUp;
	}

	public partial class RepositoryItemMarqueeProgressBar
	{
		public bool ShowTitle { get; set; }
	}
}
