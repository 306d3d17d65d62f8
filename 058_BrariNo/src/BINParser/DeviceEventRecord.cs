using System;

namespace BINParser
{
	/// <summary>An event record: the event's code and, for a photo, the camera (from 1), the time of the photo and why it was taken.</summary>
	public class DeviceEventRecord : DeviceRecord
	{
		public int EventId;
		public int CameraNum;
		public DateTime PhotoDT;
		public int PhotoReason;
	}
}
