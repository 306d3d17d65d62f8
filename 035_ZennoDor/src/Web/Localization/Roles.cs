/*
 * Holds a set of public string fields whose names describe role groups, role areas, actions and
 * role-management messages. Each field is marked [Translatable] and gets its value from a call to
 * wb.hab with an empty string and a numeric argument. The class itself is also marked
 * [Translatable] and has no methods, so it only holds these values for other code to read. A
 * shared instance is exposed through Default. The field initializers run once for each constructed
 * instance, so initializing Default makes every call, and each further new Roles() makes them all
 * again.
 */
using GarraTix;

namespace Web.Localization
{
    [Translatable]
    public class Roles
    {
        /// <summary>
        /// This static initializer builds one instance, so the first use of Roles.Default runs
        /// every instance field initializer below. Because the field is readonly, the reference
        /// cannot be replaced. The string fields it points to are public and writable, though, so
        /// assigning one changes what every reader of Default sees.
        /// </summary>
        public static readonly Roles Default = new Roles();
        /// <summary>
        /// Instance field initializers run in the order they appear in the file, before any
        /// constructor body. Each wb.hab call below is therefore made in top-to-bottom order every
        /// time an instance is built.
        /// </summary>
        [Translatable]
        public string RoleGroup_Car = wb.hab("", 60839);
        [Translatable]
        public string RoleGroup_CarGroup = wb.hab("", 61927);
        [Translatable]
        public string RoleGroup_Geo = wb.hab("", 63510);
        [Translatable]
        public string RoleGroup_GeoGroup = wb.hab("", 59229);
        [Translatable]
        public string RoleGroup_Drivers = wb.hab("", 58572);
        [Translatable]
        public string RoleGroup_DriverGroup = wb.hab("", 58365);
        [Translatable]
        public string RoleGroup_Implements = wb.hab("", 62105);
        [Translatable]
        public string RoleGroup_ImplementGroup = wb.hab("", 57537);
        [Translatable]
        public string RoleGroup_Tasks = wb.hab("", 58146);
        [Translatable]
        public string RoleGroup_TaskGroup = wb.hab("", 63682);
        [Translatable]
        public string RoleGroup_Messages = wb.hab("", 60437);
        [Translatable]
        public string RoleGroup_Notes = wb.hab("", 57556);
        [Translatable]
        public string RoleGroup_MRules = wb.hab("", 58038);
        [Translatable]
        public string RoleGroup_TRules = wb.hab("", 58084);
        [Translatable]
        public string RoleGroup_Organizations = wb.hab("", 57799);
        [Translatable]
        public string RoleGroup_OrganizationsGlobal = wb.hab("", 59430);
        [Translatable]
        public string RoleGroup_RolesGlobal = wb.hab("", 61198);
        [Translatable]
        public string RoleGroup_Users = wb.hab("", 59681);
        [Translatable]
        public string RoleGroup_Report = wb.hab("", 62866);
        [Translatable]
        public string RoleGroup_ReportSchedules = wb.hab("", 61986);
        [Translatable]
        public string RoleGroup_ReportList = wb.hab("", 60986);
        [Translatable]
        public string RoleGroup_Other = wb.hab("", 58247);
        [Translatable]
        public string RoleGroup_Billing = wb.hab("", 61269);
        [Translatable]
        public string RoleGroup_DDDFiles = wb.hab("", 60617);

        [Translatable]
        public string RoleArea_Security = wb.hab("", 62767);
        [Translatable]
        public string RoleArea_Notifies = wb.hab("", 60438);

        /// <summary>
        /// The fields from here to ActionLogView are named for actions but are plain strings, like
        /// the group fields. Nothing in this class links an action string to a group string, so any
        /// pairing between them is made by the code that reads them.
        /// </summary>
        [Translatable]
        public string ActionSaveSettingsUI = wb.hab("", 62331);
        [Translatable]
        public string ActionSaveSettingsManageLayout = wb.hab("", 61139);
        [Translatable]
        public string ActionSaveSettingsMapStatuses = wb.hab("", 62103);
        [Translatable]
        public string ActionSaveSettingsViewModules = wb.hab("", 61357);
        [Translatable]
        public string ActionView = wb.hab("", 62943);
        [Translatable]
        public string ActionBillingManage = wb.hab("", 57593);
        [Translatable]
        public string ActionBillingAccess = wb.hab("", 63109);
        [Translatable]
        public string ActionBillingManageDevices = wb.hab("", 57908);
        [Translatable]
        public string ActionChange = wb.hab("", 62757);
        [Translatable]
        public string ActionDelete = wb.hab("", 59126);
        [Translatable]
        public string ActionCreate = wb.hab("", 61890);
        [Translatable]
        public string ActionPassChange = wb.hab("", 58474);
        [Translatable]
        public string ActionTimeFrame = wb.hab("", 58831);
        [Translatable]
        public string ActionViewLastPosition = wb.hab("", 57894);
        [Translatable]
        public string ActionCreateOTL = wb.hab("", 58891);
        [Translatable]
        public string ActionVirtualTreeManage = wb.hab("", 57734);
        [Translatable]
        public string ActionViewTrack = wb.hab("", 62190);
        [Translatable]
        public string ActionViewTrips = wb.hab("", 58205);
        [Translatable]
        public string ActionViewStages = wb.hab("", 61808); 
        [Translatable]
        public string ActionViewCharts = wb.hab("", 61735); 
        [Translatable]
        public string ActionLogView = wb.hab("", 62522);
        
        [Translatable]
        public string ManageObjectProfiles = wb.hab("", 62047);

        [Translatable]
        public string Rule = wb.hab("", 61254);
        [Translatable]
        public string DeleteRole = wb.hab("", 57878);
        [Translatable]
        public string AddRole = wb.hab("", 59556);
        [Translatable]
        public string AddGlobalRole = wb.hab("", 62505);

        [Translatable]
        public string UseDispatcherFiles = wb.hab("", 59120);
        /// <summary>
        /// Like every field here, this one only holds a string. Roles itself has no logic that
        /// tests whether a role may be deleted, so these two fields carry no rule of their own.
        /// </summary>
        [Translatable]
        public string CantDeleteLastGA = wb.hab("", 62796);
        [Translatable]
        public string CantDeleteOwnRole = wb.hab("", 57951);

        [Translatable]
        public string RoleID = wb.hab("", 59044);
        [Translatable]
        public string AccessMobile = wb.hab("", 59918);
        [Translatable]
        public string AccessAPI = wb.hab("", 60262);


        [Translatable]
        public string SchemaUpload = wb.hab("", 58904);
        [Translatable]
        public string SchemaDownload = wb.hab("", 62184);

        [Translatable]
        public string ViewDeviceCommands = wb.hab("", 63512);
        [Translatable]
        public string SendDeviceCommands = wb.hab("", 61826);
        [Translatable]
        public string UnsubscribeSReports = wb.hab("", 58094);
        [Translatable]
        public string UnsubscribeMRules = wb.hab("", 62200);

        [Translatable]
        public string RoleNameAlreadyExists = wb.hab("", 59365);

        /// <summary>
        /// This field is declared last, so its wb.hab call is the final one made while an instance
        /// is constructed. A field added below it would be initialized after it.
        /// </summary>
        [Translatable]
        public string ActionSetRouteStatus = wb.hab("", 58697);
    }
}
