using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// Called by a storage for each data source it finds (a file of a device's data or routes): adds the source's info to
	/// the list (written from its callers in 004's readers and the storages of 035-037).
	/// </summary>
	public delegate void AddSourceInfoDelegate(List<SourceInfo> sources, string fileName, long size, DateTime date, int serialNo,
		BinFormatType formatType, SourceType type, IZennoDor shellProvider);
}
