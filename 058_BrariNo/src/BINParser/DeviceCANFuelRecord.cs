namespace BINParser
{
	/// <summary>A CAN record of the cab monitor: the light power-on threshold and the doors' locking mode and access method.</summary>
	public class DeviceCANFuelRecord : DeviceRecord
	{
		public int? LightPowerTH;
		public int? DoorsLockingMode;
		public int? DoorsAccessingMethod;
	}
}
