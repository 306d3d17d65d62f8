using System;

namespace BINParser
{
	/// <summary>
	/// Base type of the decoded device records: the time the device stamped on the record.
	/// </summary>
	public abstract class DeviceRecordLite
	{
		public DateTime DT;
	}
}
