/*
 * Turns stored access tokens into display rows, and holds several other view models used by the
 * map extension. Load checks that the current user may view users of the requested organisation
 * and reads the tokens created within a time window. It then deserializes each token's payload,
 * keeps those bound to that organisation and loads every referenced car in one query. Each row
 * then goes to getToken, which builds the JToken through its constructor and adds a summary of its
 * targets. The other classes carry data: column descriptions that convert to and from stored
 * column items, an organisation entry that starts with a placeholder tree, and a copy of a user
 * token.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;

using Map.Extensions.Extenders;

using Shared;

using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Localization;

namespace Map.Extensions.Models
{
	public class JToken
	{
		public int ID
		{
			get;
		}
		public Guid UID
		{
			get;
		}
		/// <summary>
		/// Set by Load after construction; the constructor leaves it null.
		/// </summary>
		public string Link
		{
			get;
			set;
		}
		public string SD
		{
			get;
		}
		public string ED
		{
			get;
		}
		public string DT
		{
			get;
		}
		public NameItem User
		{
			get;
		}
		public NameItem Org
		{
			get;
			// Set by getToken from the payload's organisation ID and the allowed organisation's
			// name; the constructor does not set it.
			set;
		}
		public string LastUsed
		{
			get;
		}
		/// <summary>
		/// Underscore-prefixed properties keep the raw stored DateTime without UTCOffset, while the
		/// unprefixed strings are shifted and formatted for display; a missing stored value falls
		/// back to a fixed DateTime rather than staying empty.
		/// </summary>
		public DateTime _LastUsed
		{
			get;
		}
		public bool IsValid
		{
			get;
		}
		/// <summary>
		/// Filled by getToken with at most two entries, one per group returned by SplitByType.
		/// </summary>
		public JTokenTarget[] Targets
		{
			get;
			set;
		}
		public DateTime _SD
		{
			get;
		}
		public DateTime _ED
		{
			get;
		}
		public DateTime _DT
		{
			get;
		}
		public JToken(DBToken p, TimeSpan UTCOffset, CommonFields commonFields, string userLogin)
		{
			DateTime utcNow = DateTime.UtcNow;

			ID = p.ID;
			UID = p.UID;
			// Display strings add UTCOffset, and a missing ValidFrom or ValidTo yields an empty
			// string instead of a formatted date.
			DT = (p.DT + UTCOffset).ToShortDateTimeString();
			_DT = p.DT;
			SD = (p.ValidFrom?.Add(UTCOffset).ToShortDateTimeString() ?? "");
			_SD = (p.ValidFrom.HasValue ? p.ValidFrom.Value : new DateTime(2000, 1, 1));
			ED = (p.ValidTo?.Add(UTCOffset).ToShortDateTimeString() ?? "");
			_ED = (p.ValidTo.HasValue ? p.ValidTo.Value : new DateTime(2000, 1, 1));
			User = new NameItem(p.IDUSER, userLogin);
			// Elapsed time since last use is measured against the current UTC time and followed by
			// the localized ago word. For example, a last use 90 minutes earlier passes a span of
			// 1:30 to ToCustomString.
			LastUsed = ((!p.LastUsed.HasValue) ? "" : (utcNow.Subtract(p.LastUsed.Value).ToCustomString(commonFields) + " " + Localizer.Common.Ago));
			_LastUsed = (p.LastUsed.HasValue ? p.LastUsed.Value : new DateTime(2000, 1, 1));
			IsValid = p.IsValid;
		}
		public static JToken[] Load(DBStorage stg, int id, DateTime sdUTC, DateTime edUTC, TimeSpan UTCOffset, IUrlFactory urlFactory, IApplicationHostSettings applicationHostSettings, IUserInfo CurrentUser, IGlobalSettingsContainer settingsContainer, ILocale locale)
		{
			// Without view rights on users of organisation id the result is an empty array, not
			// null.
			AllowedOrgItem @org = CurrentUser.AllowedOrg(RoleRights.UserView, id);
			if (@org == null)
			{
				return new JToken[0];
			}
			// The filter is half-open, so tokens created exactly at sdUTC are included and those
			// at edUTC are not. ToArray ends the query over stg.Tokens, so the following Select
			// with its try/catch runs in memory on the loaded rows.
			var array = (from p in stg.Tokens
						 where sdUTC <= p.DT && p.DT < edUTC
						 select new
						 {
							 item = p,
							 userLogin = p.User.Login
						 }).ToArray()
						 .Select(p =>
						 {
							 // A payload that throws while deserializing gives null and is dropped
							 // by the Where below, together with null containers and tokens for
							 // other organisations.
							 try
							 {
								 return new
								 {
									 token = p.item,
									 tokenContainer = JsonUtils.TryDeserializeNoConstructor<TokenContainer>(p.item.Value),
									 p.userLogin
								 };
							 }
							 catch
							 {
								 return null;
							 }
						 })
						 .Where(p => p != null && p.tokenContainer != null && p.tokenContainer.IDORG == id)
						 .ToArray();
			// Distinct element keys across all remaining tokens, so the cars for every row are
			// fetched with a single query and shared through the dictionary.
			int[] pelrimex = (from p in array
						 from k in p.tokenContainer.Elements.Keys
						 select k).Distinct().ToArray();
			Dictionary<int, DBCar> cars = (from p in stg.Cars
										   where pelrimex.Contains(p.ID)
										   select p).ToDictionary((DBCar p) => p.ID);
			return array.Select(p =>
			{
				JToken t = JToken.getToken(p.token, p.tokenContainer, org, p.userLogin, cars, settingsContainer, UTCOffset, locale);
				// ApplicationUrl is concatenated directly, with no separator inserted before the
				// path.
				t.Link = applicationHostSettings.ApplicationUrl + $"Strict/Token/{t.UID}";
				return t;
			}).ToArray();
		}
		/// <summary>
		/// Builds the JToken for one row and summarizes what it covers as targets. Element keys
		/// without a loaded car are skipped before the split.
		/// </summary>
		private static JToken getToken(DBToken p, TokenContainer tokenContainer, AllowedOrgItem org, string userLogin, Dictionary<int, DBCar> cars, IGlobalSettingsContainer settingsContainer, TimeSpan UTCOffset, ILocale locale)
		{
			JToken t = new JToken(p, UTCOffset, locale.LocalizationStorage.CommonFields, userLogin)
			{
				Org = new NameItem(tokenContainer.IDORG, org.Name)
			};
			List<JTokenTarget> list = new List<JTokenTarget>();
			(DBCar[] photos, DBCar[] cars2) tuple = (from e in tokenContainer.Elements
													 select (!cars.TryGetValue(e.Key, out DBCar v)) ? null : v into e
													 where e != null
													 select e).ToArray().SplitByType<DBCar>();
			DBCar[] item = tuple.photos;
			DBCar[] item2 = tuple.cars2;
			// Up to three items are listed by name, joined with commas; more are shown as a
			// localized count, so five entries become TokenGroups formatted with 5.
			if (item.Any())
			{
				list.Add(new JTokenTarget((item.Length <= 3) ? string.Join(", ", from g in item
																				 select g.Name) : string.Format(Localizer.Common.TokenGroups, item.Length)));
			}
			if (item2.Any())
			{
				// Only the first car supplies the icon, taken from the organisation's settings and
				// rendered at size 32.
				DBCar p2 = item2.First();
				list.Add(new JTokenTarget((item2.Length <= 3) ? string.Join(", ", from e in item2
																				 select e.Name) : string.Format(Localizer.Common.TokenCars, item2.Length), ImageUrl.CarImage((settingsContainer.Get(org.UID).GetImage(ElementType.Object, p2.UID)), 32, withReplaceToTransparent: true)));
			}
			t.Targets = list.ToArray();
			return t;
		}
	}
	/// <summary>
	/// One summary line of a token's targets; Icon defaults to an empty string when not given.
	/// </summary>
	public class JTokenTarget
	{
		public string Name
		{
			get;
		}
		public string Icon
		{
			get;
		}
		public JTokenTarget(string name, string icon = "")
		{
			Name = name;
			Icon = icon;
		}
	}
	public class JPropColumnInfo : JBaseColumnInfo
	{
		public string Type
		{
			get;
			set;
		}
		public bool Checked
		{
			get;
			set;
		}
		public JPropColumnInfo()
		{
		}
		/// <summary>
		/// Checked records whether a stored column exists. If it does, its alignment, caption and
		/// width are copied; otherwise the caption falls back to the name and the other layout
		/// values keep their defaults.
		/// </summary>
		internal JPropColumnInfo(string name, PropType propType, PropColumnItem storedProp)
		{
			base.Name = name;
			Type = propType.ToString();
			Checked = (storedProp != null);
			if (storedProp != null)
			{
				base.Align = storedProp.Align;
				base.Caption = storedProp.Caption;
				base.Width = storedProp.Width;
			}
			else
			{
				base.Caption = name;
			}
		}
	}
	public class JStatusColumnInfo : JBaseColumnInfo
	{
		public int id
		{
			get;
			set;
		}
		public int? parentId
		{
			get;
			set;
		}
		public string Alias
		{
			get;
			set;
		}
		public int AddValueType
		{
			get;
			set;
		}
		/// <summary>
		/// Hides a base IsGroup member, so code reading through a JBaseColumnInfo reference sees
		/// the base value, not this one.
		/// </summary>
		public new bool IsGroup
		{
			get;
			set;
		}
		public string Group
		{
			get;
			set;
		}
		public string Icon
		{
			get;
			set;
		}
		public NameItem[] Icons
		{
			get;
			set;
		}
		public int References
		{
			get;
			set;
		}
		public bool ShowText
		{
			get;
			set;
		}
		public JStatusColumnInfo()
		{
		}
		/// <summary>
		/// Null alias, group and icon become empty strings and a missing caption falls back to the
		/// name, so ToStatusColumnItem receives non-null text.
		/// </summary>
		public JStatusColumnInfo(StatusColumnItem from)
		{
			base.Name = from.Name;
			Alias = (from.Alias ?? "");
			base.Align = from.Align;
			AddValueType = (int)from.AddValueType;
			base.Caption = (from.Caption ?? from.Name);
			base.Width = from.Width;
			Group = (from.Group ?? "");
			Icon = (from.Icon ?? "");
			ShowText = from.ShowText;
		}
		/// <summary>
		/// Collects the first image of the first off status and of each on status, then drops empty
		/// names and duplicates.
		/// </summary>
		public static NameItem[] GetIcons(DevPrmInfo p)
		{
			List<string> list = new List<string>();
			if (p.offStatusInfo != null && p.offStatusInfo.Length != 0)
			{
				list.Add(p.offStatusInfo[0].imageNames?.FirstOrDefault());
			}
			if (p.onStatusesInfo != null)
			{
				DevSwitchPrmStatusInfo[] array = p.onStatusesInfo;
				foreach (DevSwitchPrmStatusInfo devSwitchPrmStatusInfo in array)
				{
					list.Add(devSwitchPrmStatusInfo.imageNames?.FirstOrDefault());
				}
			}
			list = list.Where((string c) => !string.IsNullOrEmpty(c)).Distinct().ToList();
			if (list.Any())
			{
				// The empty string is inserted first, and every entry carries the numeric value of
				// onStatusesDefined as its ID. Example: off image a with on images b and a gives
				// entries "", a, b. With no images the method returns null.
				list.Insert(0, "");
				return (from c in list
						select new NameItem((int)p.onStatusesDefined, c)).ToArray();
			}
			return null;
		}
		/// <summary>
		/// Caption is taken as is, without the name fallback of the other constructor; Icon and
		/// ShowText stay unset.
		/// </summary>
		public JStatusColumnInfo(DevPrmInfo from)
		{
			base.Name = from.name;
			base.Caption = from.caption;
			Alias = (from.alias ?? "");
			base.Align = from.hAlignment;
			AddValueType = (int)from.addValueType;
			base.Width = from.columnWidth;
			Group = (from.parentGroup?.caption ?? "");
		}
		/// <summary>
		/// When alias is non-empty only the aliases are compared, case-insensitively; otherwise
		/// both the name, case-insensitively, and AddValueType must match.
		/// </summary>
		public bool IsSameOf(string name, string alias, AddValueType addValueType)
		{
			if (!string.IsNullOrEmpty(alias))
			{
				return string.Compare(Alias ?? "", alias, ignoreCase: true) == 0;
			}
			return string.Compare(base.Name, name, ignoreCase: true) == 0 && AddValueType == (int)addValueType;
		}
		/// <summary>
		/// Null Icon or Group become empty strings, and AddValueType is cast back to its enum.
		/// </summary>
		public StatusColumnItem ToStatusColumnItem()
		{
			return new StatusColumnItem(base.Name, Alias, (AddValueType)AddValueType, base.Caption, base.Align)
			{
				Width = base.Width,
				Icon = (Icon ?? ""),
				Group = (Group ?? ""),
				ShowText = ShowText
			};
		}
	}
	public class JHintItemInfo : JStatusColumnInfo
	{
		public bool Checked
		{
			get;
			set;
		}
		public bool expanded
		{
			get;
			set;
		}
	}
	public class JUserOrgItem : NameItem
	{
		public NameItem[] VirtualTrees
		{
			get;
		}
		public NameItem Group
		{
			get;
		}
		public bool State
		{
			get;
		}
		/// <summary>
		/// Group is copied into a new NameItem. VirtualTrees always starts with the entry (0, "-"),
		/// and any supplied trees follow it in their given order.
		/// </summary>
		public JUserOrgItem(int _ID, string _Name, bool state, NameItem group, NameItem[] virtualTrees = null, bool hidden = false)
			: base(_ID, _Name)
		{
			Group = ((group != null) ? new NameItem(group.ID, group.Name) : null);
			State = state;
			VirtualTrees = new NameItem[1]
			{
				new NameItem(0, "-")
			};
			if (virtualTrees != null)
			{
				VirtualTrees = VirtualTrees.Concat(virtualTrees).ToArray();
			}
		}
	}
	public class JUserToken
	{
		public int ID
		{
			get;
			set;
		}
		public Guid UID
		{
			get;
			set;
		}
		public string Token
		{
			get;
			set;
		}
		public int IDUSER
		{
			get;
			set;
		}
		public ClientType DeviceType
		{
			get;
			set;
		}
		public string DeviceUID
		{
			get;
			set;
		}
		public string UserAgent
		{
			get;
			set;
		}
		public string LastAddress
		{
			get;
			set;
		}
		public string UserName
		{
			get;
			set;
		}
		public DateTime _Updated
		{
			get;
			set;
		}
		/// <summary>
		/// Copies the listed fields of the stored token and adds the supplied user name.
		/// </summary>
		public JUserToken(DBUserToken p, string userName)
		{
			ID = p.ID;
			UID = p.UID;
			Token = p.Token;
			IDUSER = p.IDUSER;
			DeviceType = p.DeviceType;
			DeviceUID = p.DeviceUID;
			UserAgent = p.UserAgent;
			LastAddress = p.LastAddress;
			_Updated = p._Updated;
			UserName = userName;
		}
	}
}
