/*
 * Builds catalogues of expression members by reflecting over ExpressionBase and the field classes,
 * and turns them into grouped DesignerParam lists for the designer. The constructor first collects
 * reserved names, then fills one AGBaseMember list per source type through FindMembers, pairing
 * each member with localized titles. Finally CreateBaseFieldLists filters those lists by group
 * flags and converts them into parameter lists. FindMembers also builds each member's multi-row
 * description text.
 */
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Modules.DeviceDataHandler;
using DryIoc;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZennoDor.Classes
{
	public partial class BaseMemberStorage
	{
		/// <summary>
		/// Each DesignerParam list below is rebuilt on every CreateBaseFieldLists call; most start
		/// with the basic-expressions group header, and the rest hold only members.
		/// </summary>
		internal List<DesignerParam> funcExpressionsList;
		internal List<DesignerParam> numExpressionsList;
		internal List<DesignerParam> depExpressionsList;
		internal List<DesignerParam> variablesList;
		internal List<DesignerParam> counterMethodsList;
		public List<DesignerParam> CountersBaseMembersList;
		internal List<DesignerParam> counterPropertiesList;
		internal List<DesignerParam> countingSystemPropertiesList;
		internal List<DesignerParam> dateAndTimePropertiesList;
		internal List<DesignerParam> generalPropertiesList;
		internal List<DesignerParam> numFilterExpressions;
		public List<DesignerParam> DistancesBaseMembersList;
		internal List<DesignerParam> settingsPanelExpressions;
		internal List<DesignerParam> folderOperationsList;
		internal List<DesignerParam> filterResetList;

		/// <summary>
		/// Fixed ids let the group headers and their children refer to each other through ParamGuid
		/// and ParentGuid; motherGuid is the root that the logic and numeric headers hang under.
		/// </summary>
		private readonly Guid motherGuid = Guid.Parse("BD8F62F2-BDBF-42DE-A95A-A6268F9490B7");
		private readonly Guid logicGuid = Guid.Parse("7CECE6E6-1189-4ED8-B5A7-88F907A0CCF6");
		private readonly Guid numericGuid = Guid.Parse("493044F5-3611-404B-831D-43550390DAB5");

		/// <summary>
		/// These initial empty lists remain in place when the matching FindMembers call in the
		/// constructor throws, so later filtering sees no members from that source.
		/// </summary>
		private readonly List<AGBaseMember> baseMembers = new List<AGBaseMember>();
		private readonly List<AGBaseMember> crdIndMembers = new List<AGBaseMember>();
		private readonly List<AGBaseMember> crdDepMembers = new List<AGBaseMember>();
		private readonly List<AGBaseMember> tskDepMembers = new List<AGBaseMember>();
		private readonly List<AGBaseMember> tripMembers = new List<AGBaseMember>();
		private readonly List<AGBaseMember> finalMenbers = new List<AGBaseMember>();
		/// <summary>
		/// Comparison ignores case, so names differing only in letter case count as one reserved
		/// name.
		/// </summary>
		private readonly HashSet<string> reservedNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// Each step has its own try block so that one failing type does not stop the others.
		/// Failures are logged as a warning with the message and a trace with the stack trace.
		/// CreateBaseFieldLists runs last because it reads the member lists filled here.
		/// </summary>
		public BaseMemberStorage(ILogger logger, ILocalizationStorage localizationStorage)
		{
			try
			{
				FindReservedNames(typeof(ExpressionBase), reservedNames);

				FindReservedNames(typeof(CrdIndependentFields), reservedNames);
				FindReservedNames(typeof(CrdDependentFields), reservedNames);
				FindReservedNames(typeof(TskDependentFields), reservedNames);
				FindReservedNames(typeof(FinalFields), reservedNames);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "RESERVED_NAMES_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "RESERVED_NAMES_LIST", ex.StackTrace);
			}

			// Each localization list is read by position in FindMembers, so it must list entries
			// in the same order as the attributed members of its type.
			try
			{
				baseMembers = FindMembers(typeof(ExpressionBase), localizationStorage.BaseMemberClassInfo);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "BASE_MEMBER_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "BASE_MEMBER_LIST", ex.StackTrace);
			}

			try
			{
				crdIndMembers = FindMembers(typeof(CrdIndependentFields), localizationStorage.CrdIndMemberClassInfo);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "CRDIND_MEMBER_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "CRDIND_MEMBER_LIST", ex.StackTrace);
			}

			try
			{
				crdDepMembers = FindMembers(typeof(CrdDependentFields), localizationStorage.CrdDepMemberClassInfo);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "CRDDEP_MEMBER_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "CRDDEP_MEMBER_LIST", ex.StackTrace);
			}

			try
			{
				tskDepMembers = FindMembers(typeof(TskDependentFields), localizationStorage.TskDepMemberClassInfo);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "TSKDEP_MEMBER_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "TSKDEP_MEMBER_LIST", ex.StackTrace);
			}

			try
			{
				tripMembers = FindMembers(typeof(TripFields), localizationStorage.TripMemberClassInfo);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "TRIP_MEMBER_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "TRIP_MEMBER_LIST", ex.StackTrace);
			}

			try
			{
				finalMenbers = FindMembers(typeof(FinalFields), localizationStorage.FinalMemberClassInfo);
			}
			catch (Exception ex)
			{
				logger.Warn("BASE_MEMBER_STORAGE", "INITIALIZATION", "FINAL_MEMBER_LIST", ex.Message);
				logger.Trace("BASE_MEMBER_STORAGE", "INITIALIZATION", "FINAL_MEMBER_LIST", ex.StackTrace);
			}
			CreateBaseFieldLists();

		}

		/// <summary>
		/// Public and re-runnable, it replaces every list with new instances and reads group titles
		/// from GlobalSettings again on each call. All queries use the same prmsType combining the
		/// three device-parameter flags.
		/// </summary>
		public void CreateBaseFieldLists()
		{
			var prmsType = DevPrmsType.CrdIndependent | DevPrmsType.CrdDependent | DevPrmsType.TskDependent;

			// Only this header has no ParentGuid, making it the root of the tree in
			// funcExpressionsList.
			var baseExpressionGroupName = new DesignerParam { IsGroup = true, ExpressionTitle = GlobalSettings.CommonFields.str_BasicExpressions, ParamGuid = motherGuid, paramType = ParamType.BaseParam };
			var numExpressionGroupName = new DesignerParam
			{ IsGroup = true, ExpressionTitle = GlobalSettings.CommonFields.str_NumericsExpressions, ParamGuid = numericGuid, ParentGuid = motherGuid, paramType = ParamType.BaseParam };
			var logicExpressionGroupName = new DesignerParam
			{ IsGroup = true, ExpressionTitle = GlobalSettings.CommonFields.str_LogicalsExpressions, ParamGuid = logicGuid, ParentGuid = motherGuid, paramType = ParamType.BaseParam };

			// Only this list holds all three headers; logic members are attached under logicGuid
			// and numeric members under numericGuid, while every other list attaches members under
			// motherGuid.
			funcExpressionsList = new List<DesignerParam> { baseExpressionGroupName, logicExpressionGroupName, numExpressionGroupName };

			var logicBasicMembers = GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.Logicals, false).ToList();
			// With this prmsType, GetNumericBaseMembers includes the basic, trip and final
			// members, because it adds only the groups whose flag is absent.
			var numericBaseMembers = GetNumericBaseMembers(prmsType, true, MemberTypes.Field | MemberTypes.Method | MemberTypes.Property).ToList();

			funcExpressionsList.AddRange(logicBasicMembers.ConvertBaseMembersToParams(logicGuid, false));
			funcExpressionsList.AddRange(numericBaseMembers.ConvertBaseMembersToParams(numericGuid, true));

			numExpressionsList = new List<DesignerParam> { baseExpressionGroupName };
			numExpressionsList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.Maths, false).ConvertBaseMembersToParams(motherGuid, false));

			depExpressionsList = new List<DesignerParam> { baseExpressionGroupName };
			depExpressionsList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.Defaults, false).ConvertBaseMembersToParams(motherGuid, false));

			variablesList = new List<DesignerParam> { baseExpressionGroupName };
			variablesList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.Variables, false).ConvertBaseMembersToParams(motherGuid, false));

			counterMethodsList = new List<DesignerParam> { baseExpressionGroupName };
			counterMethodsList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.CountersMethods, false).ConvertBaseMembersToParams(motherGuid, false));

			CountersBaseMembersList = new List<DesignerParam> { baseExpressionGroupName };
			CountersBaseMembersList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.CountersAccess, false).ConvertBaseMembersToParams(motherGuid, false));

			counterPropertiesList = new List<DesignerParam>();
			// Derived from the logic members rather than a new query: keeps those also flagged
			// General that take no parameters, with no group header in front.
			counterPropertiesList.AddRange(logicBasicMembers.Where(m => m.groupType.HasFlag(AGInfoGroupType.General) && (m.prms == null || m.prms.Length == 0)).ConvertBaseMembersToParams(motherGuid, false));

			countingSystemPropertiesList = new List<DesignerParam> { baseExpressionGroupName };
			countingSystemPropertiesList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.Counting, false).ConvertBaseMembersToParams(motherGuid, false));

			dateAndTimePropertiesList = new List<DesignerParam>();
			// Methods are excluded here, so only fields and properties flagged UnixTime appear;
			// this list has no header.
			dateAndTimePropertiesList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.UnixTime, false).ConvertBaseMembersToParams(motherGuid, false));

			generalPropertiesList = new List<DesignerParam>();
			// Members that are both General and Logicals are dropped, so they appear in
			// counterPropertiesList instead of here.
			generalPropertiesList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.General, false)
				.Where(m => !m.groupType.HasFlag(AGInfoGroupType.Logicals)).ConvertBaseMembersToParams(motherGuid, false));

			numFilterExpressions = new List<DesignerParam> { baseExpressionGroupName };
			numFilterExpressions.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.HOTS, false).ConvertBaseMembersToParams(motherGuid, false));

			DistancesBaseMembersList = new List<DesignerParam>();
			// Like the date list, it restricts to fields and properties and adds no group header.
			DistancesBaseMembersList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Property,
				groupTypeFilter: AGInfoGroupType.GTIOddsMethods, false).ConvertBaseMembersToParams(motherGuid, false));

			settingsPanelExpressions = new List<DesignerParam> { baseExpressionGroupName };
			settingsPanelExpressions.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.HandleSetPanels, false).ConvertBaseMembersToParams(motherGuid, false));

			folderOperationsList = new List<DesignerParam> { baseExpressionGroupName };
			folderOperationsList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.FolderOperations, false).ConvertBaseMembersToParams(motherGuid, false));

			filterResetList = new List<DesignerParam> { baseExpressionGroupName };
			filterResetList.AddRange(GetBaseMembers(prmsType, true, onlyMemberType: MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, groupTypeFilter: AGInfoGroupType.FilterReset, false).ConvertBaseMembersToParams(motherGuid, false));

		}

		/// <summary>
		/// Returns the live set rather than a copy, so changes made by a caller affect this
		/// storage.
		/// </summary>
		public HashSet<string> GetReservedNames()
		{
			return reservedNames;
		}

		/// <summary>
		/// A source list is included when prmsType lacks its flag, and the basic list only when
		/// addBasic is true. For example, with CrdIndependent, CrdDependent and TskDependent set,
		/// the result draws on the basic (if requested), trip and final lists. Members must match
		/// memberType, return Int, Long or Double, and take either no parameters or only parameters
		/// that have a default or are of a listed primitive type. The result is sorted by title.
		/// </summary>
		public IEnumerable<AGBaseMember> GetNumericBaseMembers(DevPrmsType prmsType, bool addBasic, MemberTypes memberType)
		{
			var members = new List<List<AGBaseMember>>();

			if (addBasic)
			{
				members.Add(baseMembers);
			}

			if (!prmsType.HasFlag(DevPrmsType.CrdIndependent))
			{
				members.Add(crdIndMembers);
			}

			if (!prmsType.HasFlag(DevPrmsType.CrdDependent))
			{
				members.Add(crdDepMembers);
			}

			if (!prmsType.HasFlag(DevPrmsType.TskDependent))
			{
				members.Add(tskDepMembers);
			}

			if (!prmsType.HasFlag(DevPrmsType.Trip))
			{
				members.Add(tripMembers);
			}

			if (!prmsType.HasFlag(DevPrmsType.SchemeEntry))
			{
				members.Add(finalMenbers);
			}

			return members.SelectMany(m => m)
				.Where(a => (a.memberType & memberType) != 0
					&& (a.prms == null || a.prms.All(p => p.hasDefault
						|| p.returnType == ReturnType.Int
						|| p.returnType == ReturnType.Long
						|| p.returnType == ReturnType.String
						|| p.returnType == ReturnType.Double
						|| p.returnType == ReturnType.Bool))
					&& (a.returnType == ReturnType.Int || a.returnType == ReturnType.Long || a.returnType == ReturnType.Double))
				.OrderBy(m => m.title);
		}

		/// <summary>
		/// Collects every declared member name, public or not, instance or static, so user-defined
		/// names can be checked against them.
		/// </summary>
		private void FindReservedNames(Type type, HashSet<string> names)
		{
			var fields = type.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			// Members marked CompilerGeneratedAttribute are left out, so only names written in
			// source are reserved.
			foreach (var field in fields.Where(m => !Attribute.GetCustomAttributes(m, typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)).Any()))
			{
				names.Add(field.Name);
			}
		}

		/// <summary>
		/// Only public declared members carrying AGInfoAttribute are considered; each kept member
		/// takes its localized title, description and parameter titles from the list entry at the
		/// position equal to the number of members kept so far.
		/// </summary>
		private List<AGBaseMember> FindMembers(Type type, List<MemberClassInfo> localizationMemberList)
		{
			var members = new List<AGBaseMember>();
			var fields = type.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Public |
				BindingFlags.Instance | BindingFlags.Static);
			foreach (var member in fields)
			{
				try
				{
					var attrib = Attribute.GetCustomAttribute(member, typeof(AGInfoAttribute)) as AGInfoAttribute;
					if (attrib == null)
					{
						continue;
					}

					// MemberTypes.All acts as a "none matched" marker, so constructors, events and
					// nested types fall through to the skip below.
					var memberType = MemberTypes.All;
					Type returnedType = null;
					if (member is FieldInfo)
					{
						memberType = MemberTypes.Field;
						returnedType = ((FieldInfo)member).FieldType;
					}
					else if (member is PropertyInfo)
					{
						memberType = MemberTypes.Property;
						returnedType = ((PropertyInfo)member).PropertyType;
					}
					else if (member is MethodInfo)
					{
						memberType = MemberTypes.Method;
						returnedType = ((MethodInfo)member).ReturnType;
					}

					if ((memberType == MemberTypes.All))
					{
						continue;
					}

					// The position in DevPrmInfo.returnTypes is cast to ReturnType, so that
					// array's order defines the enum value; an unlisted type drops the member.
					int retTypeId = Array.IndexOf(GarraTix.DevPrmInfo.returnTypes, returnedType);
					if (retTypeId < 0)
					{
						continue;
					}

					AGBaseMemberPrm[] parameters = null;
					string arguments = null;
					// Read before parameter checks, so a method later skipped for an unsupported
					// parameter still uses this index, but does not advance it, since only added
					// members increase members.Count.
					MemberClassInfo locMember = localizationMemberList[members.Count];
					if (memberType.HasFlag(MemberTypes.Method))
					{
						var info = ((MethodInfo)member).GetParameters();
						if (info != null && info.Length > 0)
						{
							parameters = new AGBaseMemberPrm[info.Length];

							bool skip = false;
							// The counter advances at the bottom of the body, where the loop ends
							// after the last parameter, so a line break is placed between
							// parameter entries but not after the last one.
							for (int i = 0; ; )
							{

								var param = info[i];
								// One parameter lacking AGPrmInfoAttribute or having an unlisted
								// type rejects the whole method.
								var attributes = Attribute.GetCustomAttribute(param, typeof(AGPrmInfoAttribute)) as AGPrmInfoAttribute;
								if (attributes == null)
								{
									skip = true;
									break;
								}

								// For an array parameter the element type is what must appear in
								// returnTypes.
								var argType = param.ParameterType.IsArray ? param.ParameterType.GetElementType() : param.ParameterType;
								int index = Array.IndexOf(GarraTix.DevPrmInfo.returnTypes, argType);
								if (index < 0)
								{
									skip = true;
									break;
								}

								string range = null;
								// double.MinValue means "not set" for both bounds. For example,
								// MinValue 0 and MaxValue 10 give "Value from 0 to 10" in the
								// localized words; only MaxValue 10 gives "Value to 10".
								if (attributes.MinValue != double.MinValue)
								{
									range = string.Format("{0} {1} {2}", GlobalSettings.CommonFields.str_Value,
									  GlobalSettings.CommonFields.str_from, attributes.MinValue);
									if (attributes.MaxValue != double.MinValue)
									{
										range += string.Format(" {0} {1}", GlobalSettings.CommonFields.str_to, attributes.MaxValue);
									}
								}
								else if (attributes.MaxValue != double.MinValue)
								{
									range = string.Format("{0} {1} {2}", GlobalSettings.CommonFields.str_Value,
									  GlobalSettings.CommonFields.str_to, attributes.MaxValue);
								}

								var locPrm = locMember.prms[i];
								// A parameter counts as having a default when it declares one or
								// is an array, which lets numeric filtering accept it regardless
								// of type.
								parameters[i] = new AGBaseMemberPrm((ReturnType)index, param.Name,
									(param.Attributes.HasFlag(ParameterAttributes.HasDefault) || param.ParameterType.IsArray),
									param.ParameterType.IsArray,
									locPrm.Title,
									range,
									attributes.MinValue == double.MinValue ? null : attributes.MinValue,
									attributes.MaxValue == double.MinValue ? null : attributes.MaxValue);

								// Optional parameters are shown in square brackets, followed by
								// the localized title and range when present.
								arguments += (parameters[i].hasDefault ? "[" + param.Name + "]" : param.Name);
								if (!string.IsNullOrWhiteSpace(locPrm.Title))
								{
									arguments += " (" + locPrm.Title;
								}
								if (range != null)
								{
									arguments += " [" + range;
								}
								if (++i >= info.Length)
								{
									break;
								}
								arguments += Environment.NewLine;
							}
							if (skip)
							{
								continue;
							}
						}
					}

					// Built before the description rows because its ToString output forms the
					// first row.
					var created = new AGBaseMember(memberType, (ReturnType)retTypeId, member.Name, parameters, locMember.Title, locMember.Description, attrib.Kind, attrib.Type);

					List<string[]> descriptions = new List<string[]>();
					descriptions.Add(new string[] { created.ToString() });
					if (arguments != null)
					{
						descriptions.Add(new string[] { GlobalSettings.CommonFields.str_Parameters, arguments });
					}
					// The value kind text is picked by the numeric value of attrib.Kind, so the
					// localized array must have an entry for each kind.
					descriptions.Add(new string[] { GlobalSettings.CommonFields.str_ValueKind, GlobalSettings.CommonFields.str_ValueKindsDesc[(int)attrib.Kind] });
					// Null EntriesID means the value never updates and an empty array means it
					// always does; otherwise each id is formatted through IDataViewerFormatters
					// resolved from the current container scope and joined, e.g. ids 3 and 7 give
					// "by following entries, #3, #7" with the ids as formatted.
					descriptions.Add(new string[] { GlobalSettings.CommonFields.str_ValueUpdates, (attrib.EntriesID == null) ? GlobalSettings.CommonFields.str_Never : (attrib.EntriesID.Length == 0 ? GlobalSettings.CommonFields.str_Always : (GlobalSettings.CommonFields.str_ByFollowingEntries + ", #" + attrib.EntriesID
						.Select(i => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>().ToCustomString(i, "0"))
						.Aggregate((o, n) => (o + ", #" + n)))) });

					if (attrib.Type != 0)
					{
						string types = null;
						// Bit i of attrib.Type maps to str_GroupsDesc[i]; for example, bits 0 and
						// 2 yield the first and third descriptions joined by a comma. Bits beyond
						// the array length are ignored.
						for (int i = 0; i < GlobalSettings.CommonFields.str_GroupsDesc.Length; ++i)
						{
							if (attrib.Type.HasFlag((AGInfoGroupType)(1 << i)))
							{
								if (types != null)
								{
									types += ", ";
								}
								types += GlobalSettings.CommonFields.str_GroupsDesc[i];
							}
						}
						descriptions.Add(new string[] { GlobalSettings.CommonFields.str_Groups, types });
					}

					created.description = descriptions.ToArray();
					created.units = attrib.Units;
					members.Add(created);
				}
				catch (Exception)
				{
				}
			}
			// A member whose processing throws is left out of the result, and the remaining
			// members are still processed.
			return members;
		}
	}
}
