// The device record files (.bin, .sbin, .rdbin) and their reader. No file of the project gives the devices' binary
// record layout beyond the block sizes that 036's data base module erases and cuts by (16 bytes for an SBIN record, 12 for
// a BIN one) and the marker of a fake data set that 035's data handler checks (DATA_1 = 2^28 - 1, DATA_2 = 2^29 - 1:
// fields of 28 and 29 bits). This is the plainest fixed layout that fits them; the tracking-server stand-in
// (stubs/TrackingServer) serves such files and the test data is written in it.
//
// A file is a run of records of one size, nothing before or between them; little-endian:
//   BIN record (12 bytes; files .bin, .rdbin):
//     bytes 0-3    uint32  the record's time, seconds since 1970-01-01 UTC (DT)
//     bytes 4-11   uint64  bits 0-5 the record type + 4 (GarraTix.RecordType), bits 6-33 DATA_1 (28 bits),
//                          bits 34-62 DATA_2 (29 bits), bit 63 parity: the 96 bits of the record hold an even number of ones
//   SBIN record (16 bytes; files .sbin, and .rdbin files whose name holds " SBIN"): the 12 bytes, then
//     byte  12     ATTR
//     byte  13     FLAGS (the main record: the device's inputs)
//     bytes 14-15  uint16  the sum of bytes 0-13
//   CRCValid when the parity (and in SBIN the sum) match. ATTR and FLAGS of a BIN record are 0. A record's Index is its
//   position in its file; a time before 2005-01-01 is not valid (TimeValid), as the sorters read it.
// The typed records take their fields from the raw ones (sN: the field read as a signed N-bit number; "all ones" marks
// a missing value):
//   Main: Latitude = s28(DATA_1) / 1e6, Longitude = s29(DATA_2) / 1e6 (degrees), HDOP = ATTR & 0x7F,
//     PossibleSpeedError = ATTR bit 7, Inputs = FLAGS; a BIN record has no ATTR: its HDOP is 1 (the data handler takes
//     a main record as a fix where its HDOP is above 0).
//   LLS (LLSData, DeviceLLSRec, DeviceTrasmitterLLS/2): four 14-bit levels (DATA_1 bits 0-13, 14-27, DATA_2 bits 0-13,
//     14-27), sensor ids 1-4, valid unless all ones.
//   LLS extended (LLSExtData, DeviceLLSExtData, DeviceLLSExtRec, DeviceTransmitterLLSExtended) and LS1 extended
//     (DeviceTransmitterLS1Extended): two sensors, DATA_1 and DATA_2 each: bits 0-15 the level, bits 16-27 the
//     temperature s12; sensor ids ATTR + 1, ATTR + 2; valid unless the level is all ones.
//   Counters (DeviceCounterData/Rec, Magneto, Freq, Encoder): two counters DATA_1, DATA_2, ids 1-2, CounterType = ATTR,
//     IsntFirst where FLAGS bit 0-1 is set.
//   Analog (DeviceAnalogData/Rec): raw values DATA_1, DATA_2, InternalVoltageRaw = ATTR.
//   CAN2 (DeviceCAN2Data): six 9-bit tank readings, three in DATA_1 (bits 0-8, 9-17, 18-26) and three in DATA_2, tank
//     ids 1-6, valid unless all ones.
//   CAN1 (DeviceCANRec): Fuel = DATA_1 / 10 unless all ones; discrete inputs DATA_2 bits 0-4, pulse input bit 5.
//   CAN3 (DeviceCAN3Rec): the engine readings' presence in DATA_1 bits 0-7.
//   J1939 (DeviceJ1939Rec), by ATTR: 1 CAN4 (g-sensor X, Y, Z: DATA_1's signed bytes 0-2; the tires filter hours
//     DATA_2), 2 CAN5 (TotalDistance DATA_1, top gear DATA_2), 3 CAN additional (pressure DATA_1 / 10, RPS DATA_2),
//     4 CAN cab (light power threshold DATA_1, doors DATA_2 bits 0-13 and 14-27), 5 CAN mode (battery DATA_1 / 100 V);
//     a value is missing where its field is all ones.
//   Temperature (DeviceTrasmitterTempSensor/E): four sensors s14 (DATA_1 bits 0-13, 14-27, DATA_2 bits 0-13, 14-27) in
//     tenths of a degree, ids 1-4, missing where all ones.
//   iButton (IButtonData): Type = ATTR, Number = FLAGS, Value = DATA_1 | DATA_2 << 28.
//   Long record L1 (header): DataType = ATTR, TotalLength = DATA_1, RecordCount = DATA_2; L2 (body): RecordIndex = ATTR,
//     Data = DATA_1's bytes 0-2 and DATA_2's bytes 0-2.
//   DeviceData, by ATTR: 0 event (EventId = DATA_1, CameraNum = FLAGS, PhotoReason = DATA_2, PhotoDT = DT), 1 motion
//     (Altitude = s28(DATA_1) metres), 2 numeric parameter (ParamType = FLAGS, ParamValue = DATA_1), 3 display status
//     (Value = DATA_1 | DATA_2 << 28), 4 RS-485 fuel tank (Amount = DATA_1 / 10, CardID = DATA_2), 5 RS-485 fuel duration.
//   Any other type is a plain DeviceRecord.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;

namespace BINParser
{
	/// <summary>A device's record file, read in full or from an offset.</summary>
	public abstract class AbstractLoader
	{
		public readonly List<DeviceRecord> Items = new List<DeviceRecord>();

		/// <summary>Whether a file of this name holds SBIN records (16 bytes) rather than BIN ones (12).</summary>
		public static bool IsSBINFile(string fileName) =>
			string.Equals(Path.GetExtension(fileName), ".sbin", StringComparison.OrdinalIgnoreCase) || (fileName ?? "").IndexOf(" SBIN", StringComparison.OrdinalIgnoreCase) >= 0;

		public static AbstractLoader LoaderByFileName(string fileName, bool skipBroken = false)
		{
			return LoaderByFileName(fileName, 0, -1, skipBroken);
		}

		/// <summary>Reads the records of a file's content; with skipBroken those whose check fails are left out.</summary>
		public static AbstractLoader LoaderByFileName(string fileName, Stream stream, bool skipBroken)
		{
			return new AGBINFile(stream, IsSBINFile(fileName), 0, -1, skipBroken);
		}

		/// <summary>count records from the offset (all to the end when count is negative).</summary>
		public static AbstractLoader LoaderByFileName(string fileName, int offset, int count, bool skipBroken)
		{
			using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				return new AGBINFile(stream, IsSBINFile(fileName), offset, count, skipBroken);
		}

		/// <summary>The headers of count records from the offset (all to the end when count is negative).</summary>
		public static DraftItems GetDraftItems(string fileName, int offset, int count, bool skipBroken)
		{
			return Draft(LoaderByFileName(fileName, offset, count, skipBroken).Items);
		}

		public static DraftItems GetDraftItems(Stream stream, string fileName, bool skipBroken)
		{
			return Draft(LoaderByFileName(fileName, stream, skipBroken).Items);
		}

		/// <summary>The records of a device's files (serial number zero-padded to seven digits, as 054's DataDiskWriter names
		/// its folder and files) in the given data folders, of the given type (All for every type) and period.</summary>
		public static IEnumerable<DeviceRecord> ReadFiles(string[] folders, int serial, RecordType type = RecordType.All, DateTime dateFrom = default, DateTime dateTo = default)
		{
			var name = serial.ToString("D7");
			return folders.Select(f => Path.Combine(f, name)).Where(Directory.Exists)
				.SelectMany(d => Directory.EnumerateFiles(d, name + "-*.*bin")).OrderBy(p => p)
				.SelectMany(p => LoaderByFileName(p, true).Items)
				.Where(r => (type == RecordType.All || r.TypeId == type) && (dateFrom == default || r.DT >= dateFrom) && (dateTo == default || r.DT <= dateTo));
		}

		private static DraftItems Draft(List<DeviceRecord> items)
		{
			var draft = new DraftItems(items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				var r = items[i];
				draft.TypeId[i] = r.TypeId;
				draft.DT[i] = r.DT;
				draft.CRCValid[i] = r.CRCValid;
				draft.TimeValid[i] = r.TimeValid;
				draft.IsSame[i] = i > 0 && r.Cloned(items[i - 1]);
				draft.HDOP[i] = (byte)((r as DeviceMainRecord)?.HDOP ?? 0);
				draft.Inputs[i] = r.Inputs;
			}
			return draft;
		}
	}

	/// <summary>The record file in the layout stated at the top of this file.</summary>
	public class AGBINFile : AbstractLoader
	{
		public const int BINSize = 12, SBINSize = 16;
		private const long Mask28 = (1L << 28) - 1, Mask29 = (1L << 29) - 1;
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private static readonly DateTime ValidFrom = new DateTime(2005, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public AGBINFile(Stream stream, bool sbin, int offset, int count, bool skipBroken)
		{
			var buffer = new byte[sbin ? SBINSize : BINSize];
			if (offset > 0)
			{
				if (stream.CanSeek) stream.Seek((long)offset * buffer.Length, SeekOrigin.Current);
				else for (int i = 0; i < offset && Fill(stream, buffer); i++) { }
			}
			for (int index = offset; count < 0 || index < offset + count; index++)
			{
				if (!Fill(stream, buffer)) break;
				var record = Decode(buffer, index);
				if (record.CRCValid || !skipBroken) Items.Add(record);
			}
		}

		/// <summary>Opens a file and keeps count records (all when negative) before the last skipLast ones, of one type (All: any).</summary>
		public static AbstractLoader OpenRecords(string fileName, int skipLast, int count, RecordType type)
		{
			var file = LoaderByFileName(fileName);
			var items = file.Items.Take(Math.Max(0, file.Items.Count - skipLast)).Where(r => type == RecordType.All || r.TypeId == type).ToList();
			file.Items.Clear();
			file.Items.AddRange(count < 0 ? items : items.Skip(Math.Max(0, items.Count - count)));
			return file;
		}

		private static bool Fill(Stream stream, byte[] buffer)
		{
			int read = 0, n;
			while (read < buffer.Length && (n = stream.Read(buffer, read, buffer.Length - read)) > 0) read += n;
			return read == buffer.Length;
		}

		private static int Ones(ulong v)
		{
			int n = 0;
			for (; v != 0; v &= v - 1) n++;
			return n;
		}

		/// <summary>The record's bytes in its form (SBIN when IsSBIN), the checks computed.</summary>
		public static byte[] Encode(DeviceRecord record)
		{
			var b = new byte[record.IsSBIN ? SBINSize : BINSize];
			uint seconds = record.DT <= Epoch ? 0u : (uint)(record.DT.ToUniversalTime() - Epoch).TotalSeconds;
			ulong w = (ulong)(((int)record.TypeId + 4) & 0x3F) | (ulong)(record.DATA_1 & Mask28) << 6 | (ulong)(record.DATA_2 & Mask29) << 34;
			if ((Ones(w) + Ones(seconds)) % 2 != 0) w |= 1UL << 63;
			BitConverter.GetBytes(seconds).CopyTo(b, 0);
			BitConverter.GetBytes(w).CopyTo(b, 4);
			if (record.IsSBIN)
			{
				b[12] = (byte)record.ATTR;
				b[13] = (byte)record.FLAGS;
				BitConverter.GetBytes(Sum(b)).CopyTo(b, 14);
			}
			return b;
		}

		private static ushort Sum(byte[] b)
		{
			int sum = 0;
			for (int i = 0; i < 14; i++) sum += b[i];
			return (ushort)sum;
		}

		private static DeviceRecord Decode(byte[] b, int index)
		{
			uint seconds = BitConverter.ToUInt32(b, 0);
			ulong w = BitConverter.ToUInt64(b, 4);
			bool sbin = b.Length == SBINSize;
			var type = (RecordType)((int)(w & 0x3F) - 4);
			long d1 = (long)(w >> 6) & Mask28, d2 = (long)(w >> 34) & Mask29;
			int attr = sbin ? b[12] : 0, flags = sbin ? b[13] : 0;
			var r = Create(type, sbin, attr, flags, d1, d2);
			r.DT = Epoch.AddSeconds(seconds);
			r.TypeId = type;
			r.ATTR = attr;
			r.FLAGS = flags;
			r.DATA_1 = d1;
			r.DATA_2 = d2;
			r.IsSBIN = sbin;
			r.CRCValid = (Ones(w) + Ones(seconds)) % 2 == 0 && (!sbin || BitConverter.ToUInt16(b, 14) == Sum(b));
			r.TimeValid = r.DT >= ValidFrom;
			r.Index = index;
			if (r is DeviceEventRecord ev) ev.PhotoDT = r.DT;
			return r;
		}

		private static bool Bit(long v, int n) => (v >> n & 1) != 0;

		/// <summary>bits bits of v from bit at, read as a signed number.</summary>
		private static long Signed(long v, int at, int bits) => (v >> at & ((1L << bits) - 1)) << (64 - bits) >> (64 - bits);

		private static long Field(long v, int at, int bits) => v >> at & ((1L << bits) - 1);

		private static bool AllOnes(long v, int at, int bits) => Field(v, at, bits) == (1L << bits) - 1;

		private static DeviceRecord Create(RecordType type, bool sbin, int attr, int flags, long d1, long d2)
		{
			long Half(int n) => n < 2 ? d1 : d2;
			switch (type)
			{
				case RecordType.Main:
					return new DeviceMainRecord { Latitude = Signed(d1, 0, 28) / 1e6, Longitude = Signed(d2, 0, 29) / 1e6, HDOP = sbin ? attr & 0x7F : 1, PossibleSpeedError = Bit(attr, 7), Inputs = (uint)flags };
				case RecordType.LLSData:
				case RecordType.DeviceLLSRec:
				case RecordType.DeviceTrasmitterLLS:
				case RecordType.DeviceTrasmitterLLS2:
					var lls = new DeviceLLSRecord();
					for (int i = 0; i < 4; i++) lls.Values[i] = new LLSItem { ID = i + 1, Valid = !AllOnes(Half(i), i % 2 * 14, 14), Value = Field(Half(i), i % 2 * 14, 14) };
					return lls;
				case RecordType.LLSExtData:
				case RecordType.DeviceLLSExtData:
				case RecordType.DeviceLLSExtRec:
				case RecordType.DeviceTransmitterLLSExtended:
					var ext = new DeviceLLSExtRecord();
					for (int i = 0; i < 2; i++) ext.Values[i] = new LLSExtItem { SensorID = attr + i + 1, Valid = !AllOnes(Half(2 * i), 0, 16), Value = Field(Half(2 * i), 0, 16), Temp = Signed(Half(2 * i), 16, 12) };
					return ext;
				case RecordType.DeviceTransmitterLS1Extended:
					var ls1 = new DeviceLS1ExtRecord();
					for (int i = 0; i < 2; i++) ls1.Values[i] = new LS1ExtItem { SensorID = attr + i + 1, Valid = !AllOnes(Half(2 * i), 0, 16), Value = Field(Half(2 * i), 0, 16) };
					return ls1;
				case RecordType.DeviceCounterData:
				case RecordType.DeviceCounterRec:
				case RecordType.DeviceMagnetoData:
				case RecordType.DeviceFreqData:
				case RecordType.DeviceEncoderData:
					var counter = new DeviceCounterRecord();
					for (int i = 0; i < 2; i++) counter.Values[i] = new CounterItem { ID = i + 1, CounterType = (CounterType)attr, IsntFirst = Bit(flags, i), Value = Half(2 * i) };
					return counter;
				case RecordType.DeviceAnalogData:
				case RecordType.DeviceAnalogRec:
					var analog = new DeviceAnalogRecord { InternalVoltageRaw = attr };
					analog.Values[0].Raw = d1;
					analog.Values[1].Raw = d2;
					return analog;
				case RecordType.DeviceCAN2Data:
					var can2 = new DeviceCAN2Record();
					for (int i = 0; i < 6; i++) can2.Values[i] = new CAN2Item { TankID = i + 1, Valid = !AllOnes(i < 3 ? d1 : d2, i % 3 * 9, 9), Value = Field(i < 3 ? d1 : d2, i % 3 * 9, 9) };
					return can2;
				case RecordType.DeviceCANRec:
					var can1 = new DeviceCAN1Record { Fuel = AllOnes(d1, 0, 28) ? null : d1 / 10.0 };
					can1.DI.Inline1 = Bit(d2, 0);
					can1.DI.Outline1 = Bit(d2, 1);
					can1.DI.Outline2 = Bit(d2, 2);
					can1.DI.Outline3 = Bit(d2, 3);
					can1.DI.Outline4 = Bit(d2, 4);
					can1.PI.Inline1 = Bit(d2, 5);
					return can1;
				case RecordType.DeviceCAN3Rec:
					var can3 = new DeviceCAN3Record();
					var e = can3.TI_DHT;
					e.Fuel_In = Bit(d1, 0); e.Rpm1_In = Bit(d1, 1); e.Rpm2_In = Bit(d1, 2); e.Rpm3_In = Bit(d1, 3);
					e.Rt1_In = Bit(d1, 4); e.Rt2_In = Bit(d1, 5); e.MotorHoursWorking_In = Bit(d1, 6); e.Add_In = Bit(d1, 7);
					return can3;
				case RecordType.DeviceJ1939Rec:
					bool has1 = !AllOnes(d1, 0, 28), has2 = !AllOnes(d2, 0, 29);
					switch (attr)
					{
						case 1: return new DeviceCAN4Record { GSensorX = has1 ? (sbyte)d1 : null, GSensorY = has1 ? (sbyte)(d1 >> 8) : null, GSensorZ = has1 ? (sbyte)(d1 >> 16) : null, TiresFilterHours = has2 ? d2 : null };
						case 2: return new DeviceCAN5Record { TotalDistance = has1 ? d1 : null, GearMaxValue = has2 ? d2 : null };
						case 3: return new DeviceCANAdditionalRecord { Pressure = has1 ? d1 / 10.0 : null, RPS = has2 ? d2 : null };
						case 4: return new DeviceCANFuelRecord { LightPowerTH = has1 ? (int)d1 : null, DoorsLockingMode = has2 ? (int)Field(d2, 0, 14) : null, DoorsAccessingMethod = has2 ? (int)Field(d2, 14, 14) : null };
						case 5: return new DeviceCANModeRecord { BatteryVoltage = has1 ? d1 / 100.0 : null };
					}
					break;
				case RecordType.DeviceTrasmitterTempSensor:
				case RecordType.DeviceTrasmitterTempSensorE:
					var temp = new DeviceTempSensorRecord();
					for (int i = 0; i < 4; i++) temp.Values[i] = new SensorTempItem { ID = i + 1, Value = AllOnes(Half(i), i % 2 * 14, 14) ? null : Signed(Half(i), i % 2 * 14, 14) / 10.0 };
					return temp;
				case RecordType.IButtonData:
					return new DeviceIButtonRecord { Type = (byte)attr, Number = flags, Value = d1 | d2 << 28 };
				case RecordType.LONG_RECORD_L1:
					return new DeviceLongRecordHeader { DataType = attr, TotalLength = (int)d1, RecordCount = (int)d2 };
				case RecordType.LONG_RECORD_L2:
					var body = new DeviceLongRecordBody { RecordIndex = attr };
					Array.Copy(BitConverter.GetBytes((int)d1), 0, body.Data, 0, 3);
					Array.Copy(BitConverter.GetBytes((int)d2), 0, body.Data, 3, 3);
					return body;
				case RecordType.DeviceData:
					switch (attr)
					{
						case 0: return new DeviceEventRecord { EventId = (int)d1, CameraNum = flags, PhotoReason = (int)d2 };
						case 1: return new DeviceMotionRecord { Altitude = Signed(d1, 0, 28) };
						case 2: return new DeviceNumericParamRecord { ParamType = (NumericParamType)flags, ParamValue = d1 };
						case 3: return new DeviceDisplayStatusRecord { Value = (ulong)(d1 | d2 << 28) };
						case 4: return new RS485_FuelTankRecord { Amount = d1 / 10.0, CardID = d2 };
						case 5: return new RS485_FuelDurationRecord();
					}
					break;
			}
			return new DeviceRecord();
		}
	}

	public static class DeviceRecordWriter
	{
		/// <summary>Writes the record in its form (SBIN when IsSBIN) of the layout stated at the top of this file.</summary>
		public static void WriteEntireRecord(this DeviceRecord record, Stream stream)
		{
			var bytes = AGBINFile.Encode(record);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
