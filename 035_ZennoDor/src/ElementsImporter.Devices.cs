/*
 * Turns a parsed device description and a list of drivers into groups of named import values, and
 * hands each result to aqo as an object node. For a device, a general group is always built from
 * the name. Optional text values go in only when non-blank. Icon, profile, field, additional-field
 * and sensor groups are added only when they yield at least one entry. Sensors are matched in two
 * passes: first by their parameter expression against the indexed and non-indexed lookup tables,
 * then the rest by splitting their value into two operands that must already be keyed in the first
 * pass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarraTix;
using GarraTix.Wlp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZennoDor
{
	public partial class ElementsImporter
	{
		/// <summary>
		/// A root whose general name is missing or blank imports nothing; otherwise the whole
		/// device becomes one object passed to aqo at the end.
		/// </summary>
		private void ImportDevice(DeviceRoot root)
		{
			string name = root?.general?.n;
			if (string.IsNullOrWhiteSpace(name))
				return;

			Dictionary<string, Dictionary<string, ElementImportData>> groups = new Dictionary<string, Dictionary<string, ElementImportData>>();
			// Stays null unless the user id qualifies as a numeric identifier below.
			int? number = null;
			Dictionary<string, ElementImportData> general = new Dictionary<string, ElementImportData>() { { "-0945cc4e-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(root.general.n) } };
			if (!string.IsNullOrWhiteSpace(root.general.hw))
				general.Add("-0945c9e6-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(root.general.hw));
			if (!string.IsNullOrWhiteSpace(root.general.ph))
				general.Add("-0945c776-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(root.general.ph));
			if (!string.IsNullOrWhiteSpace(root.general.ph2))
				general.Add("-0945c9c6-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(root.general.ph2));
			if (!string.IsNullOrWhiteSpace(root.general.psw))
				general.Add(yg.hwh("", 60332), new ElementImportData(root.general.psw));
			if (!string.IsNullOrWhiteSpace(root.general.uid))
			{
				// The numeric id is taken only for the two listed hardware values and a value in
				// 1..999999999, so "42" gives 42, while "0", "abc" or any other hardware value
				// leaves number null; the text id is stored either way.
				if ((root.general.hw == "-0945a83c-9c28-11ef-8d23-6045bdc214f0." || root.general.hw == "-0945a83e-9c28-11ef-8d23-6045bdc214f0.")
					&& int.TryParse(root.general.uid, out int id) && 1 <= id && id <= 999999999)
					number = id;
				general.Add("-0945c6b2-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(root.general.uid));
			}
			if (!string.IsNullOrWhiteSpace(root.general.uid2))
				general.Add("-0945c4dc-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(root.general.uid2));
			groups.Add(yg.hwh("", 58433), general);

			if (root.icon != null)
			{
				Dictionary<string, ElementImportData> icon = new Dictionary<string, ElementImportData>();
				if (!string.IsNullOrWhiteSpace(root.icon.lib))
					icon.Add(yg.hwh("", 62342), new ElementImportData(root.icon.lib));
				if (!string.IsNullOrWhiteSpace(root.icon.url))
					icon.Add(yg.hwh("", 63079), new ElementImportData(root.icon.url));
				if (icon.Any())
					groups.Add(yg.hwh("", 58455), icon);
			}

			if (root.profile != null)
			{
				Dictionary<string, ElementImportData> profile = root.profile
					.Where<Profile>(bd.ari.asp)
					.ToDictionary<Profile, string, ElementImportData>(bd.ari.idq, bd.ari.idr);
				if (profile.Any())
					groups.Add(yg.hwh("", 58798), profile);
			}

			if (root.fields != null)
			{
				Dictionary<string, ElementImportData> fields = root.fields
					.ToDictionary<Field, string, ElementImportData>(bd.ari.asp, bd.ari.idt);
				if (fields.Any())
					groups.Add(yg.hwh("", 58343), fields);
			}

			if (root.afields != null)
			{
				Dictionary<string, ElementImportData> additionalFields = root.afields
					.Select<JObject, (string, JObject)>(bd.ari.asp)
					.Where<(string, JObject)>(bd.ari.asp)
					.ToDictionary<(string, JObject), string, ElementImportData>(bd.ari.idu, bd.ari.idv);
				if (additionalFields.Any())
					groups.Add(yg.hwh("", 63242), additionalFields);
			}

			if (root.sensors != null)
			{
				Dictionary<string, ElementImportData> sensors = new Dictionary<string, ElementImportData>();
				List<ElementImportData> unmapped = new List<ElementImportData>();
				foreach (Sensor sensor in root.sensors)
				{
					// Sensors whose d starts with '|' get a keyed entry with no level parameters,
					// and still go through the mapping below.
					if (sensor.d.StartsWith('|'))
						sensors[yg.hwh("", 61938) + sensor.id.ToString()] = new ElementImportData(sensor, (LevelParams)null, true);

					string[] parts = ParseWlpExpr(sensor.p);
					if (!parts.Any())
						continue;

					string prefix = parts[0];
					string suffix = parts.Length > 1 ? parts[1] : string.Empty;
					LevelParams levels = null;
					// A c value that fails to deserialize leaves levels null instead of stopping
					// the import.
					try
					{
						levels = JsonConvert.DeserializeObject<LevelParams>(sensor.c);
					}
					catch
					{
					}

					// The part of p between prefix and suffix must parse as an index from 1 to the
					// table's limit. With a two-character prefix, a one-character suffix and a
					// five-character p, the two middle characters are parsed, so a limit of 8
					// accepts "05" but not "09".
					if (WlpIdxToAGDict.TryGetValue((prefix, suffix), out (string, int, ParamGroupType, string) target)
						&& int.TryParse(sensor.p.AsSpan(prefix.Length, sensor.p.Length - prefix.Length - suffix.Length), out int index)
						&& 1 <= index && index <= target.Item2)
					{
						sensors[target.Item1 + sensor.id.ToString()] = new ElementImportData(sensor, levels, false);
						continue;
					}

					// Expressions with no index are matched whole; anything else is kept for the
					// operand pass.
					if (WlpNonIdxToAGDict.ContainsKey(sensor.p))
						sensors[yg.hwh("", 60037) + sensor.id.ToString()] = new ElementImportData(sensor, levels, false);
					else
						unmapped.Add(new ElementImportData(sensor, levels, false));
				}

				// Runs after the loop so every operand can be looked up among sensors keyed in the
				// first pass.
				foreach (ElementImportData data in unmapped)
				{
					// Each regex match must have a capture group and name a sensor already keyed;
					// a match without a group discards all operands gathered for this sensor.
					List<(string, string)> operands = new List<(string, string)>();
					foreach (Match match in aql.Matches(data.Value))
					{
						bh operand = new bh();
						if (match.Groups.Count < 2)
						{
							operands.Clear();
							break;
						}
						operand.atb = match.Groups[1].Value;
						KeyValuePair<string, ElementImportData> found = sensors.FirstOrDefault(operand.atc);
						if (found.Key != null)
							operands.Add((found.Key, operand.atb));
						else
							operands.Clear();
					}

					// Only a value built from exactly two operands is tried against the formats in
					// aqm. The first format whose output, filled with both operand names, equals
					// the value wins, and the sensor is stored under the two operand keys joined
					// together. Sensors with no matching format are dropped.
					if (operands.Count == 2)
					{
						foreach ((string, int) op in aqm)
						{
							bi format = new bi();
							format.atd = op;
							if (string.Format(format.atd.Item1, operands[0].Item2, operands[1].Item2) == data.Value)
							{
								data.OperatorKeys = operands.Select<(string, string), (string, int)>(format.ate).ToList();
								string key = string.Join(yg.hwh("", 59862), operands.Select<(string, string), string>(bd.ari.asp));
								sensors[key] = data;
								break;
							}
						}
					}
				}

				if (sensors.Any())
					groups.Add(yg.hwh("", 62651), sensors);
			}

			// The device node uses the computed number, which is null unless the user id
			// qualified.
			aqo(null, GroupNodeType.Object, "-0945cc4e-9c28-11ef-8d23-6045bdc214f0.", number, groups, null, null, null, null, 0d, 0d, 0d, null, null, -1, null, yg.hwh("", 57707));
		}

		/// <summary>
		/// Does nothing when the driver list is null. Each driver becomes its own object with a
		/// general group and, when jp is present and non-empty, a parameter group.
		/// </summary>
		private void ImportDrivers(DrvAndImplRoot root)
		{
			if (root.drivers == null)
				return;

			foreach (Driver driver in root.drivers)
			{
				Dictionary<string, Dictionary<string, ElementImportData>> groups = new Dictionary<string, Dictionary<string, ElementImportData>>();
				// The driver name is always added, even if blank; the other general values only
				// when non-blank.
				Dictionary<string, ElementImportData> general = new Dictionary<string, ElementImportData>() { { "-0945c996-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(driver.n) } };
				if (!string.IsNullOrWhiteSpace(driver.c))
					general.Add("-0945c772-9c28-11ef-8d23-6045bdc214f0.", new ElementImportData(driver.c));
				if (!string.IsNullOrWhiteSpace(driver.ds))
					general.Add(yg.hwh("", 58278), new ElementImportData(driver.ds));
				if (!string.IsNullOrWhiteSpace(driver.p))
					general.Add(yg.hwh("", 61862), new ElementImportData(driver.p));
				if (!string.IsNullOrWhiteSpace(driver.pwd))
					general.Add(yg.hwh("", 57757), new ElementImportData(driver.pwd));
				groups.Add(yg.hwh("", 57905), general);

				if (driver.jp != null)
				{
					bj keys = new bj();
					keys.atf = 0;
					Dictionary<string, ElementImportData> parameters = driver.jp
						.ToDictionary<KeyValuePair<string, string>, string, ElementImportData>(keys.ath, bd.ari.asp);
					if (parameters.Any())
						groups.Add(yg.hwh("", 61642), parameters);
				}

				aqo(null, GroupNodeType.Object, "-0945c996-9c28-11ef-8d23-6045bdc214f0.", null, groups, null, null, null, null, 0d, 0d, 0d, null, null, -1, null, yg.hwh("", 57557));
			}
		}
	}
}
