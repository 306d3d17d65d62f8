/*
 * Extends SourceInfo with optional first and last timestamps and a timestamp array. CopyFrom
 * copies the array reference, so both objects share one array.
 */
using System;
using GarraTix;

namespace ZennoDor
{
	public sealed class SearchSourceInfo : SourceInfo
	{
		public DateTime? firstDT = null;
		public DateTime? lastDT = null;
		public DateTime[] udt = null;

		public SearchSourceInfo(SourceInfo sourceInfo) : base(sourceInfo)
		{
		}

		public SearchSourceInfo(SearchSourceInfo sourceInfo) : base(sourceInfo)
		{
			CopyFrom(sourceInfo);
		}

		public void CopyFrom(SearchSourceInfo sourceInfo)
		{
			this.firstDT = sourceInfo.firstDT;
			this.lastDT = sourceInfo.lastDT;
			this.udt = sourceInfo.udt;
		}
	}
}
