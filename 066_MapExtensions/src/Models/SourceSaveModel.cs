/*
 * Writes an edited external source back to storage together with the organisations and org groups
 * allowed to use it. The record is loaded by ID or created, and its fields are copied from the
 * posted Item. Then, in one transaction, it is saved and its access rows are replaced. PelriMex
 * holds the access choices in signed form: positive values are organisation IDs and negative
 * values are negated group IDs.
 */
using EntityFramework.Extensions;
using DBLayer;
using System.Linq;
using System;
using System.Collections.Generic;

namespace Map.Extensions.Models
{
    /// <summary>
    /// Сохранение внешнего источника
    /// </summary>
    public class SourceSaveModel
    {
        public int IDORG { get; set; }

        public DBExtSource Item { get; set; }

        public int[] PelriMex { get; set; }

        /// <summary>
        /// Созжрание
        /// </summary>
        public bool Save(DBStorage stg)
        {
            DBExtSource item = stg.ExtSources.Find(Item.ID) ?? new DBExtSource();
            // Cached Content is dropped when the URL changes, ignoring case, or when the type
            // changes; a null URL and an empty URL count as equal.
            if (string.Compare(item.Url ?? "", Item.Url ?? "", true, System.Globalization.CultureInfo.InvariantCulture) != 0 || item.IDT != Item.IDT)
            {
                item.Content = null;
            }
            item.Comment = Item.Comment ?? "";
            item.State = Item.State;
            item.UpdatePeriod = Item.UpdatePeriod;
            item.Url = Item.Url;
            item.IDT = Item.IDT;
            item.Name = Item.Name;
            item.DefaultStyle = Item.DefaultStyle;
            item.NonExistStyle = Item.NonExistStyle;
            item.ForceStyle = Item.ForceStyle;
            item.ShowHint = Item.ShowHint;
            item.Opacity = Item.Opacity;
            item.Icon = Item.Icon;
            item.IsPublic = Item.IsPublic;
            item.Data = Item.Data == "" || Item.Data == null ? null : Item.Data;

            if (Item.IDT == ExternalSourceType.MTSMapTilePack)
            {
                try
                {
                    // Data is rewritten from the parsed dictionary. On a parse error the method
                    // returns false before anything is written.
                    item.Data = Json_Extenders.FromJson<Dictionary<string, object>>(Item.Data).ToJson();
                }
                catch (Exception)
                {
                    //некорректный формат
                    return false;
                }
            }
            stg.InTransaction(tr =>
            {
                tr.Save(item, true);
                // For example, {5, -3, 5, 0} becomes {5, -3, 0}. This gives one organisation row
                // for 5 and one group row with IDG 3, while 0 matches neither filter and is
                // dropped.
                int[] c = (PelriMex ?? new int[] { }).Distinct().ToArray();

               // Old links are deleted first, so the new set fully replaces them.
               tr.ExtSourceOrgs
                    .Where(p => p.IDSOURCE == item.ID)
                    .DeleteByQuery();
                tr.Save(c.Where(p => p > 0).Select(p => new DBExtSourceOrg
                {
                    UID = Guid.NewGuid(),
                    IDC = p,
			        IDSOURCE = item.ID
                }), true);
                tr.ExtSourceOrgGroups
                    .Where(p => p.IDSOURCE == item.ID)
                    .DeleteByQuery();
                tr.Save(c.Where(p => p < 0).Select(p => new DBExtSourceOrgGroup
                {
                    UID = Guid.NewGuid(),
                    IDG = -p,
		            IDSOURCE = item.ID
                }), true);
            });

            return true;
        }

        public SourceSaveModel()
        {
        }
    }
}
