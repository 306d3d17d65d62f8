/*
 * Callback signatures for a command sent to a device, and for the reply to that command.
 */
namespace DataServer
{
	public delegate void CommandResponseDelegate (int serial, string cmd, string response);
	public delegate void CommandSentDelegate (int serial, string cmd);
}
