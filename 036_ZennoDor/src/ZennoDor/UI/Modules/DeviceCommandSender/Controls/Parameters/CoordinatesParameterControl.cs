/*
 * Lets the user type coordinates into a masked text box and switch between the parameter's
 * coordinate formats with an editor button. CoordinateMasks and CoordinatePlaceholders are read at
 * the same index, so they must have matching lengths. _currentMaskIndex starts at 0, and each
 * button press advances it. Edits are buffered for 300 ms before they trigger validation and then
 * OnValueChanged. GetStringValue passes the raw text to the parameter for conversion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils.Controls;
using Convert = System.Convert;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
	/// <inheritdoc />
	public class CoordinatesParameterControl : ParameterControl
	{
		private readonly CoordinatesParameterBase _parameter;
		private int _currentMaskIndex;
		private IContainer components;
		private ButtonEdit valueEdit;

		/// <inheritdoc />
		protected override IXtraResizableControl XtraResizableControl => valueEdit;

#pragma warning disable 1591
		[Obsolete("Для переводов. Используй с параметрами", true)]
		public CoordinatesParameterControl()
#pragma warning restore 1591
		{
			InitializeComponent();
		}

		/// <inheritdoc cref="CoordinatesParameterControl" />
		public CoordinatesParameterControl(CoordinatesParameterBase parameter)
			: base(parameter)
		{
			InitializeComponent();

			_parameter = parameter;
			SetupMask(_currentMaskIndex);
		}

		/// <inheritdoc />
		public override string GetStringValue()
		{
			return _parameter.GetStringValue(valueEdit.Text);
		}

		private void SetupMask(int index)
		{
			// The placeholder is shown while the editor is empty and gives a hint for the current
			// format.
			valueEdit.Properties.Mask.EditMask = _parameter.CoordinateMasks[index];
			valueEdit.Properties.NullValuePrompt = _parameter.CoordinatePlaceholders[index];
			// "перезаписываем", чтобы маска обновилась
			valueEdit.Text = valueEdit.Text;
		}

		private void OnToggleMaskButtonClicked(object sender, ButtonPressedEventArgs e)
		{
			// The modulo wraps the index, so with three masks it cycles 0, 1, 2, 0.
			_currentMaskIndex = (_currentMaskIndex + 1) % _parameter.CoordinateMasks.Length;
			SetupMask(_currentMaskIndex);
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// DoValidate raises Validating, where empty text cancels validation before the change
			// is reported.
			valueEdit.DoValidate();
			OnValueChanged();
		}

		private void OnValidating(object sender, CancelEventArgs e)
		{
			if (string.IsNullOrEmpty(valueEdit.Text))
				e.Cancel = true;
		}

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var editorButtonImageOptions1 = new EditorButtonImageOptions();
			var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			valueEdit = new ButtonEdit();
			((ISupportInitialize)valueEdit.Properties).BeginInit();
			SuspendLayout();
			// 
			// valueEdit
			// 
			valueEdit.Dock = DockStyle.Fill;
			valueEdit.Location = new Point(0, 0);
			valueEdit.Name = ResourceStrings.DecryptString("", 62428);
			valueEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Glyph, ResourceStrings.DecryptString("", 60644), -1, true, true, false,
					editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None),
					serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4,
					ResourceStrings.DecryptString("", 63452), null, null, DevExpress.Utils.ToolTipAnchor.Default)
			});
			valueEdit.Properties.EditValueChangedDelay = 300;
			valueEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			valueEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
			valueEdit.Properties.Mask.BeepOnError = true;
			valueEdit.Properties.Mask.MaskType = MaskType.RegEx;
			valueEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			valueEdit.Size = new Size(305, 22);
			valueEdit.TabIndex = 1;
			valueEdit.ButtonClick += OnToggleMaskButtonClicked;
			valueEdit.EditValueChanged += OnTextChanged;
			valueEdit.Validating += OnValidating;
			// 
			// CoordinatesParameterControl
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(valueEdit);
			Name = ResourceStrings.DecryptString("", 61953);
			Size = new Size(305, 88);
			((ISupportInitialize)valueEdit.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
