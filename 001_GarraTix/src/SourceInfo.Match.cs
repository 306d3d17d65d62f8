using System;

namespace GarraTix
{
	public partial class SourceInfo
	{
		/// <summary>Whether this is the source of the given time, kind and format (the element selector finds a source's node again so).</summary>
		public bool Equals(DateTime dateTime, SourceType sourceType, BinFormatType binFormatType) =>
			this.dateTime == dateTime && this.sourceType == sourceType && this.binFormatType == binFormatType;
	}
}
