using System;
using System.Collections.Generic;
using BINParser;

namespace GarraTix
{
	/// <summary>
	/// Which part of a device's data file was loaded: the device, the source file, the first entry
	/// and the number of entries, the records read (once they are), the loader that read them and
	/// the time span they cover.
	/// </summary>
	public partial class LoaderInfo
	{
		public int devNumber;
		public SourceInfo source;
		public string fileName;
		public int offset;
		public int length;
		public List<DeviceRecord> items;
		/// <summary>The loader that read the records (e.g. a BIN file loader).</summary>
		public object loader;
		public DateTime? firstDT;
		public DateTime? lastDT;
		/// <summary>The kind of file the loader read.</summary>
		public FileType recType;
		/// <summary>The loader holds only a file's header, no data records.</summary>
		public bool isHeader;
		/// <summary>The source's key and component, copied from it, by which loaders and sources are matched.</summary>
		public string id;
		public Guid componentGuid;
		/// <summary>
		/// The position of the loader's first record in the data's per-record arrays (udt, records, typeID), set when the
		/// handler lays the records out; -1 while the loader has put none there (no records read).
		/// </summary>
		public int udt = -1;

		public LoaderInfo(int devNumber, SourceInfo source, int offset, int length, List<DeviceRecord> items)
		{
			this.devNumber = devNumber;
			this.source = source;
			fileName = source?.fileName;
			id = source?.sourceKey;
			componentGuid = source?.componentGuid ?? Guid.Empty;
			this.offset = offset;
			this.length = length;
			this.items = items;
		}

		/// <summary>The date of the loader's file.</summary>
		public DateTime dateTime => source?.dateTime ?? default;

		// the data base the file's source came from (the data viewer lists it per file)
		public Guid dataBaseGuid => source?.dataBaseGuid ?? Guid.Empty;

		/// <summary>The number of records read.</summary>
		public int count => items?.Count ?? 0;

		/// <summary>The records were read, so the file's data takes part in the computing.</summary>
		public bool fileIsRequired => items != null && !isHeader;
	}
}
