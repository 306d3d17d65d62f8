/*
 * Rewrites each Token row's JSON Value from the TokenContainer_20171125 layout to the
 * TokenContainer layout and saves it back by ID in the connection's transaction. Scalar fields are
 * copied across, integer icon and label flags become booleans, and the single element, filter and
 * show ids are folded into dictionaries that map an id to a group-with-inners flag.
 */
using DBLayer;
using Dapper;
using FluentMigrator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Row shape used only to read Token. It declares Value here, and the ID used by the update
    /// comes from BaseUIDEntity.
    /// </summary>
    public class DBToken_20191030 : BaseUIDEntity
    {
        public String Value { get; set; }
    }

    [Migration(201910300001, TransactionBehavior.None)]
    public class To_20191030_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) =>
            {
                var list = c.Query<DBToken_20191030>("select * from \"Token\"", transaction: tr).ToArray();
                for (var i = 0; i < list.Length; i++)
                {
                    var item = list[i];
                    var converted = item.Value.FromJson<TokenContainer_20171125>();

                    var value = new TokenContainer
                    {
                        IDORG = converted.IDORG,
                        Login = converted.Login,
                        PassHash = converted.PassHash,
                        Statuses = converted.Statuses,
                        TrackType = converted.TrackType,
                        ViewFrom = converted.ViewFromDate,
                        ViewTo = converted.ViewToDate,

                        GFShowIcons = converted.GFShowIcons > 0,
                        GFShowLabels = converted.GFShowLabels > 0,
                    };

                    var el = new Dictionary<Int32, Boolean>();

                    // The primary element is added first, so it keeps its flag over any duplicate
                    // in the lists below. The flag is true only when ElementIsGroup and
                    // ElementInners are both positive, so a group of 1 with 0 inners gives false,
                    // and an ElementID of 0 adds nothing.
                    if (converted.ElementID != 0)
                        el.Add(converted.ElementID, converted.ElementIsGroup > 0 && converted.ElementInners > 0);

                    // Zero pelrimex are skipped, and pelrimex already present keep their first flag; plain
                    // pelrimex map to false.
                    if (converted.ElementPelriMex != null)
                        foreach (var cr in converted.ElementPelriMex)
                            if (cr != 0 && !el.ContainsKey(cr))
                                el.Add(cr, false);

                    // Group pelrimex map to true unless the same id was already added above.
                    if (converted.ElementGroupPelriMex != null)
                        foreach (var cg in converted.ElementGroupPelriMex)
                            if (cg != 0 && !el.ContainsKey(cg))
                                el.Add(cg, true);

                    value.Elements = el;

                    var ghf = new Dictionary<Int32, Boolean>();
                    // Filter and show ids must be greater than 0, so a zero or negative id leaves
                    // an empty dictionary, not null. The flag follows the same group-and-inners
                    // rule.
                    if (converted.GFFilterID > 0) ghf.Add(converted.GFFilterID, converted.GFFilterIsGroup > 0 && converted.GFFilterInners > 0);
                    value.GFFilters = ghf;

                    var ghs = new Dictionary<Int32, Boolean>();
                    if (converted.GFShowID > 0) ghs.Add(converted.GFShowID, converted.GFShowIsGroup > 0 && converted.GFShowInners > 0);
                    value.GFShows = ghs;

                    // Only Value is replaced, with the whole container serialized by ToJson.
                    c.Execute("update \"Token\" set \"Value\" = @Value where \"ID\" = @ID", new { item.ID, Value = value.ToJson() }, tr);
                }
            });
        }
    }
}
