/*
 * Reads and saves the tree column layout of one organization for one element type. SetColumns
 * deduplicates the submitted status columns and keeps only the checked property columns. It then
 * stores them on the organization inside a transaction, carrying over widths already saved under
 * the same names. GetColumns builds the full status and property catalogue for the editor and
 * marks the statuses currently chosen. Status columns are handled only for devices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Extenders;
using DBLayer;
using Map.Extensions.Models;
using Microsoft.EntityFrameworkCore;
using Shared;
using EntityFramework.Extensions;

namespace Map.Extensions.Builders
{
	public class TreeColumnsHelper
	{
		private readonly int idorg;
		private readonly ElementType elementType;

		public TreeColumnsHelper(int idorg, ElementType elementType)
		{
			this.idorg = idorg;
			this.elementType = elementType;
		}

		public StatusColumns SetColumns(DBStorage stg, JStatusColumnInfo[] statuses, JPropColumnInfo[] props)
		{
			var jstatuses = new List<StatusColumnItem>();
			if (elementType == ElementType.Device)
			{
				foreach (var status in statuses)
				{
					if (!string.IsNullOrEmpty(status.Alias))
					{
						// An alias makes duplicates detected case-insensitively by alias alone;
						// without one, by name, so "Speed" and "speed" keep only the first.
						if (jstatuses.All(p => string.Compare(p.Alias, status.Alias, StringComparison.InvariantCultureIgnoreCase) != 0))
							jstatuses.Add(status.ToStatusColumnItem());
					}
					else if (jstatuses.All(p => string.Compare(p.Name, status.Name, StringComparison.InvariantCultureIgnoreCase) != 0))
						jstatuses.Add(status.ToStatusColumnItem());
				}
			}
			var jprops = props.Where(p => p.Checked).Select(p => new PropColumnItem { Width = p.Width, Caption = p.Caption, Name = p.Name, Align = p.Align }).ToArray();
			return stg.InTransaction((tr) =>
			{
				// read organization
				var org = tr.Orgs.Find(idorg).ThrowIfNull(Localizer.Common.AccessDenied);
				// An organization with no stored layout starts from the predefined columns.
				var cols = org.StatusColumns ?? StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber);
				// Stored widths win over submitted ones: a stored Speed width of 80 and a
				// submitted one of 120 saves 80.
				cols[elementType] = updateWidth(cols[elementType], jprops);
				if (elementType == ElementType.Device)
					cols.Statuses = updateWidth(cols.Statuses, jstatuses.ToArray());
				org.StatusColumns = cols;
				tr.Save(org, true);
				return cols;
			});
		}

		private T[] updateWidth<T>(T[] existingProps, T[] newProps) where T : INameWidthColumn
		{
			// If either array is null the submitted array is returned unchanged.
			if (existingProps == null || newProps == null)
				return newProps;
			foreach (var p in newProps)
			{
				var found = existingProps.FirstOrDefault(ep =>
					string.Compare(ep.Name, p.Name, true, CultureInfo.InvariantCulture) == 0);
				if (found != null)
					p.Width = found.Width;
			}
			return newProps;
		}

		public GetTreeColumnsResult GetColumns(IGlobalSettings settings, AllowedOrgItem org, VirtualPropBuilderFactory propBuilderFactory)
		{
			var statusBuilder = new StatusPropertyBuilder(settings, propBuilderFactory.Get(elementType), elementType, elementType == ElementType.Device);
			var allStatuses = elementType == ElementType.Device ? statusBuilder.AllStatuses() : new JStatusColumnInfo[] { };
			var curColumns = org.Columns;
			var checkedColumns = curColumns.Statuses.CloneObject();
			// Each chosen column that matches a catalogue status passes its text and alignment to
			// that status and takes the status group, or an empty group when unmatched.
			foreach (var item in checkedColumns)
			{
				var status = allStatuses.FirstOrDefault(p => p.IsSameOf(item.Name, item.Alias, item.AddValueType));
				if (status != null)
				{
					item.Group = status.Group ?? "";
					status.ShowText = item.ShowText;
					status.Align = item.Align;
				}
				else
					item.Group = "";
			}
			// Unchosen statuses sort first because false orders before true. After that, grouped
			// statuses come before ungrouped ones, then they are sorted by group name.
			return new GetTreeColumnsResult
			{
				Statuses = allStatuses
					.OrderBy(p => checkedColumns.Any(c => c.Name == p.Name))
					.ThenBy(p => string.IsNullOrEmpty(p.Group))
					.ThenBy(p => p.Group).ToArray(),
				Props = statusBuilder.AllProperties(curColumns[elementType]),
				AllStatuses = checkedColumns
			};
		}
	}
}
