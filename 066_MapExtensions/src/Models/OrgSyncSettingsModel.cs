/*
 * Converts organization sync settings to a posted model and back, replacing null host and token
 * with empty strings and storing the sync type as an int.
 */
using DBLayer;

namespace Map.Extensions.Models {
	public class OrgSyncSettingsModel {
		public bool State { get; set; }
		public bool FromGroup { get; set; }
		public string Host { get; set; }
		public string Token { get; set; }
		public int Period { get; set; }
		public int Type { get; set; }

		[System.Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public OrgSyncSettingsModel() { }

		public OrgSyncSettingsModel(OrgSyncSettings ss) {
			State = ss.State;
			Host = ss.Host ?? "";
			Token = ss.Token ?? "";
			FromGroup = ss.FromGroup;
			Period = ss.Period;
			Type = (int)ss.Type;
		}

		public OrgSyncSettings ToOrgSyncSettings() {
			return new OrgSyncSettings {
				Host = Host ?? "",
				Token = Token ?? "",
				State = State,
				FromGroup = FromGroup,
				Period = Period < 1 ? 1 : Period,
				Type = (OrgSyncType)Type
			};
		}
	}
}
