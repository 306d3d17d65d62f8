using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The base of every compiled device-data expression: a generated class derives from one of the field
	/// sets (CrdDependentFields, TskDependentFields, TripFields), writes its value for entry i into the
	/// result array in ___Invoke and keeps it for ___Result.
	/// </summary>
	public abstract class ExpressionBase
	{
		public readonly ExpressionBaseInitInfo initInfo;
		public readonly ParameterInitInfo prmInitInfo;
		// the formatters the handler gives every expression when it makes it
		public readonly TranslatedFields DataFormatters;

		/// <summary>What separates a parameter's name from its kind of value in the keys of the final values ("name addValueType").</summary>
		public const string cdk = " ";

		// the elements the expression found by name and by number (with the name it was found under), for the value's legend
		public Dictionary<PeriodicID<string>, GroupOrElementInfo> elmByStrDict = new Dictionary<PeriodicID<string>, GroupOrElementInfo>();
		public Dictionary<PeriodicID<long>, Tuple<GroupOrElementInfo, string>> elmByIDDict = new Dictionary<PeriodicID<long>, Tuple<GroupOrElementInfo, string>>();

		/// <summary>The expression read a property of the device.</summary>
		public bool propRead;

		protected ExpressionBase(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
		{
			this.initInfo = initInfo;
			this.prmInitInfo = prmInitInfo;
			DataFormatters = translatedFields;
		}

		/// <summary>The value the last ___Invoke computed.</summary>
		public abstract object ___Result { get; }

		/// <summary>Computes the value of entry i into array; parms is the other record the expression compares with
		/// (the previous trip fields, the final fields), or null.</summary>
		public abstract void ___Invoke(Array array, int i, object parms);

		public static TimeSpan minutes(double value)
		{
			return TimeSpan.FromMinutes(value);
		}

		public static TimeSpan hours(double value)
		{
			return TimeSpan.FromHours(value);
		}

		public static Guid String2Guid(string value)
		{
			return new Guid(value);
		}

		/// <summary>
		/// An integer property of the device (initInfo.properties): a property table gives the value in force at
		/// time (its current value for time 0); a missing or non-numeric property gives defaultValue.
		/// </summary>
		public int PrmInt(string name, int defaultValue, Guid id, DateTime time)
		{
			object value;
			propRead = true;
			if (initInfo?.properties == null || !initInfo.properties.TryGetValue(name, out value))
				return defaultValue;
			if (value is PropertyTable table)
			{
				if (table.Entries.Length == 0)
					return defaultValue;
				value = time.Ticks == 0 ? table.GetCurrentValue() : table.Entries[table.GetNearestEntryIndex(time, PositionType.Last)].value;
			}
			try
			{
				return value == null ? defaultValue : Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return defaultValue;
			}
			catch (InvalidCastException)
			{
				return defaultValue;
			}
		}
	}
}
