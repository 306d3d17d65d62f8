// The device record files (.bin, .sbin, .rdbin) and their reader. No file of the project gives the devices' binary
// record layout; this is the plainest fixed one that holds the raw fields of BINParser.DeviceRecord, and the
// tracking-server stand-in (stubs/TrackingServer) and the test data use it too.
//
// A file is a run of 16-byte records, nothing before or between them; little-endian:
//   bytes 0-3    uint32  the record's time, seconds since 1970-01-01 UTC (DT)
//   byte  4      sbyte   the record type (GarraTix.RecordType)
//   byte  5      byte    ATTR
//   byte  6      byte    FLAGS (the main record: the device's inputs)
//   byte  7      byte    checksum: the XOR of the other 15 bytes (CRCValid when it matches)
//   bytes 8-11   int32   DATA_1
//   bytes 12-15  int32   DATA_2
// A record's Index is its position in its file. A time before 2005-01-01 is not valid (TimeValid), as the sorters read it.
// The typed records take their fields from the raw ones:
//   Main: Latitude = DATA_1 / 1e6, Longitude = DATA_2 / 1e6 (degrees), HDOP = ATTR & 0x7F, PossibleSpeedError = ATTR bit 7,
//     Inputs = FLAGS.
//   LLS (LLSData, DeviceLLSRec, DeviceTrasmitterLLS/2): four 16-bit levels (DATA_1 low, high, DATA_2 low, high),
//     sensor ids 1-4, valid where FLAGS bit 0-3 is set.
//   LLS extended (LLSExtData, DeviceLLSExtData, DeviceLLSExtRec, DeviceTransmitterLLSExtended) and LS1 extended
//     (DeviceTransmitterLS1Extended): two sensors, each DATA_n low 16 bits the level, high 16 bits (signed) the
//     temperature; sensor ids ATTR + 1, ATTR + 2; valid where FLAGS bit 0-1 is set.
//   Counters (DeviceCounterData/Rec, Magneto, Freq, Encoder): two counters DATA_1, DATA_2, ids 1-2, CounterType = ATTR,
//     IsntFirst where FLAGS bit 0-1 is set.
//   Analog (DeviceAnalogData/Rec): raw values DATA_1, DATA_2, InternalVoltageRaw = ATTR.
//   CAN2 (DeviceCAN2Data): six 10-bit tank readings packed in DATA_1 (three) and DATA_2 (three), tank ids 1-6, valid
//     where FLAGS bit 0-5 is set.
//   CAN1 (DeviceCANRec): Fuel = DATA_1 / 10 when FLAGS bit 0 is set; discrete inputs in ATTR bits 0-4, pulse input bit 5.
//   CAN3 (DeviceCAN3Rec): the engine readings' presence in ATTR bits 0-7.
//   J1939 (DeviceJ1939Rec) by ATTR: 1 CAN4 (g-sensor X, Y, Z from DATA_1's signed bytes 0-2, the tires filter hours DATA_2),
//     2 CAN5 (TotalDistance DATA_1, top gear DATA_2), 3 CAN additional (pressure DATA_1 / 10, RPS DATA_2),
//     4 CAN cab (light power threshold DATA_1, doors DATA_2 low and high 16 bits), 5 CAN mode (battery DATA_1 / 100 V);
//     a value is present where FLAGS bit 0 is set.
//   Temperature (DeviceTrasmitterTempSensor/E): four sensors, DATA_1's signed bytes 0-3, ids 1-4, present where FLAGS bit 0-3.
//   iButton (IButtonData): Type = ATTR, Number = FLAGS, Value = DATA_1 (low 32 bits) and DATA_2 (high).
//   Long record L1 (header): DataType = ATTR, TotalLength = DATA_1, RecordCount = DATA_2; L2 (body): RecordIndex = ATTR,
//     Data = DATA_1's four bytes and DATA_2's low two.
//   DeviceData by ATTR: 0 event (EventId = DATA_1, CameraNum = FLAGS, PhotoReason = DATA_2, PhotoDT = DT), 1 motion
//     (Altitude = DATA_1 in metres), 2 numeric parameter (ParamType = FLAGS, ParamValue = DATA_1), 3 display status
//     (Value = DATA_1 low and DATA_2 high 32 bits), 4 RS-485 fuel tank (Amount = DATA_1 / 10, CardID = DATA_2),
//     5 RS-485 fuel duration.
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
		public const int RecordSize = 16;

		public readonly List<DeviceRecord> Items = new List<DeviceRecord>();

		public static AbstractLoader LoaderByFileName(string fileName, bool skipBroken = false)
		{
			using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				return LoaderByFileName(fileName, stream, skipBroken);
		}

		/// <summary>Reads the records of a file's content; with skipBroken those whose checksum fails are left out.</summary>
		public static AbstractLoader LoaderByFileName(string fileName, Stream stream, bool skipBroken)
		{
			return new AGBINFile(stream, 0, -1, skipBroken);
		}

		public static AbstractLoader LoaderByFileName(string fileName, int offset, int count, bool skipBroken)
		{
			using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				return new AGBINFile(stream, offset, count, skipBroken);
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
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private static readonly DateTime ValidFrom = new DateTime(2005, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public AGBINFile(Stream stream, int offset, int count, bool skipBroken)
		{
			var buffer = new byte[RecordSize];
			if (offset > 0)
			{
				if (stream.CanSeek) stream.Seek((long)offset * RecordSize, SeekOrigin.Current);
				else for (int i = 0; i < offset && Fill(stream, buffer); i++) { }
			}
			for (int index = offset; count < 0 || index < offset + count; index++)
			{
				if (!Fill(stream, buffer)) break;
				var record = Decode(buffer, index);
				if (record.CRCValid || !skipBroken) Items.Add(record);
			}
		}

		/// <summary>Opens a file and reads count records (all when negative) before the last skipLast ones, of one type (All: any).</summary>
		public static AbstractLoader OpenRecords(string fileName, int skipLast, int count, RecordType type)
		{
			var file = (AGBINFile)LoaderByFileName(fileName);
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

		/// <summary>The record's 16 bytes (the checksum computed).</summary>
		public static byte[] Encode(DeviceRecord record)
		{
			var b = new byte[RecordSize];
			var seconds = record.DT <= Epoch ? 0u : (uint)(record.DT.ToUniversalTime() - Epoch).TotalSeconds;
			BitConverter.GetBytes(seconds).CopyTo(b, 0);
			b[4] = (byte)(sbyte)record.TypeId;
			b[5] = (byte)record.ATTR;
			b[6] = (byte)record.FLAGS;
			BitConverter.GetBytes((int)record.DATA_1).CopyTo(b, 8);
			BitConverter.GetBytes((int)record.DATA_2).CopyTo(b, 12);
			b[7] = Checksum(b);
			return b;
		}

		private static byte Checksum(byte[] b)
		{
			byte x = 0;
			for (int i = 0; i < RecordSize; i++)
				if (i != 7) x ^= b[i];
			return x;
		}

		private static DeviceRecord Decode(byte[] b, int index)
		{
			var type = (RecordType)(sbyte)b[4];
			int attr = b[5], flags = b[6];
			long d1 = BitConverter.ToInt32(b, 8), d2 = BitConverter.ToInt32(b, 12);
			var r = Create(type, attr, flags, d1, d2);
			r.DT = Epoch.AddSeconds(BitConverter.ToUInt32(b, 0));
			r.TypeId = type;
			r.ATTR = attr;
			r.FLAGS = flags;
			r.DATA_1 = d1;
			r.DATA_2 = d2;
			r.CRCValid = b[7] == Checksum(b);
			r.TimeValid = r.DT >= ValidFrom;
			r.Index = index;
			if (r is DeviceEventRecord ev) ev.PhotoDT = r.DT;
			return r;
		}

		private static bool Bit(int flags, int n) => (flags >> n & 1) != 0;

		private static DeviceRecord Create(RecordType type, int attr, int flags, long d1, long d2)
		{
			int Word(int n) => (int)((n < 2 ? d1 : d2) >> (n % 2 * 16) & 0xFFFF);
			switch (type)
			{
				case RecordType.Main:
					return new DeviceMainRecord { Latitude = d1 / 1e6, Longitude = d2 / 1e6, HDOP = attr & 0x7F, PossibleSpeedError = Bit(attr, 7), Inputs = (uint)flags };
				case RecordType.LLSData:
				case RecordType.DeviceLLSRec:
				case RecordType.DeviceTrasmitterLLS:
				case RecordType.DeviceTrasmitterLLS2:
					var lls = new DeviceLLSRecord();
					for (int i = 0; i < 4; i++) lls.Values[i] = new LLSItem { ID = i + 1, Valid = Bit(flags, i), Value = Word(i) };
					return lls;
				case RecordType.LLSExtData:
				case RecordType.DeviceLLSExtData:
				case RecordType.DeviceLLSExtRec:
				case RecordType.DeviceTransmitterLLSExtended:
					var ext = new DeviceLLSExtRecord();
					for (int i = 0; i < 2; i++) ext.Values[i] = new LLSExtItem { SensorID = attr + i + 1, Valid = Bit(flags, i), Value = Word(2 * i), Temp = (short)Word(2 * i + 1) };
					return ext;
				case RecordType.DeviceTransmitterLS1Extended:
					var ls1 = new DeviceLS1ExtRecord();
					for (int i = 0; i < 2; i++) ls1.Values[i] = new LS1ExtItem { SensorID = attr + i + 1, Valid = Bit(flags, i), Value = Word(2 * i) };
					return ls1;
				case RecordType.DeviceCounterData:
				case RecordType.DeviceCounterRec:
				case RecordType.DeviceMagnetoData:
				case RecordType.DeviceFreqData:
				case RecordType.DeviceEncoderData:
					var counter = new DeviceCounterRecord();
					for (int i = 0; i < 2; i++) counter.Values[i] = new CounterItem { ID = i + 1, CounterType = (CounterType)attr, IsntFirst = Bit(flags, i), Value = i == 0 ? d1 : d2 };
					return counter;
				case RecordType.DeviceAnalogData:
				case RecordType.DeviceAnalogRec:
					var analog = new DeviceAnalogRecord { InternalVoltageRaw = attr };
					analog.Values[0].Raw = d1;
					analog.Values[1].Raw = d2;
					return analog;
				case RecordType.DeviceCAN2Data:
					var can2 = new DeviceCAN2Record();
					for (int i = 0; i < 6; i++) can2.Values[i] = new CAN2Item { TankID = i + 1, Valid = Bit(flags, i), Value = ((i < 3 ? d1 : d2) >> (i % 3 * 10)) & 0x3FF };
					return can2;
				case RecordType.DeviceCANRec:
					var can1 = new DeviceCAN1Record { Fuel = Bit(flags, 0) ? d1 / 10.0 : (double?)null };
					can1.DI.Inline1 = Bit(attr, 0);
					can1.DI.Outline1 = Bit(attr, 1);
					can1.DI.Outline2 = Bit(attr, 2);
					can1.DI.Outline3 = Bit(attr, 3);
					can1.DI.Outline4 = Bit(attr, 4);
					can1.PI.Inline1 = Bit(attr, 5);
					return can1;
				case RecordType.DeviceCAN3Rec:
					var can3 = new DeviceCAN3Record();
					var e = can3.TI_DHT;
					e.Fuel_In = Bit(attr, 0); e.Rpm1_In = Bit(attr, 1); e.Rpm2_In = Bit(attr, 2); e.Rpm3_In = Bit(attr, 3);
					e.Rt1_In = Bit(attr, 4); e.Rt2_In = Bit(attr, 5); e.MotorHoursWorking_In = Bit(attr, 6); e.Add_In = Bit(attr, 7);
					return can3;
				case RecordType.DeviceJ1939Rec:
					bool has = Bit(flags, 0);
					switch (attr)
					{
						case 1: return has ? new DeviceCAN4Record { GSensorX = (sbyte)d1, GSensorY = (sbyte)(d1 >> 8), GSensorZ = (sbyte)(d1 >> 16), TiresFilterHours = d2 } : new DeviceCAN4Record();
						case 2: return has ? new DeviceCAN5Record { TotalDistance = d1, GearMaxValue = d2 } : new DeviceCAN5Record();
						case 3: return has ? new DeviceCANAdditionalRecord { Pressure = d1 / 10.0, RPS = d2 } : new DeviceCANAdditionalRecord();
						case 4: return has ? new DeviceCANFuelRecord { LightPowerTH = (int)d1, DoorsLockingMode = Word(2), DoorsAccessingMethod = Word(3) } : new DeviceCANFuelRecord();
						case 5: return new DeviceCANModeRecord { BatteryVoltage = has ? d1 / 100.0 : (double?)null };
					}
					break;
				case RecordType.DeviceTrasmitterTempSensor:
				case RecordType.DeviceTrasmitterTempSensorE:
					var temp = new DeviceTempSensorRecord();
					for (int i = 0; i < 4; i++) temp.Values[i] = new SensorTempItem { ID = i + 1, Value = Bit(flags, i) ? (sbyte)(d1 >> (8 * i)) : (double?)null };
					return temp;
				case RecordType.IButtonData:
					return new DeviceIButtonRecord { Type = (byte)attr, Number = flags, Value = (uint)d1 | d2 << 32 };
				case RecordType.LONG_RECORD_L1:
					return new DeviceLongRecordHeader { DataType = attr, TotalLength = (int)d1, RecordCount = (int)d2 };
				case RecordType.LONG_RECORD_L2:
					var body = new DeviceLongRecordBody { RecordIndex = attr };
					BitConverter.GetBytes((int)d1).CopyTo(body.Data, 0);
					Array.Copy(BitConverter.GetBytes((int)d2), 0, body.Data, 4, 2);
					return body;
				case RecordType.DeviceData:
					switch (attr)
					{
						case 0: return new DeviceEventRecord { EventId = (int)d1, CameraNum = flags, PhotoReason = (int)d2 };
						case 1: return new DeviceMotionRecord { Altitude = d1 };
						case 2: return new DeviceNumericParamRecord { ParamType = (NumericParamType)flags, ParamValue = d1 };
						case 3: return new DeviceDisplayStatusRecord { Value = (uint)d1 | (ulong)(uint)d2 << 32 };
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
		/// <summary>Writes the record in the layout stated at the top of this file.</summary>
		public static void WriteEntireRecord(this DeviceRecord record, Stream stream)
		{
			var bytes = AGBINFile.Encode(record);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
