using System.Collections;

namespace GarraTix
{
	/// <summary>
	/// Which part of a device's data file was loaded: the device, the source file, the first entry
	/// and the number of entries (and the records read, when they were kept).
	/// </summary>
	public class LoaderInfo
	{
		public int devNumber;
		public SourceInfo source;
		public string fileName;
		public int offset;
		public int length;
		public IList records;

		public LoaderInfo(int devNumber, SourceInfo source, int offset, int length, IList records)
		{
			this.devNumber = devNumber;
			this.source = source;
			fileName = source?.fileName;
			this.offset = offset;
			this.length = length;
			this.records = records;
		}
	}
}
