/*
 * Exposes CAN-bus readings from the device records as time-stamped LinkedValue properties of
 * DeviceParameter. Every getter first checks whether _records has an entry keyed by its record
 * type (DeviceCAN1Record, DeviceCAN3Record, DeviceCAN4Record, DeviceCAN5Record,
 * DeviceCANFuelRecord or DeviceCANAdditionalRecord). If there is none, it returns a LinkedValue
 * wrapping a NoObj. Otherwise it hands LinkedValue the records, the type key and a delegate. The
 * delegate casts a record, returns the NoObj when the record or its nullable reading is missing,
 * and otherwise returns a Data stamped with PacketUnixTimeOffset plus _offsetUnixTime. UpdateZones
 * passes each of these properties to ZonesHandler.UpdateDeviceZones and then calls the base
 * UpdateZones.
 */
#region

using GarraTix;
using BINParser;
using System;

#endregion

namespace ZennoDor.Modules.DeviceDataHandler;

/// <summary>
///     Параметры РСПТиС
/// </summary>
public sealed partial class DeviceParameter: DeviceParametersGroup
{
	/// <summary>
	///     Текущие состояние бита запоминания функции "Круиз" контроллера по CAN интерфейсу (Bit0 регистра №1)
	/// </summary>
	public LinkedValue<bool> Cruise
	{
		// Each read of this getter builds a fresh LinkedValue; nothing is cached, so two reads
		// give two separate objects over the same _records. The same shape repeats in every
		// property below, and only the record type, the field read and the conversion change.
		get
		{
			// One NoObj is created per getter call. The delegate captures it and returns this same
			// instance for every record that yields no value, so the "no value" marker is shared
			// within one LinkedValue.
			NoObj<bool> noObj = new NoObj<bool>();
			// _records is looked up by the record's Type. When no DeviceCAN1Record entry exists,
			// no delegate is built at all and the caller gets the NoObj-only LinkedValue at the
			// end of the getter.
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				// The anonymous delegate captures this, so _offsetUnixTime is read each time the
				// delegate runs, not when the property is read. If the delegate is invoked after
				// the offset changes, the new offset is used.
				return new LinkedValue<bool>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					// The as cast yields null both for a null record and for a record of another
					// DeviceRecordLite subtype. Either case is turned into the NoObj result
					// instead of an exception.
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					// The reading is nullable; a record that carries no value for this field is
					// reported as NoObj, not as false.
					if (!deviceCAN1Record.Cruise.HasValue)
					{
						return noObj;
					}
					bool callVal = deviceCAN1Record.Cruise.Value;
					// The timestamp is the record's packet offset shifted by the class-wide
					// offset. For example, a PacketUnixTimeOffset of 25 with _offsetUnixTime 1000
					// stamps the value at 1025.
					return new Data<bool>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			// Reached only when _records has no DeviceCAN1Record key; the resulting LinkedValue
			// carries just the NoObj.
			return new LinkedValue<bool>(noObj);
		}
	}

	/// <summary>
	///     Включен ли в данный момент рычаг "Стоп-Кран"
	/// </summary>
	public LinkedValue<bool> PedalStop
	{
		get
		{
			NoObj<bool> noObj = new NoObj<bool>();
			// PedalStop, PedalParking, PedalCoupling, CANSpeed, PedalEngine and Fuel all depend on
			// the same DeviceCAN1Record entry, so they are all absent together when that key is
			// missing.
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				return new LinkedValue<bool>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					// A record with PedalStop unset yields NoObj even when other fields of the
					// same record are set; each property checks only its own field.
					if (!deviceCAN1Record.PedalStop.HasValue)
					{
						return noObj;
					}
					bool callVal = deviceCAN1Record.PedalStop.Value;
					return new Data<bool>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<bool>(noObj);
		}
	}

	/// <summary>
	///     Включен ли в данный момент рычаг "Стояночный тормоз"
	/// </summary>
	public LinkedValue<bool> PedalParking
	{
		get
		{
			NoObj<bool> noObj = new NoObj<bool>();
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				return new LinkedValue<bool>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					// Same null check as the other CAN1 flags, applied to the PedalParking field.
					if (!deviceCAN1Record.PedalParking.HasValue)
					{
						return noObj;
					}
					bool callVal = deviceCAN1Record.PedalParking.Value;
					return new Data<bool>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<bool>(noObj);
		}
	}

	/// <summary>
	///     Включен ли в данный момент рычаг "Муфта"
	/// </summary>
	public LinkedValue<bool> PedalCoupling
	{
		get
		{
			NoObj<bool> noObj = new NoObj<bool>();
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				return new LinkedValue<bool>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					// Same null check, applied to the PedalCoupling field.
					if (!deviceCAN1Record.PedalCoupling.HasValue)
					{
						return noObj;
					}
					bool callVal = deviceCAN1Record.PedalCoupling.Value;
					return new Data<bool>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<bool>(noObj);
		}
	}

	/// <summary>
	///     Скорость по параметрам CAN интерфейса
	/// </summary>
	public LinkedValue<int> CANSpeed
	{
		get
		{
			NoObj<int> noObj = new NoObj<int>();
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				return new LinkedValue<int>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					if (!deviceCAN1Record.CANSpeed.HasValue)
					{
						return noObj;
					}
					// The explicit int cast fixes the result type for LinkedValue<int>. If the
					// stored speed has a fractional part, the cast drops it toward zero, so 42.9
					// becomes 42.
					int callVal = (int)deviceCAN1Record.CANSpeed.Value;
					return new Data<int>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<int>(noObj);
		}
	}

	/// <summary>
	///     Обороты двигателя с приборной панели
	/// </summary>
	public LinkedValue<double> PedalEngine
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					if (!deviceCAN1Record.PedalEngine.HasValue)
					{
						return noObj;
					}
					// The reading passes through float before being widened to double for
					// Data<double>, so it keeps only float precision. For example, 0.1 arrives as
					// about 0.100000001490116.
					float callVal = (float)deviceCAN1Record.PedalEngine.Value;
					return new Data<double>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Текущий общий расход топлива
	/// </summary>
	public LinkedValue<int> Fuel
	{
		get
		{
			NoObj<int> noObj = new NoObj<int>();
			if (this._records.ContainsKey(typeof(DeviceCAN1Record)))
			{
				return new LinkedValue<int>(this._records, typeof(DeviceCAN1Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN1Record deviceCAN1Record = record as DeviceCAN1Record;
					if (deviceCAN1Record == null)
					{
						return noObj;
					}
					if (!deviceCAN1Record.Fuel.HasValue)
					{
						return noObj;
					}
					// The ushort cast bounds the result to 0..65535 before it widens to int. An
					// integral reading of 1200 stays 1200; in an unchecked context an integral
					// reading of 70000 would keep only its low 16 bits and become 4464.
					int callVal = (ushort)deviceCAN1Record.Fuel.Value;
					return new Data<int>(deviceCAN1Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<int>(noObj);
		}
	}

	/// <summary>
	///     Скорость с CAN-шины
	/// </summary>
	public LinkedValue<double> CANSpeedCAN3
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			// Reads the DeviceCAN3Record entry. It is separate from CANSpeed above, which reads
			// DeviceCAN1Record and returns an int.
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return noObj;
					}
					if (!deviceCAN3Record.CANSpeed.HasValue)
					{
						return noObj;
					}
					// No cast here, so the record's CANSpeed goes straight into Data<double> with
					// its full value.
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, deviceCAN3Record.CANSpeed.Value);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Обороты двигателя с CAN-шины
	/// </summary>
	public LinkedValue<double> PedalEngineCAN3
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				// Same CAN3 pattern as CANSpeedCAN3, reading the PedalEngine field of
				// DeviceCAN3Record rather than the DeviceCAN1Record one used by PedalEngine.
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return noObj;
					}
					if (!deviceCAN3Record.PedalEngine.HasValue)
					{
						return noObj;
					}
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, deviceCAN3Record.PedalEngine.Value);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Параметры CAN Шины AGRIC. Обороты двигателя
	/// </summary>
	public LinkedValue<double> EngineRotate
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return noObj;
					}
					if (!deviceCAN3Record.EngineRotate.HasValue)
					{
						return noObj;
					}
					// The value goes through int before being stored as a double, so any fraction
					// is lost even though the result type is double. For example, 1850.7 is
					// published as 1850.0.
					int callVal = (int)deviceCAN3Record.EngineRotate.Value;
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Пробег в м
	/// </summary>
	public LinkedValue<double> DistanceTOm
	{
		get
		{
			// The local is named after the property but plays the same NoObj marker role as noObj
			// elsewhere.
			NoObj<double> distanceTOm = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return distanceTOm;
					}
					if (!deviceCAN3Record.DistanceTO.HasValue)
					{
						return distanceTOm;
					}
					// DistanceTO is scaled by 1000 and then narrowed to float, so 12.345 gives
					// 12345. This property and DistanceTOkm read the same field; this one scales
					// it and the other passes it through unchanged.
					float callVal = (float)(deviceCAN3Record.DistanceTO.Value * 1000.0);
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(distanceTOm);
		}
	}

	/// <summary>
	///     Пробег в км
	/// </summary>
	public LinkedValue<double> DistanceTOkm
	{
		get
		{
			NoObj<double> distanceTOkm = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return distanceTOkm;
					}
					if (!deviceCAN3Record.DistanceTO.HasValue)
					{
						return distanceTOkm;
					}
					// Unscaled DistanceTO value, with full double precision and no float step,
					// unlike DistanceTOm.
					double callVal = deviceCAN3Record.DistanceTO.Value;
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(distanceTOkm);
		}
	}

	/// <summary>
	///     Моточасы трактора
	/// </summary>
	public LinkedValue<double> MotoHours
	{
		get
		{
			NoObj<double> motoHours = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return motoHours;
					}
					if (!deviceCAN3Record.MotoHours.HasValue)
					{
						return motoHours;
					}
					// Zero and negative motor-hour readings are treated as missing, so a record
					// reporting 0.0 yields NoObj rather than a zero value.
					if (deviceCAN3Record.MotoHours.Value <= 0.0)
					{
						return motoHours;
					}
					double callVal = deviceCAN3Record.MotoHours.Value;
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(motoHours);
		}
	}

	/// <summary>
	///     Моточасы трактора в секундах
	/// </summary>
	public LinkedValue<TimeSpan> MotoHourSeconds
	{
		get
		{
			NoObj<TimeSpan> motoHourSeconds = new NoObj<TimeSpan>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<TimeSpan>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return motoHourSeconds;
					}
					if (!deviceCAN3Record.MotoHours.HasValue)
					{
						return motoHourSeconds;
					}
					// Same zero-or-negative filter as MotoHours, so both properties agree on which
					// records carry a value.
					if (deviceCAN3Record.MotoHours.Value <= 0.0)
					{
						return motoHourSeconds;
					}
					// Converts fractional hours into a TimeSpan, so 1.5 becomes 1 hour 30 minutes,
					// that is 5400 seconds.
					TimeSpan callVal = TimeSpan.FromHours(deviceCAN3Record.MotoHours.Value);
					return new Data<TimeSpan>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<TimeSpan>(motoHourSeconds);
		}
	}

	/// <summary>
	///     Давление масла в двигателе
	/// </summary>
	public LinkedValue<double> OilPressure
	{
		get
		{
			NoObj<double> oilPressure = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN3Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN3Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN3Record deviceCAN3Record = record as DeviceCAN3Record;
					if (deviceCAN3Record == null)
					{
						return oilPressure;
					}
					if (!deviceCAN3Record.OilPressure.HasValue)
					{
						return oilPressure;
					}
					// OilPressure is assigned to double without a cast, so its full value is kept.
					double callVal = deviceCAN3Record.OilPressure.Value;
					return new Data<double>(deviceCAN3Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(oilPressure);
		}
	}

	/// <summary>
	///     Температура охлаждающей жидкости двигателя
	/// </summary>
	public LinkedValue<double> FreezeLiquidTemp
	{
		get
		{
			NoObj<double> freezeLiquidTemp = new NoObj<double>();
			// Temperature and pressure properties from here through SuperchargePressure depend on
			// the DeviceCAN4Record entry.
			if (this._records.ContainsKey(typeof(DeviceCAN4Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN4Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN4Record deviceCAN4Record = record as DeviceCAN4Record;
					if (deviceCAN4Record == null)
					{
						return freezeLiquidTemp;
					}
					if (!deviceCAN4Record.FreezeLiquidTemp.HasValue)
					{
						return freezeLiquidTemp;
					}
					// Narrowed to float and widened back to double, so the result keeps only float
					// precision, as with PedalEngine.
					float callVal = (float)deviceCAN4Record.FreezeLiquidTemp.Value;
					return new Data<double>(deviceCAN4Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(freezeLiquidTemp);
		}
	}

	/// <summary>
	///     Температура масла двигателя
	/// </summary>
	public LinkedValue<double> OilEngineTemp
	{
		get
		{
			NoObj<double> oilEngineTemp = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN4Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN4Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN4Record deviceCAN4Record = record as DeviceCAN4Record;
					if (deviceCAN4Record == null)
					{
						return oilEngineTemp;
					}
					if (!deviceCAN4Record.OilEngineTemp.HasValue)
					{
						return oilEngineTemp;
					}
					// Same float narrowing as FreezeLiquidTemp, applied to OilEngineTemp.
					float callVal = (float)deviceCAN4Record.OilEngineTemp.Value;
					return new Data<double>(deviceCAN4Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(oilEngineTemp);
		}
	}

	/// <summary>
	///     Температура топлива
	/// </summary>
	public LinkedValue<double> FuelTemp
	{
		get
		{
			NoObj<double> fuelTemp = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN4Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN4Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN4Record deviceCAN4Record = record as DeviceCAN4Record;
					if (deviceCAN4Record == null)
					{
						return fuelTemp;
					}
					if (!deviceCAN4Record.FuelTemp.HasValue)
					{
						return fuelTemp;
					}
					// Same float narrowing, applied to FuelTemp.
					float callVal = (float)deviceCAN4Record.FuelTemp.Value;
					return new Data<double>(deviceCAN4Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(fuelTemp);
		}
	}

	/// <summary>
	///     Температура впускного воздуха
	/// </summary>
	public LinkedValue<double> SuperchargeT
	{
		get
		{
			NoObj<double> superchargeT = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN4Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN4Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN4Record deviceCAN4Record = record as DeviceCAN4Record;
					if (deviceCAN4Record == null)
					{
						return superchargeT;
					}
					if (!deviceCAN4Record.SuperchargeT.HasValue)
					{
						return superchargeT;
					}
					// Same float narrowing, applied to SuperchargeT.
					float callVal = (float)deviceCAN4Record.SuperchargeT.Value;
					return new Data<double>(deviceCAN4Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(superchargeT);
		}
	}

	/// <summary>
	///     Давление во впускном коллекторе
	/// </summary>
	public LinkedValue<double> ManomPressure
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN4Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN4Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN4Record deviceCAN4Record = record as DeviceCAN4Record;
					if (deviceCAN4Record == null)
					{
						return noObj;
					}
					if (!deviceCAN4Record.ManomPressure.HasValue)
					{
						return noObj;
					}
					// Reads the ManomPressure field. SuperchargePressure below has the same
					// summary but reads a different field of the same record.
					float callVal = (float)deviceCAN4Record.ManomPressure.Value;
					return new Data<double>(deviceCAN4Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Давление во впускном коллекторе
	/// </summary>
	public LinkedValue<double> SuperchargePressure
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN4Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN4Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN4Record deviceCAN4Record = record as DeviceCAN4Record;
					if (deviceCAN4Record == null)
					{
						return noObj;
					}
					if (!deviceCAN4Record.SuperchargePressure.HasValue)
					{
						return noObj;
					}
					// Reads the SuperchargePressure field, not ManomPressure, and narrows it
					// through float.
					float callVal = (float)deviceCAN4Record.SuperchargePressure.Value;
					return new Data<double>(deviceCAN4Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Пробег общий
	/// </summary>
	public LinkedValue<uint> TotalDistance
	{
		get
		{
			NoObj<uint> totalDistance = new NoObj<uint>();
			// TotalDistance and TotalDistancekm are the only properties here that read the
			// DeviceCAN5Record entry.
			if (this._records.ContainsKey(typeof(DeviceCAN5Record)))
			{
				return new LinkedValue<uint>(this._records, typeof(DeviceCAN5Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN5Record deviceCAN5Record = record as DeviceCAN5Record;
					if (deviceCAN5Record == null)
					{
						return totalDistance;
					}
					if (!deviceCAN5Record.TotalDistance.HasValue)
					{
						return totalDistance;
					}
					// Zero or negative totals are treated as absent, so a record reporting 0
					// produces NoObj.
					if (deviceCAN5Record.TotalDistance.Value <= 0)
					{
						return totalDistance;
					}
					// The explicit uint cast fixes the result type; the zero-or-negative check
					// above means a negative value never reaches it.
					uint callVal = (uint)deviceCAN5Record.TotalDistance.Value;
					return new Data<uint>(deviceCAN5Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<uint>(totalDistance);
		}
	}

	/// <summary>
	///     Пробег общий в км (вычисляется)
	/// </summary>
	public LinkedValue<double> TotalDistancekm
	{
		get
		{
			NoObj<double> totalDistancekm = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCAN5Record)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCAN5Record), delegate(DeviceRecordLite record)
				{
					DeviceCAN5Record deviceCAN5Record = record as DeviceCAN5Record;
					if (deviceCAN5Record == null)
					{
						return totalDistancekm;
					}
					if (!deviceCAN5Record.TotalDistance.HasValue)
					{
						return totalDistancekm;
					}
					if (deviceCAN5Record.TotalDistance.Value <= 0)
					{
						return totalDistancekm;
					}
					// The raw total is divided by 1000.0 in floating point, so 152300 becomes
					// 152.3; the division avoids integer truncation.
					double callVal = deviceCAN5Record.TotalDistance.Value / 1000.0;
					return new Data<double>(deviceCAN5Record.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(totalDistancekm);
		}
	}

	/// <summary>
	///     Текущий путевой расход
	/// </summary>
	public LinkedValue<int> CurFuelConsumption
	{
		get
		{
			NoObj<int> noObj = new NoObj<int>();
			// The four fuel-consumption properties and the two Choker properties read the
			// DeviceCANFuelRecord entry.
			if (this._records.ContainsKey(typeof(DeviceCANFuelRecord)))
			{
				return new LinkedValue<int>(this._records, typeof(DeviceCANFuelRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANFuelRecord deviceCANFuelRecord = record as DeviceCANFuelRecord;
					if (deviceCANFuelRecord == null)
					{
						return noObj;
					}
					if (!deviceCANFuelRecord.ConsInstant.HasValue)
					{
						return noObj;
					}
					// ConsInstant converts implicitly to float (see CurFuelConsumptionHour). The
					// int cast drops any fraction toward zero, so 7.8 becomes 7.
					int callVal = (int)deviceCANFuelRecord.ConsInstant.Value;
					return new Data<int>(deviceCANFuelRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<int>(noObj);
		}
	}

	/// <summary>
	///     Часовой расход
	/// </summary>
	public LinkedValue<double> CurFuelConsumptionHour
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCANFuelRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANFuelRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANFuelRecord deviceCANFuelRecord = record as DeviceCANFuelRecord;
					if (deviceCANFuelRecord == null)
					{
						return noObj;
					}
					if (!deviceCANFuelRecord.ConsInstant.HasValue)
					{
						return noObj;
					}
					// Same ConsInstant field as CurFuelConsumption, kept as float and widened to
					// double with no truncation and no rescaling, so 7.8 stays about 7.8.
					float callVal = deviceCANFuelRecord.ConsInstant.Value;
					return new Data<double>(deviceCANFuelRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Интегральный расход
	/// </summary>
	public LinkedValue<int> SumFuelConsumption
	{
		get
		{
			NoObj<int> noObj = new NoObj<int>();
			if (this._records.ContainsKey(typeof(DeviceCANFuelRecord)))
			{
				return new LinkedValue<int>(this._records, typeof(DeviceCANFuelRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANFuelRecord deviceCANFuelRecord = record as DeviceCANFuelRecord;
					if (deviceCANFuelRecord == null)
					{
						return noObj;
					}
					if (!deviceCANFuelRecord.ConsAccum.HasValue)
					{
						return noObj;
					}
					// ConsAccum converts implicitly to double (see SumFuelConsumptionHour); the
					// int cast here drops any fraction, so 1234.6 becomes 1234.
					int callVal = (int)deviceCANFuelRecord.ConsAccum.Value;
					return new Data<int>(deviceCANFuelRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<int>(noObj);
		}
	}

	/// <summary>
	///     Интегральный расход
	/// </summary>
	public LinkedValue<double> SumFuelConsumptionHour
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCANFuelRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANFuelRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANFuelRecord deviceCANFuelRecord = record as DeviceCANFuelRecord;
					if (deviceCANFuelRecord == null)
					{
						return noObj;
					}
					if (!deviceCANFuelRecord.ConsAccum.HasValue)
					{
						return noObj;
					}
					// The same ConsAccum value as SumFuelConsumption, passed through as double
					// without truncation or rescaling.
					double callVal = deviceCANFuelRecord.ConsAccum.Value;
					return new Data<double>(deviceCANFuelRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Запас топлива
	/// </summary>
	public LinkedValue<int> Choker
	{
		get
		{
			NoObj<int> noObj = new NoObj<int>();
			if (this._records.ContainsKey(typeof(DeviceCANFuelRecord)))
			{
				return new LinkedValue<int>(this._records, typeof(DeviceCANFuelRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANFuelRecord deviceCANFuelRecord = record as DeviceCANFuelRecord;
					if (deviceCANFuelRecord == null)
					{
						return noObj;
					}
					if (!deviceCANFuelRecord.Choker.HasValue)
					{
						return noObj;
					}
					// The int cast drops any fraction of Choker, so 35.5 becomes 35.
					int callVal = (int)deviceCANFuelRecord.Choker.Value;
					return new Data<int>(deviceCANFuelRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<int>(noObj);
		}
	}

	/// <summary>
	///     Запас топлива до дозаправки в процентах
	/// </summary>
	public LinkedValue<double> ChokerPercent
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCANFuelRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANFuelRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANFuelRecord deviceCANFuelRecord = record as DeviceCANFuelRecord;
					if (deviceCANFuelRecord == null)
					{
						return noObj;
					}
					if (!deviceCANFuelRecord.Choker.HasValue)
					{
						return noObj;
					}
					// Same Choker field as the Choker property, passed through as float with no
					// percentage conversion and no truncation.
					float callVal = deviceCANFuelRecord.Choker.Value;
					return new Data<double>(deviceCANFuelRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Температура воздуха
	/// </summary>
	public LinkedValue<double> AirTemp
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			// AirTemp, AirPressure, Rotation and Amperage read the DeviceCANAdditionalRecord
			// entry.
			if (this._records.ContainsKey(typeof(DeviceCANAdditionalRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANAdditionalRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANAdditionalRecord deviceCANAdditionalRecord = record as DeviceCANAdditionalRecord;
					if (deviceCANAdditionalRecord == null)
					{
						return noObj;
					}
					if (!deviceCANAdditionalRecord.AirTemp.HasValue)
					{
						return noObj;
					}
					// AirTemp is held in an int and then widened to double, so the result is
					// always a whole number.
					int callVal = deviceCANAdditionalRecord.AirTemp.Value;
					return new Data<double>(deviceCANAdditionalRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Давление воздуха
	/// </summary>
	public LinkedValue<double> AirPressure
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCANAdditionalRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANAdditionalRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANAdditionalRecord deviceCANAdditionalRecord = record as DeviceCANAdditionalRecord;
					if (deviceCANAdditionalRecord == null)
					{
						return noObj;
					}
					if (!deviceCANAdditionalRecord.AirPressure.HasValue)
					{
						return noObj;
					}
					// AirPressure converts implicitly to float and is widened to double unchanged.
					float callVal = deviceCANAdditionalRecord.AirPressure.Value;
					return new Data<double>(deviceCANAdditionalRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Положение рейки (дизельного двигателя)
	/// </summary>
	public LinkedValue<double> Rotation
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCANAdditionalRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANAdditionalRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANAdditionalRecord deviceCANAdditionalRecord = record as DeviceCANAdditionalRecord;
					if (deviceCANAdditionalRecord == null)
					{
						return noObj;
					}
					if (!deviceCANAdditionalRecord.Rotation.HasValue)
					{
						return noObj;
					}
					// Rotation converts implicitly to float and is widened to double unchanged.
					float callVal = deviceCANAdditionalRecord.Rotation.Value;
					return new Data<double>(deviceCANAdditionalRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	///     Общий ток (генератора )
	/// </summary>
	public LinkedValue<double> Amperage
	{
		get
		{
			NoObj<double> noObj = new NoObj<double>();
			if (this._records.ContainsKey(typeof(DeviceCANAdditionalRecord)))
			{
				return new LinkedValue<double>(this._records, typeof(DeviceCANAdditionalRecord), delegate(DeviceRecordLite record)
				{
					DeviceCANAdditionalRecord deviceCANAdditionalRecord = record as DeviceCANAdditionalRecord;
					if (deviceCANAdditionalRecord == null)
					{
						return noObj;
					}
					if (!deviceCANAdditionalRecord.Amperage.HasValue)
					{
						return noObj;
					}
					// Amperage converts implicitly to float and is widened to double unchanged.
					float callVal = deviceCANAdditionalRecord.Amperage.Value;
					return new Data<double>(deviceCANAdditionalRecord.PacketUnixTimeOffset + this._offsetUnixTime, callVal);
				});
			}
			return new LinkedValue<double>(noObj);
		}
	}

	/// <summary>
	/// Each property read below runs its getter, so every call receives a newly built LinkedValue,
	/// which is either the record-backed one or the NoObj-only one. A property added to this file
	/// reaches the handler only if a line for it is added here.
	/// </summary>
	public void UpdateZones()
	{
		// Properties whose record type is missing are still passed to UpdateDeviceZones, as
		// LinkedValue instances that wrap only a NoObj.
		ZonesHandler.UpdateDeviceZones(this.Cruise);
		ZonesHandler.UpdateDeviceZones(this.PedalStop);
		ZonesHandler.UpdateDeviceZones(this.PedalParking);
		ZonesHandler.UpdateDeviceZones(this.PedalCoupling);
		ZonesHandler.UpdateDeviceZones(this.CANSpeed);
		ZonesHandler.UpdateDeviceZones(this.PedalEngine);
		ZonesHandler.UpdateDeviceZones(this.Fuel);
		ZonesHandler.UpdateDeviceZones(this.CANSpeedCAN3);
		ZonesHandler.UpdateDeviceZones(this.PedalEngineCAN3);
		ZonesHandler.UpdateDeviceZones(this.EngineRotate);
		ZonesHandler.UpdateDeviceZones(this.DistanceTOm);
		ZonesHandler.UpdateDeviceZones(this.DistanceTOkm);
		ZonesHandler.UpdateDeviceZones(this.MotoHours);
		ZonesHandler.UpdateDeviceZones(this.MotoHourSeconds);
		ZonesHandler.UpdateDeviceZones(this.OilPressure);
		ZonesHandler.UpdateDeviceZones(this.FreezeLiquidTemp);
		ZonesHandler.UpdateDeviceZones(this.OilEngineTemp);
		ZonesHandler.UpdateDeviceZones(this.FuelTemp);
		ZonesHandler.UpdateDeviceZones(this.SuperchargeT);
		ZonesHandler.UpdateDeviceZones(this.ManomPressure);
		ZonesHandler.UpdateDeviceZones(this.SuperchargePressure);
		ZonesHandler.UpdateDeviceZones(this.TotalDistance);
		ZonesHandler.UpdateDeviceZones(this.TotalDistancekm);
		ZonesHandler.UpdateDeviceZones(this.CurFuelConsumption);
		ZonesHandler.UpdateDeviceZones(this.CurFuelConsumptionHour);
		ZonesHandler.UpdateDeviceZones(this.SumFuelConsumption);
		ZonesHandler.UpdateDeviceZones(this.SumFuelConsumptionHour);
		ZonesHandler.UpdateDeviceZones(this.Choker);
		ZonesHandler.UpdateDeviceZones(this.ChokerPercent);
		ZonesHandler.UpdateDeviceZones(this.AirTemp);
		ZonesHandler.UpdateDeviceZones(this.AirPressure);
		ZonesHandler.UpdateDeviceZones(this.Rotation);
		ZonesHandler.UpdateDeviceZones(this.Amperage);
		// The base group's zones are updated only after all CAN properties have been passed to the
		// handler.
		base.UpdateZones();
	}
}
