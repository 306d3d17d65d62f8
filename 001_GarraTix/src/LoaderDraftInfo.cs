using System;

namespace GarraTix
{
	/// <summary>
	/// A device file read as a draft: its record headers, the file's date, and the times the data
	/// handler works out from them (one per record, and the first and last kept).
	/// </summary>
	public class LoaderDraftInfo
	{
		public DraftItems draftItems;

		public DateTime dateTime;

		public DateTime[] udt;

		public DateTime? firstDT;

		public DateTime? lastDT;

		public LoaderDraftInfo(DraftItems draftItems, DateTime dateTime)
		{
			this.draftItems = draftItems;
			this.dateTime = dateTime;
		}
	}
}
