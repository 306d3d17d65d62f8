using System;

namespace GarraTix
{
	/// <summary>
	/// The flags of a device record (DataArrays.flags): the low byte holds the inputs, bit 10 (1024) is set when the
	/// device was powered on (the handler reads it from the record's inputs), the other record flags follow it in the order
	/// of their flag numbers (1 the user flag ... 9 power on), then the GPS state bits.
	/// </summary>
	[Flags]
	public enum InputFlags : uint
	{
		FLASH_NEW_POWER_ON_FLAG = 1u << 10,
		FLASH_USER_FLAG = 1u << 11,
		FLASH_NEW_RECORD_FLAG = 1u << 12,
		FLASH_NEW_TIME_FLAG = 1u << 13,
		FLASH_NEW_LOC_FLAG = 1u << 14,
		FLASH_NEW_MOTION_FLAG = 1u << 15,
		FLASH_NEW_INPUT_FLAG = 1u << 16,
		FLASH_NEW_FIELD_STATUS_FLAG = 1u << 17,
		FLASH_NEW_SPEED_FLAG = 1u << 18,
		// the time and the position of the record are valid
		GPS_TIME_POSITION_VALID = 1u << 19,
		// any of these bits marks the GPS information as not usable
		GPS_INFORMATION_MASK = 1u << 20,
		// the altitude is not taken from the record
		FaAlt = 1u << 21,
	}
}
