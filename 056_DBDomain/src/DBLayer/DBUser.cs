/*
 * Maps a row of the Users table: login, contact, validity periods, password ageing, authentication
 * and interface preferences, plus navigation lists for messages and organisation roles.
 * IsPasswordExpired judges password age in UTC. CopyTo moves the user-editable profile fields onto
 * another instance.
 */
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
	[Table("Users")]
	public class DBUser : BaseLoggableEntity
	{
		public bool State { get; set; }
		public string FIO { get; set; }
		public string Login { get; set; }
		public string Mail { get; set; }

		[JsonIgnore]
		public byte[] PassHash { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? SDUTC { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? EDUTC { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? VSDUTC { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? VEDUTC { get; set; }

		public bool PeriodOn { get; set; }
		public bool DeleteExpired { get; set; }
		public bool NotifyAboutDeletion { get; set; }

		[ConvertJson(false)]
		public UserActionItems Action { get; set; }
		public int UTCOffset { get; set; }
		public string ConfirmData { get; set; }

		public int SortType { get; set; }
		public string SortBy { get; set; }
		public string AuthUID { get; set; }
		
		public UserAuthType AuthType { get; set; }
		[ConvertKind(DateTimeKind.Utc)]
		public DateTime PassChanged { get; set; }
		public int PassLifeDays { get; set; }
		public UserInterfaceType InterfaceType { get; set; }

		public UserFlags Flags { get; set; }
		public int? _OLDID { get; set; }

		/// <summary>
		/// The plain password is neither stored in a column nor packed by MessagePack, so it exists
		/// only on the object in memory.
		/// </summary>
		[NotMapped, MessagePackIgnore]
		public string Pass { get; set; }
		public string InterfaceTheme { get; set; }
		public UserEnableType EnabledType { get; set; }

		[ConvertJson(false)]
		public DailyScheduleItem[] EnabledSchedule { get; set; }
		
		[ConvertJson(false)]
		public UserAllowedIP[] AllowedIP { get; set; }
		
		public TwoFA Enable2FA { get; set; }
		public string Options2FA { get; set; }
		
		[InverseProperty("User"), JsonIgnore, MessagePackIgnore]
		public List<DBOrgMessage> Messages { get; set; }

		[InverseProperty("User"), JsonIgnore, MessagePackIgnore]
		public List<DBOrgRole> OrgRoles { get; set; }

		[InverseProperty("User"), JsonIgnore, MessagePackIgnore]
		public List<DBOrgGroupRole> OrgGroupRoles { get; set; }

		public bool IsPasswordExpired()
		{
			// A life of zero or less turns expiry off.
			if (PassLifeDays <= 0)
				return false;

			// Changed at noon on day 0 with a 30-day life, the password counts as expired from
			// just after noon on day 30.
			return PassChanged.AddDays(PassLifeDays) < DateTime.UtcNow;
		}

		public bool HasExternalRestrictions() => AuthType == UserAuthType.AGServer || AuthType == UserAuthType.Windows;

		public DBUser CopyTo(DBUser to)
		{
			to.FIO = FIO;
			// Clean normalises this user's Action in place and returns that same instance, so both
			// users then refer to one object.
			to.Action = Action.Clean();
			// Mail is read from the cleaned mail entry, so it is a comma-joined list without
			// duplicates.
			to.Mail = Action[NotifyType.Mail];
			to.State = State;
			to.UTCOffset = UTCOffset;
			to.InterfaceTheme = InterfaceTheme;
			to.SortBy = SortBy;
			to.SortType = SortType;
			to.InterfaceType = InterfaceType;

			return to;
		}

		
	}
}
