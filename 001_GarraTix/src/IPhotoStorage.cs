using System;
using System.Collections.Generic;

namespace GarraTix
{
	public interface IPhotoStorage
	{
		/// <summary>The device's photo files taken in the period (UTC); the device's folder is named by the serial number in
		/// SerialNoFormat (DeviceDataBase's "{0:D7}" when not given).</summary>
		List<PhotoInfo> EnumPhotoFiles(int serialNo, DateTime sdUTC, DateTime edUTC, string SerialNoFormat = "{0:D7}");
	}
}
