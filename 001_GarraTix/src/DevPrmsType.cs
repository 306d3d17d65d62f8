using System;

namespace GarraTix
{
	[Flags]
	public enum DevPrmsType
	{
		AccessParamList = 1 << 0,
		Area = 1 << 1,
		Commands = 1 << 2,
		DeviceStandart = 1 << 3,
		Final = 1 << 4,
		FormulasAlgs = 1 << 5,
		LastData = 1 << 6,
		NKD = 1 << 7,
		PrmsTS = 1 << 8,
		Schedule = 1 << 9,
		Speed = 1 << 10,
		Support = 1 << 11,
		Table = 1 << 12,
		TableStandart = 1 << 13,
		Trip = 1 << 14,
		Undefined = 1 << 15,
		Device = 1 << 16,
		Group = 1 << 17,
		SinglePrm = 1 << 18,
		List = 1 << 19,
		Data = 1 << 20,
		CarList = 1 << 21,
		// what the device data handlers list (the monitor's parameter tree asks for the parameters and their
		// groups, then for the static parameters)
		IsDevPrmInfo = 1 << 22,
		IsPrmGroupInfo = 1 << 23,
		IsStaticPrmInfo = 1 << 24,
		All = ~0,
		// the same tables under the names the reports module uses
		TripleBase = Trip,
		Tabular = Table,
		FinalCalcs = Final,
		// the tabular parameters, as the schedule check names them (it reads the column of the one it finds)
		Params = Table,
	}
}
