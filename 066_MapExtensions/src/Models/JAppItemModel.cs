/*
 * Wraps stored app records as list items for a client. The constructor copies an app's fields and
 * settings into read-only properties and puts defaults where values are missing. Load reads every
 * app with its owner and org links, builds a model for each, then sets Url and NoAccess. Only Load
 * sets those two properties, so a model built directly keeps their defaults.
 */
using System.Linq;
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer;
using Shared;


namespace Map.Extensions.Models
{
    public class JAppItemModel : INameItem
    {
        public int ID { get; }

        public bool State { get; }

        public string Template { get; }

        public string Name { get; }

        public int DataStored { get; set; }

        public int UserID { get; }

        public string UserLogin { get; }

        public int ShowMode { get; }

        public NameItemString[] Props { get; }

        public bool IncludeFont { get; }

        public bool IncludeMapProviders { get; }

        public string Url { get; set; }

        public string Icon { get; }
        public bool NoAccess { get; set; }

        public JAppItemModel(DBApp from, string userLogin)
        {
            ID = from.ID;
            Name = from.Name;
            State = from.State;
            Template = from.Template;
            // An app with no owner gets UserID 0.
            UserID = from.IDUSER ?? 0;
            UserLogin = userLogin;
            ShowMode = (int)from.ShowMode;
            // Each settings entry becomes a key/value pair in source order; null Items gives an
            // empty array, never null.
            Props = from.Settings.Items?.Select(p => new NameItemString(p.Key, p.Value)).ToArray() ?? new NameItemString[] { };
            IncludeFont = from.Settings.IncludeFont;
            IncludeMapProviders = from.Settings.IncludeMapProviders;
            Icon = from.Icon ?? "";
        }

        /// <summary>
        /// Materializes every app with its owner login and linked org and org-group PelriMex in one
        /// query, then builds models in memory. The idorg argument is unused here.
        /// </summary>
        public static JAppItemModel[] Load(DBStorage stg, int idorg, IUrlFactory urlFactory)
        {
            // An app whose owner has no login is labelled Common.NeedAuthentication. NoAccess is
            // true only when the app is linked to no org and no org group. The link's idgraph
            // joins template and ID, so template "map" with ID 7 gives "map-7".
            return (from p in stg.Apps
                    select new
                    {
                        item = p, userLogin = p.User.Login, orgPelriMex = p.Orgs.Select(c => c.IDC).ToArray(),
                        orgGroupPelriMex = p.OrgGroups.Select(c => c.IDG).ToArray()
                    }).ToArray().Select(p => new JAppItemModel(p.item, p.userLogin ?? Common.NeedAuthentication)
                    {
                        Url = urlFactory.Action("Index", "App", new { idorg = "", idgraph = p.item.Template + "-" + p.item.ID })
                        ,NoAccess = !p.orgPelriMex.Any() && !p.orgGroupPelriMex.Any()
                    }).ToArray();
        }
    }
}
