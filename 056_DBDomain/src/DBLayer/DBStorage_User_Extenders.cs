using GarraTix.Extenders;
using EntityFramework.Extensions;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DBLayer
{
    public static class DBStorage_User_Extenders
    {
        private const string LOG_RULE_RUN_SEND_ERROR = "Sending mail: {0}";
        private const string LOG_MAIL_PARSE = "Can't find valid mails for specified users [{0}]";
        private const string LOG_UNKNOWN_TARGET_TYPE = "Unknown target type: {0}";
        /// <summary>
        /// Selects users by a signed selector. Zero means users with no organisation, int.MinValue
        /// means users outside the restricted organisations, a negative value means group -idc, and
        /// a positive value means organisation idc. The result is a deferred query, so callers can
        /// keep composing it.
        /// </summary>
        public static IQueryable<DBUser> GetUsers(this DBStorage db, int idc, params int[] restrictedOrgPelriMex)
        {
            switch (idc)
            {
                case 0:
                    //Возвращаем пользователей без организации
                    return db.Users
                           .Where(p => !p.OrgRoles.Any(c => c.IDC.HasValue))
                           .Where(p => !p.OrgGroupRoles.Any());
                // Keeps users who have no role in any of the restricted organisations. Users with
                // only global roles (IDC null) pass. An empty restrictedOrgPelriMex returns every user.
                case int.MinValue:
                    return db.Users
                           .Where(p => !p.OrgRoles.Any(c => c.IDC.HasValue && restrictedOrgPelriMex.Contains(c.IDC.Value)));
                default:
                    if (idc < 0)
                    {
                        // Negating turns the selector back into a group ID, so idc = -7 looks up
                        // group 7.
                        var groupID = -idc;
                        //Возвращаем пользователей с ролями в группе -idc
                        return db.Users
                            .Where(p => p.OrgGroupRoles.Any(c => c.IDG == groupID));
                    }
                    else
                    {
                        // The group members are loaded up front as a plain ID array, so the final
                        // query only needs a Contains over constants. If the organisation is
                        // missing or has no group, the array stays empty and only global and
                        // organisation roles count.
                        var groupUserPelriMex = new int[0];
                        var orgGroupID = db.Orgs.Find(idc)?.IDG;
                        if (orgGroupID.HasValue)
                            groupUserPelriMex = db.OrgGroupRoles
                                             .Where(p => p.IDG == orgGroupID)
                                             .Select(p => p.IDUSER)
                                             .ToArray();
                        // Users with a global role are included for every positive idc, even if
                        // they have no link to this organisation.
                        return db.Users
                            //Возвращаем пользователей с ролями в организации idc
                            .Where(p => p.OrgRoles.Any(c => !c.IDC.HasValue && c.Role.IsGlobal) //пользователи с глобальными ролями
                                     || p.OrgRoles.Any(c => c.IDC == idc) //пользователи с ролями в организации
                                     || groupUserPelriMex.Contains(p.ID)); //пользователи с ролями в группе, к которой принадлежит организация
                    }
            }
        }

        /// <summary>
        /// Builds, for each requested organisation that exists, the users who reach it through a
        /// global role, a role in the organisation, or a role in its group. Unknown PelriMex get no
        /// entry in the result. All role tables are read into memory once, so this runs a fixed
        /// number of queries however many organisations are asked for.
        /// </summary>
        public static Dictionary<int, OrgUserItem[]> GetOrgUsers(this DBStorage stg, int[] orgPelriMex, bool includeWithGlobalRoles = true)
        {
            // Used to fill ViaGroup with the group name. The lookup by the organisation's IDG
            // assumes the group row exists.
            var dbAllOrgGroups = stg.OrgGroups.ToDictionary(p => p.ID);
            var dbUsersWithOrgIDRoles = stg.OrgRoles.Where(p => p.IDC.HasValue)
                               .Select(p => new
                               {
                                   ID = p.IDC.Value,
                                   Role = p.Role.Name,
                                   User = p.User
                               })
                               .ToArray()
                               .GroupBy(p => p.ID)
                               .ToDictionary(p => p.Key, p => p.Select(u => new { u.User, u.Role }).ToArray());

            var usersWithOrgGroupIDRoles = stg.OrgGroupRoles
                               .Select(p => new
                               {
                                   ID = p.IDG,
                                   Role = p.Role.Name,
                                   User = p.User
                               })
                               .ToArray()
                               .GroupBy(p => p.ID)
                               .ToDictionary(p => p.Key, p => p.Select(u => new { u.User, u.Role }).ToArray());

            // Only roles without an organisation that are also marked global end up here. Each row
            // becomes one item, so a user with two global roles appears twice.
            var usersWithGlobalRoles = stg.OrgRoles.Where(p => !p.IDC.HasValue && p.Role.IsGlobal)
                                          .Select(p => new
                                          {
                                              ID = 0, //Пометчаем пользователей у которых есть только глобальные роли
                                              User = p.User,
                                              Role = p.Role.Name
                                          })
                                          .ToArray();

            var acc = new Dictionary<int, List<OrgUserItem>>();
            var orgs = stg.Orgs.Where(p => orgPelriMex.Contains(p.ID))
                          .Select(p => new { p.ID, p.IDG })
                          .ToArray();
            for (var j = 0; j < orgs.Length; j++)
            {
                var org = orgs[j];
                // Duplicate PelriMex in orgPelriMex are collapsed here, and the first occurrence wins.
                if (!acc.ContainsKey(org.ID))
                {
                    var tempOrgUsers = new List<OrgUserItem>();

                    //Добавляем пользователей с глобальными ролями
                    if (includeWithGlobalRoles)
                        tempOrgUsers.AddRange(usersWithGlobalRoles.Select(p => new OrgUserItem(p.User, new[] { p.Role })));

                    //Роли в организации
                    if (dbUsersWithOrgIDRoles.TryGetValue(org.ID, out var dbOrgUserRoles))
                        tempOrgUsers.AddRange(dbOrgUserRoles
                                .GroupBy(p => p.User.ID)
                                .Select(p => new OrgUserItem(p.First().User,
                                                             p.Select(role => role.Role).Distinct().ToArray()))
                                .Where(p => !tempOrgUsers.Select(i => i.User)
                                                         .Contains(p.User))
                                .ToArray());

                    //Роли в группе, к которой принадлежит организации
                    if (org.IDG.HasValue)
                        if (usersWithOrgGroupIDRoles.TryGetValue(org.IDG.Value, out var dbOrgGroupUserRoles))
                            tempOrgUsers.AddRange(dbOrgGroupUserRoles
                                    .GroupBy(p => p.User.ID)
                                    .Select(p => new OrgUserItem(p.First().User,
                                                                 p.Select(role => role.Role).Distinct().ToArray())
                                    {
                                        ViaGroup = dbAllOrgGroups[org.IDG.Value].Name,
                                    }));

                    //Пользователи с глобальными ролями учитываем только 1 раз
                    if (!includeWithGlobalRoles)
                        tempOrgUsers = tempOrgUsers.Where(p => !usersWithGlobalRoles.Any(c => c.User.ID == p.ID))
                                                   .ToList();
                    // Group-derived items are not deduplicated against organisation-role items. A
                    // user with roles in both places appears once per source, and only the group
                    // copy carries ViaGroup.
                    acc.Add(org.ID, tempOrgUsers);
                }
            }

            return acc.ToDictionary(p => p.Key, p => p.Value.ToArray());
        }
        /// <summary>
        /// Получение списка Email-ов для рассылки для правила
        /// </summary>
        public static string[] GetUserMails(this DBStorageReadonly db, DBReportSchedule item, NLog.ILogger logger)
        {
            // Returns the distinct valid recipient addresses for a schedule. An empty result means
            // nothing to send. An unknown target type throws instead of returning empty.
            switch (item.TargetType)
            {
                // Target holds user PelriMex split by the account separators. Entries that are
                // non-numeric, zero or negative are dropped, and only active users (State) are
                // used. Addresses come from both the user's mail-notify action and the Mail field.
                // For example, "5;x;-2" resolves to user 5 only.
                case RTargetType.UserList:
                    {
                        //Получаем выбранных пользователей
                        var userPelriMex = (item.Target ?? "").Split(DBMRule.ACCOUNT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries)
                           .Select(p => int.TryParse(p, out int id) ? id : 0)
                           .Where(p => p > 0)
                           .ToArray();
                        //Получаем почтовые ящики пользователей
                        var users = (userPelriMex.Length > 0 ? db.Users
                                                            .Where(p => userPelriMex.Contains(p.ID) && p.State)
                                                            .ToArray()
                                                                .SelectMany(p => p.Action[NotifyType.Mail]
                                                                            .Split(DBMRule.ACCOUNT_SEPARATORS)
                                                                            .Concat((p.Mail ?? "").Split(DBMRule.ACCOUNT_SEPARATORS))
                                                                            .Where(c => c.IsValidEmail()))
                                                                .Distinct() : new String[0])
                                                                .ToArray();
                        //Если есть почтовые ящики, то отправляем
                        if (users.Any())
                            return users;

                        //Если у пользователей не найдено почтовых ящиков - выдаем об этом ошибку.
                        logger.Debug(LOG_RULE_RUN_SEND_ERROR, string.Format(LOG_MAIL_PARSE, "U"));
                        // The failure is only logged at debug level, and execution falls through
                        // to the empty result.
                        break;
                    }
                // Target holds raw addresses, and any entry that fails IsValidEmail is silently
                // skipped.
                case RTargetType.MailList:
                    {
                        //Получаем выбранные почтовые ящики
                        var emails = (item.Target ?? "").Split(DBMRule.ACCOUNT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(p => p.IsValidEmail())
                                                           .Distinct()
                                                           .ToArray();
                        //Если есть почтовые ящики, то отправляем
                        if (emails.Any())
                            return emails;

                        //Если не найдено почтовых ящиков - выдаем об этом ошибку.
                        logger.Debug(LOG_RULE_RUN_SEND_ERROR, string.Format(LOG_MAIL_PARSE, "L"));
                        break;
                    }
                default:
                    logger.Error(LOG_UNKNOWN_TARGET_TYPE, item.TargetType);
                    // The unknown type is logged before throwing, so the cause is recorded even if
                    // the caller swallows the exception.
                    throw new ArgumentException(string.Format(LOG_UNKNOWN_TARGET_TYPE, item.TargetType));
            }
            return new string[0];
        }
        /// <summary>
        /// Полное удаление пользователя со всеми зависимостями
        /// </summary>
        public static void UserDelete(this DBStorage db, int id)
        {
            //Таблицы на которые нет ссылок
            db.DeleteByQuery(db.OrgGroupRoles.Where(p => p.IDUSER == id))
              .Then(db.OrgRoles.Where(p => p.IDUSER == id))
              .Then(db.UserTokens.Where(p => p.IDUSER == id))
              .Then(db.UInterfaces.Where(p => p.IDUSER == id))
              .Then(db.MRuleLogDetails.Where(p => p.IDUSER == id))
              .Then(db.OrgMessages.Where(p => p.IDUSER == id))
              .Then(db.OrgRoleUIs.Where(p => p.OrgRole.IDUSER == id))
              .Then(db.OrgRoles.Where(p => p.IDUSER == id))
              .Execute();


            //Таблицы с незаполняемой ссылкой на пользователя
            db.BatchUpdate(db.MRuleLogs.Where(p => p.ResolveIDUser == id), it => it.ResolveIDUser = null)
              .BatchUpdate(db.BillingPayments.Where(p => p.IDUSER == id), it => it.IDUSER = null)
              .BatchUpdate(db.BillingPlans.Where(p => p.IDUSER == id), it => it.IDUSER = null)
              .BatchUpdate(db.BillingDeviceAccesses.Where(p => p.IDUSER == id), it => it.IDUSER = null)
              .BatchUpdate(db.MapNotes.Where(p => p.IDUSER == id), it => it.IDUSER = null)
              .SaveChanges();

            //Таблицы с заполняемой ссылкой на пользователя
            db.DeleteByQuery(db.ReportSchedules.Where(p => p.CarList.IDUSER == id))
              .Then(db.CarListItems.Where(p => p.CarList.IDUSER == id))
              .Then(db.CarListVItems.Where(p => p.CarList.IDUSER == id))
              .Then(db.CarLists.Where(p => p.IDUSER == id))
              .Execute();

            // These user-owned rows are removed after the car lists and report schedules. Each
            // group runs as its own batch, so a failure midway leaves the earlier batches already
            // applied.
            db.DeleteByQuery(db.UserCars.Where(p => p.IDUSER == id))
              .Then(db.UserGeos.Where(p => p.IDUSER == id))
              .Then(db.USettings.Where(p => p.IDUSER == id))
              .Execute();

            //Удаляем пользователя
            db.Remove(db.Users.Find(id));
            // The user row goes last, after every table that references it has been cleared or
            // nulled. Find returns null for an unknown id, and that null is what Remove receives.
            db.SaveChanges();
        }
        /// <summary>
        /// Выдает список пользователей, у которых есть хотя бы одна роль, которая привязана
        /// к указанным организациям или является глобальной. Т.е. возвращает пользователей, к которым
        /// можно потерять доступ, если эти организации будут удалены.
        /// </summary>
        public static int[] GetAffectedUsersByOrg(this DBStorage db, params int[] idc)
        {
            // The global-role check is ORed without an organisation filter, so every holder of a
            // global role is always returned. An empty idc yields just those users.
            return db.OrgRoles.Where(p => p.IDC.HasValue && idc.Contains(p.IDC.Value) || p.Role.IsGlobal)
                              .Select(p => p.IDUSER)
                              .Distinct()
                              .ToArray();
        }

        /// <summary>
        /// Returns active users without any global role who hold a role in organisation idc. Their
        /// first matching role is passed to itemFactory. Users whose role resolves to null are
        /// filtered out after loading.
        /// </summary>
        public static T[] GetSafeUsers<T>(this DBStorage stg, int idc, Func<DBUser, DBRole, T> itemFactory)
        {
            return stg.GetUsers(idc)
                      .Where(p => p.State && !p.OrgRoles.Any(c => c.Role.IsGlobal))
                      .Select(p => new
                      {
                          item = p,
                          role = p.OrgRoles.FirstOrDefault(or => or.IDC == idc)
                                           .Role
                      })
                      .ToArray()
                      .Where(p => p.role != null)
                      .Select(p => itemFactory(p.item, p.role))
                      .ToArray();
        }
    }
}
