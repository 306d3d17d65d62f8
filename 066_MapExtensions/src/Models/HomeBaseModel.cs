/*
 * Base for page models that gathers the current user's view of one organization in a protected
 * constructor. Organization access, settings, show flags and organization properties are all read
 * for the same orgId. UserSettings mirrors Settings as an array of DBUSetting key and value pairs.
 */
using GarraTix.Classes;
using DBLayer;
using DBLayer.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
    public class HomeBaseModel
    {
        public JUserInfo currentUser { get; }

        public AllowedOrgItem currentOrg { get; }
        [JsonProperty("rootOrgPelriMex")]
        public int[] RootOrgPelriMex { get;  protected set; }
        public int currentOrgID { get; }
        public ShowFlags ShowFlags { get; }
        public string UInterfaceName { get; set; }
        public bool LoginDevice { get; set; }
        // Настройки текущей организации
        public Dictionary<SettingType, string> Settings { get; }
        public DBUSetting[] UserSettings { get; }
        public Dictionary<string, string> OrgProperties { get; }

        protected HomeBaseModel(IUserInfo currentUser, int orgId, DBStorage stg)
        {
            currentOrgID = orgId;
            // Null when the user lacks View or OrgView rights on orgId, in which case
            // OrgProperties falls back to an empty dictionary instead of querying storage.
            currentOrg = currentUser.AllowedOrg(RoleRights.View | RoleRights.OrgView, orgId);
            this.currentUser = new JUserInfo(currentUser);
            Settings = currentUser.Settings.GetOrganizationSetting(orgId);
            UserSettings = Settings.Select(p => new DBUSetting { IDT = p.Key, Value = p.Value }).ToArray();
            ShowFlags = new RoleRightsCollection().GetShowFlags(currentUser, orgId);
            OrgProperties = currentOrg == null ? new Dictionary<string, string>() : stg.GetOrgProperties(currentOrg.UID);
        }
    }
}
