/*
 * Edits a string parameter in a single DevExpress TextEdit. The constructor applies the
 * parameter's length limit and regex mask to the editor. Edits raise ValueChanged after a buffered
 * delay, and validation rejects empty text unless the parameter allows it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class StringParameterControl : ParameterControl
    {
        private readonly StringParameter stringParameter;
        private IContainer components;
        /// <summary>
        /// Routes the base class's sizing members and Changed event to the text editor, which
        /// exists only after InitializeComponent has run.
        /// </summary>
        protected override IXtraResizableControl XtraResizableControl => (IXtraResizableControl)this.stringEdit;

        /// <summary>
        /// Для переводов. Используй с параметрами
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", true)] 
        public StringParameterControl() => this.InitializeComponent();

        public StringParameterControl(StringParameter parameter)
          : base((ParameterBase)parameter)
        {
          this.InitializeComponent();
          this.stringParameter = parameter;
          // A MaxLength of zero or less leaves the editor's own limit untouched. A null or empty
          // mask returns early, so no mask type is set.
          if (this.stringParameter.MaxLength > 0)
            this.stringEdit.Properties.MaxLength = this.stringParameter.MaxLength;
          if (string.IsNullOrEmpty(this.stringParameter.Mask))
            return;
          this.stringEdit.Properties.Mask.EditMask = this.stringParameter.Mask;
          this.stringEdit.Properties.Mask.MaskType = MaskType.RegEx;
        }

        public override string GetStringValue() => this.stringParameter.GetStringValue(((Control)this.stringEdit).Text);

        /// <summary>
        /// In Buffered mode with a 300 ms delay, this fires once typing pauses. Validating first
        /// runs the empty-text check before listeners hear of the change.
        /// </summary>
        private void stringEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.stringEdit.DoValidate();
            this.OnValueChanged();
        }

        private void stringEdit_Validating(object sender, CancelEventArgs e)
        {
          if (this.stringParameter.AllowEmpty || !string.IsNullOrEmpty(((Control) this.stringEdit).Text))
            return;
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
          if (disposing && this.components != null)
            this.components.Dispose();
          base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.stringEdit = new TextEdit();
            ((ISupportInitialize)this.stringEdit.Properties).BeginInit();
            this.SuspendLayout();
            this.stringEdit.Dock = DockStyle.Fill;
            this.stringEdit.Location = new Point(0, 0);
            this.stringEdit.Name = "stringEdit";
            this.stringEdit.Properties.EditValueChangedDelay = 300;
            this.stringEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.stringEdit.Properties.Mask.BeepOnError = true;
            this.stringEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.stringEdit.Size = new Size(244, 20);
            this.stringEdit.TabIndex = 0;
            this.stringEdit.EditValueChanged += new EventHandler(this.stringEdit_EditValueChanged);
            this.stringEdit.Validating += new CancelEventHandler(this.stringEdit_Validating);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add((Control)this.stringEdit);
            this.Name = nameof(StringParameterControl);
            this.Size = new Size(244, 66);
            ((ISupportInitialize)this.stringEdit.Properties).EndInit();
            this.ResumeLayout(false);
        }

        private TextEdit stringEdit;
    }
}
