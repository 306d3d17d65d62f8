using System;

namespace GarraTix
{
	/// <summary>
	/// A photo file of a device found in the photo storage (DeviceDataBase lists them for a period; written from
	/// its callers; 012's PhotoFileStore, which imports GarraTix and ServerProtocol.Universal, names the latter's).
	/// </summary>
	public partial class PhotoInfo
	{
		/// <summary>The device's serial number.</summary>
		public int SerialNo { get; set; }

		/// <summary>When the photo was taken (UTC).</summary>
		public DateTime DT { get; set; }

		/// <summary>The photo file's full path.</summary>
		public string FullFileName { get; set; }

		/// <summary>Where the photo was taken: the track's position at its time (the report sets it).</summary>
		public Coordinates Crds { get; set; }
	}
}
