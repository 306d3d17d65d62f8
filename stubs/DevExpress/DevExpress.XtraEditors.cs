// Stand-in for DevExpress.XtraEditors, .Controls and .Mask (DevExpress is not served by NuGet here):
// each editor is a plain control that hosts the matching WinForms box, keeps its value and settings
// and raises its events when the box raises the like. No skins, painting or designer; only the
// members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraTreeList.Nodes;
using System.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraEditors
{
	public interface IStyleController
	{
	}

	public partial class XtraForm : Form
	{
		public FormIconOptions IconOptions => iconOptions ??= new FormIconOptions(this);

		private FormIconOptions iconOptions;

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public partial class FormIconOptions
	{
		private readonly Form form;

		internal FormIconOptions(Form form)
		{
			this.form = form;
		}

		public bool ShowIcon
		{
			get => form.ShowIcon;
			set => form.ShowIcon = value;
		}

		public System.Drawing.Icon Icon
		{
			get => form.Icon;
			set => form.Icon = value;
		}
	}

	/// <summary>A message box: the WinForms MessageBox.</summary>
	public static partial class XtraMessageBox
	{
		public static DialogResult Show(string text) => MessageBox.Show(text);

		public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

		public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
		public static DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);

		public static DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
	}

	/// <summary>
	/// An editor: a control that holds one WinForms box, filling it. Text, colours, font and the
	/// mouse and key events pass between the two.
	/// </summary>
	/// <summary>The base of the editors: a control with a style controller.</summary>
	public abstract partial class BaseControl : Control
	{
		public IStyleController StyleController { get; set; }

		/// <summary>The control's hint.</summary>
		public virtual string ToolTip { get; set; }
	}

	public abstract partial class BaseEdit : BaseControl, DevExpress.Utils.Controls.IXtraResizableControl
	{
		private string toolTip;
		private System.Windows.Forms.ToolTip toolTipControl;

		protected BaseEdit(Control inner, RepositoryItem properties)
		{
			Inner = inner;
			RepositoryProperties = RegisteredProperties(properties);
			properties = RepositoryProperties;
			properties.OwnerEdit = this;
			inner.Dock = DockStyle.Fill;
			Controls.Add(inner);
			inner.TextChanged += (s, e) => OnTextChanged(e);
			inner.Click += (s, e) => OnClick(e);
			inner.DoubleClick += (s, e) => OnDoubleClick(e);
			inner.MouseClick += (s, e) => OnMouseClick(e);
			inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
			inner.MouseDown += (s, e) => OnMouseDown(e);
			inner.MouseUp += (s, e) => OnMouseUp(e);
			inner.MouseMove += (s, e) => OnMouseMove(e);
			inner.KeyDown += (s, e) => { OnKeyDown(e); RepositoryProperties.RaiseKeyDown(this, e); };
			inner.KeyUp += (s, e) => OnKeyUp(e);
			inner.KeyPress += (s, e) => { OnKeyPress(e); RepositoryProperties.RaiseKeyPress(this, e); };
			inner.Validating += (s, e) => RepositoryProperties.RaiseValidating(this, e);
			if (inner is ComboBox box && properties is RepositoryItemPopupBase popup)
			{
				object valueBeforePopup = null;
				box.DropDown += (s, e) =>
				{
					valueBeforePopup = EditValue;
					if (popup.RaiseQueryPopUp(this))
						popup.RaisePopup(this);
					else
						BeginInvoke(new Action(() => box.DroppedDown = false));
				};
				box.DropDownClosed += (s, e) =>
				{
					// a value that a CloseUp handler does not accept gives way to the value before the popup
					var closeUp = new CloseUpEventArgs(EditValue, true, PopupCloseMode.Normal);
					popup.RaiseCloseUp(this, closeUp);
					if (!closeUp.AcceptValue)
						EditValue = valueBeforePopup;
					popup.RaiseClosed(this);
				};
			}
		}

		/// <summary>The WinForms box this editor shows.</summary>
		protected Control Inner { get; }

		protected RepositoryItem RepositoryProperties { get; }

		/// <summary>The name the editor is registered under (EditorRegistrationInfo).</summary>
		public virtual string EditorTypeName => GetType().Name;

		/// <summary>For a registered custom editor, its own settings type (taking the given settings), else the given settings.</summary>
		private RepositoryItem RegisteredProperties(RepositoryItem properties)
		{
			// a registration is also found by its editor class: a name the code hides reads as its placeholder, which differs
			// between the editor, its settings and its registration
			var editors = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors;
			var info = editors[EditorTypeName] ?? System.Linq.Enumerable.FirstOrDefault(editors, i => i.EditorType == GetType());
			if (info?.PropertiesType == null || info.PropertiesType == properties.GetType() || !properties.GetType().IsAssignableFrom(info.PropertiesType))
				return properties;
			var item = info.CreateRepositoryItem();
			item.Assign(properties);
			return item;
		}

		protected virtual void OnEditValueChanging() => RaiseEditValueChanging(EditValue, EditValue);

		protected virtual void OnEditValueChanged() => RaiseEditValueChanged();

		public RepositoryItem Properties => RepositoryProperties;


		/// <summary>Kept; the editor's own context menu is shown.</summary>
		public object MenuManager { get; set; }

		public override string Text
		{
			get => Inner.Text;
			set => Inner.Text = value;
		}

		public virtual object EditValue
		{
			get => Text;
			set => Text = value?.ToString() ?? string.Empty;
		}

		public event EventHandler EditValueChanged;

		protected void RaiseEditValueChanged()
		{
			EditValueChanged?.Invoke(this, EventArgs.Empty);
			RepositoryProperties.RaiseEditValueChanged(this);
		}

		/// <summary>Raised before a new value is kept; a handler may cancel it.</summary>
		public event ChangingEventHandler EditValueChanging;

		/// <summary>False when a handler cancelled the change.</summary>
		protected bool RaiseEditValueChanging(object oldValue, object newValue)
		{
			var e = new ChangingEventArgs(oldValue, newValue);
			EditValueChanging?.Invoke(this, e);
			return RepositoryProperties.RaiseEditValueChanging(this, e);
		}

		/// <summary>Shown as the box's tool tip.</summary>
		public override string ToolTip
		{
			get => toolTip;
			set
			{
				toolTip = value;
				if (toolTipControl == null)
					toolTipControl = new System.Windows.Forms.ToolTip();
				toolTipControl.SetToolTip(Inner, value);
			}
		}

		/// <summary>Called when a setting in Properties changes, to show it.</summary>
		protected internal virtual void OnPropertiesChanged()
		{
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			// the WinForms box takes no transparency: a tint shows blended over the window colour
			var c = BackColor; var w = System.Drawing.SystemColors.Window;
			Inner.BackColor = c.A == 255 ? c : System.Drawing.Color.FromArgb((c.R * c.A + w.R * (255 - c.A)) / 255, (c.G * c.A + w.G * (255 - c.A)) / 255, (c.B * c.A + w.B * (255 - c.A)) / 255);
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			Inner.ForeColor = ForeColor;
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Inner.Font = Font;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Inner.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTipControl?.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>The editor's Properties.ReadOnly.</summary>
		public bool ReadOnly
		{
			get => Properties.ReadOnly;
			set => Properties.ReadOnly = value;
		}

		private static readonly System.Windows.Forms.ErrorProvider errorMarks = new System.Windows.Forms.ErrorProvider();
		private string errorText;

		/// <summary>Shown as an error mark next to the editor; empty clears it.</summary>
		public string ErrorText
		{
			get => errorText;
			set
			{
				errorText = value;
				errorMarks.SetError(this, value ?? string.Empty);
			}
		}

		/// <summary>Runs the editor's validation (its Validating handlers and the settings'); false when one refuses the value.</summary>
		public bool DoValidate()
		{
			var e = new CancelEventArgs();
			OnValidating(e);
			RepositoryProperties.RaiseValidating(this, e);
			return !e.Cancel;
		}

		/// <summary>Clears the value.</summary>
		public virtual void Reset() => EditValue = null;

		/// <summary>Whether the value was changed by the user since it was last set (kept as the editor tells).</summary>
		public bool IsModified { get; set; }

		public DevExpress.Utils.SuperToolTip SuperTip { get; set; }

		/// <summary>The size the editor's box would take to show its content.</summary>
		public Size CalcBestSize() => Inner.GetPreferredSize(Size.Empty);

		private EventHandler resizableChanged;

		event EventHandler DevExpress.Utils.Controls.IXtraResizableControl.Changed
		{
			add => resizableChanged += value;
			remove => resizableChanged -= value;
		}

		bool DevExpress.Utils.Controls.IXtraResizableControl.IsCaptionVisible => false;

		Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => CalcBestSize();

		/// <summary>No largest size (0 means none).</summary>
		Size DevExpress.Utils.Controls.IXtraResizableControl.MaxSize => Size.Empty;

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			resizableChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Lets handlers give the text shown for a value (Properties.CustomDisplayText).</summary>
		public event CustomDisplayTextEventHandler CustomDisplayText
		{
			add => RepositoryProperties.CustomDisplayText += value;
			remove => RepositoryProperties.CustomDisplayText -= value;
		}
	}

	/// <summary>A text box editor.</summary>
	public class TextEdit : BaseEdit
	{
		public TextEdit() : this(new TextBox(), new RepositoryItemTextEdit())
		{
		}

		protected TextEdit(Control inner, RepositoryItem properties) : base(inner, properties)
		{
			inner.TextChanged += (s, e) => RaiseEditValueChanged();
		}

		public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)RepositoryProperties;

		/// <summary>Shows ReadOnly and CharacterCasing on the text box.</summary>
		protected internal override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			if (Inner is TextBox box)
			{
				box.ReadOnly = Properties.ReadOnly;
				box.CharacterCasing = Properties.CharacterCasing;
				box.PasswordChar = Properties.PasswordChar;
			}
		}

		public void SelectAll() => (Inner as TextBoxBase)?.SelectAll();

		public int SelectionStart
		{
			get => (Inner as TextBoxBase)?.SelectionStart ?? 0;
			set { if (Inner is TextBoxBase box) box.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get => (Inner as TextBoxBase)?.SelectionLength ?? 0;
			set { if (Inner is TextBoxBase box) box.SelectionLength = value; }
		}

		public void ScrollToCaret() => (Inner as TextBoxBase)?.ScrollToCaret();
	}

	/// <summary>A text box editor with buttons (kept in Properties.Buttons).</summary>
	public class ButtonEdit : TextEdit
	{
		public ButtonEdit() : this(new TextBox(), new RepositoryItemButtonEdit())
		{
		}

		protected ButtonEdit(Control inner, RepositoryItem properties) : base(inner, properties)
		{
			((RepositoryItemButtonEdit)properties).ButtonClick += (s, e) => ButtonPressed?.Invoke(this, e);
		}

		/// <summary>Raised when one of the editor's buttons is pressed.</summary>
		public event ButtonPressedEventHandler ButtonPressed;

		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)RepositoryProperties;

		/// <summary>Raised when one of Properties.Buttons is pressed (Properties.ButtonClick).</summary>
		public event ButtonPressedEventHandler ButtonClick
		{
			add => Properties.ButtonClick += value;
			remove => Properties.ButtonClick -= value;
		}

		/// <summary>Presses one of the editor's buttons (raises ButtonPressed and ButtonClick).</summary>
		public void PerformClick(EditorButton button) => Properties.RaiseButtonClick(new ButtonPressedEventArgs(button));

		/// <summary>The editor's buttons and their places (on the right, one after another, each as high as the editor).</summary>
		public DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo GetViewInfo()
		{
			var info = new DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo(Properties) { Bounds = ClientRectangle, EditValue = EditValue };
			int right = ClientRectangle.Right;
			foreach (var button in Properties.Buttons.Cast<EditorButton>().Where(b => b.Visible).Reverse())
			{
				int width = Height;
				info.RightButtons.Insert(0, new DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs(button, new Rectangle(right - width, 0, width, Height)));
				right -= width;
			}
			return info;
		}
	}

	/// <summary>A multi-line text editor.</summary>
	public class MemoEdit : TextEdit
	{
		public MemoEdit() : base(new Mask.TextBoxMaskBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, new RepositoryItemMemoEdit())
		{
		}

		public int SelectionStart
		{
			get => ((TextBox)Inner).SelectionStart;
			set => ((TextBox)Inner).SelectionStart = value;
		}

		public int SelectionLength
		{
			get => ((TextBox)Inner).SelectionLength;
			set => ((TextBox)Inner).SelectionLength = value;
		}

		/// <summary>The text box the memo shows its text in.</summary>
		public Mask.TextBoxMaskBox MaskBox => (Mask.TextBoxMaskBox)Inner;

		public string[] Lines => ((TextBox)Inner).Lines;

		public void ScrollToCaret() => ((TextBox)Inner).ScrollToCaret();
	}

	/// <summary>A number editor on a NumericUpDown, limited by Properties.MinValue and MaxValue unless both are 0.</summary>
	public class SpinEdit : ButtonEdit
	{
		private readonly NumericUpDown box;

		public SpinEdit() : this(new NumericUpDown())
		{
		}

		private SpinEdit(NumericUpDown box) : base(box, new RepositoryItemSpinEdit())
		{
			this.box = box;
			box.Minimum = decimal.MinValue;
			box.Maximum = decimal.MaxValue;
			box.ValueChanged += (s, e) =>
			{
				if (restoring)
					return;
				if (!RaiseEditValueChanging(lastValue, box.Value))
				{
					restoring = true;
					box.Value = lastValue;
					restoring = false;
					return;
				}
				lastValue = box.Value;
				OnValueChanged(e);
			};
			lastValue = box.Value;
			OnPropertiesChanged();
		}

		private decimal lastValue;
		private bool restoring;

		public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)RepositoryProperties;

		public decimal Value
		{
			get => box.Value;
			set => box.Value = Math.Min(box.Maximum, Math.Max(box.Minimum, value));
		}

		public override object EditValue
		{
			get => Value;
			set => Value = value == null ? 0m : Convert.ToDecimal(value);
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			ValueChanged?.Invoke(this, e);
			RaiseEditValueChanged();
		}

		protected internal override void OnPropertiesChanged()
		{
			if (box == null)
				return;
			var p = Properties;
			bool limited = p.MinValue != 0 || p.MaxValue != 0;
			decimal min = limited ? p.MinValue : decimal.MinValue;
			decimal max = limited ? Math.Max(p.MinValue, p.MaxValue) : decimal.MaxValue;
			box.Minimum = decimal.MinValue;
			box.Maximum = max;
			box.Minimum = min;
			box.DecimalPlaces = DecimalPlacesOf(p.EditMask, p.IsFloatValue);
		}

		/// <summary>"f2", "n3", "d" masks give their digits; without one, whole numbers show none and others two.</summary>
		private static int DecimalPlacesOf(string mask, bool isFloat)
		{
			if (!string.IsNullOrEmpty(mask) && "fFnNdD".IndexOf(mask[0]) >= 0)
				return mask.Length > 1 && int.TryParse(mask.Substring(1), out int digits) ? digits : 0;
			return isFloat ? 2 : 0;
		}

		public void SelectAll() => (Inner as UpDownBase)?.Select();
	}

	/// <summary>A drop-down list of the rows of Properties.DataSource, showing DisplayMember and giving ValueMember.</summary>
	public class LookUpEdit : ButtonEdit
	{
		private readonly ComboBox box;
		private readonly List<object> rows = new List<object>();

		public LookUpEdit() : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, new RepositoryItemLookUpEdit())
		{
		}

		protected LookUpEdit(ComboBox box, RepositoryItemLookUpEdit properties) : base(box, properties)
		{
			this.box = box;
			box.SelectedIndexChanged += (s, e) => RaiseEditValueChanged();
			box.DropDown += (s, e) => Relist();
		}

		public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)RepositoryProperties;

		// a list filled or changed after it was bound is listed again when it drops down or a row is picked
		private void Relist()
		{
			if (Properties.DataSource != null && !rows.SequenceEqual((ListBindingHelper.GetList(Properties.DataSource) as IEnumerable ?? new object[0]).Cast<object>()))
				OnPropertiesChanged();
		}

		public override object EditValue
		{
			get => box.SelectedIndex < 0 ? pending : MemberOf(rows[box.SelectedIndex], Properties.ValueMember);
			set
			{
				Relist();
				int index = rows.FindIndex(row => Equals(MemberOf(row, Properties.ValueMember), value));
				box.SelectedIndex = index;
				// a value given before its row is listed is kept (the edit's value) and selected once the data source lists it
				pending = index < 0 ? value : null;
			}
		}

		private object pending;

		protected internal override void OnPropertiesChanged()
		{
			if (box == null)
				return;
			object value = EditValue ?? pending;
			rows.Clear();
			box.Items.Clear();
			if (Properties.DataSource != null)
				foreach (object row in ListBindingHelper.GetList(Properties.DataSource) as IEnumerable ?? new object[0])
				{
					rows.Add(row);
					box.Items.Add(MemberOf(row, Properties.DisplayMember)?.ToString() ?? string.Empty);
				}
			if (value != null)
				EditValue = value;
		}

		private static object MemberOf(object row, string member)
		{
			if (row == null || string.IsNullOrEmpty(member))
				return row;
			return TypeDescriptor.GetProperties(row).Find(member, true)?.GetValue(row);
		}

		public int ItemIndex
		{
			get => box.SelectedIndex;
			// an index outside the list selects nothing
			set
			{
				Relist();
				box.SelectedIndex = value >= 0 && value < box.Items.Count ? value : -1;
			}
		}

		public object GetSelectedDataRow() => box.SelectedIndex < 0 ? null : rows[box.SelectedIndex];

		public event CancelEventHandler QueryPopUp
		{
			add => Properties.QueryPopUp += value;
			remove => Properties.QueryPopUp -= value;
		}

		public event CloseUpEventHandler CloseUp
		{
			add => Properties.CloseUp += value;
			remove => Properties.CloseUp -= value;
		}

		public event ClosedEventHandler Closed
		{
			add => Properties.Closed += value;
			remove => Properties.Closed -= value;
		}
	}

	/// <summary>A check box; its caption is Properties.Caption.</summary>
	public class CheckEdit : BaseEdit
	{
		private readonly CheckBox box;

		public CheckEdit() : this(new CheckBox())
		{
		}

		private CheckEdit(CheckBox box) : base(box, new RepositoryItemCheckEdit())
		{
			this.box = box;
			box.CheckedChanged += (s, e) => OnCheckedChanged(e);
			OnPropertiesChanged();
		}

		public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)RepositoryProperties;

		public bool Checked
		{
			get => box.Checked;
			set => box.Checked = value;
		}

		public override object EditValue
		{
			get => Checked;
			set => Checked = value is bool b && b;
		}

		public event EventHandler CheckedChanged;

		/// <summary>An editor of a radio group (RadioGroupIndex 0 or more, whatever its CheckStyle) checked unchecks the others of
		/// that group beside it.</summary>
		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
				foreach (Control sibling in Parent.Controls)
					if (sibling != this && sibling is CheckEdit other && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
						other.Checked = false;
			CheckedChanged?.Invoke(this, e);
			Properties.RaiseCheckedChanged(this);
			RaiseEditValueChanged();
		}

		protected internal override void OnPropertiesChanged()
		{
			if (box != null)
				box.Text = Properties.Caption;
		}

		/// <summary>Checked, unchecked, or grayed (where Properties.AllowGrayed lets it be).</summary>
		public CheckState CheckState
		{
			get => box.CheckState;
			set
			{
				box.ThreeState = Properties.AllowGrayed;
				box.CheckState = value;
			}
		}

		public bool AutoSizeInLayoutControl { get; set; }
	}

	/// <summary>A picture box.</summary>
	public class PictureEdit : BaseEdit
	{
		private readonly PictureBox box;

		public PictureEdit() : this(new PictureBox())
		{
		}

		private PictureEdit(PictureBox box) : base(box, new RepositoryItemPictureEdit())
		{
			this.box = box;
			OnPropertiesChanged();
		}

		public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)RepositoryProperties;

		public Image Image
		{
			get => box.Image;
			set
			{
				box.Image = value;
				RaiseEditValueChanged();
			}
		}

		public override object EditValue
		{
			get => Image;
			set => Image = value as Image;
		}

		protected internal override void OnPropertiesChanged()
		{
			if (box == null)
				return;
			switch (Properties.SizeMode)
			{
				case PictureSizeMode.Stretch:
				case PictureSizeMode.StretchHorizontal:
				case PictureSizeMode.StretchVertical:
					box.SizeMode = PictureBoxSizeMode.StretchImage;
					break;
				case PictureSizeMode.Zoom:
				case PictureSizeMode.Squeeze:
					box.SizeMode = PictureBoxSizeMode.Zoom;
					break;
				default:
					box.SizeMode = PictureBoxSizeMode.Normal;
					break;
			}
		}
	}

	/// <summary>A progress bar (the base of custom progress bars).</summary>
	public class ProgressBar : ProgressBarControl
	{
	}

	/// <summary>A progress bar between Properties.Minimum and Maximum.</summary>
	public class ProgressBarControl : BaseEdit
	{
		private readonly System.Windows.Forms.ProgressBar bar;

		public ProgressBarControl() : this(new System.Windows.Forms.ProgressBar())
		{
		}

		private ProgressBarControl(System.Windows.Forms.ProgressBar bar) : base(bar, new RepositoryItemProgressBar())
		{
			this.bar = bar;
		}

		public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)RepositoryProperties;

		public int Position
		{
			get => bar.Value;
			set
			{
				bar.Value = Math.Min(bar.Maximum, Math.Max(bar.Minimum, value));
				RaiseEditValueChanged();
			}
		}

		public override object EditValue
		{
			get => Position;
			set => Position = value == null ? 0 : Convert.ToInt32(value);
		}

		/// <summary>The bar takes the limits when they make a range it can show (0 or more, minimum not above maximum).</summary>
		protected internal override void OnPropertiesChanged()
		{
			if (bar == null || Properties.Minimum < 0 || Properties.Maximum < Properties.Minimum)
				return;
			bar.Minimum = 0;
			bar.Maximum = Properties.Maximum;
			bar.Minimum = Properties.Minimum;
		}
	}

	/// <summary>Radio buttons, one per item of Properties.Items; EditValue is the checked item's value.</summary>
	public partial class RadioGroup : BaseEdit
	{
		private readonly FlowLayoutPanel panel;

		public RadioGroup() : this(new FlowLayoutPanel())
		{
		}

		private RadioGroup(FlowLayoutPanel panel) : base(panel, new RepositoryItemRadioGroup())
		{
			this.panel = panel;
		}

		public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)RepositoryProperties;

		/// <summary>Raised when another item is selected.</summary>
		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < panel.Controls.Count; i++)
					if (((RadioButton)panel.Controls[i]).Checked)
						return i;
				return -1;
			}
			set
			{
				for (int i = 0; i < panel.Controls.Count; i++)
					((RadioButton)panel.Controls[i]).Checked = i == value;
			}
		}

		public override object EditValue
		{
			get => SelectedIndex < 0 ? null : Properties.Items[SelectedIndex].Value;
			set
			{
				int index = -1;
				for (int i = 0; i < Properties.Items.Count; i++)
					if (Equals(Properties.Items[i].Value, value))
						index = i;
				SelectedIndex = index;
			}
		}

		protected internal override void OnPropertiesChanged()
		{
			if (panel == null)
				return;
			object value = EditValue;
			panel.Controls.Clear();
			foreach (var item in Properties.Items)
			{
				var button = new RadioButton { Text = item.Description, AutoSize = true };
				button.CheckedChanged += (s, e) =>
				{
					if (((RadioButton)s).Checked)
					{
						RaiseEditValueChanged();
						SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
					}
				};
				panel.Controls.Add(button);
			}
			EditValue = value;
		}
	}

	/// <summary>A colour editor: a swatch that opens the colour dialog when clicked; EditValue is the Color.</summary>
	public partial class ColorEdit : ButtonEdit
	{
		private readonly Panel swatch;

		public ColorEdit() : this(new Panel { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle })
		{
		}

		private ColorEdit(Panel swatch) : base(swatch, new RepositoryItemColorEdit())
		{
			this.swatch = swatch;
			swatch.Click += (s, e) =>
			{
				if (!Properties.RaiseQueryPopUp(this))
					return;
				using (var dialog = new ColorDialog { Color = Color })
					if (dialog.ShowDialog(this) == DialogResult.OK)
						Color = dialog.Color;
			};
		}

		public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)RepositoryProperties;

		private Color color;

		/// <summary>The colour given (Color.Empty kept as empty: the swatch then shows the control colour).</summary>
		public Color Color
		{
			get => color;
			set
			{
				color = value;
				swatch.BackColor = value;
				RaiseEditValueChanged();
				ColorChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public override object EditValue
		{
			get => Properties.StoreColorAsInteger ? (object)Color.ToArgb() : Color;
			set => Color = value is int argb ? Color.FromArgb(argb) : value is Color c ? c : Color.Empty;
		}

		public event EventHandler ColorChanged;
	}

	/// <summary>A date editor on a DateTimePicker; the date shows in Properties.DisplayFormat.FormatString when set.</summary>
	public partial class DateEdit : ButtonEdit
	{
		private readonly DateTimePicker picker;

		public DateEdit() : this(new DateTimePicker { Format = DateTimePickerFormat.Short }, new RepositoryItemDateEdit())
		{
		}

		protected DateEdit(DateTimePicker picker, RepositoryItem properties) : base(picker, properties)
		{
			this.picker = picker;
			picker.ValueChanged += (s, e) => RaiseEditValueChanged();
		}

		public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)RepositoryProperties;

		public DateTime DateTime
		{
			get => picker.Value;
			set => picker.Value = value < picker.MinDate ? picker.MinDate : value > picker.MaxDate ? picker.MaxDate : value;
		}

		public override object EditValue
		{
			get => DateTime;
			set => DateTime = value is DateTime d ? d : DateTime.Today;
		}

		protected internal override void OnPropertiesChanged()
		{
			if (picker != null && !string.IsNullOrEmpty(Properties.DisplayFormat.FormatString))
			{
				picker.Format = DateTimePickerFormat.Custom;
				string format = Properties.DisplayFormat.FormatString;
				// a one-letter format is a standard one ("d" the short date), which the picker would read as a custom one (the day)
				picker.CustomFormat = format.Length == 1 && "dDfFgGmMtTyY".IndexOf(format[0]) >= 0 ? System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(format[0])[0] : format;
			}
		}
	}

	/// <summary>A time editor: a DateTimePicker showing the time of day with up-down buttons.</summary>
	public class TimeEdit : ButtonEdit
	{
		private readonly DateTimePicker picker;

		public TimeEdit() : this(new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true })
		{
		}

		// the value as set: the picker cannot show dates before 1753, and the code sets times of day on DateTime.MinValue
		private DateTime time;

		private TimeEdit(DateTimePicker picker) : base(picker, new RepositoryItemTimeEdit())
		{
			this.picker = picker;
			time = picker.Value;
			picker.ValueChanged += (s, e) =>
			{
				if (picker.Value != Shown(time))
					time = picker.Value;
				RaiseEditValueChanged();
			};
		}

		private DateTime Shown(DateTime value) =>
			value < picker.MinDate ? picker.MinDate.Date + value.TimeOfDay : value > picker.MaxDate ? picker.MaxDate : value;

		public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)RepositoryProperties;

		public DateTime Time
		{
			get => time;
			set { time = value; picker.Value = Shown(value); }
		}

		public override object EditValue
		{
			get => Time;
			set => Time = value is DateTime d ? d : value is TimeSpan t ? DateTime.Today + t : DateTime.Today;
		}
	}

	public enum SplitFixedPanel { None, Panel1, Panel2 }

	public enum SplitPanelVisibility { Both, Panel1, Panel2 }

	/// <summary>The image of a group's caption (kept).</summary>
	public class GroupCaptionImageOptions
	{
		public Padding Padding { get; set; }
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
	}

	/// <summary>A side of a split container: a panel with a DevExpress border style.</summary>
	public class SplitGroupPanel : Panel, ISupportInitialize
	{
		public int MinSize { get; set; }

		public new BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
			set => base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default
				? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>Two panels with a splitter between them, on a SplitContainer; Horizontal puts them side by side.</summary>
	public partial class SplitContainerControl : Control, ISupportInitialize
	{
		private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
		private SplitFixedPanel fixedPanel;
		private int position = -1;

		public SplitContainerControl()
		{
			Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
			Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
			split.Panel1.Controls.Add(Panel1);
			split.Panel2.Controls.Add(Panel2);
			split.Resize += (s, e) => ApplyPosition();
			Controls.Add(split);
		}

		public SplitGroupPanel Panel1 { get; }
		public SplitGroupPanel Panel2 { get; }

		public bool Horizontal
		{
			get => split.Orientation == Orientation.Vertical;
			set => split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
		}

		public bool IsSplitterFixed
		{
			get => split.IsSplitterFixed;
			set => split.IsSplitterFixed = value;
		}

		public SplitFixedPanel FixedPanel
		{
			get => fixedPanel;
			set
			{
				fixedPanel = value;
				split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
			}
		}

		private int Length => Horizontal ? split.Width : split.Height;

		/// <summary>The size of the fixed panel (Panel1 when none is fixed); kept until the control is large enough to show it.</summary>
		public int SplitterPosition
		{
			get => position >= 0 ? position
				: fixedPanel == SplitFixedPanel.Panel2 ? Length - split.SplitterDistance - split.SplitterWidth : split.SplitterDistance;
			set
			{
				position = value;
				ApplyPosition();
			}
		}

		private void ApplyPosition()
		{
			if (position < 0)
				return;
			int distance = fixedPanel == SplitFixedPanel.Panel2 ? Length - position - split.SplitterWidth : position;
			if (distance >= split.Panel1MinSize && distance <= Length - split.Panel2MinSize - split.SplitterWidth)
			{
				split.SplitterDistance = distance;
				position = -1;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit() => ApplyPosition();

		private SplitPanelVisibility panelVisibility;

		/// <summary>Shows both panels or only one of them.</summary>
		public SplitPanelVisibility PanelVisibility
		{
			get => panelVisibility;
			set
			{
				panelVisibility = value;
				split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
				split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
			}
		}

		private EventHandler splitterPositionChanged;
		private bool splitterHooked;

		/// <summary>Raised when the user moves the splitter.</summary>
		public event EventHandler SplitterPositionChanged
		{
			add
			{
				if (!splitterHooked)
				{
					split.SplitterMoved += (s, e) => splitterPositionChanged?.Invoke(this, e);
					splitterHooked = true;
				}
				splitterPositionChanged += value;
			}
			remove => splitterPositionChanged -= value;
		}
	}

	/// <summary>
	/// A list of the rows of Properties.DataSource with check boxes; EditValue is the checked rows'
	/// ValueMember values joined with ", ". EditValueChanging comes before each change and may cancel it.
	/// </summary>
	public class CheckedComboBoxEdit : ButtonEdit, DevExpress.Utils.Win.IPopupControl
	{
		private readonly CheckedListBox box;
		private readonly List<object> values = new List<object>();
		private bool filling;

		public CheckedComboBoxEdit() : this(new CheckedListBoxControl { CheckOnClick = true, Dock = DockStyle.Fill })
		{
		}

		private CheckedComboBoxEdit(CheckedListBox box) : base(new PopupContainerControl { Controls = { box } }, new RepositoryItemCheckedComboBoxEdit())
		{
			box.Enter += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
			this.box = box;
			box.ItemCheck += (s, e) =>
			{
				if (filling)
					return;
				var checkedNow = new List<int>();
				foreach (int i in box.CheckedIndices)
					if (i != e.Index)
						checkedNow.Add(i);
				if (e.NewValue == CheckState.Checked)
					checkedNow.Add(e.Index);
				checkedNow.Sort();
				if (!RaiseEditValueChanging(EditValue, Join(checkedNow)))
					e.NewValue = e.CurrentValue;
				else if (IsHandleCreated)
					BeginInvoke(new Action(RaiseEditValueChanged));
			};
		}

		public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)RepositoryProperties;

		private string Join(IEnumerable<int> indices)
		{
			var parts = new List<string>();
			foreach (int i in indices)
				parts.Add(Convert.ToString(values[i]));
			return string.Join(Properties.SeparatorChar + " ", parts);
		}

		public override object EditValue
		{
			get
			{
				var indices = new List<int>();
				foreach (int i in box.CheckedIndices)
					indices.Add(i);
				return Join(indices);
			}
			set
			{
				var wanted = new HashSet<string>(Convert.ToString(value).Split(new[] { Properties.SeparatorChar + " " }, StringSplitOptions.RemoveEmptyEntries));
				filling = true;
				for (int i = 0; i < values.Count; i++)
					box.SetItemChecked(i, wanted.Contains(Convert.ToString(values[i])));
				filling = false;
			}
		}

		protected internal override void OnPropertiesChanged()
		{
			if (box == null)
				return;
			object value = EditValue;
			values.Clear();
			box.Items.Clear();
			if (Properties.DataSource != null)
				foreach (object row in ListBindingHelper.GetList(Properties.DataSource) as IEnumerable ?? new object[0])
				{
					values.Add(MemberOf(row, Properties.ValueMember));
					box.Items.Add(MemberOf(row, Properties.DisplayMember)?.ToString() ?? string.Empty);
				}
			else
			{
				foreach (var item in Properties.Items)
				{
					values.Add(item.Value);
					box.Items.Add(item.Description ?? Convert.ToString(item.Value));
				}
			}
			EditValue = value;
		}

		private static object MemberOf(object row, string member)
		{
			if (row == null || string.IsNullOrEmpty(member))
				return row;
			return TypeDescriptor.GetProperties(row).Find(member, true)?.GetValue(row);
		}

		/// <summary>The list shows in the editor itself (in a PopupContainerControl), so the editor is its popup window.</summary>
		public Control PopupWindow => this;

		/// <summary>Raised when the list is entered (the list is "dropped down").</summary>
		public event EventHandler Popup;

		public void ShowPopup()
		{
			box.Focus();
			Popup?.Invoke(this, EventArgs.Empty);
		}

		public void SetEditValue(object value) => EditValue = value;
	}

	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }


	/// <summary>A label.</summary>
	public partial class LabelControl : Label
	{
		public IStyleController StyleController { get; set; }

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		/// <summary>None keeps the size set; the others size the label to its text.</summary>
		public LabelAutoSizeMode AutoSizeMode
		{
			get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None;
			set => AutoSize = value != LabelAutoSizeMode.None;
		}

		/// <summary>NoBorder shows none, the others a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
			set => base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default
				? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}


		private readonly ToolTip toolTip = new ToolTip();
		private string toolTipText;

		/// <summary>Where the label's image stands beside its text (kept; the label draws no image).</summary>
		public ImageAlignToText ImageAlignToText { get; set; }

		/// <summary>The hint shown when the pointer rests on the label.</summary>
		public string ToolTip
		{
			get => toolTipText;
			set { toolTipText = value; toolTip.SetToolTip(this, value); }
		}

		public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }
		public bool AllowHtmlString { get; set; }
		public int IndentBetweenImageAndText { get; set; }
	}

	/// <summary>A look-up editor whose rows (Properties.DataSource) would show as a tree; here a drop-down list like LookUpEdit.</summary>
	public partial class TreeListLookUpEdit : LookUpEdit
	{
		public TreeListLookUpEdit() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, new RepositoryItemTreeListLookUpEdit())
		{
		}

		public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)RepositoryProperties;
	}

	/// <summary>A drop-down list editor: EditValue is the selected item (or the text typed).</summary>
	public class ComboBoxEdit : ButtonEdit
	{
		private readonly ComboBox box;

		public ComboBoxEdit() : this(new ComboBox(), new RepositoryItemComboBox())
		{
		}

		protected ComboBoxEdit(ComboBox box, RepositoryItemComboBox properties) : base(box, properties)
		{
			this.box = box;
			box.SelectedIndexChanged += (s, e) =>
			{
				SelectedIndexChanged?.Invoke(this, e);
				SelectedValueChanged?.Invoke(this, e);
				RaiseEditValueChanged();
			};
			Properties.Items.Changed = OnPropertiesChanged;
		}

		public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)RepositoryProperties;

		/// <summary>An index outside the list selects nothing (as the editor does), where WinForms would throw.</summary>
		public int SelectedIndex
		{
			get => box.SelectedIndex;
			set => box.SelectedIndex = value >= 0 && value < box.Items.Count ? value : -1;
		}

		public override object EditValue
		{
			get => box.SelectedIndex >= 0 ? box.SelectedItem : box.Text;
			set
			{
				// null clears the box (WinForms' list refuses to look a null up)
				int index = value == null ? -1 : box.Items.IndexOf(value);
				if (index >= 0)
					box.SelectedIndex = index;
				else
				{
					box.SelectedIndex = -1;
					box.Text = value?.ToString() ?? string.Empty;
				}
			}
		}

		public event EventHandler SelectedIndexChanged;

		/// <summary>Shows the items and the text edit style (DisableTextEditor: pick from the list only).</summary>
		protected internal override void OnPropertiesChanged()
		{
			if (box == null)
				return;
			int index = box.SelectedIndex;
			box.Items.Clear();
			foreach (object item in Properties.Items)
				box.Items.Add(item);
			box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			if (index < box.Items.Count)
				box.SelectedIndex = index;
		}

		public object SelectedItem
		{
			get => box.SelectedIndex < 0 ? null : Properties.Items[box.SelectedIndex];
			set => box.SelectedIndex = Properties.Items.IndexOf(value);
		}

		public event CancelEventHandler QueryPopUp
		{
			add => Properties.QueryPopUp += value;
			remove => Properties.QueryPopUp -= value;
		}

		/// <summary>Raised with SelectedIndexChanged (the selected value changes with the index).</summary>
		public event EventHandler SelectedValueChanged;
	}

	/// <summary>A panel with a caption.</summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		/// <summary>False hides the caption text.</summary>
		public bool ShowCaption
		{
			get => showCaption;
			set
			{
				showCaption = value;
				base.Text = value ? caption : string.Empty;
			}
		}

		private bool showCaption = true;
		private string caption = string.Empty;

		public override string Text
		{
			get => caption;
			set
			{
				// as a control's text: null reads back empty (Mono's group box paints the text's length)
				caption = value ?? string.Empty;
				base.Text = showCaption ? caption : string.Empty;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public Image CaptionImage { get; set; }
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

		public DevExpress.Utils.AppearanceObject AppearanceCaption { get; } = new DevExpress.Utils.AppearanceObject();
		public GroupCaptionImageOptions CaptionImageOptions { get; } = new GroupCaptionImageOptions();
	}

	/// <summary>A push button.</summary>
	public class SimpleButton : Button
	{
		public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }

		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

		public DevExpress.Utils.SuperToolTip SuperTip { get; set; }

		public SimpleButtonImageOptions ImageOptions { get; }

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		public IStyleController StyleController { get; set; }

		public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }

		public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }

		public bool AutoWidthInLayoutControl { get; set; }

		private System.Windows.Forms.ToolTip toolTipControl;

		/// <summary>The hint shown over the button.</summary>
		public string ToolTip
		{
			get => toolTipControl?.GetToolTip(this);
			set => (toolTipControl ??= new System.Windows.Forms.ToolTip()).SetToolTip(this, value);
		}

		public BorderStyles ButtonStyle { get; set; }

		/// <summary>The painter of the button (the WinForms button paints itself; the painter is kept for the code that asks).</summary>
		protected virtual DevExpress.XtraEditors.Drawing.BaseControlPainter CreatePainter() => new DevExpress.XtraEditors.Drawing.BaseButtonPainter();

		public DevExpress.Utils.DefaultBoolean ShowFocusRectangle { get; set; }
		public DevExpress.Utils.ToolTipIconType ToolTipIconType { get; set; }
	}

	/// <summary>A panel (BeginInit/EndInit do nothing).</summary>
	public class PanelControl : Panel, ISupportInitialize
	{
		/// <summary>NoBorder shows none, the others a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
			set => base.BorderStyle = value == BorderStyles.NoBorder
				? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}

	/// <summary>A panel that scrolls its controls.</summary>
	public class XtraScrollableControl : Panel
	{
		public XtraScrollableControl()
		{
			AutoScroll = true;
		}
	}

	/// <summary>A panel that a popup editor shows in its drop-down window.</summary>
	public class PopupContainerControl : Panel, ISupportInitialize
	{
		public PopupContainerEdit OwnerEdit { get; internal set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A colour editor whose value may be kept as the colour's ARGB integer (Properties.StoreColorAsInteger).</summary>
	public class ColorPickEdit : ColorEdit
	{
		public new RepositoryItemColorPickEdit Properties { get; } = new RepositoryItemColorPickEdit();

		public override object EditValue
		{
			get => Properties.StoreColorAsInteger ? (object)Color.ToArgb() : Color;
			set => Color = value is int argb ? Color.FromArgb(argb) : value is Color c ? c : Color.Empty;
		}

		public ColorPickEdit()
		{
			ColorChanged += (sender, e) => Properties.RaiseColorChanged(this);
		}

		public bool IsPopupOpen => (Inner as ComboBox)?.DroppedDown ?? false;

		public void ShowPopup()
		{
			if (Inner is ComboBox box)
				box.DroppedDown = true;
		}
	}

	/// <summary>A text editor whose text is a link: a click on it raises OpenLink, with the text as the link.</summary>
	public class HyperLinkEdit : ButtonEdit
	{
		public HyperLinkEdit() : base(new TextBox(), new RepositoryItemHyperLinkEdit())
		{
			Inner.Click += (s, e) => RaiseOpenLink();
		}

		public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)RepositoryProperties;

		public event DevExpress.XtraEditors.Controls.OpenLinkEventHandler OpenLink;

		/// <summary>Raises OpenLink; unless a handler handled it, the link is started.</summary>
		protected void RaiseOpenLink()
		{
			var e = new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(EditValue);
			OpenLink?.Invoke(this, e);
			if (!e.Handled && e.EditValue is string link && link.Length > 0)
				System.Diagnostics.Process.Start(link);
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

	public enum ButtonPredefines
	{
		Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear,
		Combo, DropDown, Ellipsis, Separator, SpinUp, SpinDown, SpinRight, SpinLeft
	}

	public partial class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis)
		{
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			ImageLocation imageLocation, System.Drawing.Image image, DevExpress.Utils.KeyShortcut shortcut,
			DevExpress.Utils.AppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency) : this(kind)
		{
			Caption = caption;
			Enabled = enabled;
			Visible = visible;
			Tag = tag;
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public EditorButton(ButtonPredefines kind, System.Drawing.Image image, DevExpress.Utils.SuperToolTip superTip) : this(kind)
		{
			Image = image;
		}

		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; } = string.Empty;
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }

		public Image Image { get; set; }

		/// <summary>The button's place among its editor's buttons.</summary>
		public int Index { get; internal set; }

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isDefaultButton, EditorButtonImageOptions imageOptions, DevExpress.Utils.KeyShortcut shortcut, DevExpress.Utils.SerializableAppearanceObject appearance, DevExpress.Utils.SerializableAppearanceObject appearanceHovered, DevExpress.Utils.SerializableAppearanceObject appearancePressed, DevExpress.Utils.SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, DevExpress.Utils.SuperToolTip superTip, DevExpress.Utils.ToolTipAnchor toolTipAnchor) : this(kind)
		{
			Caption = caption;
			Enabled = enabled;
			Visible = visible;
			Image = imageOptions?.Image;
			ToolTip = toolTip;
			Tag = tag;
		}

		public string ToolTip { get; set; }

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
	}

	/// <summary>A column shown in a look-up's drop-down.</summary>
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo()
		{
		}

		public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName)
		{
		}

		public LookUpColumnInfo(string fieldName, string caption)
		{
			FieldName = fieldName;
			Caption = caption;
		}

		public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption)
		{
			Width = width;
		}

		public LookUpColumnInfo(string fieldName, string caption, int width, DevExpress.Utils.FormatType formatType, string formatString,
			bool visible, DevExpress.Utils.HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DevExpress.Utils.DefaultBoolean allowSort)
			: this(fieldName, caption, width)
		{
			FormatType = formatType;
			FormatString = formatString;
			Visible = visible;
			Alignment = alignment;
			SortOrder = sortOrder;
			AllowSort = allowSort;
		}

		public DevExpress.Utils.FormatType FormatType { get; set; }
		public string FormatString { get; set; }
		public bool Visible { get; set; } = true;
		public DevExpress.Utils.HorzAlignment Alignment { get; set; }
		public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
		public DevExpress.Utils.DefaultBoolean AllowSort { get; set; }

		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
	}

	public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
	{
		public void AddRange(LookUpColumnInfo[] columns)
		{
			foreach (var column in columns)
				Add(column);
		}
	}

	public class EditorButtonCollection : Collection<EditorButton>
	{
		// The button a new editor has; the buttons listed at once (the designer's AddRange) take its place.
		internal EditorButton Default;

		public void AddRange(EditorButton[] buttons)
		{
			if (Default != null)
				Remove(Default);
			Default = null;
			foreach (var button in buttons)
				Add(button);
		}

		protected override void InsertItem(int index, EditorButton item)
		{
			base.InsertItem(index, item);
			for (int i = index; i < Count; i++)
				this[i].Index = i;
		}
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; }
		public object NewValue { get; set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public enum CheckStyles { Standard, Radio, Default, UserDefined }

	/// <summary>The items of a combo box; tells the editor when they change.</summary>
	public class ComboBoxItemCollection : Collection<object>
	{
		internal Action Changed { get; set; }

		/// <summary>Adds the item and gives its index.</summary>
		public new int Add(object item)
		{
			base.Add(item);
			return Count - 1;
		}

		public void AddRange(object[] items)
		{
			foreach (var item in items)
				Items.Add(item);
			if (updateLevel == 0)
				Changed?.Invoke();
		}

		/// <summary>A list of items (texts, bands...) added as items.</summary>
		public void AddRange(System.Collections.ICollection items) => AddRange(items.Cast<object>().ToArray());

		protected override void InsertItem(int index, object item)
		{
			base.InsertItem(index, item);
			Changed?.Invoke();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Changed?.Invoke();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed?.Invoke();
		}

		private int updateLevel;

		public void BeginUpdate() => updateLevel++;

		public void EndUpdate()
		{
			if (updateLevel > 0)
				updateLevel--;
			if (updateLevel == 0)
				Changed?.Invoke();
		}
	}

	public class RadioGroupItem
	{
		public RadioGroupItem()
		{
		}

		public RadioGroupItem(object value, string description)
		{
			Value = value;
			Description = description;
		}

		public object Value { get; set; }
		public string Description { get; set; }
	}

	/// <summary>Reports each change to the radio group that shows the items.</summary>
	public class RadioGroupItemCollection : Collection<RadioGroupItem>
	{
		private readonly Action changed;

		public RadioGroupItemCollection(Action changed)
		{
			this.changed = changed;
		}

		public void AddRange(RadioGroupItem[] items)
		{
			foreach (var item in items)
				Items.Add(item);
			changed?.Invoke();
		}

		protected override void InsertItem(int index, RadioGroupItem item)
		{
			base.InsertItem(index, item);
			changed?.Invoke();
		}

		protected override void SetItem(int index, RadioGroupItem item)
		{
			base.SetItem(index, item);
			changed?.Invoke();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			changed?.Invoke();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			changed?.Invoke();
		}
	}

	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state)
		{
			Index = index;
			State = state;
		}

		public int Index { get; }
		public CheckState State { get; set; }
	}

	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	public class OpenLinkEventArgs : EventArgs
	{
		public OpenLinkEventArgs(object editValue)
		{
			EditValue = editValue;
		}

		public object EditValue { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

	public enum EditValueChangedFiringMode { Default, Buffered }
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

	public enum AutoCompleteType { Default, None, Strong, Optimistic }

	public class MaskProperties
	{
		private readonly Action changed;
		private string editMask = string.Empty;
		private MaskType maskType;

		public MaskProperties(Action changed)
		{
			this.changed = changed;
		}

		public string EditMask
		{
			get => editMask;
			set { editMask = value ?? string.Empty; changed?.Invoke(); }
		}

		public MaskType MaskType
		{
			get => maskType;
			set { maskType = value; changed?.Invoke(); }
		}

		public bool UseMaskAsDisplayFormat { get; set; }

		public AutoCompleteType AutoComplete { get; set; } = AutoCompleteType.Default;
		public bool BeepOnError { get; set; }
		public bool ShowPlaceHolders { get; set; } = true;
	}

	/// <summary>The text box inside a text editor.</summary>
	public class TextBoxMaskBox : TextBox
	{
		public string MaskBoxText => Text;
	}
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ValidationMode { Auto, Manual }

	public enum ErrorType { None, Default, Information, Warning, Critical }

	/// <summary>Shows an error mark next to a control (WinForms ErrorProvider).</summary>
	public partial class DXErrorProvider : System.Windows.Forms.ErrorProvider
	{
		private readonly System.Collections.Generic.HashSet<System.Windows.Forms.Control> marked = new System.Collections.Generic.HashSet<System.Windows.Forms.Control>();

		/// <summary>Sets the error of a control (an empty text clears it).</summary>
		public new void SetError(System.Windows.Forms.Control control, string value)
		{
			base.SetError(control, value);
			if (string.IsNullOrEmpty(value))
				marked.Remove(control);
			else
				marked.Add(control);
		}

		/// <summary>Shows the error text beside the control, as ErrorProvider does (the kind only picks the icon).</summary>
		public void SetError(System.Windows.Forms.Control control, string errorText, ErrorType errorType) => SetError(control, errorText);

		/// <summary>Clears the errors of every control.</summary>
		public void ClearErrors()
		{
			foreach (var control in marked)
				base.SetError(control, string.Empty);
			marked.Clear();
		}
		public DXErrorProvider()
		{
		}

		public DXErrorProvider(System.ComponentModel.IContainer container) : base(container)
		{
		}
	}

	/// <summary>Checks the controls given rules: Validate marks the ones whose value breaks its rule.</summary>
	/// <summary>A check of an editor's value; ErrorText is shown when it fails.</summary>
	public abstract class ValidationRule
	{
		public string ErrorText { get; set; }

		public abstract bool Validate(System.Windows.Forms.Control control, object value);
	}

	public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }

	/// <summary>A rule that compares the value with Value1 (and Value2) by its operator.</summary>
	public class ConditionValidationRule : ValidationRule
	{
		public ConditionOperator ConditionOperator { get; set; }
		public object Value1 { get; set; }
		public object Value2 { get; set; }
		public bool CaseSensitive { get; set; }

		public override bool Validate(System.Windows.Forms.Control control, object value)
		{
			string text = value?.ToString() ?? string.Empty;
			var comparison = CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			switch (ConditionOperator)
			{
				case ConditionOperator.IsBlank: return string.IsNullOrWhiteSpace(text);
				case ConditionOperator.IsNotBlank: return !string.IsNullOrWhiteSpace(text);
				case ConditionOperator.Equals: return Compare(value, Value1) == 0;
				case ConditionOperator.NotEquals: return Compare(value, Value1) != 0;
				case ConditionOperator.Less: return Compare(value, Value1) < 0;
				case ConditionOperator.Greater: return Compare(value, Value1) > 0;
				case ConditionOperator.GreaterOrEqual: return Compare(value, Value1) >= 0;
				case ConditionOperator.LessOrEqual: return Compare(value, Value1) <= 0;
				case ConditionOperator.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
				case ConditionOperator.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
				case ConditionOperator.BeginsWith: return text.StartsWith(Value1?.ToString() ?? string.Empty, comparison);
				case ConditionOperator.EndsWith: return text.EndsWith(Value1?.ToString() ?? string.Empty, comparison);
				case ConditionOperator.Contains: return text.IndexOf(Value1?.ToString() ?? string.Empty, comparison) >= 0;
				case ConditionOperator.NotContains: return text.IndexOf(Value1?.ToString() ?? string.Empty, comparison) < 0;
				default: return true;
			}
		}

		/// <summary>Compares as numbers when both are numbers, else as text.</summary>
		private int Compare(object value, object other)
		{
			if (double.TryParse(value?.ToString(), out double a) && double.TryParse(other?.ToString(), out double b))
				return a.CompareTo(b);
			return string.Compare(value?.ToString() ?? string.Empty, other?.ToString() ?? string.Empty, !CaseSensitive, System.Globalization.CultureInfo.CurrentCulture);
		}
	}

	public class DXValidationProvider : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private readonly System.Collections.Generic.Dictionary<System.Windows.Forms.Control, ValidationRule> rules =
			new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, ValidationRule>();
		private readonly System.Windows.Forms.ErrorProvider marks = new System.Windows.Forms.ErrorProvider();

		public bool ValidateHiddenControls { get; set; } = true;

		/// <summary>Sets the rule an editor's value is checked by (null: none).</summary>
		public void SetValidationRule(System.Windows.Forms.Control control, ValidationRule rule)
		{
			if (rule == null)
			{
				rules.Remove(control);
				marks.SetError(control, string.Empty);
			}
			else
				rules[control] = rule;
		}

		/// <summary>Checks every editor with a rule, marks the failing ones; true when all pass.</summary>
		public bool Validate()
		{
			bool valid = true;
			foreach (var pair in rules)
			{
				if (!ValidateHiddenControls && !pair.Key.Visible)
					continue;
				object value = pair.Key is BaseEdit edit ? edit.EditValue : pair.Key.Text;
				bool ok = pair.Value.Validate(pair.Key, value);
				marks.SetError(pair.Key, ok ? string.Empty : pair.Value.ErrorText ?? string.Empty);
				valid &= ok;
			}
			return valid;
		}

		/// <summary>Checks one editor by its rule (an editor without a rule passes) and marks it when it fails.</summary>
		public bool Validate(System.Windows.Forms.Control control)
		{
			if (control == null || !rules.TryGetValue(control, out var rule))
				return true;
			object value = control is BaseEdit edit ? edit.EditValue : control.Text;
			bool ok = rule.Validate(control, value);
			marks.SetError(control, ok ? string.Empty : rule.ErrorText ?? string.Empty);
			return ok;
		}

		public DXValidationProvider()
		{
		}

		public DXValidationProvider(System.ComponentModel.IContainer container) : this()
		{
			container?.Add(this);
		}

		public ValidationMode ValidationMode { get; set; }
	}
}

// for 036's taring form: a row's errors, as a grid asks its rows for them (this grid shows none), and the chart's
// native drawing namespace the form imports
namespace DevExpress.XtraEditors.DXErrorProvider
{
	/// <summary>A row that tells its errors, each property's and the row's.</summary>
	public interface IDXDataErrorInfo
	{
		void GetPropertyError(string propertyName, ErrorInfo info);
		void GetError(ErrorInfo info);
	}

	/// <summary>An error's text and kind (Default: none).</summary>
	public class ErrorInfo
	{
		public string ErrorText { get; set; } = string.Empty;
		public ErrorType ErrorType { get; set; } = ErrorType.Default;
	}
}

// Editors and containers that part 035 uses (same stand-in rules as above).
namespace DevExpress.XtraEditors
{
	/// <summary>The image shown on a button: an image, or an index into an image list.</summary>
	public class SimpleButtonImageOptions
	{
		private readonly ButtonBase owner;

		public SimpleButtonImageOptions(ButtonBase owner) { this.owner = owner; }

		public Image Image { get => owner.Image; set => owner.Image = value; }

		public int ImageIndex { get => owner.ImageIndex; set => owner.ImageIndex = value; }

		public object ImageList { get => owner.ImageList; set => owner.ImageList = value as ImageList; }

		public ImageLocation Location { get; set; }

		public ImageAlignToText ImageToTextAlignment { get; set; }

		/// <summary>Kept; no skins here.</summary>
		public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }

		public int ImageToTextIndent { get; set; } = -1;
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
	}

	/// <summary>A button with a drop-down part; DropDownControl is the menu it opens.</summary>
	public class DropDownButton : SimpleButton
	{
		public object DropDownControl { get; set; }

		public bool ActAsDropDown { get; set; }
		public DropDownArrowStyle DropDownArrowStyle { get; set; }
		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
	}

	/// <summary>A drop-down list of ImageComboBoxItems: EditValue is the chosen item's Value.</summary>
	public class ImageComboBoxEdit : ButtonEdit
	{
		private readonly ComboBox box;

		public ImageComboBoxEdit() : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
		{
		}

		private ImageComboBoxEdit(ComboBox box) : base(box, new RepositoryItemImageComboBox())
		{
			this.box = box;
			Properties.Items.Changed = OnPropertiesChanged;
			box.SelectedIndexChanged += (s, e) => { RaiseEditValueChanged(); SelectedIndexChanged?.Invoke(this, e); };
		}

		public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)RepositoryProperties;

		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex { get => box.SelectedIndex; set => box.SelectedIndex = value; }

		public object SelectedItem => box.SelectedIndex < 0 ? null : Properties.Items[box.SelectedIndex];

		public override object EditValue
		{
			get => SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem item ? item.Value : SelectedItem;
			set
			{
				int index = -1;
				for (int i = 0; i < Properties.Items.Count; i++)
				{
					object item = Properties.Items[i];
					if (Equals(item is DevExpress.XtraEditors.Controls.ImageComboBoxItem image ? image.Value : item, value)) { index = i; break; }
				}
				box.SelectedIndex = index;
			}
		}

		protected internal override void OnPropertiesChanged()
		{
			if (box == null)
				return;
			int index = box.SelectedIndex;
			box.Items.Clear();
			foreach (object item in Properties.Items)
				box.Items.Add(item?.ToString() ?? string.Empty);
			if (index < box.Items.Count)
				box.SelectedIndex = index;
		}
	}

	/// <summary>A list with a check box per item.</summary>
	public partial class CheckedListBoxControl : CheckedListBox, ISupportInitialize
	{
		public new DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection Items { get; }

		public CheckedListBoxControl()
		{
			Items = new DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection(base.Items, this);
			base.ItemCheck += (s, e) =>
			{
				ItemChecking?.Invoke(this, e);
				// WinForms raises this before the item takes its new state, the suite after: the count counts it
				raising = e;
				try { ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue)); }
				finally { raising = null; }
			};
		}

		public event System.Windows.Forms.ItemCheckEventHandler ItemChecking;

		/// <summary>Raised when an item is checked or unchecked, with its index and new state.</summary>
		public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

		public IStyleController StyleController { get; set; }

		public int CheckOnClick_Index => SelectedIndex;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private System.Windows.Forms.ItemCheckEventArgs raising;

		public int CheckedItemsCount => CheckedIndices.Count + (raising == null ? 0
			: (raising.NewValue == CheckState.Checked ? 1 : 0) - (raising.CurrentValue == CheckState.Checked ? 1 : 0));

		/// <summary>The suite's box takes multiple selection; the WinForms box under it refuses it, so a multiple mode is kept
		/// and the box selects one row.</summary>
		public new SelectionMode SelectionMode
		{
			get => selectionMode;
			set { selectionMode = value; base.SelectionMode = value == SelectionMode.None ? SelectionMode.None : SelectionMode.One; }
		}
		private SelectionMode selectionMode = SelectionMode.One;

		/// <summary>The suite's border kinds: NoBorder is none, the others a single line.</summary>
		public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default;
			set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}
	}

	/// <summary>An editor with a drop-down window (PopupForm) under it; closing it takes the window's ResultValue.</summary>
	public partial class PopupBaseEdit : ButtonEdit
	{
		private DevExpress.XtraEditors.Popup.PopupBaseForm shownForm;

		protected PopupBaseEdit(Control inner, DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit properties) : base(inner, properties)
		{
		}

		/// <summary>The drop-down window; made when first asked for.</summary>
		protected virtual DevExpress.XtraEditors.Popup.PopupBaseForm PopupForm => null;

		public bool IsPopupOpen => shownForm != null && shownForm.Visible;

		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp;
		public event DevExpress.XtraEditors.Controls.ClosedEventHandler Closed;

		public void ShowPopup()
		{
			var e = new CancelEventArgs();
			QueryPopUp?.Invoke(this, e);
			var form = e.Cancel ? null : PopupForm;
			if (form == null)
				return;
			shownForm = form;
			form.Deactivate -= OnPopupDeactivate;
			form.Deactivate += OnPopupDeactivate;
			form.Location = PointToScreen(new Point(0, Height));
			form.Show();
			Popup?.Invoke(this, EventArgs.Empty);
		}

		private void OnPopupDeactivate(object sender, EventArgs e) => ClosePopup();

		/// <summary>F4 or Alt+Down opens the drop-down, as a combo box's (the stand-in draws no editor buttons to click).</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down)
				ShowPopup();
		}

		/// <summary>Hides the window and takes its result as the value (a CloseUp handler may refuse it).</summary>
		public void ClosePopup()
		{
			if (!IsPopupOpen)
				return;
			shownForm.Hide();
			var e = new DevExpress.XtraEditors.Controls.CloseUpEventArgs(shownForm.ResultValue, true);
			CloseUp?.Invoke(this, e);
			if (e.AcceptValue)
				AcceptPopupValue(e.Value);
			Closed?.Invoke(this, new DevExpress.XtraEditors.Controls.ClosedEventArgs(DevExpress.XtraEditors.Controls.PopupCloseMode.Normal));
		}

		protected virtual void AcceptPopupValue(object value) => EditValue = value;
	}

	/// <summary>An editor whose drop-down shows Properties.PopupControl, in a window under the editor.</summary>
	public partial class PopupContainerEdit : PopupBaseEdit
	{
		private DevExpress.XtraEditors.Popup.PopupContainerForm form;

		public PopupContainerEdit() : base(new TextBox(), new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit())
		{
		}

		public new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit Properties => (DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit)RepositoryProperties;

		protected override DevExpress.XtraEditors.Popup.PopupBaseForm PopupForm
		{
			get
			{
				BeforePopup?.Invoke(this, EventArgs.Empty);
				var control = Properties.PopupControl;
				if (control == null)
					return null;
				control.OwnerEdit = this;
				if (form == null || form.IsDisposed)
					form = new DevExpress.XtraEditors.Popup.PopupContainerForm(this);
				return form;
			}
		}

		/// <summary>QueryResultValue gives the value the closed popup leaves.</summary>
		protected override void AcceptPopupValue(object value)
		{
			var e = new DevExpress.XtraEditors.Controls.QueryResultValueEventArgs(EditValue);
			QueryResultValue?.Invoke(this, e);
			EditValue = e.Value;
		}

		public event DevExpress.XtraEditors.Controls.QueryResultValueEventHandler QueryResultValue;
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

	public class QueryResultValueEventArgs : EventArgs
	{
		public QueryResultValueEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
	}

	/// <summary>An item of an image combo box: a caption, the value it stands for and an image index.</summary>
	public class ImageComboBoxItem
	{
		public ImageComboBoxItem() { }

		public ImageComboBoxItem(string description, object value, int imageIndex = -1)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public ImageComboBoxItem(object value) : this(value?.ToString(), value) { }

		public ImageComboBoxItem(object value, int imageIndex) : this(value?.ToString(), value, imageIndex) { }

		public ImageComboBoxItem(string description, int imageIndex) : this(description, null, imageIndex) { }

		public string Description { get; set; }

		public object Value { get; set; }

		public int ImageIndex { get; set; } = -1;

		public override string ToString() => Description;
	}

	/// <summary>An item of a checked list: a value, its caption and its check state.</summary>
	public partial class ImageComboBoxItemCollection : ComboBoxItemCollection
	{
		public ImageComboBoxItem Add(string description, object value, int imageIndex)
		{
			var item = new ImageComboBoxItem(description, value, imageIndex);
			Add(item);
			return item;
		}

		public void BeginUpdate() { }
		public void EndUpdate() => Changed?.Invoke();
	}

	public partial class CheckedListBoxItem
	{
		public CheckedListBoxItem() { }

		public CheckedListBoxItem(object value, string description = null, CheckState state = CheckState.Unchecked)
		{
			Value = value;
			Description = description;
			CheckState = state;
		}

		public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked) { }

		public object Value { get; set; }

		public string Description { get; set; }

		private CheckState checkState;
		internal CheckedListBox owner;
		internal int index;

		/// <summary>The item's check mark; for an item read from a list box's items, the box's own mark of that row.</summary>
		public CheckState CheckState
		{
			get => owner != null ? owner.GetItemCheckState(index) : checkState;
			set { if (owner != null) owner.SetItemCheckState(index, value); else checkState = value; }
		}

		public override string ToString() => Description ?? Value?.ToString() ?? string.Empty;
	}

	/// <summary>The items of a CheckedListBoxControl, kept in the WinForms list box they show in.</summary>
	public class CheckedListBoxItemCollection : IEnumerable, System.Collections.Generic.IEnumerable<CheckedListBoxItem>
	{
		private readonly CheckedListBox.ObjectCollection items;

		private readonly CheckedListBox owner;

		internal CheckedListBoxItemCollection(CheckedListBox.ObjectCollection items, CheckedListBox owner = null) { this.items = items; this.owner = owner; }

		public int Count => items.Count;

		/// <summary>The row as an item whose CheckState is the box's mark of the row.</summary>
		public CheckedListBoxItem this[int index]
		{
			get
			{
				CheckedListBoxItem item = items[index] as CheckedListBoxItem ?? new CheckedListBoxItem(items[index]);
				if (owner != null) { item.owner = owner; item.index = index; }
				return item;
			}
		}

		public int Add(object item) => items.Add(item);

		public int Add(object value, string description) => items.Add(new CheckedListBoxItem(value, description));

		public int Add(object item, bool isChecked) => items.Add(item, isChecked);

		public int Add(object item, CheckState state) => items.Add(item, state);

		public void AddRange(object[] range) => items.AddRange(range);

		public void Clear() => items.Clear();

		public void Remove(object item) => items.Remove(item);

		public IEnumerator GetEnumerator() => items.GetEnumerator();

		/// <summary>The rows as items (with their marks), for queries over them.</summary>
		System.Collections.Generic.IEnumerator<CheckedListBoxItem> System.Collections.Generic.IEnumerable<CheckedListBoxItem>.GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}
	}
}

namespace DevExpress.XtraEditors
{
	public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, BeforeText, AfterText, AboveText, BelowText }
}

namespace DevExpress.XtraEditors
{
	/// <summary>A memo editor whose text (in the real suite) drops down in a popup; here a multi-line box.</summary>
	public class MemoExEdit : ButtonEdit
	{
		public MemoExEdit() : base(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit())
		{
			ButtonPressed += (s, e) => QueryPopUp?.Invoke(this, new System.ComponentModel.CancelEventArgs());
		}

		public new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit Properties => (DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit)RepositoryProperties;

		/// <summary>Raised when a button asks for the popup (the stand-in opens none).</summary>
		public event System.ComponentModel.CancelEventHandler QueryPopUp;

		public bool IsPopupOpen { get; private set; }

		/// <summary>The memo edits in its own box (the editor), so showing the popup focuses it.</summary>
		public void ShowPopup()
		{
			IsPopupOpen = true;
			Inner.Focus();
		}
	}
}

namespace DevExpress.XtraEditors
{
	public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The image of an editor button.</summary>
	public class EditorButtonImageOptions
	{
		public Image Image { get; set; }

		public object ImageList { get; set; }

		public int ImageIndex { get; set; } = -1;
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
	}
}

namespace DevExpress.XtraEditors
{
	/// <summary>A track bar editor: holds a WinForms TrackBar; the value is an int kept within Minimum..Maximum.</summary>
	public class TrackBarControl : BaseEdit, System.ComponentModel.ISupportInitialize
	{
		private readonly TrackBar bar;

		public TrackBarControl() : this(new Repository.RepositoryItemTrackBar())
		{
		}

		protected TrackBarControl(Repository.RepositoryItemTrackBar properties) : this(new TrackBar(), properties)
		{
		}

		private TrackBarControl(TrackBar bar, Repository.RepositoryItemTrackBar properties) : base(bar, properties)
		{
			this.bar = bar;
			bar.ValueChanged += (s, e) => OnValueChanged(e);
			OnPropertiesChanged();
		}

		public new Repository.RepositoryItemTrackBar Properties => (Repository.RepositoryItemTrackBar)RepositoryProperties;

		public int Value
		{
			get => bar.Value;
			set => bar.Value = Math.Min(bar.Maximum, Math.Max(bar.Minimum, value));
		}

		public override object EditValue
		{
			get => Value;
			set => Value = value == null ? 0 : Convert.ToInt32(value);
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			ValueChanged?.Invoke(this, e);
			RaiseEditValueChanged();
		}

		protected internal override void OnPropertiesChanged()
		{
			if (bar == null)
				return;
			var p = Properties;
			bar.Minimum = Math.Min(p.Minimum, p.Maximum);
			bar.Maximum = p.Maximum;
			bar.LargeChange = p.LargeChange;
			bar.SmallChange = p.SmallChange;
		}

		/// <summary>The designer's bracket around setting the bar up (each setting applies at once).</summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>The zoom track bar: a track bar with a middle mark (kept).</summary>
	public class ZoomTrackBarControl : TrackBarControl
	{
		public ZoomTrackBarControl() : base(new Repository.RepositoryItemZoomTrackBar())
		{
		}

		public new Repository.RepositoryItemZoomTrackBar Properties => (Repository.RepositoryItemZoomTrackBar)RepositoryProperties;
	}

	/// <summary>The base of the list boxes (the WinForms ListBox).</summary>
	public class BaseListBoxControl : ListBox
	{
	}

	/// <summary>A list box: the WinForms ListBox, with the item value read by index.</summary>
	public partial class ListBoxControl : BaseListBoxControl, System.ComponentModel.ISupportInitialize
	{
		/// <summary>The item at the index (its ValueMember value when one is set), or null outside the list.</summary>
		public object GetItemValue(int index)
		{
			if (index < 0 || index >= Items.Count)
				return null;
			return string.IsNullOrEmpty(ValueMember) ? Items[index] : FilterItemOnProperty(Items[index], ValueMember);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>NoBorder shows none, the others a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
			set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public int ItemCount => Items.Count;
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum ProgressViewStyle { Solid, Broken }

	public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

	public enum CameraMenuItemVisibility { Auto, Always, Never }

	public enum StyleIndeterminate { Unchecked, Checked, Inactive, InactiveChecked }

	/// <summary>The images of a check editor (kept).</summary>
	public class CheckEditImageOptions
	{
		public Image ImageChecked { get; set; }
		public Image ImageUnchecked { get; set; }
		public Image ImageGrayed { get; set; }
		public Size SvgImageSize { get; set; }
	}

	public enum ShowDropDown { SingleClick, DoubleClick, Never }

	public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }

	/// <summary>An edited value being validated: a handler may reject it with an error text.</summary>
	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}

	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	/// <summary>The text an editor shows for its value; a handler may change it.</summary>
	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

	public class CloseUpEventArgs : EventArgs
	{
		public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode = PopupCloseMode.Normal)
		{
			Value = value;
			AcceptValue = acceptValue;
			CloseMode = closeMode;
		}

		public object Value { get; set; }
		public bool AcceptValue { get; set; }
		public PopupCloseMode CloseMode { get; }
	}

	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

	public class ClosedEventArgs : EventArgs
	{
		public ClosedEventArgs(PopupCloseMode closeMode)
		{
			CloseMode = closeMode;
		}

		public PopupCloseMode CloseMode { get; }
	}

	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

	/// <summary>Asks whether an editor handles a key itself.</summary>
	public class QueryProcessKeyEventArgs : EventArgs
	{
		public QueryProcessKeyEventArgs(System.Windows.Forms.Keys keyData)
		{
			KeyData = keyData;
		}

		public System.Windows.Forms.Keys KeyData { get; }
		public System.Windows.Forms.Keys KeyCode => KeyData & System.Windows.Forms.Keys.KeyCode;
		public bool IsNeededKey { get; set; }
	}

	public delegate void QueryProcessKeyEventHandler(object sender, QueryProcessKeyEventArgs e);

	public class AddingMRUItemEventArgs : System.ComponentModel.CancelEventArgs
	{
		public AddingMRUItemEventArgs(object item)
		{
			Item = item;
		}

		public object Item { get; set; }
	}

	public delegate void AddingMRUItemEventHandler(object sender, AddingMRUItemEventArgs e);
}

namespace DevExpress.XtraEditors
{
	public enum FindMode { Default, Always, FindClick }

	public enum PopupFilterMode { Default, StartsWith, Contains }

	/// <summary>The category a property is listed under (kept for designers).</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Event)]
	public class DXCategoryAttribute : CategoryAttribute
	{
		public DXCategoryAttribute(string category) : base(category)
		{
		}
	}

	/// <summary>A combo box that remembers the values entered: each new one goes to the top of its items.</summary>
	public class MRUEdit : ComboBoxEdit
	{
		public MRUEdit() : base(new ComboBox(), new RepositoryItemMRUEdit())
		{
		}

		public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)RepositoryProperties;

		public event AddingMRUItemEventHandler AddingMRUItem
		{
			add => Properties.AddingMRUItem += value;
			remove => Properties.AddingMRUItem -= value;
		}

		/// <summary>A value entered by hand is added to the items (unless AddingMRUItem cancels it).</summary>
		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated(e);
			Properties.AddMRUItem(EditValue);
		}
	}

	/// <summary>A label whose text is a link; a click on it raises HyperlinkClick.</summary>
	public class HyperlinkLabelControl : LabelControl
	{
		public HyperlinkLabelControl()
		{
			Cursor = Cursors.Hand;
			ForeColor = SystemColors.HotTrack;
		}

		public event DevExpress.Utils.HyperlinkClickEventHandler HyperlinkClick;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			HyperlinkClick?.Invoke(this, new DevExpress.Utils.HyperlinkClickEventArgs { Text = Text, Link = Text });
		}
	}


	/// <summary>A horizontal line between controls.</summary>
	public class SeparatorControl : Control, ISupportInitialize
	{
		public SeparatorControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Color LineColor { get; set; } = SystemColors.ControlDark;
		public int LineThickness { get; set; } = 1;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (var pen = new Pen(LineColor, LineThickness))
			{
				if (LineOrientation == Orientation.Vertical)
					e.Graphics.DrawLine(pen, Width / 2, Padding.Top, Width / 2, Height - Padding.Bottom);
				else
					e.Graphics.DrawLine(pen, Padding.Left, Height / 2, Width - Padding.Right, Height / 2);
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		public Orientation LineOrientation { get; set; } = Orientation.Horizontal;
	}

	/// <summary>A splitter between docked controls.</summary>
	public class SplitterControl : Splitter
	{
	}

	/// <summary>A user control that takes part in skins (none here).</summary>
	public partial class XtraUserControl : UserControl
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}

	/// <summary>An editor of a time span: EditValue is a TimeSpan (shown as days.hours:minutes:seconds).</summary>
	public class TimeSpanEdit : TextEdit
	{
		private TimeSpan value;

		public TimeSpanEdit() : base(new TextBox(), new RepositoryItemTimeSpanEdit())
		{
			Inner.Validated += (s, e) =>
			{
				if (TimeSpan.TryParse(Inner.Text, out var parsed))
					EditValue = parsed;
				else
					Inner.Text = value.ToString();
			};
			Inner.Text = value.ToString();
		}

		public new RepositoryItemTimeSpanEdit Properties => (RepositoryItemTimeSpanEdit)RepositoryProperties;

		public TimeSpan TimeSpan
		{
			get => value;
			set => EditValue = value;
		}

		public override object EditValue
		{
			get => value;
			set
			{
				var span = value is TimeSpan t ? t : TimeSpan.Zero;
				if (span == this.value && Inner.Text == span.ToString())
					return;
				if (!RaiseEditValueChanging(this.value, span))
					return;
				this.value = span;
				Inner.Text = span.ToString();
				RaiseEditValueChanged();
			}
		}
	}

	/// <summary>An editor that picks an item of its gallery (Properties.Gallery) by value.</summary>
	public partial class PopupGalleryEdit : ComboBoxEdit
	{
		public PopupGalleryEdit() : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
		{
		}

		/// <summary>The list shows the gallery's item values; choosing one is a click on its item.</summary>
		private PopupGalleryEdit(ComboBox box) : base(box, new RepositoryItemPopupGalleryEdit())
		{
			box.DropDown += (s, e) => { ListGallery(EditValue); Popup?.Invoke(this, e); };
			// the list is filled before it drops (an empty one does not drop under Mono) and before a value is shown
			box.Enter += (s, e) => ListGallery(EditValue);
			box.SelectionChangeCommitted += (s, e) =>
			{
				var item = Properties.Gallery.GetItemByValue(box.SelectedItem);
				if (item != null)
					Properties.Gallery.PerformItemClick(item);
			};
		}

		public new RepositoryItemPopupGalleryEdit Properties => (RepositoryItemPopupGalleryEdit)RepositoryProperties;

		public override object EditValue
		{
			get => base.EditValue;
			set => ListGallery(value);
		}

		private void ListGallery(object value)
		{
			Properties.Items.Clear();
			Properties.Items.AddRange(Properties.Gallery.GetAllItems().Where(i => i.Visible).Select(i => i.Value).ToArray());
			base.EditValue = value;
		}
	}

	/// <summary>Settings of the list box item being drawn.</summary>
	public partial class ListBoxDrawItemEventArgs : EventArgs
	{
		public ListBoxDrawItemEventArgs(object item, int index, Rectangle bounds)
		{
			Item = item;
			Index = index;
			Bounds = bounds;
		}

		public object Item { get; }
		public int Index { get; }
		public Rectangle Bounds { get; }
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public bool Handled { get; set; }
	}

	public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}

namespace DevExpress.XtraEditors
{
	/// <summary>The gallery of a popup gallery editor.</summary>
	public class PopupGalleryEditGallery : DevExpress.XtraBars.Ribbon.BaseGallery
	{
	}
}

namespace DevExpress.XtraEditors
{
	/// <summary>A look-up editor whose drop-down would show its rows in a grid view (Properties.View); here a drop-down list like LookUpEdit.</summary>
	public class GridLookUpEdit : LookUpEdit
	{
		public GridLookUpEdit() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, new RepositoryItemGridLookUpEdit())
		{
		}

		public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)RepositoryProperties;
	}
}


namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The ids of the editors' own texts (those the code names, and the other message box buttons).</summary>
	public enum StringId { MessageBoxOkButtonText, MessageBoxCancelButtonText, MessageBoxYesButtonText, MessageBoxNoButtonText, MessageBoxAbortButtonText, MessageBoxRetryButtonText, MessageBoxIgnoreButtonText }

	/// <summary>The editors' texts; Active is the localizer in use (by default the English texts).</summary>
	public class Localizer : DevExpress.Utils.Localization.XtraLocalizer<StringId>
	{
		private static DevExpress.Utils.Localization.XtraLocalizer<StringId> active = new Localizer();

		public static DevExpress.Utils.Localization.XtraLocalizer<StringId> Active
		{
			get => active;
			set => active = value ?? new Localizer();
		}

		public override string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.MessageBoxOkButtonText: return "OK";
				case StringId.MessageBoxCancelButtonText: return "Cancel";
				case StringId.MessageBoxYesButtonText: return "Yes";
				case StringId.MessageBoxNoButtonText: return "No";
				case StringId.MessageBoxAbortButtonText: return "Abort";
				case StringId.MessageBoxRetryButtonText: return "Retry";
				case StringId.MessageBoxIgnoreButtonText: return "Ignore";
				default: return id.ToString();
			}
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The drawing of an editor's button: the button drawn (hiding it leaves it out).</summary>
	public class CustomDrawButtonEventArgs : System.EventArgs
	{
		public CustomDrawButtonEventArgs(EditorButton button) => Info = new EditorButtonObjectInfoArgs(button);

		public EditorButtonObjectInfoArgs Info { get; }

		public bool Handled { get; set; }
	}

	/// <summary>What is known of a button being drawn.</summary>
	public class EditorButtonObjectInfoArgs
	{
		public EditorButtonObjectInfoArgs(EditorButton button) => Button = button;

		public EditorButton Button { get; }
	}

	public delegate void CustomDrawButtonEventHandler(object sender, CustomDrawButtonEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
	public static class PendingHModulesComboBoxItemCollectionExtensions
	{
		public static void AddRange(this ComboBoxItemCollection collection, ICollection items)
		{
			object[] array = new object[items.Count];
			items.CopyTo(array, 0);
			collection.AddRange(array);
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class ImageComboBoxItemCollection
	{
		/// <summary>The item at the index, as the image combo box's item it is.</summary>
		public new ImageComboBoxItem this[int index]
		{
			get => (ImageComboBoxItem)base[index];
			set => base[index] = value;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class TreeListLookUpEdit
	{
		private DevExpress.XtraEditors.Controls.CloseUpEventHandler closeUp;
		private object valueBeforePopup;

		/// <summary>Raised when the drop-down closes; a value not accepted gives way to the value before the popup.</summary>
		public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp
		{
			add
			{
				if (closeUp == null && Inner is System.Windows.Forms.ComboBox box)
				{
					box.DropDown += (s, e) => valueBeforePopup = EditValue;
					box.DropDownClosed += (s, e) => OnCloseUp();
				}
				closeUp += value;
			}
			remove => closeUp -= value;
		}

		private void OnCloseUp()
		{
			var e = new DevExpress.XtraEditors.Controls.CloseUpEventArgs(EditValue, true, DevExpress.XtraEditors.Controls.PopupCloseMode.Normal);
			closeUp?.Invoke(this, e);
			if (!e.AcceptValue)
				EditValue = valueBeforePopup;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public enum TileItemContentAlignment { Default, TopLeft, MiddleCenter, Manual }
	public enum TileItemImageScaleMode { Default, ZoomInside }
	public enum TileControlImageToTextAlignment { None, Right }

	public class TileItemElementAppearances
	{
		public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public class TileItemElementImageOptions
	{
		public TileItemContentAlignment ImageAlignment { get; set; }
		public TileItemImageScaleMode ImageScaleMode { get; set; }
		public TileControlImageToTextAlignment ImageToTextAlignment { get; set; }
		public int ImageToTextIndent { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
	}

	/// <summary>A text box to type a search in; its clear button (Repository.ClearButton) empties it.</summary>
	public class SearchControl : ButtonEdit
	{
		public SearchControl()
		{
			Properties.ButtonClick += (s, e) =>
			{
				if (e.Button is DevExpress.XtraEditors.Repository.ClearButton)
					Text = string.Empty;
			};
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class XtraForm
	{
		/// <summary>The form's look and feel (kept; raises StyleChanged when its skin changes).</summary>
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}

// For the main window's update alert (036 SchemeUpdatedNotificationControl): a user control's appearance (kept) and a
// layout item's image options (kept; the item shows its caption).
namespace DevExpress.XtraEditors
{
	public partial class XtraUserControl
	{
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}
}

namespace DevExpress.XtraEditors
{
	public partial class PopupGalleryEdit
	{
		private PopupGalleryForm popupForm;

		/// <summary>Raised, by the editor, when the drop-down list opens.</summary>
		public event EventHandler Popup;

		/// <summary>The drop-down form, which holds the gallery control of this editor.</summary>
		public PopupBaseForm GetPopupEditForm() => popupForm ??= new PopupGalleryForm(this);
	}

	/// <summary>The control of a popup gallery editor's drop-down: it shows the editor's gallery.</summary>
	public class PopupGalleryEditControl : Control
	{
		public PopupGalleryEditControl(PopupGalleryEditGallery gallery) => Gallery = gallery;

		public PopupGalleryEditGallery Gallery { get; }
	}
}

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
	}
}

// For the scheme sync (036 SyncWithServer): a message box under the default look and feel (no skins: a plain box); the
// tree lookup's RefreshEditValue is in DevExpress.S1Boot.cs.
namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static System.Windows.Forms.DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text) =>
			System.Windows.Forms.MessageBox.Show(text);
	}
}

namespace DevExpress.XtraEditors
{
	// A control's tool tips shown or not (the data viewer's split form turns them off); kept, no tool tips are drawn.
	public abstract partial class BaseControl
	{
		public bool ShowToolTips { get; set; } = true;
	}
}

namespace DevExpress.XtraEditors
{
	public enum SplitCollapsePanel { None, Panel1, Panel2 }

	public partial class SplitContainerControl
	{
		private bool collapsed;
		private SplitCollapsePanel collapsePanel;

		public SplitCollapsePanel CollapsePanel
		{
			get => collapsePanel;
			set
			{
				collapsePanel = value;
				Collapsed = collapsed;
			}
		}

		public bool Collapsed
		{
			get => collapsed;
			set
			{
				collapsed = value;
				split.Panel1Collapsed = value && collapsePanel == SplitCollapsePanel.Panel1;
				split.Panel2Collapsed = value && collapsePanel == SplitCollapsePanel.Panel2;
			}
		}
	}
}

// For 011's loading settings form: a checked list's hot tracking and item height (kept), a time span editor's day and
// second/millisecond limits (kept), and the popup container's BeforePopup (raised before its popup opens).
namespace DevExpress.XtraEditors
{
	public partial class CheckedListBoxControl
	{
		public bool HotTrackItems { get; set; }
		public bool ItemAutoHeight { get; set; }
	}

	public partial class PopupContainerEdit
	{
		public event System.EventHandler BeforePopup;
	}
}

namespace DevExpress.XtraEditors
{
	public partial class BaseEdit
	{
		/// <summary>The icon an editor shows beside an error.</summary>
		public static System.Drawing.Image DefaultErrorIcon => System.Drawing.SystemIcons.Error.ToBitmap();
	}
}

namespace DevExpress.XtraEditors
{
	public partial class BaseEdit : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}
}

namespace DevExpress.XtraEditors
{
	public abstract partial class BaseControl
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}

namespace DevExpress.XtraEditors
{
	public abstract partial class BaseControl
	{
		/// <summary>An editor takes a background colour with transparency (the wizards tint their image boxes so).</summary>
		protected BaseControl() => SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
	}
}

namespace DevExpress.XtraEditors
{
	public partial class SplitContainerControl
	{
		/// <summary>Raised when the user moves the splitter (as SplitterPositionChanged).</summary>
		public event System.EventHandler SplitterMoved
		{
			add => SplitterPositionChanged += value;
			remove => SplitterPositionChanged -= value;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>A search control's button that clears the text.</summary>
	public class ClearButton : DevExpress.XtraEditors.Controls.EditorButton
	{
		public ClearButton() : base(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)
		{
		}
	}

	/// <summary>A search control's search button.</summary>
	public class SearchButton : DevExpress.XtraEditors.Controls.EditorButton
	{
		public SearchButton() : base(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)
		{
		}
	}
}

// the map module (019)
namespace DevExpress.XtraEditors
{
	public partial class ColorEdit
	{
		/// <summary>Raised before the colour dialog opens; a handler may cancel it.</summary>
		public event CancelEventHandler QueryPopUp
		{
			add => Properties.QueryPopUp += value;
			remove => Properties.QueryPopUp -= value;
		}
	}

	public partial class PopupBaseEdit
	{
		/// <summary>Selects the text from the start for the length (the caret at the start when the length is 0).</summary>
		public void Select(int start, int length)
		{
			if (Inner is TextBoxBase box)
				box.Select(start, length);
		}
	}

	public partial class ListBoxControl
	{
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		/// <summary>Whether each item is as tall as its text needs (kept).</summary>
		public bool ItemAutoHeight { get; set; }
	}
}

// the map module (019)
namespace DevExpress.XtraEditors.Controls
{
	public partial class CheckedListBoxItem
	{
		public CheckedListBoxItem(object value, string description, CheckState state, bool enabled) : this(value, description, state)
		{
			Enabled = enabled;
		}

		/// <summary>Whether the item can be checked (kept).</summary>
		public bool Enabled { get; set; } = true;
	}
}
