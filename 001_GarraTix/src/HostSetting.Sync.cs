namespace GarraTix
{
	public partial class HostSetting
	{
		/// <summary>The connection the scheme sync window offers first (036/037 SyncWithServer): this machine, on the
		/// port the window fills in for a server that is not on the web (2230), no login yet.</summary>
		public static HostSetting CreateDefault() => new HostSetting { Host = "localhost", Port = 2230, Login = "", Password = "" };
	}
}
