/*
 * Pairs two strings with a wait handle that starts unsignaled.
 */
using System.Threading;

namespace BrariNo {
	internal class MulticastMessageResponse {
		internal string Reply;
		internal string Response;

		/// <summary>
		/// False leaves the event unsignaled, so waiters block until Set.
		/// </summary>
		internal readonly ManualResetEvent Event = new ManualResetEvent( false );
	}
}
