using System.Net.Sockets;

namespace ServerProtocol.Universal.Version4
{
	/// <summary>
	/// The numeric values follow declaration order, so inserting a member shifts every later value.
	/// </summary>
	internal enum PhotoResponseStatus
	{
		RequestNotFound,
		LoadingList,
		ApproveWaiting,
		LoadingFiles,
		Completed,
		DeviceWaiting,
		//this means that device wasn't connected to server after user confirmed
		ConnectionBroken,
	}
}
