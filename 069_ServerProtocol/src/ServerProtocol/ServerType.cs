namespace ServerProtocol
{
    /// <summary>
    /// Protocol generation of the server. It determines which loader implementation and which
    /// features apply.
    /// </summary>
    public enum ServerType
    {
        Smb,

        Version3,

        Version4,

        Version5,

        // the kinds 012's server helpers tell apart (ServerExtensions): crypted basic, basic and authenticating servers
        BasicCrypted,

        Basic,

        Authenticating,

        // 012's server list names the two kinds of servers with users (ServerV4, ServerV5) so
        Announced = Version4,

        IpScanned = Version5,

        // 012's provider: the network server whose basic user signs in, whose host setting it hands the shell
        Net = Version4,
    
        // 012's unfinished tasks' snapshot: the server whose devices sign in by their passwords (DeviceV3)
        MIVOTIXServer = Version3,
        // 012's server dialog's protocols: Tcp3 a ServerV3, Tcp4 a ServerV4, Udp2 a ServerV5, a shared folder a ServerSmb
        Tcp3 = Version3,
        Tcp4 = Version4,
        Udp2 = Version5,
        IntegratedWindows = Smb,
    }
}
