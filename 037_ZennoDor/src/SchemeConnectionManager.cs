/*
 * Holds the connection details for one selected scheme and turns them into data loaders for its
 * server. LoadConnection or Reset sets the scheme id and the details read from the scheme's stored
 * file, and the properties and GetDataLoader read that state. A new loader is built on each call
 * and never cached, so each property that needs one builds it again. PromptAndSave shows a login
 * dialog until the server accepts the client version, then writes the entered details back to the
 * scheme's file, dropping the password unless the user chose to remember it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal.DataLoaders;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using ServerProtocol.Universal;

class SchemeConnectionManager
{
    /// <summary>
    /// Optional dialog parent; when null the login form is shown without an owner.
    /// </summary>
    private readonly System.Windows.Forms.Form _owner;
    private readonly IDataLoaderCreator _dataLoaderCreator;
    /// <summary>
    /// Details for the selected scheme; null until LoadConnection runs, and cleared by Reset.
    /// </summary>
    private RecentConnectionInfo _loadedConnectionInfo;
    private Guid _selectedSchemeId = Guid.Empty;

    public SchemeConnectionManager(System.Windows.Forms.Form owner, IDataLoaderCreator dataLoaderCreator)
    {
        if (dataLoaderCreator == null)
            throw new ArgumentNullException("dataLoaderCreator");

        _owner = owner;
        _dataLoaderCreator = dataLoaderCreator;
    }

    public bool HasConnectionInfo
    {
        get { return _loadedConnectionInfo != null; }
    }

    /// <summary>
    /// Builds a loader to answer, so each read creates a new one; false when no details are loaded.
    /// </summary>
    public bool IsLoaderUnavailable
    {
        get
        {
            if (_loadedConnectionInfo == null)
                return false;

            return GetDataLoader() == null;
        }
    }

    public string ServerAddress
    {
        get
        {
            switch (_loadedConnectionInfo)
            {
                case null:
                    return null;
                default:
                    // A positive port is appended, so Host "srv" with Port 8080 gives "srv:8080",
                    // while port 0 gives just "srv".
                    return _loadedConnectionInfo.Port > 0 ? _loadedConnectionInfo.Host + @":" + _loadedConnectionInfo.Port : _loadedConnectionInfo.Host;
            }
        }
    }

    public string Username
    {
        get
        {
            // Each read builds a new loader only to read its user name.
            IDataLoader loader = GetDataLoader();
            if (loader == null)
                return null;

            return loader.Username;
        }
    }

    /// <summary>
    /// Replaces both the scheme id and the loaded details, so state from a previous scheme does not
    /// carry over.
    /// </summary>
    public void LoadConnection(Guid schemeId)
    {
        _selectedSchemeId = schemeId;
        _loadedConnectionInfo = SchemeServerInfoCrypt.LoadDataFromFile(_selectedSchemeId);
    }

    public void Reset()
    {
        _selectedSchemeId = Guid.Empty;
        _loadedConnectionInfo = null;
    }

    public IDataLoader GetDataLoader()
    {
        // Both a selected scheme and loaded details are needed; CreateDataLoader returns null when
        // the details are null.
        if (_selectedSchemeId == Guid.Empty)
            return null;

        return CreateDataLoader(_loadedConnectionInfo);
    }

    public IDataLoader CreateDataLoader(RecentConnectionInfo lastLogin)
    {
        if (lastLogin == null)
            return null;

        var loader = _dataLoaderCreator;

        try
        {
            // A stored port of 0 means the default port, so "srv" with port 0 connects on
            // AuthControl.DefaultPort.
            var port = lastLogin.Port == 0 ? ZennoDor.UI.Controls.AuthControl.DefaultPort : lastLogin.Port;
            var serverAddress = new NetServerAddress(lastLogin.Host, port);
            IUserCredentials credentials = UserCredentialsBase.CreateUserCredentials(lastLogin.WinAuth, lastLogin.Login, lastLogin.Password, false);

            // Each call builds a new loader for a version 5 server and then attaches the shell's
            // proxy settings to it.
            IDataLoader socksDataLoader = loader.Create(new ServerV5
                                                        {
                                                            Address = serverAddress
                                                        },
                                                        credentials,
                                                        30000,
                                                        -1);

            var proxyProvider = new ShellProvider().ProxyProvider;

            proxyProvider.AttachProxyTo(socksDataLoader, ProxyTarget.DefaultSettings);

            IDataLoader retLoader = socksDataLoader;

            return retLoader;
        }
        catch (ArgumentNullException)
        {
        }

        return null;
    }

    public bool PromptAndSave()
    {
        if (_selectedSchemeId == Guid.Empty)
            return false;
        if (_loadedConnectionInfo == null)
            return false;

        var autologins = GetAutologin();
        RecentConnectionInfo info;
        bool isNeedRemember;
        if (!TryGetDataFromUser(autologins, out info, out isNeedRemember))
            return false;

        // The in-memory details keep the entered password so loaders made in this session can
        // still sign in.
        _loadedConnectionInfo = info;

        // The write uses a copy, so clearing the password for the file leaves the in-memory
        // details unchanged.
        var copyInfo = new RecentConnectionInfo(_loadedConnectionInfo);
        if (!isNeedRemember)
            copyInfo.Password = null;
        SchemeServerInfoCrypt.SaveDataToFile(_selectedSchemeId, copyInfo);

        return true;
    }

    private bool TryGetDataFromUser(IList<Tuple<string, string>> autologins, out RecentConnectionInfo res, out bool isRemember)
    {
        res = null;
        isRemember = false;
        if (_loadedConnectionInfo == null)
            return false;

        var isClientNotSupported = false;
        // The dialog reopens until the server accepts the client; a ClientNotSupported reply sets
        // the flag passed to the next form, and cancelling returns false.
        while (true)
        {
            var form = new LoginForm(_loadedConnectionInfo, CreateDataLoader, autologins, isClientNotSupported);
            form.TranslateForm();
            if ((_owner != null ? form.ShowDialog(_owner) : form.ShowDialog()) != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            var connectionInfo = form.GetConnectionInfo();
            // The entered details are checked with a real authorization call before they are
            // accepted.
            if (CreateDataLoader(connectionInfo).Authorization() == ServerErrorCode.ClientNotSupported)
            {
                isClientNotSupported = true;
                continue;
            }

            isRemember = form.GetRememberPassword();
            res = connectionInfo;
            break;
        }

        return true;
    }

    private IList<Tuple<string, string>> GetAutologin()
    {
        var authRepository = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + @"\Recent_v5.xml");
        var allConns = RecentStorageExtenders.GetValues(authRepository, typeof(AuthControl).FullName);

        var host = ServerAddress;
        // Only saved logins whose Host equals ServerAddress are offered; that value includes
        // ":port" whenever the port is positive.
        return allConns.Where(x => x.Host == host).Select(x => new Tuple<string, string>(x.Login, x.Password)).ToArray();
    }

    public void ClearStoredPassword()
    {
        if (_selectedSchemeId == Guid.Empty)
            return;
        if (_loadedConnectionInfo == null)
            return;

        // Windows authentication is turned off along with the password, and the change is saved to
        // the scheme's file.
        _loadedConnectionInfo.Password = null;
        _loadedConnectionInfo.WinAuth = false;
        SchemeServerInfoCrypt.SaveDataToFile(_selectedSchemeId, _loadedConnectionInfo);
    }
}
