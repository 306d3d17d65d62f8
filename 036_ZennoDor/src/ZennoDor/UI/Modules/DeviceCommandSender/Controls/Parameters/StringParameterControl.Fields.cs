/*
 * Declares the text editor field that InitializeComponent creates.
 */
namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    partial class StringParameterControl
    {
        private DevExpress.XtraEditors.TextEdit textEdit;
    }
}
