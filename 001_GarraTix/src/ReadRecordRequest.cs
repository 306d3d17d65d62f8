namespace GarraTix
{
	/// <summary>
	/// A request for a run of records of one device data file: the device's serial number, the
	/// file's name, the first record (offset in entries) and how many records to read. The readers
	/// answer with a dictionary keyed by the request itself.
	/// </summary>
	public class ReadRecordRequest
	{
		public readonly int serialNo;
		public readonly string fileName;
		public readonly int entriesOffset;
		public readonly int entriesToRead;
		public readonly bool loadNotIn;

		public ReadRecordRequest(int serialNo, string fileName, int entriesOffset, int entriesToRead, bool loadNotIn)
		{
			this.serialNo = serialNo;
			this.fileName = fileName;
			this.entriesOffset = entriesOffset;
			this.entriesToRead = entriesToRead;
			this.loadNotIn = loadNotIn;
		}
	}
}
