namespace Map.Extensions.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GarraTix;
    using GarraTix.Localization;
    using AutoGRAPH.Extensions;
    using AutoGRAPH.Extensions.Extenders;
    using DBLayer;
    using DBLayer.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Shared;

    /// <summary>
    /// Класс элемента списка пользователей
    /// </summary>
    public sealed class JUserListItem
    {
        /// <summary>
        /// Идентификатор пользователя
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Пользователь активен
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// ФИО
        /// </summary>
        public string FIO { get; set; }

        /// <summary>
        /// Почтовый ящик
        /// </summary>
        public string Mail { get; set; }

        /// <summary>
        /// Логин
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Телефон
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Временной фильтр
        /// </summary>
        public int TF { get; set; }

        /// <summary>
        /// Временной фильтр
        /// </summary>
        public string TFHint { get; set; }

        /// <summary>
        /// Признак нахождения в сети
        /// </summary>
        public bool IsOnline { get; set; }

        /// <summary>
        /// Дата подключения
        /// </summary>
        public string OnlineTime { get; set; }

        /// <summary>
        /// Статус двухфакторной аутентификации
        /// </summary>
        public bool Is2FA { get; set; }

        /// <summary>
        /// Участие счета в AG
        /// </summary>
        public bool IsAG { get; set; }

        /// <summary>
        /// Тип авторизации
        /// </summary>
        public int AuthType { get; set; }

        /// <summary>
        /// Есть доступ к ВТС
        /// </summary>
        public bool HasVTC { get; set; }

        /// <summary>
        /// Наличие глобальных ролей
        /// </summary>
        public bool HasGR { get; set; }

        /// <summary>
        /// Роли в корпоративной иерархии
        /// </summary>
        public NameItemString[] Orgs { get; set; }

        /// <summary>
        /// Роли в корпоративной иерархии
        /// </summary>
        public JORoleItem[] ORoles { get; set; }

        /// <summary>
        /// Произвольные параметры привязаного узла
        /// </summary>
        public GetNodeProperty[] Props { get; set; }

        /// <summary>
        /// Технический кэш
        /// </summary>
        public int _RSCount { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public JUserListItem()
        { }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="u">Пользователь</param>
        /// <param name="UTCOffset">Смещение для времини временых фильтров</param>
        /// <param name="AGBillingEnabled">Состояние функции проверки остатка</param>
        /// <param name="roles">Роли доступные пользователю</param>
        /// <param name="oroles">Назначения пользователю в корпоративной иерархии</param>
        /// <param name="hasVTC">Есть доступ к ВТС</param>
        /// <param name="hasGR">Есть глобальные права</param>
        /// <param name="onlineUsers">Перечень пользователей в сети</param>
        internal JUserListItem(DBUser u, TimeSpan UTCOffset, bool AGBillingEnabled, NameItemString[] roles, JORoleItem[] oroles, bool hasVTC, bool hasGR, Dictionary<int, OnlineUser> onlineUsers, CommonFields commonFields, Dictionary<Guid, GetNodeProperty[]> props)
        {
            ID = u.ID;
            State = u.State;
            FIO = u.FIO;
            Is2FA = u.Enable2FA != TwoFA.Off;
            // Billing participation is shown only when the user authenticates by billing and the
            // system uses internal billing.
            IsAG = u.AuthType == UserAuthType.AGServer && AGBillingEnabled;
            Mail = u.Mail ?? "";
            Phone = u.Action[NotifyType.SMS];
            Login = u.Login ?? "";
            AuthType = (int)u.AuthType;

            HasGR = hasGR;
            HasVTC = hasVTC;

            // oroles is taken only together with roles. When roles is null, both become empty
            // arrays.
            if (roles != null)
            {
                Orgs = roles;
                ORoles = oroles;
            }
            else
            {
                Orgs = new NameItemString[0];
                ORoles = new JORoleItem[0];
            }

            updateTF(u, UTCOffset);

            OnlineUser state;

            // A user missing from onlineUsers is offline. An entry with a null value still sets
            // IsOnline but leaves OnlineTime null.
            IsOnline = onlineUsers.TryGetValue(u.ID, out state);

            if (IsOnline && state != null)
                OnlineTime = DateTimeOffset.Now.Subtract(state.Since).ToCustomString(commonFields) + " (IP=" + state.FromIP + ")";

            GetNodeProperty[] prop;
            Props = props.TryGetValue(u.UID, out prop)
                ? prop
                : new GetNodeProperty[0];
        }

        /// <summary>
        /// Заполняет спец-данные для временного фильтра
        /// </summary>
        /// <param name="u">Пользователь</param>
        /// <param name="UTCOffset">Смещение для времини временых фильтров</param>
        private void updateTF(DBUser u, TimeSpan UTCOffset)
        {
            // TF codes: 0 no restriction, 1 active or limited by schedule, 2 period ended, 3
            // period not yet started.
            if (!u.PeriodOn)
            {
                TF = 0;
                TFHint = Localizer.Account.RestrictionsNo;
                return;
            }

            if (u.EnabledType == UserEnableType.Fixed)
            {
                // A missing start or end date leaves that side of the period open.
                DateTime start = u.SDUTC ?? DateTime.MinValue,
                    end = u.EDUTC ?? DateTime.MaxValue,
                    now = DateTime.UtcNow;


                // The bounds are inclusive, so a user is active exactly at start or end.
                if (start <= now && now <= end)
                {
                    TF = 1;
                    TFHint = Localizer.Account.RestrictionActive;
                    return;
                }

                if (end < now)
                {
                    TF = 2;
                    // Dates are stored in UTC and shifted by UTCOffset only for display.
                    TFHint = string.Format(Localizer.Account.RestrictionPast, end.Add(UTCOffset).ToShortDateTimeString());
                    return;
                }


                if (start > now)
                {
                    TF = 3;
                    TFHint = string.Format(Localizer.Account.RestrictionFuture, start.Add(UTCOffset).ToShortDateTimeString());
                    return;
                }
            }
            else
            {
                TF = 1;
                TFHint = Localizer.Account.LimitedSchedule;
            }
        }

        /// <summary>
        /// Получает список пользователей
        /// </summary>
        /// <param name="stg">Хранилище объектов БД</param>
        /// <param name="id">Идентификатор записи для выведения в списке нею (0 - выбор пользователя, все записи)</param>
        /// <param name="UTCOffset">Смещение для времини временых фильтров</param>
        /// <param name="currentUser">Текущий пользователь</param>
        /// <param name="systemParams">Параметры системы</param>
        /// <param name="locale">Параметры локали</param>
        /// <param name="onlineUsers">Перечень пользователей в сети</param>
        /// <returns>Страница записей</returns>
        public static JUserListItem[] Load(DBStorage stg, int id, TimeSpan UTCOffset, IUserInfo currentUser, ISystemParams systemParams, ILocale locale, Dictionary<int, OnlineUser> onlineUsers)
        {
            var q = default(IQueryable<DBUser>);

            switch (id)
            {
                case 0:
                    {
                        // With id 0, listing all users needs the global UserView right,
                        // otherwise an empty list is returned.
                        if (!currentUser.HasGlobalRight(RoleRights.UserView, false)) return new JUserListItem[0];

                        q = stg.GetUsers(0);
                        break;
                    }
                // int.MinValue selects users for administration. A global UserChange right sees
                // every user. Otherwise the list is limited to the groups where the viewer has
                // UserChange.
                case int.MinValue:
                    q = !currentUser.HasGlobalRight(RoleRights.UserChange, false)
                        ? stg.GetUsers(int.MinValue, currentUser.AllowedOrgs(RoleRights.UserChange).ToPelriMex())
                        : stg.Users;
                    break;
                default:
                    {
                        if (!currentUser.HasGlobalRight(RoleRights.UserView, false))
                        {
                            // Without the global UserView right, a negative id is read as a
                            // group ID negated, for example -15 means group 15. The viewer's own
                            // role in that group must grant UserView.
                            if (id < 0)
                            {
                                int roleId = stg.OrgGroupRoles.Where(p => p.IDG == -id && p.IDUSER == currentUser.ID).Select(p => p.IDROLE).FirstOrDefault();

                                // If the viewer has no role in the group, roleId is 0. Find then
                                // returns null and the list is empty.
                                if (!(stg.Roles.Find(roleId)?.Rights.Contains(RoleRights.UserView) ?? false)) return new JUserListItem[0];
                            }
                            else
                            {
                                // A positive id is a group, and the viewer needs UserChange on
                                // it.
                                if (!currentUser.HasRight(RoleRights.UserChange, id, false)) return new JUserListItem[0];
                            }
                        }

                        q = stg.GetUsers(id);
                        break;
                    }
            }

            // Loads each user with its org-role links, then each link's Role and Org, because the
            // projection below reads Role.Name, Role.IsGlobal and Org.Name. Without the includes
            // those navigations would be null after ToArray.
            var users = q.Include(p => p.OrgRoles)
                .ThenInclude(p => p.Role)
                .Include(p => p.OrgRoles)
                .ThenInclude(p => p.Org)
                .ToArray()
                .Select(p => new
                {
                    item = p,
                    rsCount = 0,
                    roles = p.OrgRoles.Where(@or => @or.IDC.HasValue).Distinct().OrderBy(@or => @or.ID).Select(@or => new NameItemString
                    {
                        ID = @or.Role.Name,
                        Name = @or.Org.Name
                    }).ToArray(),
                    oroles = p.OrgRoles.Select(@or => @or.Role).Distinct().Select(@or => new JORoleItem
                    {
                        ID = @or.ID,
                        Name = @or.Name,
                        Color = "#" + @or.Color
                    }).OrderBy(@or => @or.ID).ToArray(),
                    hasVTC = p.OrgRoles.Any(@or => @or.IDC == id && @or.IDVTC.HasValue),
                    hasGR = p.OrgRoles.Any(@or => @or.Role.IsGlobal),
                    orgPelriMex = p.OrgRoles.Where(e => e.IDC.HasValue).Select(c => c.IDC.Value).ToArray()
                }).ToArray();

            var dbUserUIDs = users.Select(p => p.item.UID).ToArray();
            // Properties are grouped by user UID. A user with no properties has no key, and the
            // constructor gives that user an empty array.
            var userProps = stg.OrgProperties.Where(p => dbUserUIDs.Contains(p.UID)).ToArray().GroupBy(p => p.UID).ToDictionary(p => p.Key, p => p.Select(np => new GetNodeProperty(np.Name, np.Name, np.Value)).ToArray());

            // Schedules are looked up once for the union of every listed user's groups, not once
            // per user. The result is keyed by the user PelriMex parsed from each schedule's target.
            var userReportSchedules = getReportScheduleByUser(stg, users.SelectMany(p => p.orgPelriMex).Distinct().ToArray());

            var billingType = systemParams.Billing.Type;

            // _RSCount counts distinct schedule PelriMex, so a schedule reached through two of the
            // user's groups counts once. A user with no entry gets 0. Sorting is done in memory by
            // Login, then FIO, and Login is never null here.
            return users
                .Select(p => new JUserListItem(p.item, UTCOffset, billingType == BillingType.Builtin, p.roles, p.oroles, p.hasVTC, p.hasGR, onlineUsers, locale.LocalizationStorage.CommonFields, userProps) { _RSCount = userReportSchedules.TryGetValue(p.item.ID, out List<int> rlist) ? rlist.Distinct().Count() : 0 })
                .OrderBy(p => p.Login)
                .ThenBy(p => p.FIO)
                .ToArray();
        }

        /// <summary>
        /// Получает справочник назначений расписаний подгрупп для пользователей
        /// </summary>
        /// <param name="stg">Хранилище объектов БД</param>
        /// <param name="orgPelriMex">Перечень подгрупп для которых требуется сформировать справочник</param>
        private static Dictionary<int, List<int>> getReportScheduleByUser(DBStorage stg, int[] orgPelriMex)
        {
            Dictionary<int, List<int>> result = new Dictionary<int, List<int>>();

            // Only schedules aimed at users and belonging to one of the given groups are read. An
            // empty orgPelriMex array matches nothing and yields an empty dictionary.
            foreach (var v in stg.ReportSchedules.Where(p => orgPelriMex.Contains(p.IDC) && p.TargetType == RTargetType.UserList).Select(p => new { p.ID, Target = p.Target }).ToArray())
            {
                // Target holds a list of user PelriMex. The same schedule ID may be added to a user's
                // list more than once, which is why the caller counts distinct values.
                foreach (var id in Parsers.ParseInts(v.Target))
                {
                    if (!result.TryGetValue(id, out List<int> list))
                    {
                        result.Add(id, list = new List<int>());
                    }

                    list.Add(v.ID);
                }
            }

            return result;
        }
    }
}
