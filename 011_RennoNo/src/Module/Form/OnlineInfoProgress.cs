using System.Collections.Generic;

namespace RennoNo.Module.Form
{
	/// <summary>
	/// The online panel as the server/device provider drives it (OnlineDeviceProviderPanel implements it), written
	/// from its callers: the servers' views it shows, the view of a host made or found, a host's view removed, and
	/// whether a sign-in is under way.
	/// </summary>
	public interface IOnlineInfoProgress
	{
		IEnumerable<OnlineDeviceProviderServer> CurrentServers { get; }

		OnlineDeviceProviderServer CreateOrGetServerPanel(string host);

		void RemoveServer(string host);

		bool InAuthenticate { get; set; }
	}

	/// <summary>A server's view in the online panel (OnlineDeviceProviderServer), as the panel hands it out by host.</summary>
	public interface IOnlineDeviceProviderServer
	{
		string Host { get; }

		// the panel shows a device's loading on its row and a task's messages in the server's log
		PDeviceItem this[int serial] { get; }

		void AddLog(RennoNo.Module.Loading.LoadingTask.MainLogMessageEventArgsBase message);
	}
}
