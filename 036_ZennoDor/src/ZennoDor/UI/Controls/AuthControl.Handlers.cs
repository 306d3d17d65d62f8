using System;
using System.Windows.Forms;
using ServerProtocol.Universal;
using ZennoDor.Classes;

namespace ZennoDor.UI.Controls
{
    // The handlers the control's designer and its connection name (the recent hosts on load, Enter in the password to
    // connect, the remembered password of the saved login, the Authenticated event)
    public partial class AuthControl
    {
        private void AuthControl_Load(object sender, EventArgs e)
        {
            if (DesignMode || Parent == null)
                return;
            FillRecentHosts();
            UpdateConnectEnabled();
        }

        private void controls_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (connectButton.Enabled)
                Connect();
        }

        private void ShowRememberedPassword(string login) => UpdatePassword(login);

        /// <summary>
        /// The connection as entered (server, login, password)
        /// </summary>
        public RecentConnectionInfo ConnectionInfo => CreateRecentInfo();

        protected virtual void OnAuthenticated(IDataLoader dataLoader)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => OnAuthenticated(dataLoader)));
                return;
            }
            try
            {
                Authenticated?.Invoke(this, new AuthenticatedEventArgs(dataLoader));
            }
            finally
            {
                if (clearPasswordAfterAuth && !rememberPasswordCheckEdit.Checked)
                    PasswordTextBox.Text = string.Empty;
            }
        }
    }
}
