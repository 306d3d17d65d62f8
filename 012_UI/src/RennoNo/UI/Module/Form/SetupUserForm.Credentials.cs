using System;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form
{
	// The dialog's own members that its code and designer name and no file holds.
	public partial class SetupUserForm
	{
		/// <summary>
		/// Shows credentials in the boxes: Windows sign-in as the current user ticks its box; other credentials give
		/// the user name and, when saved, the password.
		/// </summary>
		private void SetUserCredentials(IUserCredentials credentials)
		{
			if (credentials is null)
				return;
			winAuthCheckEdit.Checked = credentials is WinAuthCurrentUserCredentials;
			if (winAuthCheckEdit.Checked)
				return;
			userNameComboBoxEdit.EditValue = ((UserCredentialsBase)credentials).GetUsernameText();
			if (credentials is BasicUserCredentials basic)
			{
				passwordTextEdit.EditValue = basic.SavedPassword;
				savePasswordCheckEdit.Checked = !string.IsNullOrEmpty(basic.SavedPassword);
			}
		}

		/// <summary>Windows sign-in as the current user needs no name or password: their boxes are off while it is ticked.</summary>
		private void WinAuthCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			bool own = !winAuthCheckEdit.Checked;
			userNameComboBoxEdit.Enabled = own;
			passwordTextEdit.Enabled = own;
			savePasswordCheckEdit.Enabled = own;
			UpdateButtonsAvailable();
		}
	}
}
