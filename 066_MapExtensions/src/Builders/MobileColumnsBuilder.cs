/*
 * Works out which mobile column items apply to a parameter or stage. It looks first in a given
 * MobileColumns set, then walks up the group chain in stg.Cars from idgroup through IDG parent
 * links, and finally checks the organization record for idorg. Stage names match
 * case-insensitively, and a null or empty name matches an item with no stage. At the organization
 * level it can make up default columns. It also turns parameter groups into JUserColumn entries
 * with empty column settings.
 */
using DBLayer;
using GarraTix;
using BrariNo;
using System;
using System.Linq;
using AutoGRAPH.Extensions;

namespace Map.Extensions.Builders
{
	public class MobileColumnsBuilder
	{
		private readonly DBStorage stg;
		private readonly ILocale locale;
		private readonly int idorg;
		private readonly int idgroup;

		public MobileColumnsBuilder(DBStorage stg, int idorg, int idgroup, ILocale locale)
		{
			this.stg = stg;
			this.idorg = idorg;
			this.idgroup = idgroup;
			this.locale = locale;
		}

		/// <summary>
		/// Tries four lookups in order: the parameter's own name in the given set, then the parent
		/// group name in that set, then the hierarchy by own name, then the hierarchy by parent
		/// group name. The parent-name steps run only when the parameter has a parent group, and
		/// defaults are allowed at the third step only when it has none. So a grouped parameter
		/// with nothing configured falls through to step four and gets the defaults under
		/// parentGroupName.
		/// </summary>
		public MobileColumnItems BuildForParm(MobileColumns mobileColumns, DevPrmInfo parm, string parentGroupName)
		{
			MobileColumnItems columnItems = BuildForStage(mobileColumns, parm?.name);
			if (columnItems == null)
			if (parm?.parentGroup != null)
				columnItems = BuildForStage(mobileColumns, parentGroupName);

			if (columnItems == null)
				columnItems = GetMobileColumnsUp(parm?.name, parm?.parentGroup == null)?.Items;

			if (columnItems == null)
			if (parm?.parentGroup != null)
				columnItems = GetMobileColumnsUp(parentGroupName)?.Items;

			return columnItems;
		}

		/// <summary>
		/// Returns the first match or null; null when the set or its Items is null.
		/// </summary>
		public MobileColumnItems BuildForStage(MobileColumns mobileColumns, string stageName)
		{
			if (mobileColumns?.Items == null)
				return null;

			if (!string.IsNullOrEmpty(stageName))
				return mobileColumns.Items.FirstOrDefault(p => string.Compare(p.Stage, stageName, StringComparison.CurrentCultureIgnoreCase) == 0);
			else
				return mobileColumns.Items.FirstOrDefault(p => string.IsNullOrEmpty(p.Stage));
		}

		public FindHierarchyUpResult GetMobileColumnsUp(string stageName)
		{
			return GetMobileColumnsUp(stageName, true);
		}

		/// <summary>
		/// Each loop pass queries stg.Cars again for the parent group. IsOwn is true only when the
		/// match sits on the starting group itself. Organization-level results always have IsOwn
		/// false, and the fallback delegate yields null when no organization record is found.
		/// </summary>
		private FindHierarchyUpResult GetMobileColumnsUp(string stageName, bool useDefault)
		{
			var currentGroup = stg.Cars.Select(p => new { p.ID, p.IDG, p.MobileColumns }).FirstOrDefault(p => p.ID == idgroup);
			MobileColumnItems founded = null;

			while (currentGroup != null)
			{
				founded = BuildForStage(currentGroup.MobileColumns, stageName);
				if (founded != null)
					return new FindHierarchyUpResult(currentGroup.ID == idgroup, founded);

				currentGroup = currentGroup.IDG != null ? stg.Cars.Select(p => new { p.ID, p.IDG, p.MobileColumns }).FirstOrDefault(p => p.ID == currentGroup.IDG.Value) : null;
			}

			return stg.Orgs.Select(p => new { p.ID, p.Name, p.MobileColumns }).FirstOrDefault(p => p.ID == idorg).IfNotNull(org =>
			{
				founded = BuildForStage(org.MobileColumns, stageName);
				if (founded != null)
					return new FindHierarchyUpResult(false, founded);

				// When useDefault is set, the organization level produces a result, using the default columns under
				// the requested stage name when nothing is configured.
				return useDefault ? new FindHierarchyUpResult(false, new MobileColumnItems(stageName ?? "", defaultMobileColumnItems)) : null;
			}, () => null);
		}

		/// <summary>
		/// Start date, finish date and total duration, used only when useDefault is set and nothing
		/// is configured up the hierarchy.
		/// </summary>
		private static readonly MobileColumnItem[] defaultMobileColumnItems = new[] {
			new MobileColumnItem("DateTime", AddValueType.DateStart),
			new MobileColumnItem("DateTime", AddValueType.DateFinish),
			new MobileColumnItem("TotalDuration", AddValueType.None)
		};

		/// <summary>
		/// columnsDataCount is passed by ref to every JUserColumn constructor, so it builds up
		/// across the groups in order. The delegate accepts every parameter.
		/// </summary>
		public JUserColumn[] ConvertParmsToColumns(DevPrmsGroupInfo[] parms) {
			int columnsDataCount = 0;
			var emptyMobileColumns = new MobileColumnItems { Items = new MobileColumnItem[0] };
			var emptyWidth = new System.Collections.Generic.Dictionary<string, int>();
			return parms.Select(p => new JUserColumn(p, emptyMobileColumns, emptyWidth, ref columnsDataCount,delegate (DevPrmInfo q) { return true; }, locale)).ToArray();
		}
	}

	public class FindHierarchyUpResult
	{
		public readonly MobileColumnItems Items;
		public readonly bool IsOwn;

		public FindHierarchyUpResult(bool isOwn, MobileColumnItems items)
		{
			Items = items;
			IsOwn = isOwn;
		}
	}

}
