using System;

namespace GarraTix
{
	/// <summary>
	/// The flags of a device record: what the record was written for (the FLASH_* events, one bit
	/// each in the low byte, the power-on event at 0x100), the GPS validity bits and the
	/// alternate-fuel (FaAlt) flag. No source gives the device's bit layout past the low byte: the
	/// higher bits are given in order here, clear of bit 1024 (which the time filtration reads).
	/// </summary>
	[Flags]
	public enum InputFlags : uint
	{
		FLASH_USER_FLAG = 0x1,
		FLASH_NEW_RECORD_FLAG = 0x2,
		FLASH_NEW_TIME_FLAG = 0x4,
		FLASH_NEW_LOC_FLAG = 0x8,
		FLASH_NEW_MOTION_FLAG = 0x10,
		FLASH_NEW_INPUT_FLAG = 0x20,
		FLASH_NEW_FIELD_STATUS_FLAG = 0x40,
		FLASH_NEW_SPEED_FLAG = 0x80,
		FLASH_NEW_POWER_ON_FLAG = 0x100,
		GPS_TIME_POSITION_VALID = 0x800,
		GPS_INFORMATION_MASK = 0x3000,
		FaAlt = 0x4000,
	}
}
