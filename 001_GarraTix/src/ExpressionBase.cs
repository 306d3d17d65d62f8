using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The base of every compiled device-data expression: a generated class derives from one of the field
	/// sets (CrdDependentFields, TskDependentFields, TripFields), writes its value for entry i into the
	/// result array in ___Invoke and keeps it for ___Result.
	/// </summary>
	public abstract class ExpressionBase : IDisposable
	{
		public readonly ExpressionBaseInitInfo initInfo;
		public readonly ParameterInitInfo prmInitInfo;
		// the formatters the handler gives every expression when it makes it
		public readonly TranslatedFields DataFormatters;

		/// <summary>What separates a parameter's name from its kind of value in the keys of the final values ("name addValueType").</summary>
		public const string KeySeparator = " ";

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

		/// <summary>Lets go of the data the fields were set from (the element lookups stay for the legend).</summary>
		public virtual void Dispose()
		{
		}

		/// <summary>The value the last ___Invoke computed.</summary>
		public abstract object ___Result { get; }

		/// <summary>Computes the value of entry i into array; parms is the other record the expression compares with
		/// (the previous trip fields, the final fields), or null.</summary>
		public abstract void ___Invoke(Array array, int i, object parms);

		/// <summary>
		/// The element (device, geofence, driver or implement) that the identifier (e.g. an iButton's code)
		/// belongs to at the time (at any time with anyPeriod), by the element tables' identifiers: its
		/// GUID, with its kind in valueType; the element and its identifier text (the identifier as the
		/// format shows it where the table has no text) are noted in found under the identifier's period.
		/// Guid.Empty and the given kind when no element has the identifier.
		/// </summary>
		public static Guid elementByID(long id, bool anyPeriod, DateTime time, Dictionary<PeriodicID<long>, Tuple<GroupOrElementInfo, string>> found,
			IElements devices, IElements geoFences, IElements drivers, IElements implements, string format, IDataViewerFormatters formatters,
			ElementType elementType, ref ElementType valueType)
		{
			var tables = new[] { devices, geoFences, drivers, implements };
			var types = new[] { ElementType.Device, ElementType.GeoFence, ElementType.Driver, ElementType.Implement };
			for (int t = 0; t < tables.Length; t++)
			{
				IElements elements = tables[t];
				if (elements?.ById == null || !elements.ById.TryGetValue(id, out PropertyTable table) || table == null)
					continue;
				foreach (PropertyTableItem entry in table.Entries)
				{
					if (!(entry.value is Tuple<GroupOrElementInfo, string> pair) || pair.Item1 == null || !(anyPeriod || entry.IsValidAt(time)))
						continue;
					valueType = types[t];
					if (found != null)
					{
						var key = new PeriodicID<long>(id, entry.startDT, entry.endDT);
						if (!found.ContainsKey(key))
							found.Add(key, Tuple.Create(pair.Item1, pair.Item2 ?? (formatters != null ? formatters.ToCustomString(id, format) : id.ToString())));
					}
					return pair.Item1.GUID;
				}
			}
			valueType = elementType;
			return Guid.Empty;
		}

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
