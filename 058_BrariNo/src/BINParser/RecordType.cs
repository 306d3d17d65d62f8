namespace GarraTix
{
	/// <summary>
	/// The type of a device record; the main (navigation) record is 0, the kinds below zero are not data records.
	/// </summary>
	public enum RecordType
	{
		Unknown = -1,
		Incomplete = -2,
		rt_MI = -3,
		rt_M2 = -4,
		Main = 0,
		LLSData,
		LLSExtData,
		DeviceLLSExtData,
		DeviceCounterData,
		DeviceMagnetoData,
		DeviceFreqData,
		DeviceEncoderData,
		DeviceAnalogData,
		DeviceCAN2Data,
		ACR_RECORD,
		DIAG_PERIODIC_COMBINED,
		DeviceLLSRec,
		DeviceRawDataRec,
		DeviceLLSExtRec,
		DeviceCounterRec,
		DeviceDCIRec,
		DeviceCANRec,
		DeviceJ1939Rec,
		DeviceAnalogRec,
		DeviceSoftwareTimerRec,
		DeviceTrasmitterLLS,
		DeviceTrasmitterLLS2,
		DeviceTransmitterLLSExtended,
		DeviceTransmitterLS1Extended,
		DeviceTrasmitterTempSensor,
		DeviceTrasmitterTempSensorE,
		DeviceData,
		IButtonData,
		LONG_RECORD_L1,
		LONG_RECORD_L2,
		GPUE2,
		All,
		// the third CAN record
		DeviceCAN3Rec,

		// the CAN records, as the device parameters' readers name them (they compare the record type ids of the data with these)
		CAN1 = DeviceCANRec,
		CAN2 = DeviceCAN2Data,
		CAN3 = DeviceCAN3Rec,
	}
}
