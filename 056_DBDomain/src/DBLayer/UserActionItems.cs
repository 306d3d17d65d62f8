/*
 * Keeps one action string per notification type and never hands out null: missing entries read as
 * empty, and stored nulls become empty. Clean rewrites each string as a comma-joined list of
 * unique entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace DBLayer
{
	public class UserActionItems
	{
		private Dictionary<NotifyType, string> _items;
		public Dictionary<NotifyType, string> Items
		{
			// Created lazily, so callers never see a null dictionary.
			get => _items ?? (_items = new Dictionary<NotifyType, string>());
			set => _items = value ?? new Dictionary<NotifyType, string>();
		}

		[JsonIgnore]
		public string this[NotifyType idx]
		{
			get => !Items.TryGetValue(idx, out string act) ? "" : act ?? "";
			set
			{
				if (Items.ContainsKey(idx))
					Items[idx] = value ?? "";
				else
					Items.Add(idx, value ?? "");
			}
		}

		public static UserActionItems Default => new UserActionItems { Items = new Dictionary<NotifyType, string>() };

		public UserActionItems Expand()
		{
			// Adds an empty entry for each NotifyType value that is not yet present and leaves
			// existing entries untouched.
			var nty = Enum.GetValues(typeof(NotifyType));
			for (int i = 0; i < nty.Length; i++)
			{
				var c = (NotifyType)nty.GetValue(i);
				if (!Items.ContainsKey(c))
					Items.Add(c, "");
			}

			return this;
		}

		//Clean all items
		public UserActionItems Clean()
		{
			if(_items == null)
				_items = new Dictionary<NotifyType, string>();
						
			// The keys are copied to an array because the dictionary is written inside the loop.
			foreach (var p in _items.Keys.ToArray())
			{
				// Entries ' a ', 'A' and '' reduce to 'a', since duplicates are compared
				// case-insensitively and the first spelling is kept.
				if (_items.TryGetValue(p, out string val))
				{
					// удаляем пробелы и запятые + дубликаты
					_items[p] = string.Join(",",
						(val ?? "").Split(DBMRule.ACCOUNT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries)
							.Select(q => q.Trim())
							.Where(q => !string.IsNullOrEmpty(q))
							.Distinct(StringComparer.InvariantCultureIgnoreCase)
							.ToArray());
				}
			}
			
			return this;
		}

	}
}
