/*
 * Holds the data model and runtime state for value rules: one sampled point pulled from a set of
 * per-parameter arrays, schedule settings for rules, and a per-rule store of the latest value and
 * time. ItemPointValue picks one element from each parameter's array at a shared position. The
 * schedule and settings classes are plain property holders for serialization. RuleValueAccumulator
 * keeps two dictionaries, each behind its own ReaderWriterLockSlim; SetValue writes both under
 * both locks so a rule's value and time change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using System.Threading;
using TKHelpers.Threads;

using GarraTix;

namespace AutoGRAPHMonitor
{
	public class ItemPointValue
	{
		public readonly DateTime Timestamp;
		public readonly Coordinates Coord;
		public readonly object[] Values;

		/// <summary>
		/// Values keeps the order of devPrmInfos; each entry's creationIndex chooses which array in
		/// files to read, and the same position is used for every array.
		/// </summary>
		internal ItemPointValue(
			System.Array[] files,
			int position,
			DateTime DT,
			Coordinates Coord,
			DevPrmInfo[] devPrmInfos)
		{
			this.Timestamp = DT;
			this.Coord = Coord;
			this.Values = new object[devPrmInfos.Length];

			for (var i = 0; i < Values.Length; i++)
				if (devPrmInfos[i].creationIndex < files.Length)
				{
					// Array.GetValue throws if position is outside the chosen array, so every
					// array read here must have more than position elements.
					this.Values[i] = files[devPrmInfos[i].creationIndex].GetValue(position);
				}
		}
	}

	public class RuleSettingSchedule
	{
		bool enabled;
		RuleSettingScheduleMode mode;
		RuleExecuteType blockMode;
		RuleSettingScheduleItem[] items;
		RuleSettingScheduleCustomItem[] customItems;

		public bool Enabled { get => enabled; set => enabled = value; }
		public RuleSettingScheduleMode Mode { get => mode; set => mode = value; }
		public RuleExecuteType BlockMode { get => blockMode; set => blockMode = value; }
		public RuleSettingScheduleItem[] Items { get => items; set => items = value; }
		public RuleSettingScheduleCustomItem[] CustomItems { get => customItems; set => customItems = value; }

		/// <summary>
		/// Marking the constructor obsolete as an error stops ordinary source code from calling it
		/// and leaves it for the serializer.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public RuleSettingSchedule() { }

		public RuleSettingSchedule(
			bool enabled,
			params RuleSettingScheduleItem[] items)
		{
			Enabled = enabled;
			Items = items;
		}
	}

	public class RuleSettingScheduleItem
	{
		string _day;
		bool enabled;
		int flags;

		/// <summary>
		/// Day is left out of MessagePack serialization, so it comes back null after a round trip.
		/// </summary>
		[MessagePackIgnore]
		public string Day { get => _day; set => _day = value; }
		public bool Enabled { get => enabled; set => enabled = value; }
		public int Flags { get => flags; set => flags = value; }

		[Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public RuleSettingScheduleItem() { }
		public RuleSettingScheduleItem(bool enabled, int flags)
		{
			Enabled = enabled;
			Flags = flags;
		}
	}

	public class RuleSettingScheduleCustomItem
	{
		TimeSpan from, to;
		int flags;

		public TimeSpan From { get => from; set => from = value; }
		public TimeSpan To { get => to; set => to = value; }
		public int Flags { get => flags; set => flags = value; }

		[Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public RuleSettingScheduleCustomItem() { }
		public RuleSettingScheduleCustomItem(
			TimeSpan from,
			TimeSpan to,
			int flags)
		{
			From = from;
			To = to;
			Flags = flags;
		}
	}

	public sealed class RuleValueAccumulator
	{
		/// <summary>
		/// Because SetValue always updates both dictionaries in the same step, _ruleValues and
		/// _ruleDateTimes hold the same set of keys.
		/// </summary>
		Dictionary<Guid, object> _ruleValues = new Dictionary<Guid, object>();
		ReaderWriterLockSlim _ruleValuesLocker = new ReaderWriterLockSlim();

		Dictionary<Guid, DateTime> _ruleDateTimes = new Dictionary<Guid, DateTime>();
		ReaderWriterLockSlim _ruleDateTimesLocker = new ReaderWriterLockSlim();

		/// <summary>
		/// Returns false and hands back defaultValue when the rule has no stored value; a stored
		/// null still counts as found.
		/// </summary>
		public bool GetValue(Guid ruleID, object defaultValue, out object outValue)
		{
			_ruleValuesLocker.EnterReadLock();
			var result = _ruleValues.TryGetValue(ruleID, out outValue);
			_ruleValuesLocker.ExitReadLock();

			if (result)
				return true;

			outValue = defaultValue;
			return false;
		}
		public DateTime GetDateTime(Guid ruleID)
		{
			return _ruleDateTimesLocker.Read(() =>
			{
				// For an unknown rule, result keeps default(DateTime), which is DateTime.MinValue.
				_ruleDateTimes.TryGetValue(ruleID, out var result);

				return result;
			});
		}

		public void SetValue(Guid ruleID, object value, DateTime dtUTC)
		{
			_ruleValuesLocker.Write(() =>
			{
				// The values lock is taken before the date-times lock; any other code that nests
				// these locks must use the same order.
				_ruleDateTimesLocker.Write(() =>
				{
					if (_ruleValues.ContainsKey(ruleID))
					{
						_ruleValues[ruleID] = value;
						_ruleDateTimes[ruleID] = dtUTC;
					}
					else
					{
						_ruleValues.Add(ruleID, value);
						_ruleDateTimes.Add(ruleID, dtUTC);
					}
				});
			});
		}

		public bool IsEmpty()
		{
			// Checks only the values dictionary, which is enough because both dictionaries share
			// the same keys.
			return _ruleValuesLocker.Read(() => !_ruleValues.Any());
		}
	}

	public class ElmIndSettings : IAutoGRAPHSettings, ICopySettingsHandler
	{
		List<RuleSetting> rules;

		List<RuleAdditionalProperty> additionalProps;

		string[] GarraTix.IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return new string[] { "ElementIndicator settings" };
			}
		}

		public List<RuleSetting> Rules { get => rules; set => rules = value; }
		public List<RuleAdditionalProperty> AdditionalProps { get => additionalProps; set => additionalProps = value; }

		void ICopySettingsHandler.Update()
		{
			// Gives every rule a new Guid; a null or empty list is left as it is.
			if (Rules != null &&
				Rules.Any())
				Rules.ForEach(rule => rule.ID = Guid.NewGuid());
		}
	}

	public class RuleAdditionalProperty
	{
		string name;

		public string Name { get => name; set => name = value; }
	}
}
