/*
 * Loads and saves the per-user notification limits of one org, stored as JSON in RuleLimit user
 * settings keyed by org and user. The edit model reads the org, its users, their roles and their
 * stored limits into JMRuleLimit rows, and works out which channels are disabled. The posted save
 * model writes each row back and creates any missing settings. JMRuleLimit converts between the
 * stored MRuleLimit and the flat row form.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Extenders;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
	public class JMRuleSaveLimitModel
	{
		public int ID { get; set; }
		public JMRuleLimit[] Items { get; set; }

		public void Save(DBStorage tr)
		{
			// All existing limit settings of the org are loaded once and then matched to the
			// posted items by user ID in memory.
			var items = tr.USettings
						.Where(
							p => p.IDORG == ID &&
								p.IDT == SettingType.RuleLimit
						).ToArray();

			foreach (var item in Items)
			{
				var setting = items.FirstOrDefault(p => p.IDUSER == item.ID);

				if (setting == null)
				{
					setting = new DBUSetting()
					{
						IDORG = ID,
						IDUSER = item.ID,
						IDT = SettingType.RuleLimit
					};
				}

				setting.Value = new MRuleLimit
				{
					LimitType = (MRuleLimitType)item.LType,
					NJabber = item.NJabber,
					NMail = item.NMail,
					NSMS = item.NSMS,
					NSkype = item.NSkype,
					NTelegram = item.NTelegram,
					NWhatsapp = item.NWhatsapp,
					NViber = item.NViber,
					NViberBot = item.NViberBot
				}.ToJson();

				// Each setting is passed with false, and the single SaveChanges after the loop
				// commits the whole batch.
				tr.Save(setting, false);
			}
			tr.SaveChanges();
		}
	}

	public class JMRuleEditLimitModel : JMRuleSaveLimitModel
	{
		public NotifyType DisabledChannels { get; set; }

		public JMRuleEditLimitModel(DBStorage stg, int id, DBLayer.ISystemParams SystemParams)
		{
			var roles = stg.Roles.ToDictionary(p => p.ID, p => p);
			var oroles = stg.OrgRoles.Where(p => p.IDC == id).ToArray();
			var org = stg.Orgs
				.Where(p => p.ID == id)
				.Include(p => p.Group)
				.FirstOrDefault()
				.ThrowIfNull(Localizer.Common.AccessDenied);

			var ogroles = org.IDG == null
				? null
				: stg.OrgGroupRoles
					.Where(p => p.IDG == org.IDG)
					.ToArray();

			// If a user has several limit rows, only the value of the first one is used.
			var settings = stg.USettings
							.Where(
								p => p.IDORG == id && p.IDT == SettingType.RuleLimit
							).ToArray()
							.GroupBy(p => p.IDUSER)
							.ToDictionary(p => p.Key, p => p.First().Value);

			var users = stg.GetUsers(id).ToArray();

			var disabled = org.GetInherited(OrgInheritance.RestrictChannels, o => o.EnabledChannels);

			foreach (NotifyType val in Enum.GetValues(typeof(NotifyType)))
			{
				// A channel counts as disabled when the system disables it or when the org's
				// inherited enabled channels lack it; None adds nothing to the flags.
				DisabledChannels |= SystemParams.DisabledChannels.HasFlag(val) || !disabled.HasFlag(val) ? val : NotifyType.None;
			}

			ID = id;

			Items = users.Select(p =>
			{
				// Users with no stored limit, or whose stored JSON yields null, get a limit of
				// type All.
				var setting = settings.IfFound(
					p.ID,
					value =>
					{
						var val = value.FromJson<MRuleLimit>();
						if(val == null)
						{
							val = new MRuleLimit()
							{
								LimitType = MRuleLimitType.All
							};
						}
						return val;
					},
					new MRuleLimit { LimitType = MRuleLimitType.All }
				);

				var oritem = oroles.FirstOrDefault(
					f => f.IDC == id && f.IDUSER == p.ID
				);

				var grpoles = ogroles?.FirstOrDefault(
					f => f.IDUSER == p.ID
				);

				// A direct org role wins over the role from the org's group; with neither, the
				// role name and color are left empty.
				DBRole role = null;

				if (oritem != null)
				{
					role = roles[oritem.IDROLE];
				}
				else if (grpoles != null)
				{
					role = roles[grpoles.IDROLE];
				}

				// Login falls back from login to mail to FIO to the numeric ID, and the rows are
				// sorted by that text.
				return new JMRuleLimit(setting)
				{
					ID = p.ID,
					Login = p.Login ?? p.Mail ?? p.FIO ?? p.ID.ToString(),
					RName = role != null ? role.Name : "",
					RColor = role != null ? "#" + role.Color : ""
				};
			}).OrderBy(p => p.Login)
			.ToArray();
		}
	}

	public class JMRuleLimit : MRuleBaseNotify
	{
		public int ID { get; set; }
		public int LType { get; set; }
		public string Login { get; set; }
		public string RName { get; set; }
		public string RColor { get; set; }

		public JMRuleLimit() : base() { }

		public JMRuleLimit(MRuleLimit d)
		{
			LType = (int)d.LimitType;
			NMail = d.NMail;
			NJabber = d.NJabber;
			NSMS = d.NSMS;
			NSkype = d.NSkype;
			NTelegram = d.NTelegram;
			NViber = d.NViber;
			NWhatsapp = d.NWhatsapp;
			NViberBot = d.NViberBot;
		}
	}
}
