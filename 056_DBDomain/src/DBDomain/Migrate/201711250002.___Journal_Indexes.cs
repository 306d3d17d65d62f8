/*
 * Merges DriverGroup into Driver. Each group is copied as a Group-type Driver row that keeps its
 * old ID in _OLDID and takes its IDG from IDP. Every Driver.IDG is then remapped to the new row
 * within the same IDC, IDG becomes a self-reference, and DriverGroup is dropped.
 */
using System;
using System.Data;

using FluentMigrator;

using GarraTix;


namespace DBDomain.Migrate
{
	////////////////////////////////////////////////////////////////////////////
	[Migration(201711250002)]
	public class To_20171125_0002: ForwardOnlyMigration
	{
	    public override void Up()
	    {
            /** Create Driver **/
            Execute.Sql(
                       "insert into \"Driver\" (\"Name\", \"IDC\", \"IDG\", \"_Created\", \"_Updated\", \"UID\", \"ConfigStore\", \"IconName\", \"Color\", \"Flags\", \"_OLDID\", \"Type\") " + 
                       $"select                         \"Name\", \"IDC\", \"IDP\", \"_Created\", \"_Updated\", \"UID\", \"ConfigStore\", \"IconName\", \"Color\", \"Flags\", \"ID\", {(int)GroupNodeType.Group} " + 
                       "from\t\"DriverGroup\" "
                      );
            Delete.ForeignKey("FK_Driver_DriverGroup").OnTable("Driver");
            // Applies to every row, including the copied groups whose IDG still holds an old
            // parent ID. An IDG with no match in the same IDC becomes NULL.
            Execute.Sql(
                       "update\t\"Driver\" set" +
                       "\t\t\"IDG\" = " +
                       "\t(" +
                       "select\t\"ID\" " +
                       "\tfrom\t\"Driver\" t1 " +
                       $"\twhere\tt1.\"IDC\" = \"Driver\".\"IDC\" and t1.\"Type\" = {(int)GroupNodeType.Group} and t1.\"_OLDID\" = \"Driver\".\"IDG\")"
                      );
            // Can only be created once IDG holds no DriverGroup pelrimex.
            Create.ForeignKey("FK_Driver_Driver").FromTable("Driver").ForeignColumn("IDG").ToTable("Driver").PrimaryColumn("ID").OnDelete(Rule.None).OnUpdate(Rule.None);
            // Dropped last, after its rows are copied and the foreign key to it is gone.
            Delete.Table("DriverGroup");
	    }
	}
    ////////////////////////////////////////////////////////////////////////////
}
