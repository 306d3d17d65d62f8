using System;
using System.Data;

using FluentMigrator;

using GarraTix;


namespace DBDomain.Migrate
{
	////////////////////////////////////////////////////////////////////////////
    [Migration(201711250003)]
	public class To_20171125_0003: ForwardOnlyMigration
	{
	    public override void Up()
	    {
            // The default marks every existing row as a Node, so the copied group rows can be told
            // apart by their explicit Group type.
            Alter.Table("Implement").AddColumn("Type").AsInt32().NotNullable().WithDefaultValue((int)GroupNodeType.Node); // Only for _Convering_

            Execute.Sql(
                       "insert into \"Implement\" (\"Name\", \"IDC\", \"IDG\", \"_Created\", \"_Updated\", \"UID\", \"ConfigStore\", \"IconName\", \"Color\", \"Flags\", \"_OLDID\", \"Type\") " + 
                       $"select\t       \t\t\t\t\t \"Name\", \"IDC\", \"IDP\", \"_Created\", \"_Updated\", \"UID\", \"ConfigStore\", \"IconName\", \"Color\", \"Flags\", \"ID\",     {(int)GroupNodeType.Group} " + 
                       "from\t\"ImplementGroup\" "
                      );

            // Dropped with raw SQL here, not Delete.ForeignKey. It must be gone before IDG is
            // given new Implement pelrimex.
            Execute.Sql("alter table \"Implement\" drop constraint \"FK_Implement_ImplementGroup\"");

            // Limited to the same IDC, so old group pelrimex from other IDCs never match. An IDG with
            // no match becomes NULL.
            Execute.Sql(
                       "update\t\"Implement\" set" +
                       "\t\t\"IDG\" = " +
                       "\t(" +
                       "select\t\"ID\" " +
                       "\tfrom\t\"Implement\" t1 " +
                       $"\twhere\tt1.\"IDC\" = \"Implement\".\"IDC\" and t1.\"Type\" = {(int)GroupNodeType.Group} and t1.\"_OLDID\" = \"Implement\".\"IDG\")"
                      );
            Create.ForeignKey("FK_Implement_Implement").FromTable("Implement").ForeignColumn("IDG").ToTable("Implement").PrimaryColumn("ID").OnDelete(Rule.None).OnUpdate(Rule.None);
            Delete.Table("ImplementGroup");
        }
	}
    ////////////////////////////////////////////////////////////////////////////
}
