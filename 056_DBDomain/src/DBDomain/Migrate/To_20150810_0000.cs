/*
 * Migration 201508100000 adds a nullable, unbounded binary ValueBuffer column to GeoObject. It
 * then creates the SysParam table and seeds it with nine default parameters through the inherited
 * sysParamAdd helper.
 */
namespace DBDomain.Migrate
{
    using DBLayer;
    using FluentMigrator;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Description of To_20150810_0000.
    /// </summary>
    // Add image column;
    // Create SysParam;
    [Migration(201508100000)]
    public class To_20150810_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Alter.Table("GeoObject").AddColumn("ValueBuffer").AsBinary(int.MaxValue).Nullable();

            // System Params table
            Create.Table("SysParam")
                .WithColumn("ID").AsInt32().NotNullable().PrimaryKey()
                .WithColumn("Value").AsString(400).NotNullable()
                .WithColumn("LastUpdated").AsDateTime().NotNullable();

            // SysParam.ID is declared without Identity, so each inserted row must carry its own
            // ID. Defaults that are blank are empty strings rather than null, because Value is
            // NotNullable.
            Dictionary<SysParamType, string> ins = new Dictionary<SysParamType, string>
            {
                { SysParamType.MapCacheDuration, "0" },
                { SysParamType.CacheDirectory, "" },
                { SysParamType.DataDirectories, "" },
                { SysParamType.ShowDemoLogin, "0" },
                { SysParamType.ShowDemoText, "demo/demo" },
                { SysParamType.AllowRegistrations, "0" },
                { SysParamType.RegistrationOrg, "0" },
                { SysParamType.RefreshPeriod, "60" },
                { SysParamType.GoogleAnalyticsID, "" }
            };

            // Dictionary keys are unique, so no SysParamType is added twice, but the order in
            // which they are inserted is not guaranteed.
            foreach (KeyValuePair<SysParamType, string> i in ins)
            {
                sysParamAdd(i.Key, i.Value);
            }
        }
    }
}
