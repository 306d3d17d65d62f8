/*
 * Seeds a database with four roles, one admin user linked to the global role, and a default
 * minimum login or password length parameter. Insert saves in dependency order: the Global admin
 * role before the link that uses its ID, the user before that same link, and the parameter last.
 * The static RoleRights arrays define what each role may do and are read when the roles are built.
 * Only the system parameter is checked for existence; the roles, user and link are saved on every
 * call.
 */
using Shared;
using System;
using System.Linq;
using Newtonsoft.Json;

namespace DBLayer
{
    public class Defaults
    {
        /// <summary>
        /// The admin password is never stored as text: it is hashed together with ADMIN_LOGIN when
        /// the user is built below.
        /// </summary>
        public const string ADMIN_PASS = "12345678";
        public const string ADMIN_LOGIN = "admin";

        /// <summary>
        /// reportPelriMex is assigned to the Administrator role and reused for User and Read-only;
        /// the Global admin role gets none.
        /// </summary>
        public void Insert(DBStorage db, string[] reportPelriMex)
        {
            var gr = new DBRole
            {
                Name = "Global admin",
                Data = "",
                IsGlobal = true,
                Color = "000000",
                Rights = RR_SET_GLOBAL_ADMIN
            };
            // Saved before the user so that gr.ID is available when the org-role link is built
            // below.
            db.Save(gr, true);

            var lr = new DBRole
            {
                Name = "Administrator",
                Data = "",
                IsGlobal = false,
                Color = "FF0000",
                Rights = RR_SET_ADMIN,
                Reports = reportPelriMex,
            };
            db.Save(lr, true);

            // User and Read-only take the value of lr.Reports, so all three non-global roles start
            // with the same reports.
            var ur = new DBRole
            {
                Name = "User",
                Data = "",
                IsGlobal = false,
                Color = "FFFF00",
                Rights = RR_SET_USER,
                Reports = lr.Reports
            };

            var ro = new DBRole
            {
                Name = "Read-only",
                Data = "",
                IsGlobal = false,
                Color = "0000FF",
                Rights = RR_SET_READONLY,
                Reports = lr.Reports
            };
            // Both remaining roles are saved in one call; nothing below reads their IDs.
            db.Save(new[] { ur, ro }, true);

            var ue = new DBUser
            {
                State = true,
                FIO = "Administrator",
                Login = ADMIN_LOGIN,
                InterfaceTheme = "default",
                AuthType = UserAuthType.Normal,
                PassHash = Converters.PassHash(ADMIN_PASS, ADMIN_LOGIN),
                PassChanged = DateTime.UtcNow,
                PassLifeDays = 0,
                Action = UserActionItems.Default,
            };
            db.Save(ue, true);

            // Needs both gr.ID and ue.ID, so it must come after the role and user saves; it binds
            // the admin to the global role only.
            db.Save(new DBOrgRole()
            {
                IDROLE = gr.ID,
                IDUSER = ue.ID,
                _Created = DateTime.UtcNow
            }, true);

            // Writes the default only when no row with this ID exists, so a value already set, say
            // 8, is left as it is.
            if (db.SysParams.FirstOrDefault(p => p.ID == (int)config.APP_PARAM.MIN_LOGIN_PASS_LENGTH) == null)
            {
                db.SaveParams(new[] {
                    new DBSysParam()
                    {
                        // The parameter value is stored as the string "4".
                        ID = (int)config.APP_PARAM.MIN_LOGIN_PASS_LENGTH,
                        Value = 4.ToString(),
                        LastUpdated = DateTime.UtcNow
                    }
                });
            }
        }

        /// <summary>
        /// The global role covers only organization and role management, with no car, report or
        /// user rights.
        /// </summary>
        static readonly RoleRights[] RR_SET_GLOBAL_ADMIN = new[]{
            RoleRights.GlobalOrgCreate,
            RoleRights.GlobalOrgChange,
            RoleRights.GlobalOrgDelete,
            RoleRights.GlobalRoleView,
            RoleRights.GlobalRoleCreate,
            RoleRights.GlobalRoleChange,
            RoleRights.GlobalRoleDelete
        };

        /// <summary>
        /// Administrator rights: full create, change and delete over cars, groups, geo, drivers,
        /// implements, tasks, rules, users, notes, messages, report car lists and schedules, plus
        /// DDDView and the App rights. It has no ImplementGView, which User and Read-only both
        /// have.
        /// </summary>
        static readonly RoleRights[] RR_SET_ADMIN = new[]{
            RoleRights.CarView, RoleRights.CarChange, RoleRights.CarDelete, RoleRights.CarCreate,
            RoleRights.CarTrackView, RoleRights.CarLastPosition, RoleRights.CarTripsView,
            RoleRights.CarTrackView, RoleRights.CarChartsView, RoleRights.CarStagesView,
            RoleRights.APIAccess, RoleRights.CarOneTimeLink,
            RoleRights.CarGView, RoleRights.CarGChange, RoleRights.CarGDelete, RoleRights.CarGCreate,
            RoleRights.OrgView, RoleRights.OrgChange,
            RoleRights.GeoView, RoleRights.GeoChange, RoleRights.GeoDelete, RoleRights.GeoCreate,
            RoleRights.GeoGChange, RoleRights.GeoGCreate, RoleRights.GeoGDelete, RoleRights.GeoGView,
            RoleRights.DriverChange, RoleRights.DriverCreate, RoleRights.DriverDelete, RoleRights.DriverView,
            RoleRights.DriverGChange, RoleRights.DriverGCreate, RoleRights.DriverGDelete, RoleRights.DriverGView,
            RoleRights.DriverView, RoleRights.DriverChange, RoleRights.DriverCreate, RoleRights.DriverDelete,
            RoleRights.DriverGView, RoleRights.DriverGCreate, RoleRights.DriverGChange, RoleRights.DriverGDelete,
            RoleRights.ImplementView, RoleRights.ImplementCreate, RoleRights.ImplementChange, RoleRights.ImplementDelete,
            RoleRights.TaskGView, RoleRights.TaskGCreate, RoleRights.TaskGChange, RoleRights.TaskGDelete,
            RoleRights.TaskView, RoleRights.TaskCreate, RoleRights.TaskChange, RoleRights.TaskDelete,
            RoleRights.TaskGView, RoleRights.TaskGCreate, RoleRights.TaskGChange, RoleRights.TaskGDelete,
            RoleRights.DDDView,
            RoleRights.MRuleCreate, RoleRights.MRuleView, RoleRights.MRuleChange, RoleRights.MRuleDelete,
            RoleRights.UserView, RoleRights.UserChange, RoleRights.UserDelete, RoleRights.UserCreate, RoleRights.UserPassChange, RoleRights.UserTFChange,
            RoleRights.NoteView, RoleRights.NoteCreate, RoleRights.NoteChange, RoleRights.NoteDelete,
            RoleRights.MessageView, RoleRights.MessageChange, RoleRights.MessageCreate, RoleRights.MessageDelete,
            RoleRights.ReportView, RoleRights.ReportCarListView, RoleRights.ReportCarListChange, RoleRights.ReportCarListDelete, RoleRights.ReportCarListCreate,
            RoleRights.ReportScheduleChange, RoleRights.ReportScheduleView, RoleRights.ReportScheduleDelete, RoleRights.ReportScheduleCreate, RoleRights.ReportScheduleLogView,
            RoleRights.OtherSettingsUISave, RoleRights.OtherSettingsMapStatuses,
            RoleRights.AppCreate, RoleRights.AppChange, RoleRights.AppDelete
        };

        /// <summary>
        /// User rights: full control of cars, car groups, geo, rules, notes and messages, but only
        /// viewing for drivers, implements, tasks, users and report schedules.
        /// </summary>
        static readonly RoleRights[] RR_SET_USER = new[]{
            RoleRights.CarView, RoleRights.CarChange, RoleRights.CarDelete, RoleRights.CarCreate,
            RoleRights.CarTrackView, RoleRights.CarLastPosition, RoleRights.CarTripsView,
            RoleRights.CarChartsView, RoleRights.CarStagesView,
            RoleRights.APIAccess, RoleRights.CarOneTimeLink,
            RoleRights.CarGView, RoleRights.CarGChange, RoleRights.CarGDelete, RoleRights.CarGCreate,
            RoleRights.OrgView, RoleRights.OrgChange,
            RoleRights.GeoView, RoleRights.GeoChange, RoleRights.GeoDelete, RoleRights.GeoCreate,
            RoleRights.GeoGChange, RoleRights.GeoGCreate, RoleRights.GeoGDelete, RoleRights.GeoGView,
            RoleRights.DriverView, RoleRights.DriverGView,
            RoleRights.ImplementView, RoleRights.ImplementGView,
            RoleRights.TaskView, RoleRights.TaskGView,
            RoleRights.MRuleCreate, RoleRights.MRuleView, RoleRights.MRuleChange, RoleRights.MRuleDelete,
            RoleRights.NoteView, RoleRights.NoteCreate, RoleRights.NoteChange, RoleRights.NoteDelete,
            RoleRights.UserView,
            RoleRights.MessageView, RoleRights.MessageChange, RoleRights.MessageCreate, RoleRights.MessageDelete,
            RoleRights.ReportView, RoleRights.ReportCarListView, RoleRights.ReportScheduleView, RoleRights.ReportScheduleLogView,
            RoleRights.OtherSettingsUISave, RoleRights.OtherSettingsMapStatuses
        };

        /// <summary>
        /// Read-only rights: views only, plus APIAccess and OtherSettingsUISave; unlike User it
        /// lacks OtherSettingsMapStatuses and ReportScheduleLogView.
        /// </summary>
        static readonly RoleRights[] RR_SET_READONLY = new[]{
            RoleRights.CarView,
            RoleRights.CarTrackView, RoleRights.CarLastPosition, RoleRights.CarTripsView,
            RoleRights.CarChartsView, RoleRights.CarStagesView,
            RoleRights.APIAccess,
            RoleRights.CarGView,
            RoleRights.OrgView,
            RoleRights.GeoView, RoleRights.GeoGView,
            RoleRights.DriverView, RoleRights.DriverGView,
            RoleRights.ImplementView, RoleRights.ImplementGView,
            RoleRights.TaskView, RoleRights.TaskGView,
            RoleRights.MRuleView,
            RoleRights.UserView,
            RoleRights.MessageView,
            RoleRights.NoteView,
            RoleRights.ReportView, RoleRights.ReportCarListView, RoleRights.ReportScheduleView,
            RoleRights.OtherSettingsUISave,
        };
    }
}
