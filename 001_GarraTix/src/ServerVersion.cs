namespace GarraTix
{
	/// <summary>
	/// The kind of data server a HostSetting/HostEndPoint names: the protocol versions of the server types
	/// (012's GetServerVersion: crypted basic, basic, authenticating, version 4), the custom servers whose
	/// loaders 012 hands out, and the online device provider's own setting.
	/// </summary>
	public enum ServerVersion
	{
		None,
		Version0,
		Version1,
		Version2,
		Version3,
		Version4,
		DirectCustom,
		RemCustom,
		// the devices of the offline (USB) reader, as 036's offline provider names its host
		AG1,
		// the online device provider's two server kinds: the old one (device passwords, 012's basic server) and the
		// new one (user sign-in, 012's version 4 server)
		Old = Version1,
		New = Version2,
		// the online device provider's names (036's module class): the old server (device passwords) as the settings
		// import and the device access check name it, the new server's kinds
		Version_1 = Old,
		S1 = Old,
		Legacy = Old,
		Online = New,
		// the server whose users 047's user manager edits: users sign in with a password (as Version3)
		User_Monitor = Version3,
		// the user sign-in server 008's chat makes its DataLoader4 loaders for: the online provider's new server, and the
		// network server whose user 012's provider signs in, as it hands the shell its host setting
		DataLoader4 = New,
		OnlineDeviceProvider = New,
	}
}
