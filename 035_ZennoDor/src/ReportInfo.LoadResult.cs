using System.Collections.Generic;
using GarraTix;

namespace ZennoDor
{
	/// <summary>
	///Инфо по отчету
	/// </summary>
	public partial class ReportInfo
	{
		internal partial class LoadResult
		{
			/// <summary>
			/// Stores the index and the caller's dictionary by reference, so later changes to that
			/// dictionary are visible here.
			/// </summary>
			public LoadResult(int index, Dictionary<ReadRecordRequest, LoaderInfo> loaderInfoByRequestDict)
			{
				entryCount = index;
				loaderByRequest = loaderInfoByRequestDict;
			}
		}
	}
}
