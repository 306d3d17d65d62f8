using System;

namespace GarraTix
{
	/// <summary>
	/// The format of a device's binary data file (as a source's view settings record it).
	/// </summary>
	public enum BinFormatType
	{
		Unknown,
		Hst,
		Srv,
		Hst2,

		// the format whose sources are limited by their samples (the second limit), as the device data handler's provider names it
		NEW_90_SAMPLES = Srv,

		// the record formats of the server's data files as 004's readers name them: .bin files, and the others (.sbin);
		// the value is a record's size in bytes (035's report engine counts a file's entries by it; AGBINFile's sizes)
		BIN = 12,
		RAW = 16,
		Binary = BIN,
		Old = RAW,
		// the same two as 004's local disk storage names them (.bin and .sbin)
		EG = BIN,
		E4 = RAW,
		// the local data files as 036's storages read them: .tkds, the server's .bin and .tstr, the archive's records (their format told by their first bytes), retranslated trips and JSON
		TKDS = 6,
		TKSERV_NT = 8,
		AutoDiscriminatable,
		AgRetranslator,
		Json,
		// as 036's element selector names it
		UNK = Unknown,
		// the same two as 036's data handler names them when it times the online refresh (primary and secondary data)
		Format12 = BIN,
		Format16 = RAW,
		// a source read over the selected period, the server's .bin files (036's trips selector then asks for its span, as
		// 037's twin does for BIN)
		actual = BIN,
		// the server's .bin files as 036's local disk storage names them: 004's storages name them BIN (12-byte records,
		// which 035's report engine counts a file's entries by)
		TKSERV_1x = BIN,
	}
}
