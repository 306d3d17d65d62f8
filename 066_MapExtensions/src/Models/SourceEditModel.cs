/*
 * Builds what the editor needs for one external source: the source record (or a new unnamed one
 * when the id is not found), the PNG icons found under a folder, the organisations and org groups
 * that can be given access, and the ones that already have it. Groups and organisations share one
 * signed ID space, with group IDs negated, so the choices in _Orgs can be matched against the IDC
 * values in _OrgsEnabled. The save model splits the same signed values apart again.
 */
using DBLayer;
using DBLayer.Interfaces;
using AutoGRAPH.Extensions;
using System;
using System.Linq;
using GarraTix.Classes;
using System.IO;
using Map.Extensions.Extenders;

namespace Map.Extensions.Models
{
    /// <summary>
    /// Модель получения данных  внешнего источника
    /// </summary>
    public class SourceEditModel {

        /// <summary>
        /// Организация, в которой создается линия-карта
        /// </summary>
        public int IDORG { get; set; }

        /// <summary>
        /// Marked obsolete as an error, so direct calls fail to compile, while serializers that
        /// create instances by reflection can still use it.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public SourceEditModel() { }

        /// <summary>
        /// Редактируемая модель
        /// </summary>
        /// <param name="idorg">Org</param>
        public SourceEditModel(DBStorage stg, int id, int idorg, IUserInfo currentUser, string pathGF, NameItem[] sources)
        {
            // The folder prefix and one separator are cut off each path, so for pathGF "C:\gf" the
            // file "C:\gf\a\b.png" becomes "a\b.png".
            Icons = Directory.EnumerateFiles(pathGF, "*.png", SearchOption.AllDirectories)
                .Select(p => p.Substring(pathGF.Length + 1))
                .Select(p => new NameItemString(Extenders.ImageUrl.FormatImageName(p), p)).ToArray();
            _Sources = sources;
            IDORG = idorg;
            // If the id is not found, the editor gets a new source named with the localized
            // "unnamed" text.
            Item = stg.ExtSources.Find(id) ?? new DBExtSource()
            {
                Name = Localizer.Common.Unnamed
            };
            if (Item.DefaultStyle == null)
            {
                Item.DefaultStyle = ExternalSourceDefaultStyle.Default;
            }

            // Groups come first, ordered by name and given negated IDs so they cannot collide with
            // organisation IDs. ToArray loads them before the constructor calls, which a database
            // query cannot translate.
            _Orgs = stg.OrgGroups
                .OrderBy(p => p.Name)
                .ToArray()
                .Select(p => new JUserOrgItem(-p.ID, p.Name, true, null, null, false))
                .Concat(currentUser.AllowedOrgs(RoleRights.ExternalSources)
                    .Select(p => new JUserOrgItem(p.ID, p.Name, p.State, p.group, null, false))
                    .OrderBy(p => p.Name))
                .ToArray();

            // Uses the same encoding, so a group link with IDG 4 appears here as IDC -4.
            _OrgsEnabled = stg.ExtSourceOrgGroups
                .Where(p => p.IDSOURCE == id)
                .Select(p => new SourceAccessOrg
                {
                    IDC = -p.IDG
                })
                .Concat(stg.ExtSourceOrgs.Where(p => p.IDSOURCE == id)
                    .Select(p => new SourceAccessOrg
                    {
                        IDC = p.IDC
                    }))
                .ToArray();
        }
        /// <summary>
        /// Тип внешнего источника
        /// </summary>
        public DBExtSource Item { get; set; }

        public NameItemString[] Icons { get; set; }

        public NameItem[] _Sources { get; set; }
        /// <summary>
        /// Организации, которых пометить
        /// </summary>
        public JUserOrgItem[] _Orgs { get; set; }
        /// <summary>
        /// Организации которые уже выделены
        /// </summary>
        public SourceAccessOrg[] _OrgsEnabled { get; set; }

        public ExternalSourceDefaultStyle DefaultStyle { get; set; } = ExternalSourceDefaultStyle.Default;
    }
}
