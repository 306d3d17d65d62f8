using System;

namespace GarraTix
{
	/// <summary>
	/// A photo file of a device found in the photo storage (DeviceDataBase lists them for a period; in 035, not 001:
	/// 012 imports GarraTix and ServerProtocol.Universal, whose PhotoInfo is another class; written from
	/// its callers).
	/// </summary>
	public class PhotoInfo
	{
		/// <summary>The device's serial number.</summary>
		public int SerialNo { get; set; }

		/// <summary>When the photo was taken (UTC).</summary>
		public DateTime DT { get; set; }

		/// <summary>The photo file's full path.</summary>
		public string FullFileName { get; set; }
	}
}
