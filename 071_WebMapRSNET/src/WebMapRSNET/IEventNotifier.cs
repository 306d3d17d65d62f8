/*
 * Declares one Send call over a NotifyType channel that returns a bool.
 */
using GarraTix;

using DBLayer;


namespace WebMapRSNET
{
	internal interface IEventNotifier
	{
		bool Send( NotifyType channel, string target, string subject, string message);
	}
}
