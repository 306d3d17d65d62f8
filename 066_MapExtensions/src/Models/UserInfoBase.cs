/*
 * Base for user info objects, holding the ID, login and per-organization rights, with helpers for
 * an organization's maps and reports. GetMaps works only when the subclass also implements
 * IUserInfo, otherwise the cast gives null and an empty list is returned.
 */
using DBLayer;
using DBLayer.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;


namespace Map.Extensions.Models
{
	public abstract class UserInfoBase
	{
		public int ID { get; protected set; }
		public string Login { get; protected set; }

		[JsonIgnore]
		public Dictionary<int, UOrgRightInfo> Rights { get; protected set; }

		protected readonly ISystemParams systemParams;

		protected UserInfoBase(ISystemParams systemParams)
		{
			this.systemParams = systemParams;
		}

		public NameItemString[] GetMaps(int orgID)
		{
			var org = (this as IUserInfo)?.AllowedOrg(RoleRights.Subscribers, orgID, false);
			if (org == null) return new NameItemString[0];
			var tileMaps = systemParams.TileMaps;
			var vmaps = systemParams.VectorMaps;
			var list = new List<NameItemString>();
			if (org.Maps.Tiles != null)
			{
				// Map PelriMex with no matching entry in the system params are dropped. Tiles are
				// sorted by name, then vectors by name, and tiles always come first.
				list.AddRange(org.Maps.Tiles.Select(p => tileMaps.FirstOrDefault(m => m.ID == p)).Where(p => p != null).OrderBy(p => p.Name).ToArray());
			}
			if (org.Maps.Vectors != null)
			{
				list.AddRange(org.Maps.Vectors.Select(p => vmaps.FirstOrDefault(c => c.ID == p)).Where(p => p != null).OrderBy(p => p.Name).ToArray());
			}
			return list.ToArray();
		}
		public string[] AllowedReports(int idc)
		{
			// An organization missing from Rights yields no reports instead of an exception.
			if (!Rights.TryGetValue(idc, out var rr))
				return new string[0];
			return rr.Reports.ToArray();
		}

		/// <summary>
		/// Compact form such as "12/admin", while ToString gives "[12] admin".
		/// </summary>
		public string AsString()
		{
			return ID.ToString() + "/" + Login;
		}

		public override string ToString()
		{
			return string.Format("[{0}] {1}", ID, Login);
		}
	}
}
