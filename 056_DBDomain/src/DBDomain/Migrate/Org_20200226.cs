/*
 * Row read and rewritten by the map-format conversion, carrying a name and its map list.
 */
using Dapper;
using DBLayer;
using FluentMigrator;

namespace DBDomain.Migrate
{
	public class Org_20200226 : BaseEntity
	{
		public string Name { get; set; }
		public string Maps { get; set; }
	}
}
