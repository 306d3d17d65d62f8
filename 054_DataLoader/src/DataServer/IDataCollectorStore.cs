/*
 * Storage for collected data blocks, and for each serial's message text and configuration-log
 * text.
 */
using BrariNo;

namespace DataServer
{
	public interface IDataCollectorStore : IStartStop
	{
		void WriteData (BlockItem block);
		void WriteMessage (int serial, string data);
		void WriteConfigLog (int serial, string data);
	}
}
