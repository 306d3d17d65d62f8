/*
 * RoleEditModel reads a role for editing: global roles get only checked global rights, others also
 * get report rights from the factory and the role's report list. RoleSaveModel writes back: at
 * least one checked entry is required, a role not found by ID becomes a new non-global role,
 * checked entries are stored comma-joined, '#' is stripped from the colour, and the saved ID is
 * copied back.
 */
using System.Linq;

using AutoGRAPH.Extensions;
using DBLayer.Interfaces;
using DBLayer;
using Shared;
using GarraTix;

namespace Map.Extensions.Models
{
    public class RoleEditModel : INameItem
    {
        public int ID { get; }
        public string Name { get; }
        public string Color { get; }
        public RoleRightArea[] Items { get; }

        public RoleEditModel(DBRole item, IReportFactory reportFactory, ILocale locale)
        {
            ID = item.ID;
            Name = item.Name;
            Color = item.Color;

            var usedRights = item.Rights.Select(p => (int)p).ToArray();
            Items = item.IsGlobal ? (new RoleRightsCollection()).GetCheckedGlobalRights(usedRights) : (new RoleRightsCollection()).GetCheckedRights(usedRights, reportFactory.GetReports(locale.Locale), item.Reports);
        }
    }

    public class RoleSaveModel : INameItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string[] Checked { get; set; }

        public void Save(DBStorage stg)
        {
            var rights = Checked ?? new string[] { };

            Validators.ThrowIfNot(rights.Any(), Localizer.Account.InvalidRightList);
            var item = stg.Roles.Find(ID) ?? new DBRole { IsGlobal = false };

            item.Name = Name;
            item.Data = string.Join(",", rights);
            item.Color = (Color ?? "").Replace("#", "");

            stg.Save(item);

            ID = item.ID;
        }
    }
}
