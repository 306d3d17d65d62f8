/*
 * Holds a user's settings in two layers: All maps each setting type to one user-wide value, while
 * strings and ints map a type to values per organisation ID. The array constructor splits
 * DBUSetting rows between the layers, picking one row per key and filling in defaults. The Get
 * overloads read with caller fallbacks, Set changes only All, and GetOrganizationSetting merges
 * both layers for one organisation. Only the members that touch All lock on it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBLayer
{
	public class UserSettings : Interfaces.IUserSettings
	{
		public Dictionary<SettingType, string> All { get; }

		/// <summary>
		/// These types are kept only per organisation and are left out of All. Types not listed
		/// here, such as MapShowStatuses, HideMoreThan and TripsTimeFix, end up in both layers.
		/// </summary>
		private readonly static SettingType[] settingsORG = new SettingType[]
		{
			SettingType.DockLayoutState,
			SettingType.MapDisplayObjects,
			SettingType.LastCharts,
			SettingType.CustomSources,

			SettingType.CurrentMap,
			SettingType.StageTabs,
			SettingType.TreeCarMode,
			SettingType.TreeTemplateMode,

			SettingType.CarClustering,
			SettingType.GeoClustering,
			SettingType.HintType,
			SettingType.GeoShowMode,

			SettingType.PanelTitleBarVisibility,
			SettingType.DragDropPanel
		};

		/// <summary>
		/// Keyed first by setting type, then by organisation ID; a type missing from the map always
		/// yields the caller's default.
		/// </summary>
		private readonly Dictionary<SettingType, Dictionary<int, string>> strings;
		private readonly Dictionary<SettingType, Dictionary<int, int>> ints;

		/// <summary>
		/// Starts empty with only the listed types present, so per-organisation reads of any other
		/// type return the default.
		/// </summary>
		public UserSettings()
		{
			All = new Dictionary<SettingType, string>();

			strings = new Dictionary<SettingType, Dictionary<int, string>>
			{
				{ SettingType.DockLayoutState, new Dictionary<int, string>() },
				{ SettingType.MapDisplayObjects, new Dictionary<int, string>() },
				{ SettingType.CustomSources, new Dictionary<int, string>() },
				{ SettingType.LastCharts, new Dictionary<int, string>() },
			};

			ints = new Dictionary<SettingType, Dictionary<int, int>>
			{
				{ SettingType.TreeCarMode, new Dictionary<int, int>() },
				{ SettingType.TreeTemplateMode, new Dictionary<int, int>() }
			};
		}

		public UserSettings(DBUSetting[] settings)
		{
			All = settings
				.Where(p => !settingsORG.Contains(p.IDT))
				.GroupBy(p => p.IDT)
				.ToDictionary(p => p.Key, p =>
				{
					DBUSetting st;
					// LastOrgID is read only from a row without an organisation. For other types a
					// row tied to an organisation wins, else a row without one, and the chosen
					// value may itself be null.
					if (p.Key == SettingType.LastOrgID)
						st = p.FirstOrDefault(c => c.IDORG == null);
					else
					{
						st = p.FirstOrDefault(c => c.IDORG != null);
						if (st == null)
							st = p.FirstOrDefault(c => c.IDORG == null);
					}
					return st?.Value;
				});

			// Rows without an organisation are skipped, and the first row for each organisation ID
			// wins. Null values become defaults for LastCharts, CurrentMap (osm), StageTabs and
			// MapShowStatuses, while DockLayoutState, MapDisplayObjects and CustomSources keep
			// null.
			strings = new Dictionary<SettingType, Dictionary<int, string>>
			{
				{
					SettingType.DockLayoutState,
					settings
						.Where(p => p.IDT == SettingType.DockLayoutState && p.IDORG != null)
						.GroupBy(p => p.IDORG.Value)
						.ToDictionary(p => p.Key, p => p.First().Value)
				},
				{ SettingType.MapDisplayObjects, getStringSettings(settings, SettingType.MapDisplayObjects) },
				{
					SettingType.LastCharts,
					getStringSettings(settings, SettingType.LastCharts)
						.ToDictionary(p => p.Key, p => p.Value ?? "[]")
				},
				{ SettingType.CustomSources, getStringSettings(settings, SettingType.CustomSources) },
				{
					SettingType.CurrentMap,
					getStringSettings(settings, SettingType.CurrentMap)
						.ToDictionary(p => p.Key, p => p.Value ?? "osm")
				},
				{
					SettingType.StageTabs,
					getStringSettings(settings, SettingType.StageTabs)
						.ToDictionary(p => p.Key, p => p.Value ?? "{}")
				},
				{
					SettingType.MapShowStatuses,
					getStringSettings(settings, SettingType.MapShowStatuses)
						.ToDictionary(p => p.Key, p => p.Value ?? "[]")
				},
			};

			ints = new Dictionary<SettingType, Dictionary<int, int>>
			{
				{ SettingType.TreeCarMode, getIntSettings(settings, SettingType.TreeCarMode) },
				{ SettingType.TreeTemplateMode, getIntSettings(settings, SettingType.TreeTemplateMode) },

				{ SettingType.CarClustering, getIntSettings(settings, SettingType.CarClustering) },
				{ SettingType.GeoClustering, getIntSettings(settings, SettingType.GeoClustering) },
				{ SettingType.HintType, getIntSettings(settings, SettingType.HintType) },
				{ SettingType.GeoShowMode, getIntSettings(settings, SettingType.GeoShowMode) },

				{ SettingType.PanelTitleBarVisibility, getIntSettings(settings, SettingType.PanelTitleBarVisibility) },
				{ SettingType.DragDropPanel, getIntSettings(settings, SettingType.DragDropPanel) },

				{ SettingType.HideMoreThan, getIntSettings(settings, SettingType.HideMoreThan) },
				{ SettingType.TripsTimeFix, getIntSettings(settings, SettingType.TripsTimeFix) },
			};
		}

		/// <summary>
		/// Follows the same rule as DockLayoutState: rows without an organisation are ignored and
		/// the first row per organisation is kept.
		/// </summary>
		private Dictionary<int, string> getStringSettings(DBUSetting[] settings, SettingType settingType)
		{
			Dictionary<int, string> ret = new Dictionary<int, string>();

			foreach (var t in settings)
			{
				if (t.IDT == settingType)
					if (t.IDORG != null)
						if (!ret.ContainsKey(t.IDORG.Value))
							ret.Add(t.IDORG.Value, t.Value);
			}

			return ret;
		}

		private Dictionary<int, int> getIntSettings(DBUSetting[] settings, SettingType settingType)
		{
			Dictionary<int, int> ret = new Dictionary<int, int>();

			foreach (var t in settings)
			{
				// A value that is null or not an integer is stored as 0, so it cannot be told
				// apart from a saved 0.
				if (t.IDT == settingType)
					if (t.IDORG != null)
						if (!ret.ContainsKey(t.IDORG.Value))
							ret.Add(t.IDORG.Value, int.TryParse(t.Value, out int val) ? val : 0);
			}

			return ret;
		}

		public string Get(SettingType stype, int idorg, string defValue)
		{
			// A missing type or organisation returns defValue; a found entry is returned as it is,
			// even when it is null.
			if (strings.TryGetValue(stype, out var dic))
				if (!dic.TryGetValue(idorg, out string value))
					return defValue;
				else
					return value;
			return defValue;
		}

		public int Get(SettingType stype, int idorg, int defValue)
		{
			if (ints.TryGetValue(stype, out var dic))
				if (!dic.TryGetValue(idorg, out int value))
					return defValue;
				else
					return value;
			return defValue;
		}

		public int Get(SettingType type, int defaultValue)
		{
			// A value that does not parse as an integer also yields the default.
			lock (All)
				if (All.TryGetValue(type, out var val))
					return int.TryParse(val, out int ret) ? ret : defaultValue;
			return defaultValue;
		}

		public string Get(SettingType type, string defaultValue)
		{
			// Null or empty strings count as unset here.
			lock (All)
				if (All.TryGetValue(type, out var val) && !string.IsNullOrEmpty(val))
					return val;
			return defaultValue;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Set(SettingType type, int newValue)
		{
			Set(type, newValue.ToString());
		}

		public void Set(SettingType type, string newValue)
		{
			// Adds or replaces only the user-wide value, so a per-organisation Get still returns
			// the old value.
			lock (All)
				if (All.ContainsKey(type))
					All[type] = newValue;
				else
					All.Add(type, newValue);
		}

		public Dictionary<SettingType, string> GetOrganizationSetting(int orgId)
		{
			var ret = new Dictionary<SettingType, string>();

			// Per-organisation values are added first, so they take precedence over a user-wide
			// value of the same type.
			foreach (var p in strings)
			{
				if (!ret.ContainsKey(p.Key))
					if (p.Value.TryGetValue(orgId, out string val))
						ret.Add(p.Key, val);
			}

			// Integer values come back as decimal strings.
			foreach (var p in ints)
			{
				if (!ret.ContainsKey(p.Key))
					if (p.Value.TryGetValue(orgId, out int val))
						ret.Add(p.Key, val.ToString());
			}

			foreach (var p in All)
			{
				if (!ret.ContainsKey(p.Key))
					ret.Add(p.Key, p.Value);
			}

			return ret;
		}
	}
}
