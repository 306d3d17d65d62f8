using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form
{
	// The server dialog's filling from the server it edits (ShowWindow calls it, no file holds it).
	public partial class SetupServerForm
	{
		/// <summary>
		/// Show the server's name, state, protocol and address (a folder for a shared-folder server) in the fields.
		/// </summary>
		private void LoadServer(IServer server)
		{
			txtServerName.EditValue = server.Name;
			cbActive.Checked = server.IsActive;
			luProtocol.EditValue = server.Type;
			switch (server.Address)
			{
				case NetServerAddress address:
					txtIpAddress.EditValue = address.IpUrl;
					txtIpPort.EditValue = address.Port;
					break;
				case SmbServerAddress folder:
					btnOpenDirectoryChoose.EditValue = folder.Path;
					break;
			}
		}
	}
}
