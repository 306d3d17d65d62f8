using System;
using BINParser;

namespace GarraTix
{
	/// <summary>
	/// The fields of an entry that do not depend on its coordinates: the base of CrdDependentFields. The handler
	/// makes it as it is for a parameter filled straight from the device's data (no compiled expression), and
	/// records in DataType which of the data it filled.
	/// </summary>
	public class CrdIndependentFields : ExpressionBase
	{
		/// <summary>The data a parameter's fill wrote (none: invalid).</summary>
		[Flags]
		public enum DataType
		{
			invalid = 0,
			Location = 1 << 0,
			Temporary = 1 << 1,
			CrdPointByCrd = 1 << 2,
			CrdPointByCrdSystem = 1 << 3,
			RecalcUniqueCount = 1 << 4,
			Tachometer = 1 << 5,
			Inline0 = 1 << 6,
			In_0 = 1 << 7,
			GSENSOR_0 = 1 << 8,
			GSENSOR_3 = 1 << 9,
			FUEL_LUNA = 1 << 10,
			FUEL_48V = 1 << 11,
			PERM0 = 1 << 12,
			CAN2_TankVolumeContent = 1 << 13,
			AnalogInput1 = 1 << 14,
			AnalogInput2 = 1 << 15,
			AnalogInputs1Inverted = 1 << 16,
			iButtonCountry = 1 << 17,
		}

		public CrdIndependentFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}

		/// <summary>
		/// The number of record type ids an entry's record may be set for (DeviceParameter.FillRecordFlags marks the entries whose
		/// type id is below it; the ids are kept as bytes in DataArrays.typeID, and the type id 65 it lets through is below it).
		/// </summary>
		public static readonly int setRecordArrayLength = 256;
		/// <summary>
		/// By record type id: the records of the type may be set even when their time is not kept (DTFiltration above
		/// JumpCorrectedMinSeconds), where passInvTimeDTF lets that filtration through. Only read: no code sets an entry, so none passes.
		/// </summary>
		public static readonly bool[] passInvTimeTypes = new bool[setRecordArrayLength];
		/// <summary>
		/// By DTFiltration (a byte): a record whose time filtration is that may still be set (with passInvTimeTypes). Only read:
		/// no code sets an entry, so none passes.
		/// </summary>
		public static readonly bool[] passInvTimeDTF = new bool[256];

		/// <summary>The data the fields were filled with so far (the DataType bits written).</summary>
		public DataType modifiedFlags;
		/// <summary>The fields come from a full calculation of the parameter (not a partial one), so the next parameters go on from them.</summary>
		public bool fullCalc;
		/// <summary>The kind of element the values found (for a value that names elements).</summary>
		public ElementType autoType;
		// what the records are read from, and the entry (its position in the data, its record in the loader) being set
		public TabularFieldsParams tabularParams;
		public int index;
		public int item;
		public DateTime UDT;
		public DeviceRecord record;

		/// <summary>Records that the fields were filled with the given data.</summary>
		public void write(DataType dataType)
		{
			modifiedFlags |= dataType;
		}

		/// <summary>Starts from the data the other fields were filled with (from none when there are no others).</summary>
		public void copyModifiedFlags(CrdIndependentFields other)
		{
			modifiedFlags = other?.modifiedFlags ?? DataType.invalid;
		}

		/// <summary>Adds the data the other fields were filled with.</summary>
		public void combineModifiedFlags(CrdIndependentFields other)
		{
			if (other != null)
				modifiedFlags |= other.modifiedFlags;
		}

		/// <summary>Takes from the fields of the loaders before what this one did not find: the elements and the element kind.</summary>
		public void fillUnupdatedValues(CrdIndependentFields previous)
		{
			if (previous == null) return;
			foreach (var pair in previous.elmByStrDict)
				if (!elmByStrDict.ContainsKey(pair.Key))
					elmByStrDict.Add(pair.Key, pair.Value);
			foreach (var pair in previous.elmByIDDict)
				if (!elmByIDDict.ContainsKey(pair.Key))
					elmByIDDict.Add(pair.Key, pair.Value);
			if (autoType == default)
				autoType = previous.autoType;
		}

		public void SetTabularFieldsParams(TabularFieldsParams tabularParams)
		{
			this.tabularParams = tabularParams;
		}

		/// <summary>Sets the entry: its position in the data (and so its time) and its record in the loader.</summary>
		public void setIndexAndUDT(int index, int item)
		{
			this.index = index;
			this.item = item;
			DateTime[] udt = tabularParams?.data?.udt;
			UDT = udt != null && index < udt.Length ? udt[index] : default;
		}

		/// <summary>Takes the entry's record from its loader (and, when write, puts it in the data's records).</summary>
		public void setRecord(bool write)
		{
			var items = tabularParams?.loader?.items;
			record = items != null && item < items.Count ? items[item] : null;
			DeviceRecord[] records = tabularParams?.data?.records;
			if (write && records != null && index < records.Length)
				records[index] = record;
		}

		public override void Dispose()
		{
			tabularParams = null;
			record = null;
			base.Dispose();
		}

		// filled straight from the data, the record computes nothing of its own per entry
		public override object ___Result => null;

		public override void ___Invoke(Array array, int i, object parms)
		{
		}
	}
}
