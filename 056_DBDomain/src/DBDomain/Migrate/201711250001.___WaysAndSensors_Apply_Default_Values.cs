/*
 * Three forward-only migrations fold GeoObjectGroup into GeoObject and then repair everything that
 * pointed at the old group IDs. The first copies each group in as a Group-type GeoObject row that
 * keeps its old ID in _OLDID, remaps GeoObject.IDG and UserGeos to the new rows, and drops the
 * group table. The second uses the Cars and GeoObject rows that carry an _OLDID to rewrite the
 * group IDs stored inside each Token's binary JSON content. The third then turns Token.Content
 * into a string column named Value. The two helper classes give the token row and its JSON shape
 * at that stage.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

using Dapper;
using FluentMigrator;

using GarraTix;
using DBLayer;


namespace DBDomain.Migrate
{
	////////////////////////////////////////////////////////////////////////////
	[Migration(201711250001)]
	public class To_20171125_0001: ForwardOnlyMigration
	{
        /// <summary>
        /// Copies every GeoObjectGroup row into GeoObject as a Group-type row, keeps its old ID in
        /// _OLDID, then points every IDG at the new group pelrimex. Each step relies on the one before,
        /// so they must stay in this order.
        /// </summary>
        public override void Up()
        {
            /**   GeoObject Alter [Value] Column   **/
            Alter.Table("GeoObject")
                 .AlterColumn("Value").AsBinary(int.MaxValue).Nullable();

            /** Create Geo **/
            Execute.Sql(
                       "insert into \"GeoObject\" " +
                       "( " +
                       "\t\"Name\", \"IDC\", \"IDG\", \"IDT\", \"IconName\", \"IconHue\", \"Buffer\", \"ColorFG\", \"ColorBG\", \"Opacity\", \"LineWidth\", " +
                       "\t\"_Created\", \"_Updated\", \"UID\", \"Value\", \"ValueBuffer\", \"ConfigStore\", \"_OLDID\", \"Flags\", \"Type\"" +
                       ") select " +
                       "\t\"Name\", \"IDC\", \"IDP\",  0,      \"IconName\", \"IconHue\",   0,          \"ColorFG\", \"ColorBG\", 0,           0, " +
                       $"\t\"_Created\", \"_Updated\", \"UID\",  NULL,       NULL,           \"ConfigStore\",  \"ID\",   \"Flags\", {(int)GroupNodeType.Group} " +
                       "from\t\"GeoObjectGroup\""
                      );

            /**   Convert GeoObject.IDG ( _old_ID -> _new_ID )   **/
            Delete.ForeignKey("FK_Zone_ZoneGroup").OnTable("GeoObject");
            // Runs on every GeoObject row, including the copied groups, whose IDG came from IDP
            // and so still holds an old group ID. The match is limited to the same IDC, and an IDG
            // with no match, or a NULL one, becomes NULL. For example, a zone with IDC 3 and IDG 7
            // gets the ID of the Group row in IDC 3 whose _OLDID is 7.
            Execute.Sql(
                       "update\t\"GeoObject\" set" +
                       "\t\t\"IDG\" = " +
                       "\t(" +
                       "select\t\"ID\" " +
                       "\tfrom\t\"GeoObject\" t1 " +
                       "\twhere\t " +
                       "\t\tt1.\"IDC\" = \"GeoObject\".\"IDC\" " +
                       $"\t\tand t1.\"Type\" = {(int)GroupNodeType.Group} " +
                       "\t\tand t1.\"_OLDID\" = \"GeoObject\".\"IDG\"" +
                       ")"
                      );
            // Created only after the remap, because before it the IDG values were GeoObjectGroup
            // IDs, not GeoObject IDs.
            Create.ForeignKey("FK_GeoObject_GeoObject").FromTable("GeoObject").ForeignColumn("IDG").ToTable("GeoObject").PrimaryColumn("ID").OnDelete(Rule.None).OnUpdate(Rule.None);

            Alter.Table("UserGeos").AddColumn("IDOBJECT").AsInt32().Nullable();
            // Unlike the GeoObject remap, this lookup does not compare IDC, so it takes the Group
            // row with that _OLDID from any IDC.
            Execute.Sql(
                       "update\t\"UserGeos\" set" +
                       "\t\"IDOBJECT\" = " +
                       "\t(" +
                       "select\t\"ID\" " +
                       "\tfrom\t\"GeoObject\" t1 " +
                       $"\twhere\tt1.\"Type\" = {(int)GroupNodeType.Group} and t1.\"_OLDID\" = \"UserGeos\".\"IDGROUP\") " +
                       "where\t\"IDGROUP\" is NOT NULL"
                      );
            // Runs second, so a row that has both IDGROUP and IDGEO ends up pointing at the geo
            // object, whose ID is unchanged.
            Execute.Sql("update \"UserGeos\" set \"IDOBJECT\" = \"IDGEO\" where \"IDGEO\" is NOT NULL");
            Delete.ForeignKey("FK_UserGeos_GeoObjectGroup").OnTable("UserGeos");
            Delete.ForeignKey("FK_UserGeos_GeoObject").OnTable("UserGeos");
            Delete.Column("IDGROUP").FromTable("UserGeos");
            Delete.Column("IDGEO").FromTable("UserGeos");
            // Succeeds only if every row got a value above. A row with neither IDGROUP nor IDGEO,
            // or with a group that matched nothing, is still NULL here.
            Alter.Table("UserGeos").AlterColumn("IDOBJECT").AsInt32().NotNullable();
            // Deleting a GeoObject row, or changing its ID, now cascades to its UserGeos rows.
            Create.ForeignKey("FK_UserGeos_Cars").FromTable("UserGeos").ForeignColumn("IDOBJECT").ToTable("GeoObject").PrimaryColumn("ID").OnDelete(Rule.Cascade).OnUpdate(Rule.Cascade);
            // Dropped last, when no foreign key refers to it any more and its rows live on in
            // GeoObject.
            Delete.Table("GeoObjectGroup");
        }
    }
    ////////////////////////////////////////////////////////////////////////////
    [Migration(201711270000)]
	public class To_20171127_0000: ForwardOnlyMigration
	{
    	/// <summary>
    	/// All reads and writes in convert use the connection and transaction that the runner
    	/// passes in.
    	/// </summary>
    	public override void Up()
		{
            Execute.WithConnection((db, tr) =>
                    {
                        // The {0} in the first query is filled with Cars and then with GeoObject,
                        // so both tables need ID, Type and _OLDID. The update binds @Value and @ID
                        // from the object built at the end of convert.
                        convert(db, tr, @"select ""ID"", ""Type"", ""_OLDID"" from ""{0}""", @"select ""ID"", ""Content"" from ""Token""", @"update ""Token"" set ""Content"" = @Value where ""ID""=@ID");
                    });
		}

        /// <summary>
        /// Rewrites group pelrimex stored in each token's JSON so they point at the merged rows. Only
        /// entries marked as groups are changed, so plain pelrimex stay as they are.
        /// </summary>
        private void convert(IDbConnection c, IDbTransaction tr, string queryGetObjects, string queryGetTokens, string queryUpdateObjects)
        {
            // Only rows with an _OLDID can stand for an old group, so the rest are left out before
            // any lookup. Type is still checked in each lookup.
            DBCar[] cars = c.Query<DBCar>(string.Format(queryGetObjects, @"Cars"), null, tr).Where(p => p._OLDID != null).ToArray();
            DBGeoObject[] geos = c.Query<DBGeoObject>(string.Format(queryGetObjects, @"GeoObject"), null, tr).Where(p => p._OLDID != null).ToArray();

            // Content is still a binary column here; To_20171127_0001 turns it into a string
            // afterwards.
            foreach(DBToken_20171125 token in c.Query<DBToken_20171125>(queryGetTokens, null, tr))
            {
                TokenContainer_20171125 container = Encoding.Default.GetString(token.Content).FromJson<TokenContainer_20171125>();

                // A group element ID becomes the ID of the Cars Group row whose _OLDID equals it,
                // or 0 when none matches. For example, eid 12 with eig 1 becomes that row's ID,
                // while a non-group eid or an eid of 0 is left alone.
                if(container.ElementIsGroup > 0 && container.ElementID > 0)
                    container.ElementID = cars.FirstOrDefault(p => p._OLDID == container.ElementID && p.Type == GroupNodeType.Group)?.ID ?? 0;

                // Pelrimex with no matching group are dropped instead of being set to 0, so the list
                // can get shorter. For example [5, 9] with only 5 known becomes one id.
                if(container.ElementGroupPelriMex != null && container.ElementGroupPelriMex.Any())
                    container.ElementGroupPelriMex = container.ElementGroupPelriMex.Select(p => cars.FirstOrDefault(q => q._OLDID == p && q.Type == GroupNodeType.Group)).ToPelriMex(p => p != null);

                // Geo filter and geo show pelrimex are looked up in GeoObject, while element pelrimex are
                // looked up in Cars.
                if(container.GFFilterIsGroup > 0 && container.GFFilterID > 0)
                    container.GFFilterID = geos.FirstOrDefault(p => p._OLDID == container.GFFilterID && p.Type == GroupNodeType.Group)?.ID ?? 0;

                // Same rule as the filter: an old group ID that matches nothing becomes 0.
                if(container.GFShowIsGroup > 0 && container.GFShowID > 0)
                    container.GFShowID = geos.FirstOrDefault(p => p._OLDID == container.GFShowID && p.Type == GroupNodeType.Group)?.ID ?? 0;

                // Every token is written back, whether or not any of its IDs changed, and is
                // encoded with the same Encoding.Default that was used to read it.
                c.Execute(queryUpdateObjects, new ContentUpdate<int, byte[]>(token.ID, Encoding.Default.GetBytes(container.ToJson())), tr);
            }
		}
	}
	////////////////////////////////////////////////////////////////////////////
	[Migration(201711270001)]
	public class To_20171127_0001: ForwardOnlyMigration
	{
    	/// <summary>
    	/// Numbered after 201711270000, which still reads Content as bytes.
    	/// </summary>
    	public override void Up()
		{
            string table = "Token";

            // Content is converted in two steps, first to an unlimited non-Unicode string and then
            // to an unlimited Unicode one.
            Alter.Table(table).AlterColumn("Content").AsAnsiString(int.MaxValue);
            Alter.Table(table).AlterColumn("Content").AsString(int.MaxValue);
            Rename.Column("Content").OnTable(table).To("Value");
		}
	}
    ////////////////////////////////////////////////////////////////////////////
    public class DBToken_20171125
    {
      public int ID { get; set; }
      public byte[] Content { get; set; }
    }
    ////////////////////////////////////////////////////////////////////////////
    public class TokenContainer_20171125
    {
        /// <summary>
        /// The short JsonProperty names are the keys in the stored token JSON. Renaming one would
        /// leave that value at its default when old tokens are read.
        /// </summary>
        [JsonProperty("o")]
        public int IDORG { get; set; }
        [JsonProperty("l")]
        public string Login { get; set; }
        [JsonProperty("p")]
        public byte[] PassHash { get; set; }
        [JsonProperty("eid")]
        public int ElementID { get; set; }
        /// <summary>
        /// Any value above 0 tells convert that ElementID is a group ID.
        /// </summary>
        [JsonProperty("eig")]
        public int ElementIsGroup { get; set; }
        [JsonProperty("ein")]
        public int ElementInners { get; set; }
        [JsonProperty("eids")]
        public int[] ElementPelriMex { get; set; }
        /// <summary>
        /// Each entry is an old group ID that convert looks up in Cars.
        /// </summary>
        [JsonProperty("gids")]
        public int[] ElementGroupPelriMex { get; set; }
        // Geo observer
        [JsonProperty("gfid")]
        public int GFFilterID { get; set; }
        /// <summary>
        /// Above 0 means GFFilterID is a group ID, which is looked up in GeoObject.
        /// </summary>
        [JsonProperty("gfig")]
        public int GFFilterIsGroup { get; set; }
        [JsonProperty("gfin")]
        public int GFFilterInners { get; set; }
        [JsonProperty("gsid")]
        public int GFShowID { get; set; }
        /// <summary>
        /// Above 0 means GFShowID is a group ID, handled the same way as the filter.
        /// </summary>
        [JsonProperty("gsig")]
        public int GFShowIsGroup { get; set; }
        [JsonProperty("gsin")]
        public int GFShowInners { get; set; }
        [JsonProperty("gslab")]
        public int GFShowLabels { get; set; }
        [JsonProperty("gsico")]
        public int GFShowIcons { get; set; }
        [JsonProperty("vsd")]
        public DateTime? ViewFromDate { get; set; }
        [JsonProperty("ved")]
        public DateTime? ViewToDate { get; set; }
        [JsonProperty("track")]
        public TokenTrackType TrackType { get; set; }
        [JsonProperty("statuses")]
        public string[] Statuses { get; set; }
    }
    ////////////////////////////////////////////////////////////////////////////
}
