using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZennoDor.Classes
{
	// The rest of BaseMemberStorage, written from its callers (CreateBaseFieldLists, ShellProvider.GetBaseMembers,
	// CalcPrmsSettingsValidator).
	public partial class BaseMemberStorage
	{
		// The designer's lists of the other parameter groups, read by the settings validator (null: no list).
		public List<DesignerParam> TagsBaseMembersList;
		public List<DesignerParam> LevelsBaseMembersList;
		public List<DesignerParam> TemperatureBaseMembersList;
		public List<DesignerParam> AdrPointsBaseMembersList;
		public List<DesignerParam> PathBaseMembersList;
		public List<DesignerParam> Temperature2BaseMembersList;
		public List<DesignerParam> OdometerBaseMembersList;
		public List<DesignerParam> SpeedBaseMembersList;
		public List<DesignerParam> TableBaseMembersList;

		/// <summary>
		/// The members an expression of the parameter kind can use (as GetNumericBaseMembers chooses the member
		/// sets: the basic ones with addBasic, and the field sets of the kinds below it), of the member types asked
		/// and, unless groupTypeFilter is 0, of one of its groups; ordered by title when orderByTitle.
		/// </summary>
		public IEnumerable<AGBaseMember> GetBaseMembers(DevPrmsType prmsType, bool addBasic, MemberTypes onlyMemberType, AGInfoGroupType groupTypeFilter, bool orderByTitle)
		{
			var members = new List<List<AGBaseMember>>();
			if (addBasic)
				members.Add(baseMembers);
			if (!prmsType.HasFlag(DevPrmsType.CrdIndependent))
				members.Add(crdIndMembers);
			if (!prmsType.HasFlag(DevPrmsType.CrdDependent))
				members.Add(crdDepMembers);
			if (!prmsType.HasFlag(DevPrmsType.TskDependent))
				members.Add(tskDepMembers);
			if (!prmsType.HasFlag(DevPrmsType.Trip))
				members.Add(tripMembers);
			if (!prmsType.HasFlag(DevPrmsType.SchemeEntry))
				members.Add(finalMenbers);

			var result = members.SelectMany(m => m)
				.Where(a => (a.memberType & onlyMemberType) != 0 && (groupTypeFilter == 0 || (a.groupType & groupTypeFilter) != 0));
			return orderByTitle ? result.OrderBy(m => m.title) : result;
		}
	}
}
