using System;

namespace GarraTix
{
	/// <summary>
	/// Where a device's data comes from: the kind of source and the data base (or file) it is in.
	/// </summary>
	public partial class SourceInfo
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
		/// <summary>The part of the file to read: the first entry and the number of entries.</summary>
		public int offset;
		public int length;
		/// <summary>The component (device) the source belongs to.</summary>
		public Guid componentGuid;

		/// <summary>The key a loader of this source carries: the source's full file name.</summary>
		public string sourceKey => fullFileName ?? fileName;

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
			offset = sourceInfo.offset;
			length = sourceInfo.length;
			componentGuid = sourceInfo.componentGuid;
		}
	}
}
