/*
 * Works out which extra tables and fields a query needs for a report variable and its table. It
 * does this with fixed lookup dictionaries that are filled from resource strings once, when the
 * class is first used. AddPatientVariables is the entry point: it adds names to two sets the
 * caller owns, so calling it once per variable builds one merged result. Variables starting with
 * "KEY" take a short path that adds only the table and its key fields. Every other variable goes
 * through column, translation, relation and linked-table lookups, where a per-variable override in
 * FIELDTABLES_RELATION or FIELDCOLUMNS_RELATION wins over the per-table default.
 */
using System.Collections.Generic;

namespace AutoGraphReports
{
    public static partial class ReportFieldsParser
    {
        /// <summary>
        /// Maps a table name to the fields that are always selected with it. All six entries list
        /// the same four resource strings in the same order, each in its own array. Keys use the
        /// default ordinal, case-sensitive string comparison. A duplicate key in any initializer
        /// here throws during type initialization, and that makes every member of the class
        /// unusable.
        /// </summary>
        private static readonly Dictionary<string, string[]> TABLE_FIELDS = new Dictionary<string, string[]>
        {
            { ResourceStrings.GetString(35360), new[] { ResourceStrings.GetString(35374), ResourceStrings.GetString(35380), ResourceStrings.GetString(35330), ResourceStrings.GetString(35336) } },
            { ResourceStrings.GetString(35350), new[] { ResourceStrings.GetString(35374), ResourceStrings.GetString(35380), ResourceStrings.GetString(35330), ResourceStrings.GetString(35336) } },
            { ResourceStrings.GetString(35359), new[] { ResourceStrings.GetString(35374), ResourceStrings.GetString(35380), ResourceStrings.GetString(35330), ResourceStrings.GetString(35336) } },
            { ResourceStrings.GetString(35424), new[] { ResourceStrings.GetString(35374), ResourceStrings.GetString(35380), ResourceStrings.GetString(35330), ResourceStrings.GetString(35336) } },
            { ResourceStrings.GetString(39571), new[] { ResourceStrings.GetString(35374), ResourceStrings.GetString(35380), ResourceStrings.GetString(35330), ResourceStrings.GetString(35336) } },
            { ResourceStrings.GetString(39581), new[] { ResourceStrings.GetString(35374), ResourceStrings.GetString(35380), ResourceStrings.GetString(35330), ResourceStrings.GetString(35336) } }
        };
        /// <summary>
        /// Maps a table name to further tables that come in with it. The lookup is one level only:
        /// key 35360 adds 39571, but the TABLE_FIELDS and TABLE_LINKED_TABLES entries of 39571 are
        /// not looked up in turn.
        /// </summary>
        private static readonly Dictionary<string, string[]> TABLE_LINKED_TABLES = new Dictionary<string, string[]>
        {
            { ResourceStrings.GetString(35360), new[] { ResourceStrings.GetString(39571) } },
            { ResourceStrings.GetString(35424), new[] { ResourceStrings.GetString(39581) } },
            { ResourceStrings.GetString(40273), new[] { ResourceStrings.GetString(39540) } },
            { ResourceStrings.GetString(40367), new[] { ResourceStrings.GetString(39540) } }
        };
        /// <summary>
        /// Maps a variable name to the table that holds that column. Several variables can share
        /// one table: the keys 39898, 39466 and 39473 all map to 39457, so any mix of them adds
        /// that table to the set once.
        /// </summary>
        private static readonly Dictionary<string, string> TABLE_COLUMNS = new Dictionary<string, string>()
            {
                { ResourceStrings.GetString(39834), ResourceStrings.GetString(39911) },
                { ResourceStrings.GetString(39912), ResourceStrings.GetString(39911) },
                { ResourceStrings.GetString(39929), ResourceStrings.GetString(39879) },
                { ResourceStrings.GetString(39880), ResourceStrings.GetString(39879) },
                { ResourceStrings.GetString(39898), ResourceStrings.GetString(39457) },
                { ResourceStrings.GetString(39466), ResourceStrings.GetString(39457) },
                { ResourceStrings.GetString(39473), ResourceStrings.GetString(39457) },
                { ResourceStrings.GetString(39430), ResourceStrings.GetString(39436) },
                { ResourceStrings.GetString(39445), ResourceStrings.GetString(39520) },
                { ResourceStrings.GetString(39530), ResourceStrings.GetString(39706) },
                { ResourceStrings.GetString(40575), ResourceStrings.GetString(39540) },
                { ResourceStrings.GetString(39490), ResourceStrings.GetString(39507) }
            };
        /// <summary>
        /// Maps a variable name to the field to select. Many variables collapse onto one field:
        /// four keys map to 35374 and three map to 35380, the same two strings that open every
        /// TABLE_FIELDS array. Key 40575 also appears in TABLE_COLUMNS and in
        /// FIELDCOLUMNS_RELATION, so that one variable adds a table, a field and a relation column
        /// in a single call.
        /// </summary>
        private static readonly Dictionary<string, string> TABLE_COLUMNS_TRANSLATION = new Dictionary<string, string>()
            {
                { ResourceStrings.GetString(40517), ResourceStrings.GetString(35374) },
                { ResourceStrings.GetString(40534), ResourceStrings.GetString(35374) },
                { ResourceStrings.GetString(40608), ResourceStrings.GetString(35374) },
                { ResourceStrings.GetString(40461), ResourceStrings.GetString(35380) },
                { ResourceStrings.GetString(40476), ResourceStrings.GetString(35380) },
                { ResourceStrings.GetString(40556), ResourceStrings.GetString(35380) },
                { ResourceStrings.GetString(40621), ResourceStrings.GetString(40628) },
                { ResourceStrings.GetString(40638), ResourceStrings.GetString(40581) },
                { ResourceStrings.GetString(40591), ResourceStrings.GetString(40598) },
                { ResourceStrings.GetString(40600), ResourceStrings.GetString(40679) },
                { ResourceStrings.GetString(40681), ResourceStrings.GetString(40694) },
                { ResourceStrings.GetString(40702), ResourceStrings.GetString(40651) },
                { ResourceStrings.GetString(40659), ResourceStrings.GetString(40664) },
                { ResourceStrings.GetString(40224), ResourceStrings.GetString(40237) },
                { ResourceStrings.GetString(40245), ResourceStrings.GetString(40194) },
                { ResourceStrings.GetString(40202), ResourceStrings.GetString(40215) },
                { ResourceStrings.GetString(40223), ResourceStrings.GetString(40292) },
                { ResourceStrings.GetString(40300), ResourceStrings.GetString(40313) },
                { ResourceStrings.GetString(40575), ResourceStrings.GetString(35374) }
            };
        /// <summary>
        /// Maps a table name to the table it is joined with by default. This is used only when
        /// FIELDTABLES_RELATION has no entry for the variable and table pair. Several tables share
        /// a target: 40273, 40367 and 40190 all map to 40286.
        /// </summary>
        private static readonly Dictionary<string, string> TABLE_RELATIONS = new Dictionary<string, string>()
            {
                { ResourceStrings.GetString(40257), ResourceStrings.GetString(40270) },
                { ResourceStrings.GetString(40273), ResourceStrings.GetString(40286) },
                { ResourceStrings.GetString(40367), ResourceStrings.GetString(40286) },
                { ResourceStrings.GetString(40374), ResourceStrings.GetString(40322) },
                { ResourceStrings.GetString(40338), ResourceStrings.GetString(40322) },
                { ResourceStrings.GetString(40351), ResourceStrings.GetString(40427) },
                { ResourceStrings.GetString(40442), ResourceStrings.GetString(40390) },
                { ResourceStrings.GetString(40405), ResourceStrings.GetString(39969) },
                { ResourceStrings.GetString(39980), ResourceStrings.GetString(39969) },
                { ResourceStrings.GetString(39993), ResourceStrings.GetString(39941) },
                { ResourceStrings.GetString(39959), ResourceStrings.GetString(40035) },
                { ResourceStrings.GetString(40045), ResourceStrings.GetString(40052) },
                { ResourceStrings.GetString(40006), ResourceStrings.GetString(40012) },
                { ResourceStrings.GetString(40096), ResourceStrings.GetString(40110) },
                { ResourceStrings.GetString(40120), ResourceStrings.GetString(40070) },
                { ResourceStrings.GetString(40081), ResourceStrings.GetString(40095) },
                { ResourceStrings.GetString(40170), ResourceStrings.GetString(40176) },
                { ResourceStrings.GetString(40190), ResourceStrings.GetString(40286) },
                { ResourceStrings.GetString(40139), ResourceStrings.GetString(40145) },
                { ResourceStrings.GetString(40152), ResourceStrings.GetString(39717) },
                { ResourceStrings.GetString(39728), ResourceStrings.GetString(39741) },
                { ResourceStrings.GetString(39694), ResourceStrings.GetString(39706) },
                { ResourceStrings.GetString(39776), ResourceStrings.GetString(39706) },
                { ResourceStrings.GetString(39784), ResourceStrings.GetString(39796) },
                { ResourceStrings.GetString(39746), ResourceStrings.GetString(39758) },
                { ResourceStrings.GetString(39764), ResourceStrings.GetString(39840) },
                { ResourceStrings.GetString(39855), ResourceStrings.GetString(39867) },
                { ResourceStrings.GetString(39815), ResourceStrings.GetString(39822) }
            };
        /// <summary>
        /// Maps a table name to the default relation column added with that table. It is the
        /// fallback when FIELDCOLUMNS_RELATION gives no column for the variable and table pair. Its
        /// entries for 35360, 35422 and 35504 equal those in RELATION_COLUMNS, so variables routed
        /// to RELATION_COLUMNS get the same column as this fallback; only
        /// ALTERNATE_RELATION_COLUMNS changes the outcome.
        /// </summary>
        private static readonly Dictionary<string, string> TABLE_RELATION_FIELDS = new Dictionary<string, string>()
            {
                { ResourceStrings.GetString(35438), ResourceStrings.GetString(35450) },
                { ResourceStrings.GetString(35454), ResourceStrings.GetString(35450) },
                { ResourceStrings.GetString(35360), ResourceStrings.GetString(35396) },
                { ResourceStrings.GetString(35422), ResourceStrings.GetString(35489) },
                { ResourceStrings.GetString(35504), ResourceStrings.GetString(35513) },
                { ResourceStrings.GetString(35424), ResourceStrings.GetString(35470) },
                { ResourceStrings.GetString(35553), ResourceStrings.GetString(35556) },
                { ResourceStrings.GetString(35572), ResourceStrings.GetString(35581) },
                { ResourceStrings.GetString(35539), ResourceStrings.GetString(35551) },
                { ResourceStrings.GetString(35109), ResourceStrings.GetString(35116) },
                { ResourceStrings.GetString(35131), ResourceStrings.GetString(35074) },
                { ResourceStrings.GetString(35081), ResourceStrings.GetString(35088) },
                { ResourceStrings.GetString(35103), ResourceStrings.GetString(35174) },
                { ResourceStrings.GetString(35181), ResourceStrings.GetString(35188) },
                { ResourceStrings.GetString(35139), ResourceStrings.GetString(35146) },
                { ResourceStrings.GetString(35153), ResourceStrings.GetString(35160) },
                { ResourceStrings.GetString(35239), ResourceStrings.GetString(35246) },
                { ResourceStrings.GetString(35253), ResourceStrings.GetString(35202) },
                { ResourceStrings.GetString(35219), ResourceStrings.GetString(35202) },
                { ResourceStrings.GetString(35224), ResourceStrings.GetString(35301) },
                { ResourceStrings.GetString(35316), ResourceStrings.GetString(35266) },
                { ResourceStrings.GetString(35283), ResourceStrings.GetString(35288) },
                { ResourceStrings.GetString(34863), ResourceStrings.GetString(34869) },
                { ResourceStrings.GetString(34822), ResourceStrings.GetString(34835) },
                { ResourceStrings.GetString(34844), ResourceStrings.GetString(34835) },
                { ResourceStrings.GetString(34921), ResourceStrings.GetString(34934) },
                { ResourceStrings.GetString(34885), ResourceStrings.GetString(34899) },
                { ResourceStrings.GetString(34908), ResourceStrings.GetString(34985) },
                { ResourceStrings.GetString(35000), ResourceStrings.GetString(34950) },
                { ResourceStrings.GetString(34967), ResourceStrings.GetString(34972) },
                { ResourceStrings.GetString(35053), ResourceStrings.GetString(34972) },
                { ResourceStrings.GetString(35066), ResourceStrings.GetString(35015) },
                { ResourceStrings.GetString(35030), ResourceStrings.GetString(35036) },
                { ResourceStrings.GetString(38701), ResourceStrings.GetString(38714) },
                { ResourceStrings.GetString(38665), ResourceStrings.GetString(38679) },
                { ResourceStrings.GetString(38752), ResourceStrings.GetString(38765) },
                { ResourceStrings.GetString(38782), ResourceStrings.GetString(38765) },
                { ResourceStrings.GetString(38731), ResourceStrings.GetString(38736) },
                { ResourceStrings.GetString(38823), ResourceStrings.GetString(38829) },
                { ResourceStrings.GetString(38846), ResourceStrings.GetString(38795) },
                { ResourceStrings.GetString(38810), ResourceStrings.GetString(38880) },
                { ResourceStrings.GetString(38897), ResourceStrings.GetString(38904) },
                { ResourceStrings.GetString(38863), ResourceStrings.GetString(38868) },
                { ResourceStrings.GetString(38436), ResourceStrings.GetString(38449) },
                { ResourceStrings.GetString(38400), ResourceStrings.GetString(38408) },
                { ResourceStrings.GetString(38430), ResourceStrings.GetString(38506) },
                { ResourceStrings.GetString(38527), ResourceStrings.GetString(38475) },
                { ResourceStrings.GetString(38488), ResourceStrings.GetString(38567) },
                { ResourceStrings.GetString(38582), ResourceStrings.GetString(38531) },
                { ResourceStrings.GetString(38547), ResourceStrings.GetString(38552) },
                { ResourceStrings.GetString(38639), ResourceStrings.GetString(38647) },
                { ResourceStrings.GetString(38597), ResourceStrings.GetString(38609) },
                { ResourceStrings.GetString(38182), ResourceStrings.GetString(38194) },
                { ResourceStrings.GetString(38151), ResourceStrings.GetString(38158) },
                { ResourceStrings.GetString(38173), ResourceStrings.GetString(38250) },
                { ResourceStrings.GetString(38266), ResourceStrings.GetString(38215) },
                { ResourceStrings.GetString(38230), ResourceStrings.GetString(38238) },
                { ResourceStrings.GetString(38316), ResourceStrings.GetString(38328) },
                { ResourceStrings.GetString(38285), ResourceStrings.GetString(38297) },
                { ResourceStrings.GetString(38382), ResourceStrings.GetString(38389) },
                { ResourceStrings.GetString(38340), ResourceStrings.GetString(38353) },
                { ResourceStrings.GetString(37921), ResourceStrings.GetString(37934) },
                { ResourceStrings.GetString(37949), ResourceStrings.GetString(37893) },
                { ResourceStrings.GetString(37915), ResourceStrings.GetString(37991) },
                { ResourceStrings.GetString(38004), ResourceStrings.GetString(37952) },
                { ResourceStrings.GetString(37973), ResourceStrings.GetString(38050) },
                { ResourceStrings.GetString(38061), ResourceStrings.GetString(38073) },
                { ResourceStrings.GetString(38026), ResourceStrings.GetString(38034) },
                { ResourceStrings.GetString(38044), ResourceStrings.GetString(38122) },
                { ResourceStrings.GetString(38137), ResourceStrings.GetString(38087) },
                { ResourceStrings.GetString(38102), ResourceStrings.GetString(38108) },
                { ResourceStrings.GetString(37682), ResourceStrings.GetString(37688) },
                { ResourceStrings.GetString(37646), ResourceStrings.GetString(37659) },
                { ResourceStrings.GetString(37734), ResourceStrings.GetString(37746) },
                { ResourceStrings.GetString(37699), ResourceStrings.GetString(37707) },
                { ResourceStrings.GetString(37717), ResourceStrings.GetString(37795) },
                { ResourceStrings.GetString(37810), ResourceStrings.GetString(37816) },
                { ResourceStrings.GetString(37775), ResourceStrings.GetString(37781) },
                { ResourceStrings.GetString(37867), ResourceStrings.GetString(37873) },
                { ResourceStrings.GetString(37831), ResourceStrings.GetString(37836) },
                { ResourceStrings.GetString(37855), ResourceStrings.GetString(37419) },
                { ResourceStrings.GetString(37428), ResourceStrings.GetString(37436) },
                { ResourceStrings.GetString(37390), ResourceStrings.GetString(37396) },
                { ResourceStrings.GetString(37483), ResourceStrings.GetString(37489) },
                { ResourceStrings.GetString(37440), ResourceStrings.GetString(37454) },
                { ResourceStrings.GetString(37468), ResourceStrings.GetString(37546) },
                { ResourceStrings.GetString(37560), ResourceStrings.GetString(37509) },
                { ResourceStrings.GetString(37520), ResourceStrings.GetString(37532) },
                { ResourceStrings.GetString(37613), ResourceStrings.GetString(37621) },
                { ResourceStrings.GetString(37575), ResourceStrings.GetString(37581) },
                { ResourceStrings.GetString(37596), ResourceStrings.GetString(37162) },
                { ResourceStrings.GetString(37177), ResourceStrings.GetString(37127) },
                { ResourceStrings.GetString(37141), ResourceStrings.GetString(37219) },
                { ResourceStrings.GetString(37233), ResourceStrings.GetString(37246) },
                { ResourceStrings.GetString(37193), ResourceStrings.GetString(37205) },
                { ResourceStrings.GetString(37286), ResourceStrings.GetString(37294) },
                { ResourceStrings.GetString(37304), ResourceStrings.GetString(37254) },
                { ResourceStrings.GetString(37269), ResourceStrings.GetString(37347) },
                { ResourceStrings.GetString(37362), ResourceStrings.GetString(37368) },
                { ResourceStrings.GetString(37326), ResourceStrings.GetString(37332) },
                { ResourceStrings.GetString(36906), ResourceStrings.GetString(36919) },
                { ResourceStrings.GetString(36866), ResourceStrings.GetString(36878) },
                { ResourceStrings.GetString(36895), ResourceStrings.GetString(36967) },
                { ResourceStrings.GetString(36977), ResourceStrings.GetString(36991) },
                { ResourceStrings.GetString(36942), ResourceStrings.GetString(36948) },
                { ResourceStrings.GetString(37035), ResourceStrings.GetString(37041) },
                { ResourceStrings.GetString(36999), ResourceStrings.GetString(37005) },
                { ResourceStrings.GetString(37091), ResourceStrings.GetString(37096) },
                { ResourceStrings.GetString(37115), ResourceStrings.GetString(37063) },
                { ResourceStrings.GetString(37072), ResourceStrings.GetString(37080) },
                { ResourceStrings.GetString(40746), ResourceStrings.GetString(40752) },
                { ResourceStrings.GetString(40711), ResourceStrings.GetString(40717) },
                { ResourceStrings.GetString(40732), ResourceStrings.GetString(40810) },
                { ResourceStrings.GetString(40824), ResourceStrings.GetString(40774) },
                { ResourceStrings.GetString(40788), ResourceStrings.GetString(40865) },
                { ResourceStrings.GetString(40876), ResourceStrings.GetString(40888) },
                { ResourceStrings.GetString(40841), ResourceStrings.GetString(40849) },
                { ResourceStrings.GetString(40931), ResourceStrings.GetString(40937) },
                { ResourceStrings.GetString(40952), ResourceStrings.GetString(40902) },
                { ResourceStrings.GetString(40917), ResourceStrings.GetString(40483) },
                { ResourceStrings.GetString(40497), ResourceStrings.GetString(40511) }
            };
        /// <summary>
        /// Maps a variable name, then a table name, to a table that replaces the TABLE_RELATIONS
        /// default. It starts empty here. While it has no entry for a variable, that variable falls
        /// through to TABLE_RELATIONS.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> FIELDTABLES_RELATION = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Holds the relation column per table for the variables that FIELDCOLUMNS_RELATION routes
        /// here. It must stay declared above FIELDCOLUMNS_RELATION, because static field
        /// initializers run in textual order. Declared later, it would be null when that map is
        /// built, and the lookups in AddPatientVariables would throw NullReferenceException.
        /// </summary>
        private static readonly Dictionary<string, string> RELATION_COLUMNS = new Dictionary<string, string>()
        {
            { ResourceStrings.GetString(35360), ResourceStrings.GetString(35396) },
            { ResourceStrings.GetString(35422), ResourceStrings.GetString(35489) },
            { ResourceStrings.GetString(35504), ResourceStrings.GetString(35513) }
        };
        /// <summary>
        /// Holds alternative relation columns for the same three tables. For example, variable
        /// 40461 with table 35360 reaches this map through FIELDCOLUMNS_RELATION and adds 39509
        /// instead of the default 35396 from TABLE_RELATION_FIELDS.
        /// </summary>
        private static readonly Dictionary<string, string> ALTERNATE_RELATION_COLUMNS = new Dictionary<string, string>()
        {
            { ResourceStrings.GetString(35360), ResourceStrings.GetString(39509) },
            { ResourceStrings.GetString(35422), ResourceStrings.GetString(39599) },
            { ResourceStrings.GetString(35504), ResourceStrings.GetString(39614) }
        };
        /// <summary>
        /// Maps a variable name to a per-table column map. The values are references to the two
        /// maps above, not copies, so a run-time change to RELATION_COLUMNS affects all four
        /// variables that point at it. A variable found here whose map lacks the table still falls
        /// back: 40461 with table 35424 gets 35470 from TABLE_RELATION_FIELDS.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> FIELDCOLUMNS_RELATION = new Dictionary<string, Dictionary<string, string>>()
        {
            { ResourceStrings.GetString(40517), RELATION_COLUMNS },
            { ResourceStrings.GetString(40534), RELATION_COLUMNS },
            { ResourceStrings.GetString(40608), RELATION_COLUMNS },
            { ResourceStrings.GetString(40461), ALTERNATE_RELATION_COLUMNS },
            { ResourceStrings.GetString(40476), ALTERNATE_RELATION_COLUMNS },
            { ResourceStrings.GetString(40556), ALTERNATE_RELATION_COLUMNS },
            { ResourceStrings.GetString(40575), RELATION_COLUMNS }
        };
        /// <summary>
        /// Adds to _Tables and _Fields everything that the variable _Var, read from _Table, needs.
        /// The sets only grow, and they drop duplicates, so repeated calls leave each name in them
        /// once. A null _Var throws at StartsWith. A null _Table throws ArgumentNullException at
        /// the first dictionary lookup keyed by it.
        /// </summary>
        private static void AddPatientVariables(string _Var, string _Table, HashSet<string> _Tables, HashSet<string> _Fields)
        {
            // StartsWith(string) compares case-sensitively with the current culture, so "key..."
            // does not take this path. Key variables skip every lookup below, including linked
            // tables and relation columns.
            if (_Var.StartsWith("KEY"))
            {
                if (!_Tables.Contains(_Table))
                { 
                    // Only this path adds _Table itself; the general path adds related tables but
                    // never _Table.
                    _Tables.Add(_Table);
                }
                // A table without a TABLE_FIELDS entry gets no fields here.
                if (TABLE_FIELDS.TryGetValue(_Table, out var keyFields))
                {
                    foreach (var field in keyFields)
                        _Fields.Add(field);
                }
                return;
            }
            // The next steps are independent of each other: a variable may match TABLE_COLUMNS,
            // TABLE_COLUMNS_TRANSLATION, both or neither, and the relation steps run whatever
            // those found.
            if (TABLE_COLUMNS.ContainsKey(_Var))
            {
                if (_Tables.Contains(TABLE_COLUMNS[_Var]) == false)
                {
                    _Tables.Add(TABLE_COLUMNS[_Var]);
                }
            }
            // For variable 40575 this adds 35374, a field that TABLE_FIELDS may add again below;
            // the set still holds it once.
            if (TABLE_COLUMNS_TRANSLATION.ContainsKey(_Var))
            {
                if (_Fields.Contains(TABLE_COLUMNS_TRANSLATION[_Var]) == false)
                {
                    _Fields.Add(TABLE_COLUMNS_TRANSLATION[_Var]);
                }
            }
            // Both levels must match for the override; otherwise the table default applies.
            // Because of the else-if, one call never adds both an override and its default. The
            // default is also skipped when that table is already present.
            if (FIELDTABLES_RELATION.ContainsKey(_Var) && FIELDTABLES_RELATION[_Var].ContainsKey(_Table))
            {
                if (_Tables.Contains(FIELDTABLES_RELATION[_Var][_Table]) == false)
                {
                    _Tables.Add(FIELDTABLES_RELATION[_Var][_Table]);
                }
            }
            else if (TABLE_RELATIONS.TryGetValue(_Table, out var t) && _Tables.Contains(t) == false)
            {
                _Tables.Add(t);
            }
            // The relation column follows the same override-then-default rule, keyed first by
            // _Var, then by _Table.
            if (FIELDCOLUMNS_RELATION.ContainsKey(_Var) && FIELDCOLUMNS_RELATION[_Var].ContainsKey(_Table))
            {
                if (_Fields.Contains(FIELDCOLUMNS_RELATION[_Var][_Table]) == false)
                {
                    _Fields.Add(FIELDCOLUMNS_RELATION[_Var][_Table]);
                }
            }
            else if (TABLE_RELATION_FIELDS.TryGetValue(_Table, out var column) && _Fields.Contains(column) == false)
            {
                _Fields.Add(column);
            }

            // This runs for every non-key variable, so the table's fields are added even when _Var
            // matched nothing above.
            if (TABLE_FIELDS.TryGetValue(_Table, out var rels))
            {
                foreach (var fld in rels)
                    _Fields.Add(fld);
            }

            // rels is reused for this lookup; on a miss TryGetValue sets it to null, and it is
            // then not read. Linked tables are added without following their own links or fields.
            if (TABLE_LINKED_TABLES.TryGetValue(_Table, out rels))
            {
                foreach (var tbl in rels)
                    _Tables.Add(tbl);
            }
        }
    }
    
}
