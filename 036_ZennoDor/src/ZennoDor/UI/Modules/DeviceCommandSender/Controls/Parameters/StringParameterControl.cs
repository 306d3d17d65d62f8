/*
 * Edits a StringParameter in a DevExpress text box. The constructor applies the parameter's length
 * limit and regex mask. Edits are buffered for 300 ms, then validated, and then reported through
 * ValueChanged. Validation rejects empty text unless AllowEmpty is set.
 */
#nullable enable
using System.ComponentModel;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public partial class StringParameterControl : ParameterControl
    {
        private readonly StringParameter _parameter;

        /// <summary>
        /// Exposing the text box makes the base sizing members and the Changed event forward to it.
        /// </summary>
        protected override IXtraResizableControl? XtraResizableControl => textEdit;

        [System.Obsolete("Для переводов. Используй с параметрами", true)]
        public StringParameterControl()
        {
            InitializeComponent();
        }

        public StringParameterControl(StringParameter parameter)
            : base(parameter)
        {
            InitializeComponent();

            _parameter = parameter;

            // A MaxLength of zero or less leaves the editor's default limit.
            if (_parameter.MaxLength > 0)
                textEdit.Properties.MaxLength = _parameter.MaxLength;

            // The mask is applied only when it is non-empty, and it is read as a regular
            // expression.
            if (!string.IsNullOrEmpty(_parameter.Mask))
            {
                textEdit.Properties.Mask.EditMask = _parameter.Mask;
                textEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            }
        }

        public override string GetStringValue()
        {
            return _parameter.GetStringValue(textEdit.Text);
        }

        private void TextEditOnEditValueChanged(object sender, System.EventArgs e)
        {
            // Validating runs before listeners are notified, so an emptied field is flagged as the
            // user types.
            textEdit.DoValidate();
            OnValueChanged();
        }


        private void TextEditOnValidating(object sender, CancelEventArgs e)
        {
            if (_parameter.AllowEmpty) return;

            // Cancelling marks the editor invalid. Because AutoValidate allows focus changes,
            // focus can still leave the field.
            if (string.IsNullOrEmpty(textEdit.Text))
                e.Cancel = true;
        }
    }
}
