/*
 * Keeps the server connection for one scheme. LoadConnection reads the stored connection for a
 * scheme id, and GetDataLoader builds a new data loader from it. SaveConnection shows a login
 * dialog, repeating it while the server rejects the login or password, then writes the chosen
 * connection to the scheme's file. The password is left out of the file unless the user asked to
 * remember it. schemeId and currentConnection are shared by all members, and most calls return
 * null or false until LoadConnection has set a non-empty id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using Socks;
using GarraTix;

internal class ConnectionManager
{
	private readonly Form mainForm;
	private readonly IDataLoaderCreator loaderCreator;
	private Guid schemeId = Guid.Empty;
	private RecentConnectionInfo currentConnection;
	public bool HasConnection => currentConnection != null;
	public bool IsLoaderMissing
	{
		get
		{
			if (currentConnection == null)
			{
				return false;
			}
			// This builds a full loader just to test it. The result is null when schemeId is empty
			// or when loader setup threw ArgumentNullException.
			return GetDataLoader() == null;
		}
	}
	public string ConnectionEndpoint
	{
		get
		{
			RecentConnectionInfo recentConnectionInfo = currentConnection;
			if (recentConnectionInfo == null)
			{
				return null;
			}
			// A port of zero or less gives only the host, so host "srv" with port 8080 gives
			// "srv:8080" and port 0 gives "srv".
			return (currentConnection.Port <= 0) ? currentConnection.Host : (currentConnection.Host + ":" + currentConnection.Port);
		}
	}
	public string Username => GetDataLoader()?.Username;
	public ConnectionManager(Form mdiMainForm, IDataLoaderCreator dataLoaderCreator)
	{
		if (dataLoaderCreator == null)
			throw new ArgumentNullException("dataLoaderCreator");
		mainForm = mdiMainForm;
		loaderCreator = dataLoaderCreator;
	}
	public void LoadConnection(Guid id)
	{
		schemeId = id;
		currentConnection = SchemeServerInfoCrypt.LoadDataFromFile(schemeId);
	}
	public void ClearConnection()
	{
		schemeId = Guid.Empty;
		currentConnection = null;
	}
	public IDataLoader GetDataLoader()
	{
		if (schemeId == Guid.Empty)
		{
			return null;
		}
		// Nothing is cached, so every call, including each Username read, creates a new loader and
		// attaches a proxy to it.
		return CreateDataLoader(currentConnection);
	}
	public IDataLoader CreateDataLoader(RecentConnectionInfo info)
	{
		if (info == null)
			return null;
		try
		{
			// Only a port of exactly 0 falls back to AuthControl.DefaultPort, and a negative port
			// is passed on unchanged.
			int num = ((info.Port != 0) ? info.Port : AuthControl.DefaultPort);
			NetServerAddress serverAddr = new NetServerAddress(info.Host, num);
			ServerV5 server = new ServerV5
			{
				Address = serverAddr
			};
			IUserCredentials userCredentials = UserCredentialsBase.CreateUserCredentials(info.WinAuth, info.Login, info.Password, false);
			IDataLoader dataLoader = loaderCreator.Create(server, userCredentials, 30000, -1);
			new ShellProvider().ProxyProvider.AttachProxyTo(dataLoader, ProxyTarget.ConnectionForm);
			return dataLoader;
		}
		catch (ArgumentNullException)
		{
			// Only ArgumentNullException is turned into a null result, and any other exception
			// reaches the caller.
			return null;
		}
	}
	public bool SaveConnection()
	{
		if (schemeId == Guid.Empty)
			return false;
		if (currentConnection == null)
			return false;
		IList<Tuple<string, string>> dataHistory = GetStoredCredentials();
		if (!TryRequestConnection(dataHistory, out var recentConnectionInfo2, out var rememberPassword))
			return false;
		currentConnection = recentConnectionInfo2;
		RecentConnectionInfo recentConnectionInfo3 = new RecentConnectionInfo(currentConnection);
		if (!rememberPassword)
		{
			// The password is cleared only on the object written to the file, not on
			// currentConnection.
			recentConnectionInfo3.Password = null;
		}
		SchemeServerInfoCrypt.SaveDataToFile(schemeId, recentConnectionInfo3);
		return true;
	}
	private bool TryRequestConnection(IList<Tuple<string, string>> credentialsHistory, out RecentConnectionInfo connection, out bool rememberPassword)
	{
		bool retry = false;
		connection = null;
		rememberPassword = false;
		if (currentConnection == null)
			return false;
		while (true)
		{
			LoginForm loginForm = new LoginForm(currentConnection, CreateDataLoader, credentialsHistory, retry);
			loginForm.TranslateForm();
			if ((mainForm != null) ? (loginForm.ShowDialog(mainForm) != DialogResult.OK) : (loginForm.ShowDialog() != DialogResult.OK))
				return false;
			RecentConnectionInfo connectionInfo = loginForm.GetConnectionInfo();
			connection = connectionInfo;
			rememberPassword = loginForm.GetRememberPassword();
			// Only IncorrectLoginPassword repeats the dialog, with retry set. Any other result,
			// including other error codes, ends the loop as accepted.
			if (CreateDataLoader(connectionInfo).Authorization() != ServerErrorCode.IncorrectLoginPassword)
				return true;
			retry = true;
		}
	}
	private IList<Tuple<string, string>> GetStoredCredentials()
	{
		IEnumerable<RecentConnectionInfo> stored = RecentStorageExtenders.GetValues(RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "\\AGRecentsStorage"), typeof(AuthControl).FullName);
		string hostName = ConnectionEndpoint;
		// ConnectionEndpoint includes ":port" when the port is positive, so each stored entry's
		// Host must equal that full string to match.
		return stored.Where((RecentConnectionInfo rb) => rb.Host == hostName)
			.Select((RecentConnectionInfo ra) => new Tuple<string, string>(ra.Login, ra.Password))
			.ToArray();
	}
	public void ClearStoredPassword()
	{
		if (schemeId == Guid.Empty || currentConnection == null)
			return;
		currentConnection.Password = null;
		// The in-memory connection is also changed, and Windows authentication is turned off, so
		// later loaders log in with the login and no password.
		currentConnection.WinAuth = false;
		SchemeServerInfoCrypt.SaveDataToFile(schemeId, currentConnection);
	}
}
