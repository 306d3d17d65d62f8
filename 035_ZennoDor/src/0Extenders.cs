/*
 * Parses tare tables from text and maps property identifiers to display names. Both FromString
 * overloads clear table.items and rebuild it from one string, walking it with a shared position
 * index. One reads comma-separated output, keys, supply triples; the other reads a '|'-prefixed
 * chain of colon-separated input:output pairs. GetName does not use the parsers.
 */
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Modules.PropertiesRegistry;

namespace ZennoDor {
	internal static class ModComSettingsExtenders {
		/// <summary>
		/// Device and serial numbers get localized labels, while unique serial, alias and work zone
		/// get the names configured in settings. Any other name is returned unchanged.
		/// </summary>
		internal static string GetName(this ModComSettings settings, string propertyName) {
			return propertyName == Variables.deviceNumberString
				? Localizer.GetString("DeviceNum")
				: propertyName == Variables.worknumberString
					? Localizer.GetString("SerialNum")
					: propertyName == ModComSettings.serialNumberUnique
						? settings.deviceNumberPropertyName
						: propertyName == Variables.aliasString
							? settings.aliasPropertyName
							: propertyName == Variables.workzoneString
								? settings.workZonePropertyName
								: propertyName;
		}
	}

	internal static class TareTableExtenders {
		/// <summary>
		/// Marks a number that was not scanned, so an item field is set only when its number was
		/// read; it is also the starting value of the double fields, -777.0.
		/// </summary>
		private const int emptyInt = -777;

		internal static void FromString(this TareTable table, string value, bool coloumnYIsSupply) {
			var data = table.items;
			data.Clear();
			var pos = 0;
			bool passed;
			do {
				double outputValue = emptyInt;
				int keys = emptyInt;
				int supply = emptyInt;
				value.ScanNumber(ref pos, ref outputValue);
				if (passed = value.PassComma(ref pos)) {
					value.ScanNumber(ref pos, ref keys);
					if (passed = value.PassComma(ref pos)) {
						value.ScanNumber(ref pos, ref supply);
						passed = value.PassComma(ref pos);
					}
				}
				// An item is kept if any of its numbers was read. For example, "10,20,30" gives
				// output 10, input 20 and supply 30; with coloumnYIsSupply, the input becomes 20 ×
				// 0.4 = 8.
				if (outputValue > emptyInt || keys >= 0 || supply >= 0) {
					var item = new TareTableItem();
					if (outputValue > emptyInt) {
						item.outputVal = outputValue;
					}
					if (keys > emptyInt) {
						item.inputVal = keys;
						if (coloumnYIsSupply) {
							item.inputVal = item.inputVal * 0.4d;
						}
					}
					if (supply > emptyInt) {
						item.supplyVal = supply;
					}
					data.Add(item);
				}
			} while (passed);
		}

		internal static void FromString(this TareTable table, string value) {
			var collection = table.items;

			collection.Clear();

			var pos = 0;
			// Without a leading '|' the loop never runs and the table stays empty; "|5:1.5:7:2"
			// yields (5, 1.5), then (7, 2).
			var passed = value.PassChar('|', ref pos);

			while (passed) {
				var inputValue = emptyInt;
				double outputValue = emptyInt;
				value.ScanNumber(ref pos, ref inputValue);

				if (passed = value.PassColon(ref pos)) {
					value.ScanNumber(ref pos, ref outputValue);
					// The loop goes on only while a colon follows the output value.
					passed = value.PassColon(ref pos);
				}

				if (inputValue >= 0 || outputValue > emptyInt) {
					var item = new TareTableItem();

					if (outputValue > emptyInt) {
						item.outputVal = outputValue;
					}
					if (inputValue > emptyInt) {
						item.inputVal = inputValue;
					}
					collection.Add(item);
				}
			}
		}
	}
}
