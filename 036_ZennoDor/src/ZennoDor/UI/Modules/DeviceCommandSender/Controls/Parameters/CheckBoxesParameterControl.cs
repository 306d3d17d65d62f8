/*
 * Shows one check box per value of a CheckBoxesParameter and reports the checked ones as a single
 * number. The constructor builds the layout, then InitControls turns each parameter value into a
 * CheckEdit whose Tag holds its int value and adds them all to the layout group. Each box is wired
 * so that any toggle raises OnValueChanged. GetStringValue sums the tags of the checked boxes, so
 * distinct bit values combine like flags.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.Utils.Controls;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
	/// <inheritdoc />
	public class CheckBoxesParameterControl : ParameterControl
	{
		private readonly CheckBoxesParameter _parameter;
		private CheckEdit[] _checkBoxes;
		private System.ComponentModel.IContainer components;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;

		/// <inheritdoc />
		protected override IXtraResizableControl XtraResizableControl => layoutControl1;

#pragma warning disable 1591
		[Obsolete("Для переводов. Используй с параметрами", true)]
		public CheckBoxesParameterControl()
#pragma warning restore 1591
		{
			InitializeComponent();
		}

		/// <inheritdoc cref="CheckBoxesParameterControl"  />
		public CheckBoxesParameterControl(CheckBoxesParameter parameter)
			: base(parameter)
		{
			InitializeComponent();

			_parameter = parameter;

			InitControls();
		}

		private void InitControls()
		{
			// Example: for values 1, 2 and 4, checking the first and third boxes makes
			// GetStringValue return "5".
			_checkBoxes = _parameter.Values
				.Select(InitCheckBox)
				.ToArray();
			var layoutItems = _checkBoxes
				.Select(c => (BaseLayoutItem)new LayoutControlItem
				{
					Text = string.Empty,
					TextVisible = false,
					Control = c
				})
				.ToArray();

			// Batching the adds stops the layout from recalculating after each item, and finally
			// makes sure EndUpdate runs even if an Add throws.
			layoutControl1.BeginUpdate();
			try
			{
				foreach (var layoutItem in layoutItems)
					layoutControlGroup1.Add(layoutItem);
			}
			finally
			{
				layoutControl1.EndUpdate();
			}
		}

		private void OnAnyCheckBoxChecked(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		/// <inheritdoc />
		public override string GetStringValue()
		{
			// Sum over no checked boxes yields 0, so an empty selection returns "0". The int cast
			// depends on the Tag set in InitCheckBox.
			return _checkBoxes
				.Where(cb => cb.Checked)
				.Sum(cb => (int)cb.Tag)
				.ToString();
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
			layoutControl1 = new LayoutControl();
			layoutControlGroup1 = new LayoutControlGroup();
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
			SuspendLayout();
			// 
			// layoutControl1
			// 
			layoutControl1.AutoSize = true;
			layoutControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new Point(0, 0);
			layoutControl1.Name = ResourceStrings.DecryptString("", 61879);
			layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(912, 395, 650, 400);
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new Size(258, 146);
			layoutControl1.TabIndex = 3;
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.CustomizationFormText = ResourceStrings.DecryptString("", 59516);
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.Name = ResourceStrings.DecryptString("", 59937);
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Size = new Size(258, 146);
			layoutControlGroup1.Text = ResourceStrings.DecryptString("", 59290);
			layoutControlGroup1.TextVisible = false;
			// 
			// CheckBoxesParameterControl
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			AutoSize = true;
			Controls.Add(layoutControl1);
			Name = ResourceStrings.DecryptString("", 62161);
			Size = new Size(258, 146);
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private CheckEdit InitCheckBox(EnumParameterValue<int> v)
		{
			var checkBox = new CheckEdit
			{
				Text = v.Description,
				Tag = v.Value
			};
			// One shared handler serves every box, so any change is reported the same way.
			checkBox.CheckedChanged += OnAnyCheckBoxChecked;
			return checkBox;
		}
	}
}
