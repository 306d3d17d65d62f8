/*
 * Shows one check box for each of the parameter's values, stacked in a layout group, and reports
 * the checked boxes as one integer sum. The parameter constructor builds the boxes from the
 * parameter's values, stores each value's integer in the box's Tag and hooks every box's toggle to
 * the base value-changed notification. GetStringValue then adds up the Tag values of the checked
 * boxes. The parameterless constructor cannot be called from code because of the error-level
 * Obsolete attribute, and it leaves _checkEdits null.
 */
using System;
using System.Linq;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class CheckBoxesParameterControl : ParameterControl
    {
        private readonly CheckBoxesParameter _parameter;
        private CheckEdit[] _checkEdits;

        protected override IXtraResizableControl XtraResizableControl => layoutControl;

        [Obsolete("Для переводов. Используй с параметрами", true)]
        public CheckBoxesParameterControl()
        {
            InitializeComponent();
        }

        public CheckBoxesParameterControl(CheckBoxesParameter parameter)
            : base(parameter)
        {
            InitializeComponent();
            _parameter = parameter;
            InitControls();
        }

        private void InitControls()
        {
            _checkEdits = _parameter.Values.Select(CreateCheckEdit).ToArray();
            // The item caption is hidden because each check edit already shows the value's
            // description as its own text.
            var layoutItems = _checkEdits.Select(e => new LayoutControlItem { Text = string.Empty, TextVisible = false, Control = e }).ToArray();

            // BeginUpdate defers layout recalculation until all items are added; finally makes
            // sure EndUpdate runs even if an Add throws.
            layoutControl.BeginUpdate();
            try
            {
                foreach (var layoutItem in layoutItems)
                    layoutControlGroup.Add(layoutItem);
            }
            finally
            {
                layoutControl.EndUpdate();
            }
        }

        private void OnControlValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        public override string GetStringValue()
        {
            // With boxes tagged 1, 2 and 4 and the first and third checked, the result is "5";
            // with none checked, Sum of an empty sequence gives "0". The cast to int only works
            // because CreateCheckEdit stores an int in every Tag.
            return _checkEdits.Where(e => e.Checked).Sum(e => (int)e.Tag).ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private CheckEdit CreateCheckEdit(EnumParameterValue<int> value)
        {
            // The integer is boxed into Tag so GetStringValue can read it back without a separate
            // lookup table.
            var checkEdit = new CheckEdit { Text = value.Description, Tag = value.Value };
            checkEdit.CheckedChanged += OnControlValueChanged;
            return checkEdit;
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            layoutControl = new LayoutControl();
            layoutControlGroup = new LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AutoSize = true;
            layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(912, 395, 650, 400);
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new System.Drawing.Size(258, 146);
            layoutControl.TabIndex = 3;
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.CustomizationFormText = "Root";
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.Name = "Root";
            layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup.Size = new System.Drawing.Size(258, 146);
            layoutControlGroup.Text = "Root";
            layoutControlGroup.TextVisible = false;
            // 
            // CheckBoxesParameterControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            Controls.Add(layoutControl);
            Name = "CheckBoxesParameterControl";
            Size = new System.Drawing.Size(258, 146);
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;

        #endregion
    }
}
