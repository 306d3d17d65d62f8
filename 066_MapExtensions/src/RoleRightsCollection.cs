/*
 * Holds the data for a role-rights editor and decides which tabs a user sees. Fixed dictionaries
 * map each RoleRights value to a localized label, one dictionary per editor group.
 * GetCheckedGlobalRights and GetCheckedRights wrap these dictionaries in JRightGroup objects,
 * along with the caller's checked items, and bundle the groups into named RoleRightArea sections.
 * GetShowFlags checks the same dictionaries, plus the SHOW_SETTINGS_IF list, against an IUserInfo
 * and ORs one ShowFlags bit per tab. All state is readonly instance fields filled at construction,
 * and none of the methods modifies them, so the methods can be called repeatedly and in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Models;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions.Models;

namespace Map.Extensions
{
    /// <summary>
    /// A named section of the role editor that holds the right groups shown under one heading. The
    /// constructor is internal, so code outside this assembly can read areas but cannot create
    /// them.
    /// </summary>
    public class RoleRightArea
    {
        public string Name { get; }
        /// <summary>
        /// Holds the groups in the order the constructor received them, which is the order
        /// GetCheckedRights and GetCheckedGlobalRights list them in.
        /// </summary>
        public JRightGroup[] Items { get; }
        /// <summary>
        /// With params, a call that lists groups one by one gets a fresh array. A caller that
        /// passes its own array shares that array with Items.
        /// </summary>
        internal RoleRightArea(string name, params JRightGroup[] items)
        {
            Name = name;
            Items = items;
        }
    }

    public class RoleRightsCollection
    {
        /// <summary>
        /// Lists twenty global rights. Several of them, such as the InTree variants and
        /// GlobalEditOrganizationsDefaultSettings, appear in none of the label dictionaries below,
        /// so GetCheckedGlobalRights does not offer them.
        /// </summary>
        private readonly RoleRights[] GlobalRights = {
            RoleRights.GlobalAdmin,
            RoleRights.GlobalApi,
            RoleRights.GlobalCallCenter,
            RoleRights.GlobalCreateDeleteOrganizations,
            RoleRights.GlobalCreateDeleteOrganizationsInTree,
            RoleRights.GlobalEditOrganizationsDefaultSettings,
            RoleRights.GlobalEditOrganizationsEanbleRightInTree,
            RoleRights.GlobalLinkCarsToOrganizations,
            RoleRights.GlobalLinkCarsToOrganizationsInTree,
            RoleRights.GlobalLinkUsersToOrganizations,
            RoleRights.GlobalLinkUsersToOrganizationsInTree,
            RoleRights.GlobalManageDDDFiles,
            RoleRights.GlobalManageOrganizations,
            RoleRights.GlobalManageOrganizationsInTree,
            RoleRights.GlobalManageRoles,
            RoleRights.GlobalView,
            RoleRights.GlobalViewReports,

            RoleRights.GlobalEditGlobalSettings,
            RoleRights.GlobalViewBill,
            RoleRights.GlobalViewBillTree
        };
        /// <summary>
        /// Each dictionary below maps a right to its label for one editor group. A right can appear
        /// in more than one dictionary, and then it shows, and is checked, in each of those
        /// groups.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgCARS = new Dictionary<RoleRights, string>
        {
            [RoleRights.RegisterCars] = Localizer.Roles.RoleExtCarCreateEdit,
            [RoleRights.EditCars] = Localizer.Roles.RoleExtCarEdit,
            [RoleRights.RelousedCars] = Localizer.Roles.RoleExtCarReloused,
            [RoleRights.DeleteCars] = Localizer.Roles.RoleExtCarDelete,
            [RoleRights.ViewCarInformation] = Localizer.Roles.RoleExtCarShowInfo,
            [RoleRights.ViewCars] = Localizer.Roles.RoleExtCarShowOnMap,
            [RoleRights.LinkCarsToOrganization] = Localizer.Roles.RoleExtCarLink,
            [RoleRights.LinkCarsToOrganizationInTree] = Localizer.Roles.RoleExtCarLinkTree,
            [RoleRights.UnlinkCarsFromOrganization] = Localizer.Roles.RoleExtCarLUNlink,
            [RoleRights.UnlinkCarsFromOrganizationInTree] = Localizer.Roles.RoleExtCarLUNlinkTree,
            [RoleRights.CreateTrips] = Localizer.Roles.RoleExtCarMakeTrack,
            [RoleRights.EditTrips] = Localizer.Roles.RoleExtCarChangeTrack
        };
        /// <summary>
        /// Like every dictionary here, this one uses index initializers, which assign through the
        /// indexer. A key written twice in one initializer keeps the later label instead of
        /// throwing, so the first label for a duplicated right would be lost without any error.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgCAR_GROUPS = new Dictionary<RoleRights, string>
        {
            [RoleRights.CreateEditDeleteCarInGroups] = Localizer.Roles.RoleExtCarGroupEdit,
            [RoleRights.EditCarGroupsInformation] = Localizer.Roles.RoleExtCarGroupInfo,
            [RoleRights.LinkCarsToGroups] = Localizer.Roles.RoleExtCarGroupLink,
            [RoleRights.UnlinkCarsFromGroups] = Localizer.Roles.RoleExtCarGroupUnlink
        };
        /// <summary>
        /// Holds the geo rights. GetShowFlags joins these keys with those of rgGEO_GROUPS to decide
        /// POITab, and it checks every entry of the user's Rights, not only the requested
        /// organisation.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgGEO = new Dictionary<RoleRights, string>
        {
            [RoleRights.RegisterGeoInfo] = Localizer.Roles.ExtPoiEdit,
            [RoleRights.DeleteGeoInfo] = Localizer.Roles.ExtPoiDelete,
            [RoleRights.MergeGeos] = Localizer.Roles.ExtPoiLink,
            [RoleRights.EditGeoInRoleOrg] = Localizer.Roles.ExtPoiInOrgEdit,
            [RoleRights.DeleteGeoInRoleOrg] = Localizer.Roles.ExtPoiInOrgDelete,
            [RoleRights.MergeGeosInRoleOrg] = Localizer.Roles.ExtPoiInOrgLink,
            [RoleRights.EditGeoInUserOrg] = Localizer.Roles.ExtPoiInUserOrgEdit,
            [RoleRights.DeleteGeoInUserOrg] = Localizer.Roles.ExtPoiInUserOrgDelete,
            [RoleRights.MergeGeosInUserOrg] = Localizer.Roles.ExtPoiInUserOrgLink,
            [RoleRights.ViewGeoReferences] = Localizer.Roles.ExtPoiShowReferense
        };
        /// <summary>
        /// Holds the geo group rights, which appear in the Geo area after rgGEO and also count
        /// toward POITab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgGEO_GROUPS = new Dictionary<RoleRights, string>
        {
            [RoleRights.CreateEditDeleteGeoInGroups] = Localizer.Roles.ExtPoiGroupEdit,
            [RoleRights.GeoServicesLinks] = Localizer.Roles.ExtPoiGroupService,
            [RoleRights.EditGeoGroupsInformation] = Localizer.Roles.ExtPoiGroupInfo,
            [RoleRights.LinkGeoToGroups] = Localizer.Roles.ExtPoiGroupLink,
            [RoleRights.UnlinkGeoFromGroups] = Localizer.Roles.ExtPoiGroupUnlink
        };
        /// <summary>
        /// Holds the driver rights. Of these, RegisterDriverInfo and DeleteDrivers set SettingTab
        /// through SHOW_SETTINGS_IF, but ViewDriverInOrg does not.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgDRIVER = new Dictionary<RoleRights, string>
        {
            [RoleRights.RegisterDriverInfo] = Localizer.Roles.ExtDriverCreateEdit,
            [RoleRights.DeleteDrivers] = Localizer.Roles.ExtDriverDelete,
            [RoleRights.ViewDriverInOrg] = Localizer.Roles.ExtDriverShow
        };
        /// <summary>
        /// Holds the driver group rights. Only EditDriverGroupsInformation is listed in
        /// SHOW_SETTINGS_IF.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgDRIVER_GROUPS = new Dictionary<RoleRights, string>
        {
            [RoleRights.EditDriversGroupWithParents] = Localizer.Roles.ExtDriverGroupEdit,
            [RoleRights.EditDriversGroupWithOutParents] = Localizer.Roles.ExtDriverGroupEditLocal,
            [RoleRights.EditDriverGroupsInformation] = Localizer.Roles.ExtDriverGroupInfo
        };
        /// <summary>
        /// Holds the implement rights for the Implements area. All of them except
        /// EditImplementInOrg and LinkCarsToImplInTree also appear in SHOW_SETTINGS_IF.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgIMPLEMENT = new Dictionary<RoleRights, string>
        {
            [RoleRights.ViewImplement] = Localizer.Roles.ExtImplClView,
            [RoleRights.RegisterImplementInfo] = Localizer.Roles.ExtImplClCreateEdit,
            [RoleRights.DeleteImplement] = Localizer.Roles.ExtImplClDelete,
            [RoleRights.EditImplementInOrg] = Localizer.Roles.ExtImplEdit,
            [RoleRights.ViewImplementStat] = Localizer.Roles.ExtImplStatClView,
            [RoleRights.ViewImplementStatInTree] = Localizer.Roles.ExtImplStatView,
            [RoleRights.ViewImplementState] = Localizer.Roles.ExtImplStateClView,
            [RoleRights.ModifyImplementState] = Localizer.Roles.ExtImplStateClSubscribe,
            [RoleRights.ViewImplementStateInTree] = Localizer.Roles.ExtImplStateView,
            [RoleRights.LinkCarsToImplInTree] = Localizer.Roles.ExtImplLink,
            [RoleRights.LinkImplObjects] = Localizer.Roles.ExtImplObjLink,
            [RoleRights.ViewImplObjects] = Localizer.Roles.ExtImplObjView,
        };
        /// <summary>
        /// Holds the implement group rights. Neither of them is in SHOW_SETTINGS_IF, so a user
        /// holding only these does not get SettingTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgIMPLEMENT_GROUPS = new Dictionary<RoleRights, string>
        {
            [RoleRights.EditImplementsGroupWithOutParents] = Localizer.Roles.ExtImplGroupEditLocal,
            [RoleRights.EditImplementsGroupWithParents] = Localizer.Roles.ExtImplGroupEdit
        };
        /// <summary>
        /// Holds the task, event and state rights. Every key except EnableDisableEventsForCars is
        /// also in SHOW_SETTINGS_IF, so holding any of the others in the requested organisation
        /// sets SettingTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgTASK = new Dictionary<RoleRights, string>
        {
            [RoleRights.InformationTaskToOrg] = Localizer.Roles.ExtTaskAddView,
            [RoleRights.CreateTasksEventsStates] = Localizer.Roles.ExtTaskEvCrEdit,
            [RoleRights.CreateTasksEventsStatesForOtherUser] = Localizer.Roles.ExtTaskEvCrEditForUser,
            [RoleRights.CreateTasksEventsStatesForOtherOrgAndUser] = Localizer.Roles.ExtTaskEvCrEditForUserOrg,
            [RoleRights.DeleteTasksEventsStates] = Localizer.Roles.ExtTaskEvDelete,
            [RoleRights.DeleteTasksEventsStatesForOtherUsers] = Localizer.Roles.ExtTaskEvDeleteForUser,
            [RoleRights.DeleteTasksEventsStatesForOtherOrgsAndUsers] = Localizer.Roles.ExtTaskEvDeleteForUserOrg,
            [RoleRights.EnableDisableEventsForCars] = Localizer.Roles.ExtTaskEvAssignCar,
            [RoleRights.ViewTasksStates] = Localizer.Roles.ExtTaskStateClView,
            [RoleRights.ProcessTasksStates] = Localizer.Roles.ExtTaskStateClProcess,
            [RoleRights.ViewTasksEvents] = Localizer.Roles.ExtTaskEvClView,
            [RoleRights.ViewTasksEventsForOtherUsers] = Localizer.Roles.ExtTaskEvClViewForUser,
            [RoleRights.ViewTasksEventsForOtherOrgsAndUsers] = Localizer.Roles.ExtTaskEvClViewForUserOrg,
            [RoleRights.ClearTasksEvents] = Localizer.Roles.ExtTaskEvClClear,
            [RoleRights.GiveRightCreateEditDeleteTasksEventsStates] = Localizer.Roles.ExtTaskEvToRuleCrEdit,
            [RoleRights.GiveRightViewTasksStates] = Localizer.Roles.ExtTaskStateToRuleView,
            [RoleRights.GiveRightProcessTasksStates] = Localizer.Roles.ExtTaskStateToRuleProcess,
            [RoleRights.GiveRightViewTasksEvents] = Localizer.Roles.ExtTaskEvToRuleView,
            [RoleRights.GiveRightClearTasksEvents] = Localizer.Roles.ExtTaskEvToRuleClear,
        };
        /// <summary>
        /// Holds the task group rights. All six of them also appear in SHOW_SETTINGS_IF.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgTASK_GROUPS = new Dictionary<RoleRights, string>
        {
            [RoleRights.EditTaskGroupsToCreateTasksEventsStates] = Localizer.Roles.ExtTaskEvGrCrEdit,
            [RoleRights.EditTaskGroupsToDeleteTasksEventsStates] = Localizer.Roles.ExtTaskEvGrDelete,
            [RoleRights.EditTaskGroupsToViewTasksStates] = Localizer.Roles.ExtTaskStateGrView,
            [RoleRights.EditTaskGroupsToProcessTasksStates] = Localizer.Roles.ExtTaskStateGrProcess,
            [RoleRights.EditTaskGroupsToViewTasksEvents] = Localizer.Roles.ExtTaskEvGrView,
            [RoleRights.EditTaskGroupsToClearTasksEvents] = Localizer.Roles.ExtTaskEvGrClear,
        };
        /// <summary>
        /// Holds the notification rule rights. GetShowFlags sets NoticeTab when the user holds any
        /// of these in the requested organisation. All of them except TasksManagge also count
        /// toward SettingTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgMRULES = new Dictionary<RoleRights, string>
        {
            [RoleRights.TaskView] = Localizer.Roles.MRuleView,
            [RoleRights.TaskEdit] = Localizer.Roles.MRuleCreateEdit,
            [RoleRights.TaskRemove] = Localizer.Roles.MRuleRemove,
            [RoleRights.ProcessStateView] = Localizer.Roles.MRuleStateView,
            [RoleRights.ProcessStateProcess] = Localizer.Roles.MRuleStateProcess,
            [RoleRights.TaskEventView] = Localizer.Roles.MRuleEventView,
            [RoleRights.TaskEventRemove] = Localizer.Roles.MRuleEventRemove,
            [RoleRights.TaskEditGroup] = Localizer.Roles.MRuleGrEdit,
            [RoleRights.TasksManagge] = Localizer.Roles.MRuleRightEdit
        };
        /// <summary>
        /// Holds the organisation rights, along with SelectEditor and the three connection-point
        /// rights. Any of these keys in any entry of the user's Rights sets OrgTab. The last seven
        /// entries also count toward SettingTab; CreateOrganizations, DeleteOrganizations,
        /// ManageOrganizations and ViewOrganizations do not.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgORGS = new Dictionary<RoleRights, string>
        {
            [RoleRights.CreateOrganizations] = Localizer.Roles.UserOrgCreate,
            [RoleRights.DeleteOrganizations] = Localizer.Roles.UserOrgRemove,
            [RoleRights.ManageOrganizations] = Localizer.Roles.UserOrgEdit,
            [RoleRights.ViewOrganizations] = Localizer.Roles.UserOrgView,
            [RoleRights.EnableRightsOrganizations] = Localizer.Roles.UserOrgLink,
            [RoleRights.AddLimitedRights] = Localizer.Roles.UserOrgLinkLimited,
            [RoleRights.AccessRights] = Localizer.Roles.UserOrgAccess,

            [RoleRights.SelectEditor] = Localizer.Roles.SelectEditor,

            [RoleRights.CreateConnectionPoints] = Localizer.Roles.ConPointCreate,
            [RoleRights.EditConnectionPoints] = Localizer.Roles.ConPointEdit,
            [RoleRights.DeleteConnectionPoints] = Localizer.Roles.ConPointDelete
        };
        /// <summary>
        /// Holds the user rights; holding any of them in the requested organisation sets UserTab.
        /// Only CreateEdit, Access, Remove, ResetPassword and View also count toward SettingTab;
        /// the Select rights and CreateEditAll do not.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgUSERS = new Dictionary<RoleRights, string>
        {
            [RoleRights.SelectAll] = Localizer.Roles.UserSelAll,
            [RoleRights.SelectExcludeNotServerSendNotify] = Localizer.Roles.UserSelExcept,
            [RoleRights.SelectExistUser] = Localizer.Roles.UserSelExist,

            [RoleRights.CreateEditAll] = Localizer.Roles.UserEditAll,
            [RoleRights.CreateEdit] = Localizer.Roles.UserCreateEdit,
            [RoleRights.Access] = Localizer.Roles.UserCreateAccess,
            [RoleRights.Remove] = Localizer.Roles.UserRemove,
            [RoleRights.ResetPassword] = Localizer.Roles.UserReset,
            [RoleRights.View] = Localizer.Roles.UserView,
        };
        /// <summary>
        /// Holds the global organisation rights for the GLOBAL area. GetShowFlags does not read
        /// this dictionary, so holding these global rights alone does not set OrgTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgORGS_GLOBAL = new Dictionary<RoleRights, string>
        {
            [RoleRights.GlobalCreateDeleteOrganizations] = Localizer.Roles.GlobalOrgCreateDelete,
            [RoleRights.GlobalManageOrganizations] = Localizer.Roles.GlobalOrgEdit,
            [RoleRights.GlobalView] = Localizer.Roles.GlobalOrgView,
            [RoleRights.GlobalEditOrganizationsEanbleRightInTree] = Localizer.Roles.GlobalOrgLink,
        };
        /// <summary>
        /// Holds the global role rights. GetShowFlags sets RoleTab when the user holds any of them
        /// globally, and the separate GlobalManageRoles test there repeats one of these keys.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgROLE_GLOBAL = new Dictionary<RoleRights, string>
        {
            [RoleRights.GlobalLinkCarsToOrganizations] = Localizer.Roles.GlobalCarLink,
            [RoleRights.GlobalLinkUsersToOrganizations] = Localizer.Roles.GlobalUserLink,
            [RoleRights.GlobalManageRoles] = Localizer.Roles.GlobalRoleEdit,
            [RoleRights.GlobalViewReports] = Localizer.Roles.GlobalReportView,
            [RoleRights.GlobalApi] = Localizer.Roles.GlobalApi,
            [RoleRights.GlobalAdmin] = Localizer.Roles.GlobalAdmin,
            [RoleRights.GlobalCallCenter] = Localizer.Roles.GlobalCallCenter,
            [RoleRights.GlobalManageDDDFiles] = Localizer.Roles.GlobalDDDLoad,
            [RoleRights.GlobalEditGlobalSettings] = Localizer.Roles.GlobalSettingEdit,
        };
        /// <summary>
        /// Holds the global billing view rights. They appear in the GLOBAL area under
        /// RoleRightGroup.Other, the same group id that the per-organisation Other group uses.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgROLE_GLOBAL_BILLING = new Dictionary<RoleRights, string>
        {
            [RoleRights.GlobalViewBill] = Localizer.Roles.GlobalBillView,
            [RoleRights.GlobalViewBillTree] = Localizer.Roles.GlobalBillViewTree,
        };
        /// <summary>
        /// Holds the message rights; holding any of them in the requested organisation sets
        /// MessageTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgMSG = new Dictionary<RoleRights, string>
        {
            [RoleRights.ManageViewMessages] = Localizer.Roles.MgsManageView,
            [RoleRights.ManageCreateMessages] = Localizer.Roles.MgsManageCreate,
            [RoleRights.ViewMessages] = Localizer.Roles.MgsView,
            [RoleRights.SendMessagesFromOrg] = Localizer.Roles.MgsSendFromOrg,
            [RoleRights.SendMessagesGlobal] = Localizer.Roles.MgsSendGlobal,
            [RoleRights.SendMessagesChild] = Localizer.Roles.MgsSendFromOrgChild,
            [RoleRights.SendESACSMessages] = Localizer.Roles.MgsESACS,
        };
        /// <summary>
        /// Holds the protocol note rights. No ShowFlags bit depends on them.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgNOTES = new Dictionary<RoleRights, string>
        {
            [RoleRights.CreateEditDeleteNotesInProtocol] = Localizer.Roles.NoteCreateEdit,
            [RoleRights.CreateEditDeleteNotesInProtocolPersonal] = Localizer.Roles.NoteCreateEditPersonal,
            [RoleRights.ViewNotesInProtocol] = Localizer.Roles.NoteView,
            [RoleRights.ViewNotesInProtocolPersonal] = Localizer.Roles.NoteViewPersonal,
        };
        /// <summary>
        /// Holds the DDD file rights, which are listed in the Other area under
        /// RoleRightGroup.DddServices.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgDDDFILES = new Dictionary<RoleRights, string>()
        {
            [RoleRights.ViewDDDFile] = Localizer.Roles.DDDFile,
            [RoleRights.UploadDDDFile] = Localizer.Roles.DDDPush,
            [RoleRights.DownloadDDDFile] = Localizer.Roles.DDDPull,
            [RoleRights.DeleteDDDFile] = Localizer.Roles.DDDDelete,
            [RoleRights.DDDImportSchedule] = Localizer.Roles.DDDScheduler,
        };
        /// <summary>
        /// RoleRights.ViewReports is the report view right that GetShowFlags checks for the
        /// report tab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgREPORT = new Dictionary<RoleRights, string>
        {
            [RoleRights.ViewReports] = Localizer.Roles.ReportView,
            [RoleRights.ReportOrganization] = Localizer.Roles.ReportServer,
        };
        /// <summary>
        /// Holds the report schedule rights. Unlike rgREPORT, none of them affects ReportTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgREPORT_SCHEDULE = new Dictionary<RoleRights, string>
        {
            [RoleRights.ReportSchedule] = Localizer.Roles.ReportScheduler,
            [RoleRights.CreateEditDeleteReportSchedulestoOtherUsers] = Localizer.Roles.ReportSchedulerEditOnUser,
        };
        private readonly Dictionary<RoleRights, string> rgOTHER = new Dictionary<RoleRights, string>
        {
            [RoleRights.EmulateGpsDevice] = Localizer.Roles.OtherNavEmulator,
        };
        /// <summary>
        /// Takes its label from Localizer.Common rather than Localizer.Roles. GetShowFlags checks
        /// AppManager directly to decide AppsTab.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgAPPS = new Dictionary<RoleRights, string>
        {
            [RoleRights.AppManager] = Localizer.Common.Apps,
        };
        /// <summary>
        /// Holds the billing service right, which goes in the Security area rather than with the
        /// global billing rights.
        /// </summary>
        private readonly Dictionary<RoleRights, string> rgBILLING = new Dictionary<RoleRights, string>()
        {
            [RoleRights.BillServices] = Localizer.Roles.Billing,
        };

        /// <summary>
        /// Builds a single area with the fixed, unlocalized name GLOBAL and three groups. Each call
        /// creates new objects, and every group receives the same checkedItems array.
        /// </summary>
        public RoleRightArea[] GetCheckedGlobalRights(int[] checkedItems)
        {
            return new RoleRightArea[]
            {
                new RoleRightArea("GLOBAL",
                new JRightGroup(RoleRightGroup.GlobalOrgs, Localizer.Roles.RoleGroup_OrganizationsGlobal, rgORGS_GLOBAL, checkedItems),
                new JRightGroup(RoleRightGroup.GlobalRole, Localizer.Roles.RoleGroup_RolesGlobal, rgROLE_GLOBAL, checkedItems),
                new JRightGroup(RoleRightGroup.Other, Localizer.Roles.RoleGroup_Other, rgROLE_GLOBAL_BILLING, checkedItems))
            };
        }
        /// <summary>
        /// Builds every per-organisation area of the role editor. reportItems supplies the report
        /// list, and reports holds the pelrimex of the reports already granted.
        /// </summary>
        public RoleRightArea[] GetCheckedRights(int[] checkedItems, ReportFileItem[] reportItems, string[] reports)
        {
            // Returns nine areas in a fixed order: cars, geo, drivers, implements, tasks,
            // security, notifications, reports and other. Every group receives checkedItems except
            // the report list, which is built from reportItems and receives reports instead.
            // ToDictionary throws when reportItems is null or when two items share an ID, so the
            // whole call fails in those cases rather than dropping an entry.
            return new RoleRightArea[]
            {
                new RoleRightArea(Localizer.Roles.RoleGroup_Car,
                new JRightGroup(RoleRightGroup.Car, Localizer.Roles.RoleGroup_Car, rgCARS, checkedItems),
                new JRightGroup(RoleRightGroup.CarGroup, Localizer.Roles.RoleGroup_CarGroup, rgCAR_GROUPS, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleGroup_Geo,
                new JRightGroup(RoleRightGroup.Poi, Localizer.Roles.RoleGroup_Geo, rgGEO, checkedItems),
                new JRightGroup(RoleRightGroup.PoiGroup, Localizer.Roles.RoleGroup_GeoGroup, rgGEO_GROUPS, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleGroup_Drivers,
                new JRightGroup(RoleRightGroup.Driver, Localizer.Roles.RoleGroup_Drivers, rgDRIVER, checkedItems),
                new JRightGroup(RoleRightGroup.DriverGroup, Localizer.Roles.RoleGroup_DriverGroup, rgDRIVER_GROUPS, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleGroup_Implements,
                new JRightGroup(RoleRightGroup.Implement, Localizer.Roles.RoleGroup_Implements, rgIMPLEMENT, checkedItems),
                new JRightGroup(RoleRightGroup.ImplementGroup, Localizer.Roles.RoleGroup_ImplementGroup, rgIMPLEMENT_GROUPS, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleGroup_Tasks,
                new JRightGroup(RoleRightGroup.Task, Localizer.Roles.RoleGroup_Tasks, rgTASK, checkedItems),
                new JRightGroup(RoleRightGroup.TaskGroup, Localizer.Roles.RoleGroup_TaskGroup, rgTASK_GROUPS, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleArea_Security,
                new JRightGroup(RoleRightGroup.Organization, Localizer.Roles.RoleGroup_Organizations, rgORGS, checkedItems),
                new JRightGroup(RoleRightGroup.User, Localizer.Roles.RoleGroup_Users, rgUSERS, checkedItems),
                new JRightGroup(RoleRightGroup.BillServices, Localizer.Roles.RoleGroup_Billing, rgBILLING, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleArea_Notifies,
                new JRightGroup(RoleRightGroup.MRules, Localizer.Roles.RoleGroup_MRules, rgMRULES, checkedItems),
                new JRightGroup(RoleRightGroup.Messager, Localizer.Roles.RoleGroup_Messages, rgMSG, checkedItems),
                new JRightGroup(RoleRightGroup.NoteGPS, Localizer.Roles.RoleGroup_Notes, rgNOTES, checkedItems)),

                new RoleRightArea(Localizer.Roles.RoleGroup_Report,
                new JRightGroup(RoleRightGroup.Report, Localizer.Roles.RoleGroup_Report, rgREPORT, checkedItems),
                new JRightGroup(RoleRightGroup.ReportScheduler, Localizer.Roles.RoleGroup_ReportSchedules, rgREPORT_SCHEDULE, checkedItems),
                new JRightGroup(RoleRightGroup.ReportList, Localizer.Roles.RoleGroup_ReportList, reportItems.ToDictionary(p => p.ID, p => p.Name), reports)),

                new RoleRightArea(Localizer.Roles.RoleGroup_Other,
                new JRightGroup(RoleRightGroup.Apps, Localizer.Common.Apps, rgAPPS, checkedItems),
                new JRightGroup(RoleRightGroup.DddServices, Localizer.Roles.RoleGroup_DDDFiles, rgDDDFILES, checkedItems),
                new JRightGroup(RoleRightGroup.Other, Localizer.Roles.RoleGroup_Other, rgOTHER, checkedItems))
            };
        }

        /// <summary>
        /// Lists the tabs a user may open. Each value is a distinct power of two so that
        /// GetShowFlags can OR them together; 256 is not assigned, and 0 means no tab.
        /// </summary>
        [Flags]
        public enum ShowFlags
        {
            ReportTab = 1,
            NoticeTab = 2,
            OrgTab = 4,
            RoleTab = 8,
            POITab = 16,
            UserTab = 32,
            MessageTab = 64,
            SettingTab = 128,
            AppsTab = 512
        }

        /// <summary>
        /// Lists the rights that make the settings tab visible. This list is separate from the
        /// dictionaries, so a right added to a dictionary does not count toward SettingTab unless
        /// it is also added here.
        /// </summary>
        private readonly RoleRights[] SHOW_SETTINGS_IF =
            {
                RoleRights.RegisterGeoInfo,
                RoleRights.DeleteGeoInfo,
                RoleRights.MergeGeos,
                RoleRights.EditGeoGroupsInformation,
                RoleRights.LinkGeoToGroups,
                RoleRights.UnlinkGeoFromGroups,
                RoleRights.RegisterDriverInfo,
                RoleRights.DeleteDrivers,
                RoleRights.EditDriverGroupsInformation,
                RoleRights.RegisterImplementInfo,
                RoleRights.ViewImplement,
                RoleRights.DeleteImplement,
                RoleRights.ViewImplementStat,
                RoleRights.ViewImplementStatInTree,
                RoleRights.ViewImplementState,
                RoleRights.ModifyImplementState,
                RoleRights.ViewImplementStateInTree,
                RoleRights.LinkImplObjects,
                RoleRights.ViewImplObjects,
                RoleRights.TaskView,
                RoleRights.TaskEdit,
                RoleRights.TaskRemove,
                RoleRights.ProcessStateView,
                RoleRights.ProcessStateProcess,
                RoleRights.TaskEventView,
                RoleRights.TaskEventRemove,
                RoleRights.TaskEditGroup,
                RoleRights.InformationTaskToOrg,
                RoleRights.CreateTasksEventsStates,
                RoleRights.CreateTasksEventsStatesForOtherUser,
                RoleRights.CreateTasksEventsStatesForOtherOrgAndUser,
                RoleRights.DeleteTasksEventsStates,
                RoleRights.DeleteTasksEventsStatesForOtherUsers,
                RoleRights.DeleteTasksEventsStatesForOtherOrgsAndUsers,
                RoleRights.ViewTasksStates,
                RoleRights.ProcessTasksStates,
                RoleRights.ViewTasksEvents,
                RoleRights.ViewTasksEventsForOtherUsers,
                RoleRights.ViewTasksEventsForOtherOrgsAndUsers,
                RoleRights.ClearTasksEvents,
                RoleRights.GiveRightCreateEditDeleteTasksEventsStates,
                RoleRights.GiveRightViewTasksStates,
                RoleRights.GiveRightProcessTasksStates,
                RoleRights.GiveRightViewTasksEvents,
                RoleRights.GiveRightClearTasksEvents,
                RoleRights.EditTaskGroupsToCreateTasksEventsStates,
                RoleRights.EditTaskGroupsToDeleteTasksEventsStates,
                RoleRights.EditTaskGroupsToViewTasksStates,
                RoleRights.EditTaskGroupsToProcessTasksStates,
                RoleRights.EditTaskGroupsToViewTasksEvents,
                RoleRights.EditTaskGroupsToClearTasksEvents,
                RoleRights.EnableRightsOrganizations,
                RoleRights.AddLimitedRights,
                RoleRights.AccessRights,
                RoleRights.SelectEditor,
                RoleRights.CreateEdit,
                RoleRights.Access,
                RoleRights.Remove,
                RoleRights.ResetPassword,
                RoleRights.View,
                RoleRights.CreateConnectionPoints,
                RoleRights.EditConnectionPoints,
                RoleRights.DeleteConnectionPoints,
            };

        /// <summary>
        /// Builds the tab mask by ORing one term per tab, each term being either its flag or 0.
        /// Most terms test a right in orgId through HasRight, but OrgTab and POITab scan every
        /// entry of currentUser.Rights, and RoleTab checks global rights only. Holding
        /// GlobalViewReports globally sets ReportTab, NoticeTab and OrgTab. For example, a user
        /// holding only ViewReports and SendMessagesFromOrg in orgId gets ReportTab | MessageTab =
        /// 1 + 64 = 65, and a user with no rights gets 0.
        /// </summary>
        public ShowFlags GetShowFlags(IUserInfo currentUser, int orgId)
        {
            // In the OrgTab and POITab terms, Intersect matches the dictionary keys against each
            // entry's rights, and Any stops at the first match, so a single shared right in any
            // entry is enough to set the flag.
            return
                (currentUser.HasRight(RoleRights.ViewReports, orgId) ||
                currentUser.HasGlobalRight(RoleRights.GlobalViewReports)
                ? ShowFlags.ReportTab : 0) |
                (rgMRULES.Any(c => currentUser.HasRight(c.Key, orgId)) ||
                currentUser.HasGlobalRight(RoleRights.GlobalViewReports)
                ? ShowFlags.NoticeTab : 0) |
                (currentUser.Rights.Any(p => p.Value.Rights.Intersect(rgORGS.Select(r => r.Key).ToArray()).Any()) ||
                currentUser.HasGlobalRight(RoleRights.GlobalViewReports)
                ? ShowFlags.OrgTab : 0) |
                (rgROLE_GLOBAL.Any(c => currentUser.HasGlobalRight(c.Key)) ||
                currentUser.HasGlobalRight(RoleRights.GlobalManageRoles)
                ? ShowFlags.RoleTab : 0) |
                (currentUser.Rights.Any(p => p.Value.Rights.Intersect(rgGEO.Select(r => r.Key).Concat(rgGEO_GROUPS.Select(r => r.Key)).ToArray()).Any()) ? ShowFlags.POITab : 0) |
                (rgUSERS.Any(c => currentUser.HasRight(c.Key, orgId)) ? ShowFlags.UserTab : 0) |
                (rgMSG.Any(c => currentUser.HasRight(c.Key, orgId)) ? ShowFlags.MessageTab : 0) |
                (SHOW_SETTINGS_IF.Any(c => currentUser.HasRight(c, orgId)) ? ShowFlags.SettingTab : 0) |
                (currentUser.HasRight(RoleRights.AppManager, orgId) ? ShowFlags.AppsTab : 0);
        }
    }
}
