/*
 * Renames the VisibileMaps column to Maps in Org and OrgGroup and widens it to unbounded nullable
 * text. It then rewrites each non-empty semicolon list into JSON map settings. Expressions run in
 * the order they are registered, so the data pass sees the renamed, widened column. The same pass
 * runs on both tables and shares the tile map names read from Options before the connection opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using DBLayer;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202002260000)]
	public class To_20200226_0000 : MigrationAbstract
	{

		public override void Up()
		{
			Rename.Column("VisibileMaps").OnTable("Org").To("Maps");
			Rename.Column("VisibileMaps").OnTable("OrgGroup").To("Maps");
			Alter.Table("Org").AlterColumn("Maps").AsString(int.MaxValue).Nullable();
			Alter.Table("OrgGroup").AlterColumn("Maps").AsString(int.MaxValue).Nullable();

			//Миграция со старый форматов на новый
			var maps = Options.TileMaps;
			// Runs inside the migration's transaction, so a failed update on either table rolls
			// back with the schema changes.
			Execute.WithConnection((c, tr) =>
			{
				process(c, tr, maps, "Org"); 
				process(c, tr, maps, "OrgGroup");
			});
		}

		private void process(IDbConnection c, IDbTransaction tr, Dictionary<string, string> tileMaps, string tableName)
		{
			var kk = c.Query<Org_20200226>($"select \"ID\", \"Name\", \"Maps\" from \"{tableName}\"", 
				transaction:tr).ToArray();
			for (var i = 0; i < kk.Length; i++)
			{
				var k = kk[i];
				if (!String.IsNullOrEmpty(k.Maps))
				{
					// Example: with "osm;roads;" and tile maps containing only "osm", the result
					// is Tiles ["osm"], Vectors ["roads"] and Streets empty, because the trailing
					// empty entry is dropped.
					var maps = k.Maps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToArray();
					var v = new OrgMapSettings()
					{
						Tiles = maps.Where(p => tileMaps.ContainsKey(p)).ToArray(),
						Vectors = maps.Where(p => tileMaps.ContainsKey(p)==false).ToArray(),
						Streets = new string[0]
					};
					k.Maps = v.ToJson();
					c.Execute($"update \"{tableName}\" set \"Maps\" = @Maps where \"ID\" = @ID", k, tr);	
				}
			}
		}
	}
}
