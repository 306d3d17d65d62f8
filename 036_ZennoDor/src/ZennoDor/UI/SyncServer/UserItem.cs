namespace ZennoDor.UI.SyncServer;

/// <summary>
/// A user of the scheme server as the sync and upload forms list it: the login, the icon of the user's rights
/// (0 user, 1 manager, 2 administrator), the number of devices, and what the server holds of the scheme for them
/// </summary>
public class UserItem
{
	public UserItem(string login)
	{
		Login = login;
	}

	public string Login { get; set; }

	public string ParentID { get; set; }

	public int Icon { get; set; }

	public int Devices { get; set; }

	public bool Selected { get; set; }

	public string Data { get; set; }

	public override string ToString() => Login;
}
