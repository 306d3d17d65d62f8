using System;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ZennoDor.UI.Controls
{
    // The handlers the form's designer names: on load a failed logon is told and the buttons follow the input;
    // Windows authentication takes the place of the login and password
    public partial class LoginForm
    {
        private void Login_Load(object sender, EventArgs e)
        {
            if (authError)
                ShowMessage(str_InvalidCredentials, ErrorType.Critical);
            UpdateButtonsAvailable();
        }

        private void CheckEdit_WinAuth_CheckedChanged(object sender, EventArgs e)
        {
            TextEdit_DisableMask.Enabled = BaseEdit_Password.Enabled = CheckEdit_SavePassword.Enabled = !CheckEdit_WinAuth.Checked;
            UpdateButtonsAvailable();
        }
    }
}
