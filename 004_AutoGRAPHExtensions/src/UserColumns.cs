/*
 * Builds serializable column trees from device parameter groups and parameters. Group constructors
 * create one child per parameter, recursively. A shared index counter is passed by ref, so leaf
 * columns are numbered in visit order while groups get -1. Leaf widths come first from a
 * name-keyed override dictionary, then from the parameter default. Visibility follows the optional
 * mobile column list. JUserColumns wraps a column array with an inherited flag and a count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using DBLayer;
using Newtonsoft.Json;
using MsgPackIgnore = MsgPack.Serialization.MessagePackIgnoreAttribute;

namespace AutoGRAPH.Extensions
{
	public class JUserColumns
	{
		/// <summary>
		/// Shared empty instance: inherited, no items, zero columns.
		/// </summary>
		public static readonly JUserColumns Empty = new JUserColumns(true, new JUserColumn[0], 0);

		public bool Inherited { get; set; }

		public JUserColumn[] Items { get; set; }

		public int ColumnsCount { get; set; }
#pragma warning disable 809
		/// <summary>
		/// Parameterless constructor for serializers; Obsolete with error false only warns direct
		/// callers.
		/// </summary>
		[Obsolete("ONLY FOR SERIALIZATION", false)]
		public JUserColumns()
		{
		}
#pragma warning restore 809
		
		public JUserColumns(bool inherited, JUserColumn[] items, int columnCount)
		{
			this.Inherited = inherited;
			Items = items;
			ColumnsCount = columnCount;
		}
	}

	public sealed class JUserColumn: JBaseColumnInfo
	{
		public int Index { get; set; }

		public string Description { get; set; }

		public HAlignment HAlign { get; set; }

		public int Group { get; set; }

		public JUserColumn[] ChildColumns { get; set; }

        public bool Visible { get; set; }

		/// <summary>
		/// Excluded from MessagePack and JSON, so deserialized columns always have From null.
		/// </summary>
		[MsgPackIgnore, JsonIgnore]
		public readonly DevPrmInfo From;
#pragma warning disable 809
		[Obsolete("ONLY FOR SERIALIZATION", false)]
		public JUserColumn()
		{
		}
#pragma warning restore 809
		/// <summary>
		/// Group column: Index is -1, Visible is true and Width stays 0. A null parameter array
		/// yields an empty list passed to UpdateGroups.
		/// </summary>
		public JUserColumn(DevPrmsGroupInfo from, ILocale locale, MobileColumnItems visibleColumns, Dictionary<string, int> columnWidths, ref int index)
		{
			Name = from.name;

			var desc = from.description?.GetLocalizedCaption(locale.Locale);

            // Uses the description localized for the locale when non-empty, otherwise the plain
            // caption.
            Caption = Description = !string.IsNullOrEmpty(desc) ? desc : from.caption;
			Index = -1;
            Visible = true;

			var childColumns = new List<JUserColumn>();
			if (from.devPrmInfoArray != null)
				foreach (DevPrmInfo devInfo in from.devPrmInfoArray)
				{
					childColumns.Add(new JUserColumn(from: devInfo, locale, visibleColumns, columnWidths, ref index));
				}
			ChildColumns = Extenders.Extenders_Columns.UpdateGroups(childColumns);
		}

		public JUserColumn(DevPrmInfo from, ILocale locale, MobileColumnItems visibleColumns, Dictionary<string, int> columnWidths, ref int index)
		{
			From = from;
			// A non-zero addValueType appends its enum name, so the same parameter with different
			// value types gets distinct names and width keys.
			Name = from.name + (from.addValueType != 0 ? from.addValueType.ToString() : "");

			HAlign = from.getAlignment();

			var desc = from.description?.GetLocalizedCaption(locale.Locale);

            Caption = Description = !string.IsNullOrEmpty(desc) ? desc : from.caption;
			if (from.addValueType != AddValueType.VALUE)
				Description += " " + from.addValueType.ValueTypeToString();

            Width = columnWidths.TryGetValue(Name, out int width) ? width : from.columnWidth;
			// Post-increment: with the counter at 0, this column gets 0 and the caller's counter
			// becomes 1.
			Index = index++;
			Visible = isVisible(visibleColumns, from);
		}

        /// <summary>
        /// Accepts either a group or a single parameter; the as-cast selects the leaf branch.
        /// Recursive calls pass the same filter and counter down, so the filter applies at every
        /// level.
        /// </summary>
        public JUserColumn(DevPrmsGroupInfo from, MobileColumnItems visibleColumns, Dictionary<string, int> columnWidths, ref int idx, Func<DevPrmInfo, bool> columnFilter, ILocale locale)
		{
			Name = from.name;

			var desc = from.description?.GetLocalizedCaption(locale.Locale);

            Caption = Description = !string.IsNullOrEmpty(desc) ? desc : from.caption;

			if ((From = from as DevPrmInfo) != null)
			{
				HAlign = From.getAlignment();
				Index = idx++;

				Name += (From.addValueType != AddValueType.VALUE ? From.addValueType.ToString() : "");

                Width = columnWidths.TryGetValue(Name, out int width) ? width : From.columnWidth;

				if (From.addValueType != AddValueType.VALUE)
					Description += " " + From.addValueType.ValueTypeToString();
				Visible = isVisible(visibleColumns, From);
			}
			else
			{
				Index = -1;
				Visible = true;
			}

			// Default filter keeps parameters not in the FIRST row, plus Latitude and Longitude.
			if (columnFilter == null) columnFilter = p => p.row != ValueRow.FIRST || (p.name == "Latitude") || (p.name == "Longitude");

			// Unlike the other group constructor, ChildColumns stays null when there is no
			// parameter array.
			if (from.devPrmInfoArray != null)
			{
				var childColumns = new List<JUserColumn>();
                foreach (DevPrmInfo p in from.devPrmInfoArray.Where(columnFilter))
					childColumns.Add(new JUserColumn(p, visibleColumns, columnWidths, ref idx, columnFilter, locale));

				ChildColumns = Extenders.Extenders_Columns.UpdateGroups(childColumns);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		bool isVisible(MobileColumnItems columns, DevPrmInfo from)
		{
			// Visible when no list or no items are given; otherwise a matching name or alias with
			// the same value type is required.
			return columns?.Items == null || columns.Items.Any(p => (p.Name == from.name || p.Name == from.alias)
				&& p.ValueType == from.addValueType);
		}
	}
}
