using GarraTix;

using DBLayer;

using AddressBase.Classes;

namespace WebMapRSNET
{
	internal interface IEventNotifier
	{
		/// <summary>
		/// Returns whether the message was sent to target.
		/// </summary>
		bool Send( NotifyType channel, string target, string subject, string message);
	}
}
