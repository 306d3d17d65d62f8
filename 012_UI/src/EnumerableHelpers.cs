/*
 * Extension methods that pick the first element of a given runtime type from a possibly null
 * settings or module-control array, and that turn a Server into connection descriptions. The
 * server methods all read the address the same way: a NetServerAddress gives host and port, an
 * SmbServerAddress gives its path as host with port 0, and any other address leaves an empty host
 * and port 0. GetServerVersion maps Type to a ServerVersion and is reused by ToHostSetting and
 * ToHostEndPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ServerProtocol;
using ServerProtocol.Structure;

internal static class SettingsArrayExtensions
{
    /// <summary>
    /// Returns null for a null array and when nothing is of type T; with several matches the lowest
    /// index wins.
    /// </summary>
    public static T? FirstOrDefaultSetting<T>(this IAutoGRAPHSettings[]? selectedElements) where T : class, IAutoGRAPHSettings
    {
        return selectedElements == null
            ? default
            : selectedElements.OfType<T>().FirstOrDefault();
    }
}

internal static class ModuleControlArrayExtensions
{
    /// <summary>
    /// Same contract: a null array or no match gives null, otherwise the first matching control in
    /// array order.
    /// </summary>
    public static T? FirstOrDefaultModuleControl<T>(this ModuleControl[]? selectedModules) where T : ModuleControl
    {
        return selectedModules == null
            ? default
            : selectedModules.OfType<T>().FirstOrDefault();
    }
}

internal static class ServerExtensions
{
    public static IEnumerable<HostSetting> GetHostSettings(this Server recentServer)
    {
        var host = string.Empty;
        var port = 0;

        if (recentServer.Address is NetServerAddress recentServerAddress)
        {
            host = recentServerAddress.IpUrl;
            port = recentServerAddress.Port;
        }
        else if (recentServer.Address is SmbServerAddress serverAddress)
        {
            host = serverAddress.Path;
        }

        // One HostSetting per active user, so an empty or all-inactive list yields an empty
        // sequence rather than the fallback below; the query is lazy and rereads Users on each
        // enumeration.
        if (recentServer is ServerWithUsers serverWithUsers)
        {
            // A ServerV4 instance always gets Version2; otherwise BasicUserCredentials give
            // Version3 and other or null credentials give Version4. Password is set only for
            // BasicUserCredentials.
            return serverWithUsers.Users
                .Where(user => user.IsActive)
                .Select(user => user.UserCredentials)
                .Select(credentials => new HostSetting
                {
                    Host = host,
                    Port = port,
                    Login = credentials?.Username,
                    Password = (credentials is BasicUserCredentials basicCredentials) ? basicCredentials.Password : null,
                    Version = (recentServer is ServerProtocol.Structure.Version4.ServerV4)
                        ? ServerVersion.Version2
                        : credentials is BasicUserCredentials ? ServerVersion.Version3 : ServerVersion.Version4
                });
        }

        // Without users there is exactly one setting, with no login, fixed at Version1 whatever
        // the Type.
        return new HostSetting[] { new HostSetting
        {
            Host = host,
            Port = port,
            Version = ServerVersion.Version1
        } };
    }

    public static HostSetting ToHostSetting(this Server recentServer, IUserCredentials? credentials)
    {
        var host = string.Empty;
        var port = 0;

        if (recentServer.Address is NetServerAddress recentServerAddress)
        {
            host = recentServerAddress.IpUrl;
            port = recentServerAddress.Port;
        }
        else if (recentServer.Address is SmbServerAddress serverAddress)
        {
            host = serverAddress.Path;
        }

        ServerVersion serverType;

        // Both basic types return early and ignore credentials, taking Version0 or Version1 from
        // GetServerVersion.
        switch (recentServer.Type)
        {
            case ServerType.BasicCrypted:
            case ServerType.Basic:
                return new HostSetting
                {
                    Host = host,
                    Port = port,
                    Version = recentServer.GetServerVersion()
                };
            case ServerType.Authenticating:
                serverType = ServerVersion.Version2;
                break;
            default:
                // Other types, including ones GetServerVersion rejects, go by credentials alone.
                serverType = credentials is BasicUserCredentials ? ServerVersion.Version3 : ServerVersion.Version4;
                break;
        }
        
        return new HostSetting
        {
            Host = host,
            Port = port,
            Login = credentials?.Username,
            Password = (credentials is BasicUserCredentials basicCredentials) ? basicCredentials.Password : null,
            Version = serverType
        };
    }

    public static HostEndPoint ToHostEndPoint(this Server recentServer, string defaultDataID)
    {
        var path = string.Empty;
        var host = string.Empty;
        var port = 0;

        var recentServerAddress = recentServer.Address as NetServerAddress;
        // An address of neither kind falls through to a NetHostEndPoint with empty host and port
        // 0.
        if (recentServerAddress == null)
        {
            var serverAddress = recentServer.Address as SmbServerAddress;
            if (serverAddress != null)
            {
                path = serverAddress.Path;
                return new SmbHostEndPoint(recentServer.Name, path);
            }
        }
        else
        {
            host = recentServerAddress.IpUrl;
            port = recentServerAddress.Port;
        }
        
        // An unmapped Type throws here for network endpoints but not for SMB ones.
        return new NetHostEndPoint(recentServer.Name, host, port, recentServer.GetServerVersion(), defaultDataID);
    }
    
    public static ServerVersion GetServerVersion(this Server recentServer)
    {
        switch (recentServer.Type)
        {
            case ServerType.BasicCrypted:
                return ServerVersion.Version0;
            case ServerType.Basic:
                return ServerVersion.Version1;
            case ServerType.Authenticating:
                return ServerVersion.Version2;
        
            case ServerType.Version4:
                return ServerVersion.Version3;
       }
        
        throw new ArgumentOutOfRangeException();
    }
}
