/*
 * Turns a stored DBMRule and related storage data into flat, form-friendly fields, and writes
 * those fields back to storage. The main constructor encodes the condition parameter as
 * "type:name" and formats date and time values as text. It also builds the target trees, the
 * notification users, the disabled channels and the linked-rule flags. Save reverses this: it
 * parses and checks the fields, rebuilds the DBMRule, and then saves the rule and its link inside
 * one transaction. The parameterless constructor exists only so deserializers can rebuild the
 * model from posted data before Save runs.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHMonitor;
using DBLayer;
using DryIoc;
using EntityFramework.Extensions;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;
namespace Map.Extensions.Models
{
	public sealed class MRuleEditModel
	{
		public int ID { get; set; }
		public int IDC { get; set; }
		public string Name { get; set; }
		public bool PutToJournal { get; set; }
		public int Severity { get; set; }
		public int ExecType { get; set; }
		public MultiLangText[] Subject { get; set; }
		public MultiLangText[] Template { get; set; }
		public int TargetID { get; set; }
		public MRuleTargetType TargetType { get; set; }
		public int Condition { get; set; }
		public string Param { get; set; }
		public int ParamType { get; set; }
		public string Value1 { get; set; }
		public string Value1Type { get; set; }
		public int WindowSize { get; set; }
		public int IgnoreTooFast { get; set; }
		public int MinDuration { get; set; }
		public bool State { get; set; }
		public MRuleScheduleEditModel Schedule { get; set; }
		public GetNodeParamItem[] Params { get; set; }
		public MRuleUsersEditModel NotifyUsers { get; set; }
		public JTreeItem[] Targets { get; set; }
		public JTreeItem[] TargetLists { get; set; }
		public JTreeItem[] TargetsVTC { get; set; }
		public MRuleValidatorSpeed ValidatorSpeed { get; set; } = new MRuleValidatorSpeed();
		public MRuleValidatorParam ValidatorParam { get; set; } = new MRuleValidatorParam();
		/// <summary>
		/// This is a field, not a property, so both constructors set it. It puts a "default" entry
		/// before WebConsts.LangNames.
		/// </summary>
		public NameItemString[] Langs = new NameItemString[] { new NameItemString("default", Localizer.Common.DefaultLang) }.Concat(WebConsts.LangNames).ToArray();
		public NameItemString[] SoundFiles { get; set; }
		public NameItem[] Apps { get; set; }
		/// <summary>
		/// This is also a field that both constructors set. It sorts MRules.Variables by the string
		/// form of each item's Value.
		/// </summary>
		public LookUpEditItem[] Variables = MRules.Variables.OrderBy(p => p.Value.ToString()).ToArray();
		public MRuleRuleLinkEditModel[] LinkedRules { get; set; }
		public MRuleActionEditModel Actions { get; set; }
		public bool HideVRN { get; set; }
		/// <summary>
		/// Obsolete with error set to true makes any direct call a compile error, but serializers
		/// can still reach it through reflection.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZE", true)] public MRuleEditModel() { }
		/// <summary>
		/// Fills every editable field from item and adds lookups from stg for the given org. The
		/// lookups are the org's enabled channels, the car tree, the car lists, the apps and the
		/// parameters of the chosen target.
		/// </summary>
		public MRuleEditModel(DBMRule item, MRuleTargetType ttype, AllowedOrgItem org, IResolverContext resolverContext, IGlobalSettings settings, DBStorage stg, DBLayer.Interfaces.IUserInfo currentUser, IUrlFactory urlFactory, Dictionary<int, OnlineUser> activeUsers, TimeZoneInfo timeZone)
		{
			ID = item.ID;
			IDC = item.IDC;
			Severity = item.Severity;
			State = item.State;
			Name = string.IsNullOrWhiteSpace(item.Name) ? "" : item.Name;
			// A missing window gives 0 and partial minutes are dropped, so 90 seconds becomes 1.
			// Save turns 0 or less back into null.
			WindowSize = (int)(item.WindowSize?.TotalMinutes ?? 0);
			// Only the first condition item can be edited. A missing condition or item list falls
			// back to a default RuleParamItem.
			var cd = (item.Condition ?? new RuleCondition()).Items?.FirstOrDefault() ?? new RuleParamItem();
			Condition = (int)cd.Condition;
			// Stores the numeric enum value before the name, so type 3 with name "a" gives "3:a".
			// Save splits this again with parseParameter.
			Param = string.Format("{0}:{1}", ((int)cd.ParameterType), cd.Parameter);
			Value1Type = cd.ValueType;
			Value1 = prepareValue(cd.Value, cd.ValueType);
			PutToJournal = item.Action?.Journal ?? false;
			Actions = new MRuleActionEditModel(item.Action ?? MRuleAction.Default());
			IgnoreTooFast = item.IgnoreTooFast;
			MinDuration = item.MinDuration;
			ExecType = (int)item.ExecType;
			Template = item.MsgTemplate ?? MultiLangText.ConvertText("");
			Subject = item.MsgSubject ?? MultiLangText.ConvertText("");
			ValidatorSpeed = item.ValidatorSpeed ?? new MRuleValidatorSpeed();
			ValidatorParam = item.ValidatorParam ?? new MRuleValidatorParam();
			// The validator parameter is only re-encoded and reformatted when the validator is
			// enabled and has a value. Otherwise it is left as stored.
			if (ValidatorParam.Enabled && !string.IsNullOrEmpty(ValidatorParam.Value))
			{
				ValidatorParam.Parameter = string.Format("{0}:{1}", ((int)ValidatorParam.ParameterType), ValidatorParam.Parameter);
				ValidatorParam.Value = prepareValue(ValidatorParam.Value, ValidatorParam.ValueType);
			}
			// Reads only four columns of the org. A missing org goes to ThrowIfNull with the
			// access-denied text.
			var curq = stg.Orgs.Select(p => new { p.ID, p.IDG, p.EnabledChannels, p.Inheritance }).FirstOrDefault(p => p.ID == org.ID).ThrowIfNull(Localizer.Common.AccessDenied);
			NotifyType cur;
			// When the org restricts channels and belongs to a group, the group's channels apply.
			// A group that cannot be found gives no channels (0).
			if (curq.Inheritance.HasFlag(OrgInheritance.RestrictChannels) && curq.IDG.HasValue)
			{
				var cgr = stg.OrgGroups.Find(curq.IDG.Value);
				cur = cgr == null ? 0 : cgr.EnabledChannels;
			}
			else
				cur = curq.EnabledChannels;
			Targets = new Builders.TreeItemsBuilder<DBCar>(stg, org.ID, it => Extenders.ImageUrl.CarImage(settings.GetImage(GarraTix.ElementType.Car, it.UID), 24, true),
				it => it.Type == GroupNodeType.Element ? settings.TreePropertiesDevice<TreePropertiesItem>(it.UID, org.Flags.HasFlag(BCFlags.HideNumber)) : null, Builders.JTreeItemFactory.GetComparer(currentUser.SortType))
				.Build(false, currentUser.Restrictions.PeriodOn ? currentUser.Restrictions.AllowedCars : null);
			// The first filter runs in the database. After ToArray, the company, sorting and flag
			// filters run in memory, keeping lists flagged OnlyNameCars or GroupByUserGroups.
			TargetLists = stg.CarLists.Where(p => p.CarListItems.Any()).ToArray().Where(p => p.IDC == item.IDC).OrderBy(p => p.Name).ToArray().Where(p => p.Flags.HasFlag(CarListFlags.OnlyNameCars) || p.Flags.HasFlag(CarListFlags.GroupByUserGroups)).Select(p => new Builders.JTreeItem(p.ID, p.Name, false, "fa-file-alt")
			{ data = new TreePropertiesItem() })
			.ToArray();
			// The virtual-tree target list is always empty in this model.
			TargetsVTC = new JTreeItem[0];
			Schedule = new MRuleScheduleEditModel(item.Schedule ?? MRuleSchedule.Default());
			NotifyUsers = new MRuleUsersEditModel()
			{
				NotifyUsers = item.GetUserNotifies(NotifyType.None).Convert(DBStorage_User_Extenders.GetUsers(stg, item.IDC).ToArray(), activeUsers, item.ID == 0)
			};
			SoundFiles = resolverContext.GetService<ISystemPaths>().GetSoundFiles();
			Apps = stg.Apps.Where(p => p.Orgs.Any(c => c.ID == org.ID)).ToArray().ToNameItems();
			HideVRN = org.Flags.HasFlag(BCFlags.HideNumber);
			// Starts from no disabled channels. A flag is then added for each NotifyType value
			// that the system disables or that the org's channels lack.
			NotifyUsers.DisabledChannels = NotifyType.None;
			var sp = resolverContext.GetService<ISystemParams>();
			foreach (NotifyType item2 in Enum.GetValues(typeof(NotifyType)).Cast<NotifyType>())
				NotifyUsers.DisabledChannels |= sp.DisabledChannels.HasFlag(item2) || !cur.HasFlag(item2) ? item2 : NotifyType.None;
			TargetType = ttype;
			var helper = new MRuleHelper(stg, resolverContext, currentUser, urlFactory, timeZone);
			switch (TargetType)
			{
				case MRuleTargetType.Car:
					// A new rule (ID 0) defaults to the company's root car group. Otherwise the
					// stored target column is used, and null becomes 0.
					TargetID = item.ID == 0 ? stg.GetRootGroup<DBCar>(item.IDC)?.ID ?? 0 : item.IDCAR ?? 0;
					// Params stays empty when there is no target or when the helper returns null.
					Params = TargetID == 0 ? new GetNodeParamItem[0] : helper.GetParamsNode(TargetID)?.parms ?? new GetNodeParamItem[0];
					break;
				case MRuleTargetType.CarList:
					TargetID = item.ID == 0 ? stg.GetRootGroup<DBCar>(item.IDC)?.ID ?? 0 : item.IDCL ?? 0;
					Params = TargetID == 0 ? new GetNodeParamItem[0] : helper.GetParamsCarList(TargetID)?.parms ?? new GetNodeParamItem[0];
					break;
				case MRuleTargetType.VirtualTree:
					TargetID = item.ID == 0 ? stg.GetRootGroup<DBCar>(item.IDC)?.ID ?? 0 : item.IDVTC ?? 0;
					Params = TargetID == 0 ? new GetNodeParamItem[0] : helper.GetParamsVTC(TargetID)?.parms ?? new GetNodeParamItem[0];
					break;
			}
			// Only the first link whose parent is this rule is loaded. Its state is shown as 1 or
			// 0.
			var linkRule = stg.MRuleLinks.FirstOrDefault(p => p.IDP == item.ID);
			if (linkRule != null)
				(Actions.LinkState, Actions.LinkID, Actions.Link) = (linkRule.State ? 1 : 0, linkRule.IDCHILD, true);
		}
		/// <summary>
		/// Empty date or time values give "". DateTime values use Common.FMT_Date. A TimeSpan such
		/// as 08:30 is added to today's date and shown as a short time in the current culture. Any
		/// other type is returned unchanged.
		/// </summary>
		private string prepareValue(string value, string valueType)
		{
			switch (valueType)
			{
				case "System.DateTime":
					return string.IsNullOrEmpty(value) ? "" : ExtendersParsers.ParseDateTime(value).ToString(Common.FMT_Date);
				case "System.TimeSpan":
					return string.IsNullOrEmpty(value) ? "" : (DateTime.Now.Date.Add(ExtendersParsers.ParseTimeSpan(value))).ToShortTimeString();
				default:
					return value;
			}
		}
		/// <summary>
		/// Splits on the first colon. With no colon, or a prefix that is not a valid enum name or
		/// number, the type falls back to Tabular. "3:a:b" gives Parameter "a:b".
		/// </summary>
		private (MRuleParameterType ParameterType, string Parameter) parseParameter(string from)
		{
			var pos = from.IndexOf(':');
			return pos < 0 ? (MRuleParameterType.Tabular, from) : (Enum.TryParse<MRuleParameterType>(from.Substring(0, pos), out var ss) ? ss : MRuleParameterType.Tabular, from.Substring(pos + 1));
		}
		/// <summary>
		/// Loads the rule by ID, or creates one in company IDC when none is found. It then
		/// validates and copies every field and saves the rule and its link together. It returns
		/// true only for a new rule.
		/// </summary>
		public bool Save(DBStorage stg, MRuleNotifyItem[] notifyUsers, MultiLangText[] template, MultiLangText[] subject)
		{
			var item = stg.MRules.Find(ID);
			if (item == null)
			{
				item = new DBMRule();
				item.IDC = IDC;
				item.State = true;
			}
			// A newly created rule has ID 0 at this point, which is what marks it as new.
			var isNew = item.ID == 0;
			item.Action = Actions.ToActions(PutToJournal);
			item.Severity = Severity;
			item.MsgTemplate = template;
			item.MsgSubject = subject;
			item.SetUserNotifies((notifyUsers ?? new MRuleNotifyItem[0]).Select(p => p.ToRuleUserNotify()).ToArray());
			// The model's validator objects are assigned by reference. Parsing on the next lines
			// therefore changes the same instance that the checks below read.
			item.ValidatorParam = ValidatorParam.ThrowIfNull("Invalid argument: ValidatorParam");
			item.ValidatorSpeed = ValidatorSpeed.ThrowIfNull("Invalid argument: ValidatorSpeed");
			if (!string.IsNullOrEmpty(ValidatorParam.Parameter))
				(item.ValidatorParam.ParameterType, item.ValidatorParam.Parameter) = parseParameter(ValidatorParam.Parameter);
			if (ValidatorParam.Enabled)
			{
				if (string.IsNullOrEmpty(ValidatorParam.Parameter) || string.IsNullOrEmpty(ValidatorParam.Value) || string.IsNullOrEmpty(ValidatorParam.ValueType))
					throw new ArgumentException(Localizer.Account.InvalidField + ": ValidatorParam");
			}
			if (ValidatorSpeed.Enabled)
			{
				// An enabled speed range needs two non-negative bounds with From no larger than
				// To. From 60 with To 40 throws.
				if (ValidatorSpeed.From < 0 || ValidatorSpeed.To < 0 || ValidatorSpeed.From > ValidatorSpeed.To)
					throw new ArgumentException(Localizer.Account.InvalidField + ": ValidatorSpeed");
			}
			if (string.IsNullOrEmpty(Value1))
				throw new ArgumentException(Localizer.Account.InvalidField + ": Value1");
			if (string.IsNullOrEmpty(Value1Type))
				throw new ArgumentException(Localizer.Account.InvalidField + ": Value1Type");
			// A single-value condition: the upper bound ValueTo copies Value1 and its type.
			var p1 = new RuleParamItem()
			{ Condition = (MRuleType)Condition, Value = Value1, ValueType = Value1Type, ValueTo = Value1, ValueToType = Value1Type };
			// A blank name is stored as null. The constructor shows null as "".
			item.Name = string.IsNullOrWhiteSpace(Name) ? null : Name;
			item.State = State;
			item.IgnoreTooFast = IgnoreTooFast;
			item.MinDuration = MinDuration;
			item.ExecType = (MRuleExecuteType)ExecType;
			item.WindowSize = WindowSize <= 0 ? null : TimeSpan.FromMinutes(WindowSize);
			(p1.ParameterType, p1.Parameter) = parseParameter(Param);
			// The condition is always rebuilt as one AND group holding just this item.
			item.Condition = new RuleCondition(RuleParamCondition.AND, new RuleParamItem[] { p1 });
			item.Schedule = new MRuleSchedule()
			{
				Enabled = Schedule.Enabled,
				BlockMode = (MRuleExecuteType)Schedule.BlockMode,
				Mode = (MRuleScheduleMode)Schedule.Mode,
				Items = Schedule.Simple.Select(p => new DailyScheduleItem(p.Flags, p.Enabled)).ToArray(),
				CustomItems = Schedule.Custom.Select(p => new DailyScheduleCustomItem(ExtendersParsers.ParseTimeSpan(p.From), ExtendersParsers.ParseTimeSpan(p.To), p.Flags)).ToArray(),
			};
			// Only the column for the chosen type is set and the other two are cleared. A target
			// that cannot be found leaves all three null.
			switch (TargetType)
			{
				case MRuleTargetType.Car:
					item.IDCAR = stg.Cars.Find(TargetID)?.ID;
					item.IDCL = null;
					item.IDVTC = null;
					break;
				case MRuleTargetType.CarList:
					item.IDCAR = null;
					item.IDCL = stg.CarLists.Find(TargetID)?.ID;
					item.IDVTC = null;
					break;
				case MRuleTargetType.VirtualTree:
					item.IDCAR = null;
					item.IDCL = null;
					item.IDVTC = stg.VirtualTreeCars.Find(TargetID)?.ID;
					break;
			}
			// The rule is saved first. Every old link with this rule as parent is then deleted,
			// and at most one link is added, only when Link is set and LinkID is positive.
			stg.InTransaction(tr =>
			{
				tr.Save(item);
				tr.MRuleLinks.Where(p => p.IDP == item.ID).DeleteByQuery();
				if (Actions.Link)
				{
					if (Actions.LinkID.HasValue)
					{
						if (Actions.LinkID.Value > 0)
							tr.Add(new DBMRuleLink() { IDP = item.ID, IDCHILD = Actions.LinkID.Value, State = Actions.LinkState > 0, UID = Guid.NewGuid() });
					}
				}
				tr.SaveChanges();
			});
			// Copies the stored ID back so that the caller can see the ID of a newly created rule.
			ID = item.ID;
			return isNew;
		}
	}
}
