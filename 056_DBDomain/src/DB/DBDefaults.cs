/*
 * Holds the fixed values used to seed a database: one administrator login and password, plus four
 * ready-made RoleRights arrays that act as role presets. The presets are nested by scope: every
 * right in RR_SET_READONLY also appears in RR_SET_USER, and every right in RR_SET_USER also
 * appears in RR_SET_ADMIN. RR_SET_GLOBAL_ADMIN shares no entries with the other three. The three
 * organisation-level arrays are internal, so only code in this assembly can read them, while the
 * two string constants are public.
 */
using DBLayer;

namespace DB
{
    /// <summary>
    /// Константы для создания тестовой БД
    /// </summary>
    public static class DBDefaults
    {
        /// <summary>
        /// Public const, so assemblies that reference this one copy the value into their own build
        /// and must be rebuilt to pick up a change.
        /// </summary>
        public const string ADMIN_LOGIN = "admin";
        /// <summary>
        /// Also a public const, with the same rebuild rule as the login above; the value is a plain
        /// string, not a hash.
        /// </summary>
        public const string ADMIN_PASS = "12345678";

        /// <summary>
        /// Holds only the Global* rights for organisations and roles, so a role built from this set
        /// alone gets none of the organisation-level rights in the arrays below.
        /// </summary>
        internal static readonly RoleRights[] RR_SET_GLOBAL_ADMIN = { /*добавляем все права (глобального админа)*/
            RoleRights.GlobalOrgCreate, RoleRights.GlobalOrgChange, RoleRights.GlobalOrgDelete,
            RoleRights.GlobalRoleView, RoleRights.GlobalRoleCreate, RoleRights.GlobalRoleChange, RoleRights.GlobalRoleDelete
        };

        /// <summary>
        /// This is the widest organisation-level preset: the user preset plus change, create and
        /// delete on drivers, implements, users, car-list reports and report schedules, as well as
        /// UserPassChange, UserTFChange, DDDView and the App rights. Some rights are listed more
        /// than once. readonly fixes only the array reference, so writing into an element from
        /// inside the assembly changes the preset for every later reader.
        /// </summary>
        internal static readonly RoleRights[] RR_SET_ADMIN = {/*добавляем все права (админа организации)*/
            RoleRights.CarView, RoleRights.CarChange, RoleRights.CarDelete, RoleRights.CarCreate,
            RoleRights.CarTrackView, RoleRights.CarLastPosition, RoleRights.CarTripsView, RoleRights.CarTrackView,
            RoleRights.CarChartsView, RoleRights.CarStagesView, RoleRights.APIAccess,
            RoleRights.CarOneTimeLink,
            RoleRights.CarGView, RoleRights.CarGChange, RoleRights.CarGDelete, RoleRights.CarGCreate,
            RoleRights.OrgView, RoleRights.OrgChange,
            RoleRights.GeoView, RoleRights.GeoChange, RoleRights.GeoDelete, RoleRights.GeoCreate,
            RoleRights.GeoGChange, RoleRights.GeoGCreate, RoleRights.GeoGDelete, RoleRights.GeoGView,
            RoleRights.DriverChange, RoleRights.DriverCreate, RoleRights.DriverDelete, RoleRights.DriverView,
            RoleRights.DriverGChange, RoleRights.DriverGCreate, RoleRights.DriverGDelete, RoleRights.DriverGView,
            RoleRights.DriverView, RoleRights.DriverChange, RoleRights.DriverCreate, RoleRights.DriverDelete, RoleRights.DriverGView,
            RoleRights.DriverGCreate, RoleRights.DriverGChange, RoleRights.DriverGDelete,
            RoleRights.ImplementView, RoleRights.ImplementCreate, RoleRights.ImplementChange,
            RoleRights.ImplementDelete, RoleRights.ImplementGView, RoleRights.ImplementGCreate,
            RoleRights.ImplementGChange, RoleRights.ImplementGDelete, RoleRights.DDDView,
            RoleRights.MRuleCreate, RoleRights.MRuleView, RoleRights.MRuleChange, RoleRights.MRuleDelete,
            RoleRights.UserView, RoleRights.UserChange, RoleRights.UserDelete, RoleRights.UserCreate,
            RoleRights.UserPassChange, RoleRights.UserTFChange,
            RoleRights.NoteView, RoleRights.NoteCreate, RoleRights.NoteChange, RoleRights.NoteDelete,
            RoleRights.MessageView, RoleRights.MessageChange, RoleRights.MessageCreate, RoleRights.MessageDelete,
            RoleRights.ReportView, RoleRights.ReportCarListView, RoleRights.ReportCarListChange,
            RoleRights.ReportCarListDelete, RoleRights.ReportCarListCreate,
            RoleRights.ReportScheduleChange, RoleRights.ReportScheduleView, RoleRights.ReportScheduleDelete, RoleRights.ReportScheduleCreate, RoleRights.ReportScheduleLogView,

            RoleRights.OtherSettingsUISave, RoleRights.OtherSettingsMapStatuses,


            RoleRights.AppCreate, RoleRights.AppChange, RoleRights.AppDelete,
        };

        /// <summary>
        /// Keeps full rights on cars, car groups, geo entries, rules, notes and messages. Drivers,
        /// implements, users and reports are view-only here, with ReportScheduleLogView as the one
        /// extra report right.
        /// </summary>
        internal static readonly RoleRights[] RR_SET_USER = {
            RoleRights.CarView, RoleRights.CarChange, RoleRights.CarDelete, RoleRights.CarCreate,
            RoleRights.CarTrackView, RoleRights.CarLastPosition, RoleRights.CarTripsView,
            RoleRights.CarChartsView, RoleRights.CarStagesView, RoleRights.APIAccess,
            RoleRights.CarOneTimeLink,
            RoleRights.CarGView, RoleRights.CarGChange, RoleRights.CarGDelete, RoleRights.CarGCreate,
            RoleRights.OrgView, RoleRights.OrgChange,
            RoleRights.GeoView, RoleRights.GeoChange, RoleRights.GeoDelete, RoleRights.GeoCreate,
            RoleRights.GeoGChange, RoleRights.GeoGCreate, RoleRights.GeoGDelete, RoleRights.GeoGView,
            RoleRights.DriverView, RoleRights.DriverGView,
            RoleRights.ImplementView, RoleRights.ImplementGView,
            RoleRights.MRuleCreate, RoleRights.MRuleView, RoleRights.MRuleChange, RoleRights.MRuleDelete,
            RoleRights.NoteView, RoleRights.NoteCreate, RoleRights.NoteChange, RoleRights.NoteDelete,
            RoleRights.UserView,
            RoleRights.MessageView, RoleRights.MessageChange, RoleRights.MessageCreate, RoleRights.MessageDelete,
            RoleRights.ReportView, RoleRights.ReportCarListView, RoleRights.ReportScheduleView, RoleRights.ReportScheduleLogView,
            RoleRights.OtherSettingsUISave, RoleRights.OtherSettingsMapStatuses,
        };

        /// <summary>
        /// View-level rights only, with APIAccess and OtherSettingsUISave as the two extra entries.
        /// Compared with the user preset, it drops ReportScheduleLogView and
        /// OtherSettingsMapStatuses.
        /// </summary>
        internal static readonly RoleRights[] RR_SET_READONLY = {
            RoleRights.CarView, RoleRights.CarTrackView, RoleRights.CarLastPosition, RoleRights.CarTripsView,
            RoleRights.CarChartsView, RoleRights.CarStagesView, RoleRights.APIAccess,
            RoleRights.CarGView,
            RoleRights.OrgView,
            RoleRights.GeoView, RoleRights.GeoGView,
            RoleRights.DriverView, RoleRights.DriverGView,
            RoleRights.ImplementView, RoleRights.ImplementGView,
            RoleRights.MRuleView,
            RoleRights.UserView,
            RoleRights.MessageView,
            RoleRights.NoteView,
            RoleRights.ReportView, RoleRights.ReportCarListView, RoleRights.ReportScheduleView,
            RoleRights.OtherSettingsUISave,
        };
    }
}
