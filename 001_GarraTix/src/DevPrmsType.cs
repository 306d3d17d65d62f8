using System;

namespace GarraTix
{
	public enum DevPrmsType
	{
		AccessParamList,
		Area,
		Commands,
		DeviceStandart,
		Final,
		FormulasAlgs,
		LastData,
		NKD,
		PrmsTS,
		Schedule,
		Speed,
		Support,
		Table,
		TableStandart,
		Trip,
		Undefined,
	}
}
