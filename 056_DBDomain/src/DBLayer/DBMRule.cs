/*
 * Defines the rule entity and the JSON-stored shapes it carries: condition, actions, recipients,
 * schedule and validators. GetUserNotifies builds the recipient list. It walks the channel
 * validators, reads each channel's action item through MRuleAction's null-safe indexer, and splits
 * enabled text into accounts. It then appends the explicit UserNotify entries with their Lang
 * filled in. MRuleStatItem flattens per-channel counts into fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Newtonsoft.Json;
using EntityFramework.Extensions;
using System.Linq;
using System;
using NLog;
using GarraTix;
using GarraTix.Extenders;
using Shared;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("MRule")]
	public class DBMRule : BaseLoggableEntity
	{
		/// <summary>
		/// Only the channels keyed here can yield recipients from action text. ICQ always rejects,
		/// so ICQ text never produces a recipient. Every other channel accepts either its own
		/// address format or a valid property name.
		/// </summary>
		private static readonly Dictionary<NotifyType, Func<string, bool>> VALIDATORS = new Dictionary<NotifyType, Func<string, bool>>
		{
			[NotifyType.Mail] = (s) => s.IsValidEmail() || s.IsValidPropertyName(),
			[NotifyType.Jabber] = (s) => s.IsValidJabber() || s.IsValidPropertyName(),
			[NotifyType.ICQ] = (s) => false,
			[NotifyType.SMS] = (s) => s.IsValidPhone() || s.IsValidPropertyName(),
			[NotifyType.Skype] = (s) => s.IsValidSkype() || s.IsValidPropertyName(),
			[NotifyType.Telegram] = (s) => s.IsValidTelegram() || s.IsValidPropertyName(),
			[NotifyType.Viber] = (s) => s.IsValidPhone() || s.IsValidPropertyName(),
			[NotifyType.ViberBot] = (s) => s.IsValidViberBot() || s.IsValidPropertyName(),
			[NotifyType.Whatsapp] = (s) => s.IsValidPhone() || s.IsValidPropertyName()
		};

		public static readonly char[] ACCOUNT_SEPARATORS = new char[] { ',', ';', ' ' };

		public int IDC { get; set; }

		[ConvertJson]
		public RuleCondition Condition { get; set; }

		public string Name { get; set; }

		public MultiLangText[] MsgTemplate { get; set; }

		public MultiLangText[] MsgSubject { get; set; }

		public int? _OLDID { get; set; }

		public int? IDCAR { get; set; }

		public int? IDCL { get; set; }

		public int? IDVTC { get; set; }

		public bool State { get; set; }

		public int IgnoreTooFast { get; set; }

		public int MinDuration { get; set; }

		public int Severity { get; set; }

		public MRuleExecuteType ExecType { get; set; }

		[ConvertJson]
		public MRuleUserNotify[] UserNotify { get; set; }

		[ConvertJson]
		public MRuleAction Action { get; set; }

		[ConvertJson]
		public MRuleSchedule Schedule { get; set; }

		[ConvertJson]
		public MRuleValidatorSpeed ValidatorSpeed { get; set; }

		[ConvertJson]
		public MRuleValidatorParam ValidatorParam { get; set; }

		public TimeSpan? WindowSize { get; set; }

		#region CALCULATED

		[NotMapped]
		[MessagePackIgnore]
		public int LogTotal { get; set; }

		[NotMapped]
		[MessagePackIgnore]
		public int LogMonth { get; set; }
		#endregion

		/// <summary>
		/// Car, CarList, CarVT and Org resolve through their id columns and are left out of JSON
		/// and MessagePack output.
		/// </summary>
		[ForeignKey("IDCAR")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBCar Car { get; set; }

		[ForeignKey("IDCL")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBCarList CarList { get; set; }

		[ForeignKey("IDVTC")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBVirtualTreeCar CarVT { get; set; }

		[ForeignKey("IDC")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBOrg Org { get; set; }

		[InverseProperty("MRule")]
		[JsonIgnore]
		[MessagePackIgnore]
		public List<DBMRuleLog> Logs { get; set; }

		/// <summary>
		/// DBMRuleLink has two foreign keys to DBMRule, so InverseProperty pins this list to links
		/// where this rule is the parent (IDP).
		/// </summary>
		[InverseProperty("Rule")]
		[JsonIgnore]
		[MessagePackIgnore]
		public List<DBMRuleLink> Links { get; set; }

		/// <summary>
		/// The Target fields are not columns, and nothing in this class sets them.
		/// </summary>
		[NotMapped]
		[MessagePackIgnore]
		public string TargetName { get; set; }

		[NotMapped]
		[MessagePackIgnore]
		public string TargetParent { get; set; }

		[NotMapped]
		[MessagePackIgnore]
		public Guid? TargetUID { get; set; }

		/// <summary>
		/// Returns channel-derived recipients first, then the stored UserNotify entries. Channels
		/// whose flag is set in disabledChannels are skipped. Derived entries get ID 0 and no Lang,
		/// while stored entries get an empty Lang replaced by "default" in place.
		/// </summary>
		public MRuleUserNotify[] GetUserNotifies(NotifyType disabledChannels)
		{
			List<MRuleUserNotify> items = new List<MRuleUserNotify>();
			// A rule with no stored Action behaves as MRuleAction.Default, where only Popup is on.
			// Popup has no validator, so no channel text is read from it.
			var action = this.Action ?? MRuleAction.Default();
			foreach (var v in DBMRule.VALIDATORS)
			{
				if (disabledChannels.HasFlag(v.Key)) continue;
				
				// The indexer never returns null, and a missing channel comes back disabled, so no
				// null check is needed.
				var n = action[v.Key];
				if (n.State)
				{
					items.AddRange(getCustomNotifies(v.Key, n.State, n.Text, v.Value));
				}
			}

			var csms = this.UserNotify ?? new MRuleUserNotify[0];
			foreach(var itm in csms)
			{
				if(string.IsNullOrEmpty(itm.Lang))
				{
					itm.Lang = "default";
				}
			}
			// Stored entries are appended as-is without validation or de-duplication against the
			// derived ones.
			items.AddRange(csms);

			return items.ToArray();
		}

		private MRuleUserNotify[] getCustomNotifies(NotifyType type, bool use, string values, Func<string, bool> validator)
		{
			if (!use)
			{
				return new MRuleUserNotify[0];
			}
			else
			{
				// Null or whitespace-only text becomes empty here and yields no recipients.
				values = (values ?? "").Trim();
				if (!string.IsNullOrEmpty(values))
				{
					var emails = values.Split(DBMRule.ACCOUNT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries)
						.Select(p => p.Trim())
						.Where(validator)
						.Distinct()
						.Select(p => new MRuleUserNotify(0, type, p))
						.ToArray();

					return emails;
				}
				else
				{
					return new MRuleUserNotify[0];
				}
			}
		}

		/// <summary>
		/// The array is stored by reference, and its items' empty Lang values are set to "default"
		/// in place. Null clears UserNotify.
		/// </summary>
		public void SetUserNotifies(MRuleUserNotify[] items)
		{
			UserNotify = items;
			if (items != null)
			{
				foreach (var itm in items)
				{
					if (string.IsNullOrEmpty(itm.Lang))
					{
						itm.Lang = "default";
					}
				}
			}
		}
	}

	public class RuleCondition
	{
		public RuleParamItem[] Items { get; set; }

		public RuleParamCondition Condition { get; set; }

		public RuleCondition()
		{

		}

		/// <summary>
		/// With no items passed, Items becomes an empty array rather than null.
		/// </summary>
		public RuleCondition(RuleParamCondition condition, params RuleParamItem[] items)
		{
			this.Condition = condition;
			this.Items = items;
		}
	}

	public class RuleParamItem
	{
		public string Parameter { get; set; }

		public MRuleParameterType ParameterType { get; set; }

		public MRuleType Condition { get; set; }

		public string Value { get; set; }

		public string ValueType { get; set; }

		public string ValueTo { get; set; }

		public string ValueToType { get; set; }
	}

	public class MRuleUserNotify
	{
		public int ID { get; set; }
		public NotifyType Channels { get; set; }
		public string Lang { get; set; }
		public string Value { get; set; }


		public MRuleUserNotify()
		{ }

		public MRuleUserNotify(int id, NotifyType type, string p = null)
		{
			ID = id;
			Channels = type;
			Value = p;
		}
	}

	public class MRuleAction
	{
		public Dictionary<NotifyType,MRuleActionItem> Items { get; set; }

		public MRuleWSDataType DataType { get; set; }

		public MRuleWSMethod Method { get; set; }

		public MRuleActionFile Operation { get; set; }


		public string SoundFile { get; set; }

		public bool SoundState { get; set; }

		public bool Journal { get; set; }

		public int? AppID { get; set; }

		public MRuleActionData AppDataOperation { get; set; }

		public string AppDataName { get; set; }

		/// <summary>
		/// Popup starts enabled and Push disabled. The other channels use the parameterless item,
		/// so their State is false. Journal starts true.
		/// </summary>
		public static MRuleAction Default()
		{
			return new MRuleAction()
			{
				Items = new Dictionary<NotifyType, MRuleActionItem>
				{
					[NotifyType.Popup] = new MRuleActionItem() { State = true },
					[NotifyType.Push] = new MRuleActionItem() { State = false },
					[NotifyType.Mail] = new MRuleActionItem(),
					[NotifyType.Jabber] = new MRuleActionItem(),
					[NotifyType.SMS] = new MRuleActionItem(),
					[NotifyType.Skype] = new MRuleActionItem(),
					[NotifyType.Telegram] = new MRuleActionItem(),
					[NotifyType.Viber] = new MRuleActionItem(),
					[NotifyType.ViberBot] = new MRuleActionItem(),
					[NotifyType.Whatsapp] = new MRuleActionItem(),
					[NotifyType.FileAction] = new MRuleActionItem(),
					[NotifyType.WebService] = new MRuleActionItem(),
					[NotifyType.AppData] = new MRuleActionItem()
				},
				
				SoundFile = "",
				Journal = true,
				AppDataName = ""
			};
		}

		/// <summary>
		/// The getter needs Items to be non-null. A missing key or null value yields a fresh
		/// disabled item with Lang "default" and empty text, and that item is not stored.
		/// </summary>
		[JsonIgnore]
		public MRuleActionItem this[NotifyType idx]
		{
			get
			{
				if (!Items.TryGetValue(idx, out var v))
				{
					return new MRuleActionItem("default", "", false);
				}
				return v ?? new MRuleActionItem("default", "", false);
			}
			// A null value is replaced by a disabled default item, so Items never holds null
			// through this setter.
			set
			{
				if (Items.ContainsKey(idx))
				{
					Items[idx] = value ?? new MRuleActionItem("default", "", false);
				}
				else
				{
					Items.Add(idx, value ?? new MRuleActionItem("default", "", false));
				}
			}
		}
	}

	public class MRuleActionItem : MultiLangText
	{
		public bool State { get; set; }

		public MRuleActionItem()
		{

		}

		/// <summary>
		/// A null or empty lang falls back to MultiLangText.LangDefault, and a null value becomes
		/// an empty text.
		/// </summary>
		public MRuleActionItem(string lang, string value, bool state)
		{
			Lang = string.IsNullOrEmpty(lang) ? MultiLangText.LangDefault : lang;
			Text = value ?? "";
			State = state;
		}
	}

	public class MRuleBaseNotify
	{
		public int NSkype { get; set; }
		public int NMail { get; set; }
		public int NJabber { get; set; }

		public int NSMS { get; set; }
		public int NTelegram { get; set; }

		public int NViber { get; set; }


		public int NViberBot { get; set; }

		public int NWhatsapp { get; set; }

		[Obsolete]
		public int NICQ { get; set; }
		[Obsolete]
		public int NFacebook { get; set; }

	}

	public class MRuleLimit : MRuleBaseNotify
	{
		public MRuleLimitType LimitType { get; set; }
	}

	public class MRuleStatItem : MRuleBaseNotify
	{
		public int IDUSER { get; set; }

		public string RColor { get; set; }

		public string Role { get; set; }

		public string Login { get; set; }

		public MRuleStatItem()
		{
		}

		/// <summary>
		/// Each count comes from the first entry of that channel type, and 0 is used when none
		/// exists. For [Mail 3, Mail 5, SMS 2], NMail is 3, NSMS is 2 and the rest are 0.
		/// </summary>
		public MRuleStatItem(StatByBaseItem[] value)
		{
			this.NMail = value.FirstOrDefault(c => c.NotifyType == NotifyType.Mail)?.Count ?? 0;
			this.NICQ = value.FirstOrDefault(c => c.NotifyType == NotifyType.ICQ)?.Count ?? 0;
			this.NFacebook = value.FirstOrDefault(c => c.NotifyType == NotifyType.Facebook)?.Count ?? 0;
			this.NJabber = value.FirstOrDefault(c => c.NotifyType == NotifyType.Jabber)?.Count ?? 0;
			this.NViber = value.FirstOrDefault(c => c.NotifyType == NotifyType.Viber)?.Count ?? 0;
			this.NViberBot = value.FirstOrDefault(c => c.NotifyType == NotifyType.ViberBot)?.Count ?? 0;
			this.NSMS = value.FirstOrDefault(c => c.NotifyType == NotifyType.SMS)?.Count ?? 0;
			this.NSkype = value.FirstOrDefault(c => c.NotifyType == NotifyType.Skype)?.Count ?? 0;
			this.NTelegram = value.FirstOrDefault(c => c.NotifyType == NotifyType.Telegram)?.Count ?? 0;
			this.NWhatsapp = value.FirstOrDefault(c => c.NotifyType == NotifyType.Whatsapp)?.Count ?? 0;
		}
	}

	public class MRuleSchedule
	{
		public bool Enabled { get; set; }

		public MRuleScheduleMode Mode { get; set; }

		public DailyScheduleItem[] Items { get; set; }

		public DailyScheduleCustomItem[] CustomItems { get; set; }

		public MRuleExecuteType BlockMode { get; set; }

		public static MRuleSchedule Default()
		{
			// Items takes whatever DailyScheduleExtenders.OrDefault returns for null. The schedule
			// starts disabled in Simple mode with BlockMode Both.
			return new MRuleSchedule() { Enabled = false, Mode = MRuleScheduleMode.Simple, Items = DailyScheduleExtenders.OrDefault(null), CustomItems = new DailyScheduleCustomItem[0], BlockMode = MRuleExecuteType.Both };
		}
	}

	public class MRuleValidatorSpeed
	{
		public bool Enabled { get; set; }

		public double From { get; set; }

		public double To { get; set; }

		/// <summary>
		/// Renders, for example, "True: 10-60".
		/// </summary>
		public override string ToString() => $"{Enabled}: {From}-{To}";
	}

	public class MRuleValidatorParam
	{
		public bool Enabled { get; set; }

		/// <summary>
		/// The non-null defaults make ToString on a fresh instance print "False:  Equal  ()".
		/// </summary>
		public string Parameter { get; set; } = "";

		public MRuleParameterType ParameterType { get; set; }

		public MRuleType Condition { get; set; } = MRuleType.Equal;

		public string Value { get; set; } = "";

		public string ValueType { get; set; } = "";

		public override string ToString() => $"{Enabled}: {Parameter} {Condition} {Value} ({ValueType})";
	}
}
