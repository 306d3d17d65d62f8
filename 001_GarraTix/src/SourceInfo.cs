using System;

namespace GarraTix
{
	/// <summary>
	/// Where a device's data comes from: the kind of source and the data base (or file) it is in.
	/// </summary>
	public class SourceInfo
	{
		public static readonly SourceInfo Empty = new SourceInfo();

		public SourceType sourceType;
		public Guid dataBaseGuid;
		public int filesCount;
		public string fileName;
		public string fullFileName;
		public long fileLength;
		public DateTime fileWriteDateTime;
		public DateTime firstDT;
		public DateTime lastDT;
		public DateTime dateTime;
		public BinFormatType binFormatType;

		public SourceInfo()
		{
		}

		public SourceInfo(SourceType sourceType)
		{
			this.sourceType = sourceType;
		}

		/// <summary>A copy of the given source's description.</summary>
		public SourceInfo(SourceInfo sourceInfo)
		{
			sourceType = sourceInfo.sourceType;
			dataBaseGuid = sourceInfo.dataBaseGuid;
			filesCount = sourceInfo.filesCount;
			fileName = sourceInfo.fileName;
			fullFileName = sourceInfo.fullFileName;
			fileLength = sourceInfo.fileLength;
			fileWriteDateTime = sourceInfo.fileWriteDateTime;
			firstDT = sourceInfo.firstDT;
			lastDT = sourceInfo.lastDT;
			dateTime = sourceInfo.dateTime;
			binFormatType = sourceInfo.binFormatType;
		}
	}
}
