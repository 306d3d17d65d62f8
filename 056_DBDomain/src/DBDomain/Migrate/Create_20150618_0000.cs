/*
 * Builds the initial database schema in a FluentMigrator migration with version 201506180000:
 * users and roles, organisations, vehicles and their groups, notification rules, scheduled
 * reports, geo objects, drivers, implements, tasks, audit history, caches and stored binary files.
 * Up creates each table inside an immediately invoked lambda, so local names such as tblName can
 * be reused from block to block; only tblOrg is shared across blocks. The blocks run in dependency
 * order: every foreign key points at a table created earlier in Up or at the table itself. Many
 * tables take common columns from WithBaseEntity or WithBaseLoggableEntity, and later UID and
 * _Updated indexes depend on those columns.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(201506180000)]
    public partial class Create_20150618_0000 : MigrationAbstract
    {
        /// <summary>
        /// The runner calls Up when this migration's version has not yet been applied. Each Create,
        /// Alter and Execute call adds an expression, and the expressions run in the order they are
        /// added. Moving a block above the table that one of its foreign keys names would make that
        /// constraint reference a table that does not exist yet, and the migration would fail.
        /// </summary>
        public override void Up()
        {
            #region Generate UUID for POSTGRES 
            // IfDatabase limits this statement to the processor that the POSTGRES value names, so
            // other databases skip it. IF NOT EXISTS keeps the statement from failing when the
            // extension is already installed. The extension's quoted name must stay quoted because
            // it contains a hyphen.
            IfDatabase(POSTGRES).Execute.Sql(@"CREATE EXTENSION IF NOT EXISTS ""uuid-ossp""");
            #endregion

            #region Roles

            // A lambda invoked on the spot gives each table its own scope, so tblName and the
            // relation-name variables can be declared again in every block. The body runs
            // immediately, so the order of the blocks is the order in which the expressions are
            // added.
            new Action(() =>
            {
                var tblName = "Roles";

                // Roles has no foreign keys, so it can be created first, and OrgRole can point at
                // it later. Its _Created column is declared here directly, not taken from a
                // base-entity helper.
                Create.Table(tblName)
               .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
               .WithColumn("Name").AsString(64).NotNullable()
               .WithColumn("Data").AsString(1024).NotNullable()
               .WithColumn("IsGlobal").AsBoolean().NotNullable()
               .WithColumn("_Created").AsDateTime().NotNullable()
               ;
            })();

            #endregion


            #region Users

            new Action(() =>
            {
                var tblName = "Users";

                // Users gets its common columns from WithBaseLoggableEntity. No UID column is
                // declared below, so the IX_Users_UID index relies on that helper to supply it.
                // InterfaceTheme and SortType have defaults, so an insert that leaves them out
                // still meets NOT NULL. PassHash holds at most 20 bytes.
                Create.Table(tblName)
               .WithBaseLoggableEntity()

               .WithColumn("State").AsBoolean().NotNullable()
               .WithColumn("Login").AsString(32).Nullable()
               .WithColumn("FIO").AsString(50).NotNullable()
               .WithColumn("SDUTC").AsDateTime().Nullable()
               .WithColumn("EDUTC").AsDateTime().Nullable()
               .WithColumn("PeriodOn").AsBoolean().NotNullable()
               .WithColumn("InterfaceTheme").AsString(64).NotNullable().WithDefaultValue("default")
               .WithColumn("Mail").AsString(64).Nullable()
               .WithColumn("ICQ").AsString(12).Nullable()
               .WithColumn("Phone").AsString(64).Nullable()
               .WithColumn("Skype").AsString(64).Nullable()
               .WithColumn("Jabber").AsString(64).Nullable()
               .WithColumn("MRU").AsString(64).Nullable()
               .WithColumn("UTCOffset").AsInt32().NotNullable()
               .WithColumn("ConfirmData").AsString(64).Nullable()
               .WithColumn("SortBy").AsString(64).Nullable()
               .WithColumn("SortType").AsInt32().NotNullable().WithDefaultValue(0)
               .WithColumn("_OLDID").AsInt32().Nullable()
               .WithColumn("PassHash").AsBinary(20).Nullable()
               ;

                // A composite index on (State, Login) serves filters on State alone or on State
                // and Login together. Because State is the leading column, it does not help a
                // lookup by Login alone. It is not unique, so two rows can share the same State
                // and Login.
                Create.Index("IX_Users").OnTable(tblName).OnColumn("State").Ascending().OnColumn("Login").Ascending();

                // Non-unique index on UID for lookups by that identifier. Nothing here stops
                // duplicate UID values.
                Create.Index("IX_Users_UID").OnTable(tblName).OnColumn("UID").Ascending();

            })();

            #endregion


            #region USetting 
            new Action(() =>
            {
                var tblName = "USetting";

                var userTblName = "Users";

                // USetting depends on Users through IDUSER, so it must come after the Users block.
                // Value uses int.MaxValue as its size, which asks the generator for the largest
                // text type the target database has, not a fixed length.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDT").AsInt32().NotNullable()
                    .WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FKE56B7EBCB049AD2", userTblName, "ID")
                    .WithColumn("IDORG").AsInt32().Nullable()
                    .WithColumn("_Updated").AsDateTime().NotNullable()
                    .WithColumn("_Created").AsDateTime().NotNullable()

                    .WithColumn("Value").AsString(int.MaxValue).NotNullable();

                // The unique index allows at most one setting row per (IDUSER, IDT, IDORG). IDORG
                // is nullable, and SQL Server treats NULLs as equal in a unique index while
                // PostgreSQL treats them as distinct by default. So two rows with the same IDUSER
                // and IDT and a null IDORG fail on SQL Server but are both accepted on PostgreSQL.
                Create.Index("IX_USettings_Type").OnTable(tblName).WithOptions().Unique().OnColumn("IDUSER").Ascending().OnColumn("IDT").Ascending().OnColumn("IDORG").Ascending();

            })();

            #endregion


            #region Org
            new Action(() =>
            {
                var tblName = "Org";

                // Org uses WithBaseEntity and declares _Updated itself, unlike the tables built
                // with WithBaseLoggableEntity. The UID index below relies on WithBaseEntity to
                // supply that column. The counter columns and Flags default to 0, so a new
                // organisation row can leave them out.
                Create.Table(tblName)
                    .WithBaseEntity()

                    .WithColumn("Name").AsString(64).NotNullable()
                    .WithColumn("AddrLoc").AsString(200).Nullable()
                    .WithColumn("AddrLaw").AsString(200).Nullable()
                    .WithColumn("INN").AsString(50).Nullable()
                    .WithColumn("KPP").AsString(50).Nullable()
                    .WithColumn("OGRN").AsString(50).Nullable()
                    .WithColumn("Phones").AsString(200).Nullable()
                    .WithColumn("ContactName").AsString(64).Nullable()
                    .WithColumn("ContactPhone").AsString(120).Nullable()
                    .WithColumn("Mail").AsString(50).Nullable()
                    .WithColumn("IDT").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("MaxDaysReport").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("MaxDaysView").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("VisibileMaps").AsString(250).Nullable()
                    .WithColumn("_Updated").AsDateTime().NotNullable()
                    .WithColumn("_UserCount").AsInt32().NotNullable().WithDefaultValue(0) 
                    .WithColumn("_CarCount").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("_CarGroupCount").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("_MRuleCount").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("_OLDID").AsInt32().Nullable()

                    .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                    .WithColumn("ConfigDesktop").AsBinary(int.MaxValue).Nullable()
                    ;

                // State is added by a separate Alter after the table exists, so it becomes the
                // last column, after ConfigDesktop. It is NOT NULL, so the BOOL_TRUE default is
                // what fills the column for any row already present when it is added.
                Alter.Table(tblName).AddColumn("State").AsBoolean().NotNullable().WithDefaultValue(BOOL_TRUE);

                // No sort direction is given, so the index uses the database's default ordering.
                Create.Index("IX_Org_UID").OnTable(tblName).OnColumn("UID");

            })();
            #endregion


            #region Organization roles
            new Action(() =>
            {
                var tblName = "OrgRole";
                var relationTable11 = "Roles";
                var relationTable12 = "Users";

                // OrgRole links a role to a user and, optionally, to an organisation. IDC is
                // nullable, so a row with no organisation is allowed. It references Roles, Users
                // and Org, so all three blocks must run before this one. The relation-name
                // variables are used only for the first two keys; the Org key names its table
                // inline.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDROLE").AsInt32().NotNullable().ForeignKey("FK_OrgRole_Roles", relationTable11, "ID")
                    .WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FK_OrgRole_Users", relationTable12, "ID")
                    .WithColumn("IDC").AsInt32().Nullable().ForeignKey("FK_OrgRole_Org", "Org", "ID")
                    .WithColumn("_Created").AsDateTime().NotNullable()
                    ;
                // A non-unique composite index in IDROLE, IDUSER, IDC order. It speeds lookups by
                // role, or by role and user, but does not stop the same role being assigned twice
                // to the same user and organisation.
                Create.Index("IX_OrgRole_Fields").OnTable(tblName).OnColumn("IDROLE").Ascending().OnColumn("IDUSER").Ascending().OnColumn("IDC").Ascending()
                    ;
            })();
            #endregion

            #region Interfaces
            new Action(() =>
            {
                var tblName = "UInterface";
                var relationTable1 = "Org";
                var relationTable2 = "Users";

                // IDP references UInterface itself, so interface rows can form a tree in which a
                // root row has a null IDP. IDC and IDUSER are both nullable, so a row may belong
                // to an organisation, a user, both or neither; the schema does not enforce any one
                // of these.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDC").AsInt32().Nullable().ForeignKey("FK_UInterface_Org", relationTable1, "ID")
                    .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_UInterface_UInterface", tblName, "ID")
                    .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_UInterface_User", relationTable2, "ID")
                    .WithColumn("IDT").AsInt32().NotNullable()
                    .WithColumn("Name").AsString(64).NotNullable()
                    .WithColumn("_Updated").AsDateTime().NotNullable()
                    ;

                // OrgRoleUI is created in this block because it needs both OrgRole, from the
                // earlier block, and UInterface, created just above. Moving it before either would
                // break its foreign keys. It has no unique index, so the same pair can be stored
                // more than once.
                Create.Table("OrgRoleUI")
                       .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                       .WithColumn("IDORGROLE").AsInt32().NotNullable().ForeignKey("FK_OrgRoleUI_OrgRole", "OrgRole", "ID")
                       .WithColumn("IDUI").AsInt32().NotNullable().ForeignKey("FK_OrgRoleUI_UInterface", tblName, "ID")
                       ;
            })();
            #endregion


            #region Car groups
            new Action(() =>
            {
                var tblName = "CarGroup";
                var tblRelativeOrgs = "Org";

                // IDP references CarGroup itself, so groups nest into a tree with null IDP at the
                // roots, while IDC ties every group to one organisation. The UID index below
                // relies on WithBaseLoggableEntity to provide that column.
                Create.Table(tblName)
                    .WithBaseLoggableEntity()
                    .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_CarGroup_CarGroup", tblName, "ID")
                    .WithColumn("Name").AsString(64).NotNullable()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_CarGroup_Org", tblRelativeOrgs, "ID")
                    .WithColumn("IconName").AsString(64).Nullable()
                    .WithColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0)
                    .WithColumn("_OLDID").AsInt32().Nullable()

                    .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                    ;

                // Both indexes are non-unique. Two groups may share a name, even under the same
                // organisation.
                Create.Index("IX_CarGroup_UID").OnTable(tblName).OnColumn("UID").Ascending();
                Create.Index("IX_CarGroup_Name").OnTable(tblName).OnColumn("Name").Ascending();

            })();
            #endregion


            #region Cars
            new Action(() =>
            {
                var tblName = "Cars";

                var relativeTable1 = "Org";
                var relativeTable2 = "CarGroup";

                // Cars must follow both Org and CarGroup because of its foreign keys. IDC is
                // required and IDG is nullable, so a car always belongs to an organisation but may
                // have no group. IDDEV is a plain integer with no foreign key. State defaults to
                // BOOL_FALSE, and the path style columns have defaults, so inserts may leave them
                // out. Flags has no default and must always be supplied.
                Create.Table(tblName)
                    .WithBaseLoggableEntity()
                    .WithColumn("Name").AsString(64).NotNullable()
                    .WithColumn("Model").AsString(50).Nullable()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_Cars_CGroups", relativeTable1, "ID")
                    .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_Cars_Org", relativeTable2, "ID")
                    .WithColumn("IDDEV").AsInt32().NotNullable()
                    .WithColumn("Contact").AsString(120).Nullable()
                    .WithColumn("CustomerPass").AsString(50).Nullable()
                    .WithColumn("PathColor").AsInt32().NotNullable().WithDefaultValue(-8566497)
                    .WithColumn("PathWidth").AsInt32().NotNullable().WithDefaultValue(3)
                    .WithColumn("PathOpacity").AsInt32().NotNullable().WithDefaultValue(100)
                    .WithColumn("SIM").AsString(16).Nullable()
                    .WithColumn("IsDuplicateMails").AsBoolean().Nullable()
                    .WithColumn("IsDuplicatePhones").AsBoolean().Nullable()
                    .WithColumn("DuplicateMails").AsString(200).Nullable()
                    .WithColumn("DuplicatePhones").AsString(200).Nullable()
                    .WithColumn("Description").AsString(200).Nullable()
                    .WithColumn("IconName").AsString(64).Nullable()
                    .WithColumn("Flags").AsInt32().NotNullable()
                    .WithColumn("Color").AsString(32).Nullable()
                    .WithColumn("BacklayerColor").AsString(32).Nullable()
                    .WithColumn("Backlayer").AsString(32).Nullable()
                    .WithColumn("_OLDID").AsInt32().Nullable()
                    .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                    .WithColumn("Info").AsString(int.MaxValue).Nullable()

                    .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                    .WithColumn("State").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                    ;


                // Non-unique composite index in IDC, IDDEV order. It serves lookups of a device
                // within an organisation or of all cars in an organisation, and it allows two cars
                // with the same device in one organisation.
                Create.Index("IX_Car_Cars").OnTable(tblName).OnColumn("IDC").Ascending().OnColumn("IDDEV").Ascending();

                // Single-column indexes serve filters on group membership and on State separately.
                // The UID index relies on the column that WithBaseLoggableEntity adds.
                Create.Index("IX_Car_IDG").OnTable(tblName).OnColumn("IDG").Ascending();

                Create.Index("IX_Car_State").OnTable(tblName).OnColumn("State").Ascending();

                Create.Index("IX_Cars_UID").OnTable(tblName).OnColumn("UID").Ascending();

            })();
            #endregion


            #region Mail rules
            new Action(() =>
            {
                var tblName = "MRule";
                var relationTable1 = "Org";
                var relationTable2 = "CarGroup";
                var relationTable3 = "Cars";

                // MRule references Org, CarGroup and Cars, so it is created after all three.
                // IDCARGRP and IDCAR are both nullable, and the schema does not require either to
                // be set. Value and ValueTo are NOT NULL and have no default, so every insert must
                // supply them. Each Action flag has a matching NOT NULL value column, which must
                // be filled even when the flag is off.
                Create.Table(tblName)
                    .WithBaseLoggableEntity()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_MRule_Org", relationTable1, "ID")
                    .WithColumn("Parameter").AsString(200).NotNullable()
                    .WithColumn("Condition").AsInt32().NotNullable()
                    .WithColumn("Value").AsString(36).NotNullable()
                    .WithColumn("ValueType").AsString(64).Nullable()
                    .WithColumn("ValueTo").AsString(36).NotNullable()
                    .WithColumn("ValueToType").AsString(64).Nullable()
                    .WithColumn("MsgTemplate").AsString(2048).Nullable()
                    .WithColumn("IDCARGRP").AsInt32().Nullable().ForeignKey("FK_MRule_CarGroup", relationTable2, "ID")
                    .WithColumn("IDCAR").AsInt32().Nullable().ForeignKey("FK_MRule_Cars", relationTable3, "ID")
                    .WithColumn("State").AsBoolean().NotNullable()
                    .WithColumn("ActionJournal").AsBoolean().NotNullable()
                    .WithColumn("ActionMail").AsBoolean().NotNullable()
                    .WithColumn("ActionMailValue").AsString(200).NotNullable()
                    .WithColumn("ActionJabber").AsBoolean().NotNullable()
                    .WithColumn("ActionJabberValue").AsString(200).NotNullable()
                    .WithColumn("ActionICQ").AsBoolean().NotNullable()
                    .WithColumn("ActionICQValue").AsString(200).NotNullable()
                    .WithColumn("ActionSMS").AsBoolean().NotNullable()
                    .WithColumn("ActionSMSValue").AsString(200).NotNullable()
                    ;

                // The _Updated index relies on WithBaseLoggableEntity adding that column, since
                // this table does not declare it. Together with the IDC and State indexes, it
                // serves separate filters on organisation, change time and state.
                Create.Index("IX_MRule_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_MRule_Updated").OnTable(tblName).OnColumn("_Updated").Ascending();

                Create.Index("IX_MRule_State").OnTable(tblName).OnColumn("State").Ascending();

            })();
            #endregion


            #region SCHEDULED REPORTS


            // tblOrg is declared outside the lambdas, so every later block can capture it. The
            // report-schedule block and the Domain, DriverGroup, Driver, ImplementGroup,
            // Implement, TaskGroup and Task blocks use it for their organisation foreign keys.
            var tblOrg = "Org";

            #region Report templates
            new Action(() =>
            {
                var tblRelations1 = "Org";
                var tblRelations2 = "Users";

                var tblName = "Report";

                // Report requires an organisation through IDC. IDUSER is nullable, so a report
                // need not be tied to a user. Report must exist before ReportObject and
                // ReportSchedule, which both reference it.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_Report_Cont", tblRelations1, "ID")
                    .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_Report_Users", tblRelations2, "ID")
                    .WithColumn("IsOwn").AsBoolean().NotNullable()
                    .WithColumn("_Created").AsDateTime().NotNullable()
                    .WithColumn("Name").AsString(200).NotNullable()
                    ;
            })();
            #endregion


            #region Report template object
            new Action(() =>
            {
                var tblRelationPK = "Report";
                var tblName = "ReportObject";

                // IDOBJECT has no foreign key, so the schema does not check which table it points
                // into. IDT is nullable, and nothing stops the same object being listed twice for
                // one report.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDREPORT").AsInt32().NotNullable().ForeignKey("FK_ReportObject_Report", tblRelationPK, "ID")
                    .WithColumn("IDOBJECT").AsInt32().NotNullable()
                    .WithColumn("IDT").AsInt32().Nullable()
                    ;
            })();
            #endregion


            #region Scheduled report tasks
            new Action(() =>
            {
                var tblRelationPK = "Report";
                var tblRelations = tblOrg;
                var tblName = "ReportSchedule";

                // ReportSchedule references Report and, through tblRelations, the shared tblOrg
                // table. Every scheduling field is NOT NULL except ZipPass, ED, RList and Target,
                // so a schedule with no end date leaves ED null. DTCreated and DTUpdated are plain
                // columns here, not base-entity timestamps.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDREPORT").AsInt32().NotNullable().ForeignKey("FK_ReportSchedule_Report", tblRelationPK, "ID")
                    .WithColumn("DataType").AsInt32().NotNullable()
                    .WithColumn("DataPeriod").AsInt32().NotNullable()
                    .WithColumn("IncludeWeekend").AsBoolean().NotNullable()
                    .WithColumn("OutFormat").AsInt32().NotNullable()
                    .WithColumn("ZipPack").AsBoolean().NotNullable()
                    .WithColumn("ZipPass").AsString(64).Nullable()
                    .WithColumn("ZipPassEnabled").AsBoolean().NotNullable()
                    .WithColumn("SD").AsDateTime().NotNullable()
                    .WithColumn("SType").AsInt32().NotNullable()
                    .WithColumn("SValue").AsInt32().NotNullable()
                    .WithColumn("SDays").AsInt32().NotNullable()
                    .WithColumn("TargetType").AsInt32().NotNullable()
                    .WithColumn("State").AsBoolean().NotNullable()
                    .WithColumn("ED").AsDateTime().Nullable()
                    .WithColumn("DTCreated").AsDateTime().NotNullable()
                    .WithColumn("DTUpdated").AsDateTime().NotNullable()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_ReportSchedule_Cont", tblRelations, "ID")

                    .WithColumn("RList").AsString(int.MaxValue).Nullable()
                    .WithColumn("Target").AsString(int.MaxValue).Nullable()
                    ;
            })();
            #endregion


            #region Report send log
            new Action(() =>
            {
                var tblRelationPK = "ReportSchedule";
                var tblName = "ReportLog";

                // Each log row must reference an existing ReportSchedule through IDRS, so this
                // block must follow that one. FileName, OutFormat, Content and Info are nullable,
                // so a row can record a result with no file attached.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDRS").AsInt32().NotNullable().ForeignKey("FK_ReportLog_ReportSchedule", tblRelationPK, "ID")
                    .WithColumn("DT").AsDateTime().NotNullable()
                    .WithColumn("Result").AsBoolean().NotNullable()
                    .WithColumn("FileName").AsString(200).Nullable()
                    .WithColumn("OutFormat").AsInt32().Nullable()
                    .WithColumn("Content").AsBinary(int.MaxValue).Nullable()
                    .WithColumn("Info").AsString(int.MaxValue).Nullable()
                    ;
            })();
            #endregion


            #endregion


            #region GEOGROUPS
            new Action(() =>
            {
                var tblName = "GeoObjectGroup";
                var tblRelativeOrgs = "Org";

                // GeoObjectGroup nests through a self-referencing IDP and belongs to one
                // organisation through IDC. The icon and colour columns default to 0, and the UID
                // index relies on WithBaseLoggableEntity for its column.
                Create.Table(tblName)
                   .WithBaseLoggableEntity()
                   .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_GeoObjectGroup_GeoObjectGroup", tblName, "ID")
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_GeoObjectGroup_Org", tblRelativeOrgs, "ID")
                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IconName").AsString(64).Nullable()
                   .WithColumn("IconHue").AsInt32().NotNullable().WithDefaultValue(0)
                   .WithColumn("ColorFG").AsInt32().NotNullable().WithDefaultValue(0)
                   .WithColumn("ColorBG").AsInt32().NotNullable().WithDefaultValue(0)

                   .WithColumn("_OLDID").AsInt32().Nullable()
                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   ;

                Create.Index("IX_GeoGroup_IDP").OnTable(tblName).OnColumn("IDP");

                Create.Index("IX_GeoGroup_IDC").OnTable(tblName).OnColumn("IDC");

                Create.Index("IX_GeoGroup_UID").OnTable(tblName).OnColumn("UID");
            })();
            #endregion


            #region GEOOBJECTS
            new Action(() =>
            {
                var tblName = "GeoObject";
                var tblRelativeOrgs = "Org";
                var tblRelativeGroup = "GeoObjectGroup";

                // GeoObject requires an organisation and may have a null group. Value is NOT NULL
                // and has no default, so every insert must supply the binary body. AsCustom passes
                // numeric(18,6) into the DDL as written, so it must be valid on every target
                // database. That type keeps 12 digits before the point and 6 after, so 55.123456
                // fits, while numeric(18,2) keeps 16 before and 2 after. ShowAlways has no default
                // and must be given.
                Create.Table(tblName)
                   .WithBaseLoggableEntity()

                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_GeoObject_Org", tblRelativeOrgs, "ID")
                   .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_Zone_ZoneGroup", tblRelativeGroup, "ID")
                   .WithColumn("IDT").AsInt32().NotNullable().WithDefaultValue(0)
                   .WithColumn("IconName").AsString(64).Nullable()
                   .WithColumn("IconHue").AsInt32().NotNullable().WithDefaultValue(0)
                   .WithColumn("ColorFG").AsInt32().NotNullable().WithDefaultValue(-16776961)
                   .WithColumn("ColorBG").AsInt32().NotNullable().WithDefaultValue(-16777216)
                   .WithColumn("Buffer").AsInt32().NotNullable().WithDefaultValue(0)
                   .WithColumn("Opacity").AsInt32().NotNullable().WithDefaultValue(100)
                   .WithColumn("LineWidth").AsInt32().NotNullable().WithDefaultValue(3)
                   .WithColumn("VZFrom").AsInt32().NotNullable().WithDefaultValue(0)
                   .WithColumn("VZTo").AsInt32().NotNullable().WithDefaultValue(23)
                   .WithColumn("ShowAlways").AsBoolean().NotNullable()
                   .WithColumn("_OLDID").AsInt32().Nullable()
                   .WithColumn("PolyCenterLat").AsCustom("numeric(18,6)").NotNullable().WithDefaultValue(0)
                   .WithColumn("PolyCenterLng").AsCustom("numeric(18,6)").NotNullable().WithDefaultValue(0)
                   .WithColumn("PolyRadius").AsCustom("numeric(18,2)").NotNullable().WithDefaultValue(0)
                   .WithColumn("Value").AsBinary(int.MaxValue).NotNullable()

                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   .WithColumn("State").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                   ;

                // These five non-unique indexes serve separate filters on group, organisation,
                // state, UID and change time. UID and _Updated come from WithBaseLoggableEntity.
                Create.Index("IX_GeoObject_IDG").OnTable(tblName).OnColumn("IDG");

                Create.Index("IX_GeoObject_IDC").OnTable(tblName).OnColumn("IDC");

                Create.Index("IX_GeoObject_State").OnTable(tblName).OnColumn("State");

                Create.Index("IX_GeoObject_UID").OnTable(tblName).OnColumn("UID");

                Create.Index("IX_GeoObject_Updated").OnTable(tblName).OnColumn("_Updated");

            })();
            #endregion


            #region UserCars
            new Action(() =>
            {
                var tblName = "UserCars";
                var relativeTable1 = "Users";
                var relativeTable2 = "Cars";
                var relativeTable3 = "CarGroup";

                // UserCars grants a user access by car or by car group. IDCAR and IDGROUP are both
                // nullable, and nothing requires exactly one of them, so a row can carry either,
                // both or neither. It has no unique index, so the same grant can appear twice.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FK_UserCars_Users", relativeTable1, "ID")
                    .WithColumn("IDCAR").AsInt32().Nullable().ForeignKey("FK_UserCars_Cars", relativeTable2, "ID")
                    .WithColumn("IDGROUP").AsInt32().Nullable().ForeignKey("FK_UserCars_Groups", relativeTable3, "ID");
            })();
            #endregion


            #region UserGeos
            new Action(() =>
            {
                var tblName = "UserGeos";
                var relativeTable1 = "Users";
                var relativeTable2 = "GeoObject";
                var relativeTable3 = "GeoObjectGroup";

                // This access table mirrors UserCars for geo objects and their groups. It
                // references GeoObject and GeoObjectGroup, so it must follow both blocks.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FK_UserGeos_Users", relativeTable1, "ID")
                    .WithColumn("IDGEO").AsInt32().Nullable().ForeignKey("FK_UserGeos_GeoObject", relativeTable2, "ID")
                    .WithColumn("IDGROUP").AsInt32().Nullable().ForeignKey("FK_UserGeos_GeoObjectGroup", relativeTable3, "ID");
            })();
            #endregion


            #region Organization notifications
            new Action(() =>
            {
                var tblName = "OrgMessage";
                var relativeTable1 = "Org";
                var relativeTable2 = "Users";
                // IDC is nullable, so a message row need not target a single organisation, while
                // IDUSER is required. ValidFrom and ValidTo are both NOT NULL, so every message
                // has an explicit window. Body must always be supplied.
                Create.Table(tblName)
                    .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                    .WithColumn("Created").AsDateTime().NotNullable()
                    .WithColumn("IDC").AsInt32().Nullable().ForeignKey("FK_OrgMessage_Org", relativeTable1, "ID")
                    .WithColumn("ValidFrom").AsDateTime().NotNullable()
                    .WithColumn("ValidTo").AsDateTime().NotNullable()
                    .WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FK_OrgMessage_Users", relativeTable2, "ID")
                    .WithColumn("IsImportant").AsBoolean().NotNullable()
                    .WithColumn("IsModal").AsBoolean().NotNullable()
                    .WithColumn("Body").AsString(int.MaxValue).NotNullable()
                    ;

                // A composite index in IDC, ValidFrom, ValidTo order. It suits queries that fix
                // IDC and then bound the validity window, for example IDC = 5 and ValidFrom up to
                // a given time. It gives less help to a window query that does not fix IDC.
                Create.Index("IX_OrgMessage_Valid").OnTable(tblName).OnColumn("IDC").Ascending().OnColumn("ValidFrom").Ascending().OnColumn("ValidTo").Ascending();

            })();
            #endregion


            #region CarProperty
            new Action(() =>
            {

                var tblName = "CarProperty";
                var relativeTable = "Org";

                // Name has no explicit nullability, so whether it accepts nulls is left to
                // FluentMigrator's default for the target database. Exactly which of ValueString,
                // ValueInt and ValueBinary is filled is not enforced; all three are nullable.
                Create.Table(tblName)
                  .WithBaseEntity()
                  .WithColumn("Name").AsString(64)
                  .WithColumn("_Updated").AsDateTime().NotNullable()
                  .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_CarProperty_Org", relativeTable, "ID")
                  .WithColumn("IDT").AsInt32().NotNullable()
                  .WithColumn("ValueString").AsString(1024).Nullable()
                  .WithColumn("ValueInt").AsInt32().Nullable()
                  .WithColumn("ValueBinary").AsBinary(int.MaxValue).Nullable()
                  ;

            })();
            #endregion


            #region BinaryFile 
            new Action(() =>
            {
                var tblName = "BinaryFile";

                // BinaryFile has no foreign keys. It must exist before BinaryPacket, whose IDFILE
                // references it.
                Create.Table(tblName)
                .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                .WithColumn("FileName").AsString(255).NotNullable()
                .WithColumn("Length").AsInt32().NotNullable()
                .WithColumn("SType").AsInt32().NotNullable().WithDefaultValue(0)
                .WithColumn("LastUpdated").AsDateTime().NotNullable()
                ;

                // The unique index makes FileName a natural key: inserting a second row with an
                // existing FileName fails.
                Create.Index("IX_BinaryFile_FileName").OnTable(tblName).OnColumn("FileName").Ascending().WithOptions().Unique();
            })();
            #endregion

            #region BinaryPacket 
            new Action(() =>
            {
                var tblName = "BinaryPacket";

                // Each packet belongs to one BinaryFile through IDFILE. SD and ED are both
                // required, and YMD and YMDWeek are fixed at six characters or fewer. Data is NOT
                // NULL, so an empty packet needs an empty binary value, not a null.
                Create.Table(tblName)
                .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                .WithColumn("SD").AsDateTime().NotNullable()
                .WithColumn("ED").AsDateTime().NotNullable()
                .WithColumn("YMD").AsString(6).NotNullable()
                .WithColumn("YMDWeek").AsString(6).NotNullable()
                .WithColumn("IDFILE").AsInt32().NotNullable().ForeignKey("FK_BinaryPacket_BinaryFile", "BinaryFile", "ID")
                .WithColumn("Serial").AsInt32().NotNullable()
                .WithColumn("Length").AsInt32().NotNullable()
                .WithColumn("Data").AsBinary(int.MaxValue).NotNullable()
                ;

                // Non-unique index on YMD, so several packets can share the same value, and a
                // lookup by YMD returns all of them.
                Create.Index("IX_BinaryPacket_YMD").OnTable(tblName).OnColumn("YMD").Ascending();

                Create.Index("IX_BinaryPacket_YMDWeek").OnTable(tblName).OnColumn("YMDWeek").Ascending(); //для быстрых выборок по неделям
            })();
            #endregion


            #region History 
            // History has no foreign keys, and it stores UserName, OrgName and ObjectName as text
            // next to the PelriMex. Rows can therefore stay after the user, organisation or object they
            // mention is deleted, and the stored names remain readable.
            new Action(() =>
            {
                var tblName = "History";

                // IDUSER, IDOBJECT and OrgID are nullable, so an event can be logged without a
                // known user, object or organisation. UserName and IP are NOT NULL and must always
                // be given. IP holds up to 42 characters.
                Create.Table(tblName)
                .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("IDUSER").AsInt32().Nullable()
                .WithColumn("UserName").AsString(64).NotNullable()
                .WithColumn("Event").AsInt32().NotNullable()
                .WithColumn("IDOBJECT").AsInt32().Nullable()
                .WithColumn("ObjectName").AsString(200).Nullable()
                .WithColumn("IP").AsString(42).NotNullable()
                .WithColumn("OrgName").AsString(120).Nullable()
                .WithColumn("OrgID").AsInt32().Nullable()
                .WithColumn("ObjectData").AsString(int.MaxValue).Nullable()
                .WithColumn("InternalData").AsString(int.MaxValue).Nullable()
                ;

                // DT and IDUSER have separate indexes, which serve time-range queries and per-user
                // queries independently.
                Create.Index("IX_History_DT").OnTable(tblName).OnColumn("DT").Ascending();
                Create.Index("IX_History_User").OnTable(tblName).OnColumn("IDUSER").Ascending();
            })();
            #endregion


            #region CacheData 
            new Action(() =>
            {
                var tblName = "CacheData";

                // IDCAR is a plain integer with no foreign key, so cache rows are not checked
                // against Cars and are not blocked when a car is removed.
                Create.Table(tblName)
                   .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                   .WithColumn("IDCAR").AsInt32().NotNullable()
                   .WithColumn("CacheKey").AsString(128).NotNullable()
                   .WithColumn("_Created").AsDateTime().NotNullable()
                   .WithColumn("_Updated").AsDateTime().NotNullable()
                   .WithColumn("Data").AsBinary(int.MaxValue).NotNullable()
                   ;
                // The CacheKey index is not unique, so the same key can be stored more than once,
                // for example for two different cars. A lookup by key alone may return several
                // rows.
                Create.Index("IX_CacheData_Key").OnTable(tblName).OnColumn("CacheKey").Ascending();
                Create.Index("IX_CacheData_IDCAR").OnTable(tblName).OnColumn("IDCAR").Ascending();



            })();
            #endregion


            #region Domain 
            new Action(() =>
            {
                var tblName = "Domain";

                // Domain ties a name to one organisation through the shared tblOrg. It has no
                // index or unique constraint on Name, so the same name can be stored more than
                // once.
                Create.Table(tblName)

               .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
               .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FKE0F4E39ED073FF47", tblOrg, "ID")
               .WithColumn("Name").AsString(64).NotNullable()
               .WithColumn("_Created").AsDateTime().NotNullable()
                 ;
            })();
            #endregion


            #region DriverGroup
            new Action(() =>
            {
                var tblName = "DriverGroup";

                // DriverGroup follows the same tree pattern as CarGroup: a self-referencing IDP
                // whose null marks a root, and a required IDC. It must precede Driver, whose IDG
                // references it.
                Create.Table(tblName)
                    .WithBaseLoggableEntity()

                   .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_DriverGroup_DriverGroup", tblName, "ID")
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FKDE804839D073FF47", tblOrg, "ID")
                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IconName").AsString(128).Nullable()

                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   ;

                Create.Index("IX_DriverGroup_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_DriverGroup_IDP").OnTable(tblName).OnColumn("IDP").Ascending();
               
                Create.Index("IX_DriverGroup_UID").OnTable(tblName).OnColumn("UID").Ascending();
            })();
            #endregion


            #region Driver
            new Action(() =>
            {
                var tblName = "Driver";

                // A driver always belongs to an organisation and may have no group, since IDG is
                // nullable. The DriverGroup table name is given inline and must match the name
                // created in the previous block.
                Create.Table(tblName)
                  .WithBaseLoggableEntity()

                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK88B0720CD073FF47", tblOrg, "ID")
                   .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_Driver_DriverGroup", "DriverGroup", "ID")
                   .WithColumn("IconName").AsString(128).Nullable()
                   .WithColumn("Color").AsString(32).Nullable()

                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   ;



                // The _Updated and UID indexes rely on WithBaseLoggableEntity adding those
                // columns, since Driver does not declare them.
                Create.Index("IX_Driver_Updated").OnTable(tblName).OnColumn("_Updated").Ascending();

                Create.Index("IX_Driver_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_Driver_IDG").OnTable(tblName).OnColumn("IDG").Ascending();

                Create.Index("IX_Driver_UID").OnTable(tblName).OnColumn("UID").Ascending();
             
            })();
            #endregion


            #region ImplementGroup
            new Action(() =>
            {
                var tblName = "ImplementGroup";

                // ImplementGroup repeats the group pattern: it nests through IDP, is required to
                // have an organisation, and must come before Implement, which references it.
                Create.Table(tblName)
                   .WithBaseLoggableEntity()

                   .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_ImplementGroup_ImplementGroup", tblName, "ID")
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FKD4D0854AD073FF47", tblOrg, "ID")
                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IconName").AsString(128).Nullable()

                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   ;

                Create.Index("IX_ImplementGroup_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_ImplementGroup_IDP").OnTable(tblName).OnColumn("IDP").Ascending();
                
                Create.Index("IX_ImplementGroup_UID").OnTable(tblName).OnColumn("UID").Ascending();
            })();
            #endregion


            #region Implement
            new Action(() =>
            {
                var tblName = "Implement";

                // Implement mirrors Driver: it requires IDC, has a nullable IDG that points at
                // ImplementGroup, and has indexes on _Updated, IDC, IDG and UID.
                Create.Table(tblName)
                    .WithBaseLoggableEntity()

                    .WithColumn("Name").AsString(250).NotNullable()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK74B8314BD073FF47", tblOrg, "ID")
                    .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_Implement_ImplementGroup", "ImplementGroup", "ID")
                    .WithColumn("IconName").AsString(128).Nullable()
                    .WithColumn("Color").AsString(32).Nullable()

                    .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                    ;

                Create.Index("IX_Implement_Updated").OnTable(tblName).OnColumn("_Updated").Ascending();

                Create.Index("IX_Implement_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_Implement_IDG").OnTable(tblName).OnColumn("IDG").Ascending();
                
                Create.Index("IX_Implement_UID").OnTable(tblName).OnColumn("UID").Ascending();
            })();
            #endregion


            #region TaskGroup
            new Action(() =>
            {
                var tblName = "TaskGroup";

                // TaskGroup follows the same nesting and organisation pattern as the other group
                // tables and must precede Task.
                Create.Table(tblName)
                   .WithBaseLoggableEntity()

                   .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_TaskGroup_TaskGroup", tblName, "ID")
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FKA3ED062D073FF47", tblOrg, "ID")
                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IconName").AsString(128).Nullable()

                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   ;

                Create.Index("IX_TaskGroup_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_TaskGroup_IDP").OnTable(tblName).OnColumn("IDP").Ascending();
               
                Create.Index("IX_TaskGroup_UID").OnTable(tblName).OnColumn("UID").Ascending();
            })();
            #endregion


            #region Task
            new Action(() =>
            {
                var tblName = "Task";

                // Task is the last table, since it references TaskGroup, created just above. It
                // has no icon or colour columns, unlike Driver and Implement.
                Create.Table(tblName)
                  .WithBaseLoggableEntity()

                   .WithColumn("Name").AsString(250).NotNullable()
                   .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FKA59D71EDD073FF47", tblOrg, "ID")
                   .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_Task_TaskGroup", "TaskGroup", "ID")

                   .WithColumn("ConfigStore").AsBinary(int.MaxValue).Nullable()
                   ;

                // These indexes match the other base-loggable tables: change time, organisation,
                // group and UID. The _Updated and UID columns come from WithBaseLoggableEntity.
                Create.Index("IX_Task_Updated").OnTable(tblName).OnColumn("_Updated").Ascending();

                Create.Index("IX_Task_IDC").OnTable(tblName).OnColumn("IDC").Ascending();

                Create.Index("IX_Task_IDG").OnTable(tblName).OnColumn("IDG").Ascending();

                Create.Index("IX_Task_UID").OnTable(tblName).OnColumn("UID").Ascending();
            })();
            #endregion
        }
    }
}
