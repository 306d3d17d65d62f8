/*
 * Holds the cache key names and lifetimes, plus a table per element type that drives rights checks
 * and lists dependent caches. CacheConfig keeps the string keys and TimeSpan durations.
 * ChangeObjects.ByElement maps each ElementType to an ElementTypeOption, built once when the class
 * is first used. Each option records its change event and the cache keys tied to that type. It
 * also holds the RoleRights needed to create, change or delete an object or a group. Callers look
 * up the option by element type, then call HasRight with a node type and an action.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using DBLayer;
using DBLayer.Interfaces;
using MapK.Models;
using BrariNo;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// Параметры кэшируемых данных
    /// </summary>
    public sealed class CacheConfig
    {
        public const string ADDRESS = "ADDRESS";

        /// <summary>
        /// Основные узлы дерева машин
        /// </summary>
        public const string SUBNODES_CARS = "GSUBN";

        /// <summary>
        /// Дерево устройств
        /// </summary>
        public const string DBCARHIE = "DB-CARGROUPS-HIE";

        /// <summary>
        /// Дерево групп
        /// </summary>
        public const string GROUP_HIE = "GH";

        /// <summary>
        /// Основные узлы дерева водителей
        /// </summary>
        public const string SUBNODES_DRIVERS = "DSUBN";

        /// <summary>
        /// GIMPLEMENTS is the only key among these five that is left out of ALL.
        /// </summary>
        public const string GCARS = "GCARS";
        public const string SUBNODES_GEO = "GEONODES";
        public const string GDRIVERS = "GDRIVERS";
        public const string GIMPLEMENTS = "GIMPLEMENTS";
        public const string LASTPOS = "LASTPOSITION";

        /// <summary>
        /// Полученные даанные для работы с графиками
        /// </summary>
        public const string CHARTS = "CHARTS";

        /// <summary>
        /// Данные для трека
        /// </summary>
        public const string TRACK = "TRACK";

        /// <summary>
        /// Для хранения пользовательских данных сессии
        /// </summary>
        public const string CACHE_USER = "USER";

        /// <summary>
        /// Кэш для списка CarInfoEx, с которыми работает интерфейс данного сервера для получения последней позиции
        /// </summary>
        public const string LASTPOS_OBJECTS = "LASTPOSITIONOBJECTS";

        /// <summary>
        /// Кэш для списка LastPositionResponse, полученных с сервиса; для каждого LastPositionReguest в отдельности
        /// </summary>
        public const string LASTPOS_LOWLEVEL = "GetLastPosition";

        /// <summary>
        /// Кэш, ключом которого является <see cref="IUserInfo.UserKey"/>, значением -- дата, когда истекает время обновления работы с браузером
        /// </summary>
        public const string TIME_REFRESH = "TIME-REFRESH";

        /// <summary>
        /// Дополнительные параметры организации
        /// </summary>
        public const string ORG_PROPS = "ORGPROPS";

        /// <summary>
        /// Кэшированный результат выполнения команды <see cref="GarraTix.GetPropertiesCommand"/>
        /// </summary>
        public const string GET_PROPERTIES = "GET-PROPERTIES";

        /// <summary>
        /// Маршруты (MinSpeedControlRouteInner)
        /// </summary>
        public const string STRICT_CARS_INNER = "STRICT-CARS";

        public const string STRICT_GF_INNER = "STRICT-GFS";

        /// <summary>
        /// Fifteen keys; ADDRESS, GIMPLEMENTS, CACHE_USER, STRICT_CARS_INNER and STRICT_GF_INNER
        /// are not among them, so code that walks ALL never reaches those five.
        /// </summary>
        public static readonly string[] ALL = new[] { SUBNODES_CARS, SUBNODES_DRIVERS, SUBNODES_GEO, DBCARHIE,
            GROUP_HIE, GCARS, GDRIVERS, LASTPOS, LASTPOS_LOWLEVEL, LASTPOS_OBJECTS, CHARTS, TRACK,
            TIME_REFRESH, ORG_PROPS, GET_PROPERTIES};
        /// <summary>
        /// Lifetimes are 5 minutes for user data, 30 seconds for the device tree, 1 minute for the
        /// organisation and 15 minutes for locale data.
        /// </summary>
        public static readonly TimeSpan USER_DURATION = TimeSpan.FromMinutes(5);
        public static readonly TimeSpan DBCARHIE_DURATION = TimeSpan.FromSeconds(30);
        public static readonly TimeSpan ORG_CACHE_DURATION = TimeSpan.FromMinutes(1);
        public static readonly TimeSpan LOCALE_DURATION = TimeSpan.FromMinutes(15);
    }

    /// <summary>
    /// The table is static, so every caller shares the same instances.
    /// </summary>
    public class ChangeObjects
    {
        /// <summary>
        /// Six element types are registered, and indexing with any other ElementType throws
        /// KeyNotFoundException. Implement and Task both depend on the GIMPLEMENTS cache. MapLayer
        /// requires ChangeMaps for every action and node type and lists no dependent caches.
        /// </summary>
        public static readonly Dictionary<ElementType, ElementTypeOption> ByElement =
            new Dictionary<ElementType, ElementTypeOption>
            {
                {
                    GarraTix.ElementType.Device,
                    new ElementTypeOption(ChangedListType.DeviceListChanged,
                        RoleRights.CreateDevice, RoleRights.CreateGroup,
                        RoleRights.ChangeDevice, RoleRights.ChangeGroup,
                        RoleRights.DeleteDevice, RoleRights.DeleteGroup,
                        CacheConfig.DBCARHIE, CacheConfig.SUBNODES_CARS, CacheConfig.GCARS)
                },
                {
                    GarraTix.ElementType.Geofence,
                    new ElementTypeOption(ChangedListType.GeoListChanged,
                        RoleRights.CreateGF, RoleRights.CreateGFGroup,
                        RoleRights.ChangeGF, RoleRights.ChangeGFGroup,
                        RoleRights.DeleteGF, RoleRights.DeleteGFGroup,
                        CacheConfig.SUBNODES_GEO)
                },
                {
                    GarraTix.ElementType.Driver,
                    new ElementTypeOption( ChangedListType.DriverListChanged,
                        RoleRights.CreateDriver, RoleRights.CreateDriverGroup,
                        RoleRights.ChangeDriver, RoleRights.ChangeDriverGroup,
                        RoleRights.DeleteDriver, RoleRights.DeleteDriverGroup,
                        CacheConfig.GDRIVERS, CacheConfig.SUBNODES_DRIVERS)
                },
                {
                    GarraTix.ElementType.Implement,
                    new ElementTypeOption(ChangedListType.ImplementListChanged,
                        RoleRights.CreateImplement, RoleRights.CreateImplementGroup,
                        RoleRights.ChangeImplement, RoleRights.ChangeImplementGroup,
                        RoleRights.DeleteImplement, RoleRights.DeleteImplementGroup,
                        CacheConfig.GIMPLEMENTS)
                },
                {
                    GarraTix.ElementType.Task,
                    new ElementTypeOption(ChangedListType.TaskListChanged,
                        RoleRights.CreateTask, RoleRights.CreateTaskGroup,
                        RoleRights.ChangeTask, RoleRights.ChangeTaskGroup,
                        RoleRights.DeleteTask, RoleRights.DeleteTaskGroup,
                        CacheConfig.GIMPLEMENTS)
                },
                {
                    GarraTix.ElementType.MapLayer,
                    new ElementTypeOption(ChangedListType.MapLayerListChanged,
                        RoleRights.ChangeMaps, RoleRights.ChangeMaps, RoleRights.ChangeMaps, RoleRights.ChangeMaps, RoleRights.ChangeMaps, RoleRights.ChangeMaps,
                        new string[0])
                }
            };
    }

    public class ElementTypeOption
    {
        /// <summary>
        /// Two-level lookup, ActionType then GroupNodeType, filled only by the constructor with six
        /// rights in all.
        /// </summary>
        private readonly Dictionary<ActionType, Dictionary<GroupNodeType, RoleRights>> byActionType =
            new Dictionary<ActionType, Dictionary<GroupNodeType, RoleRights>>();

        public readonly ChangedListType ChangeListEvent;
        /// <summary>
        /// For MapLayer this is an empty array.
        /// </summary>
        public readonly string[] CacheDependency;

        /// <summary>
        /// Rights arrive as object/group pairs for create, then change, then delete, so swapping a
        /// pair checks the wrong right. For example, Device passes DeleteDevice, DeleteGroup, so
        /// deleting a group node checks DeleteGroup.
        /// </summary>
        internal ElementTypeOption(ChangedListType changeListEvent, 
            RoleRights objectCreate, RoleRights groupCreate,
            RoleRights objectChange, RoleRights groupChange,
            RoleRights objectDelete, RoleRights groupDelete, params string[] cacheDependency)
        {
            ChangeListEvent = changeListEvent;
            byActionType.Add(ActionType.Create, new Dictionary<GroupNodeType, RoleRights>
                {
                    { GroupNodeType.Object, objectCreate },
                    { GroupNodeType.Group, groupCreate }
                });
            byActionType.Add(ActionType.ConfigurationChange, new Dictionary<GroupNodeType, RoleRights>
                {
                    { GroupNodeType.Object, objectChange },
                    { GroupNodeType.Group, groupChange }
                });
            byActionType.Add(ActionType.Delete, new Dictionary<GroupNodeType, RoleRights>
                {
                    { GroupNodeType.Object, objectDelete },
                    { GroupNodeType.Group, groupDelete }
                });
            CacheDependency = cacheDependency;
        }

        /// <summary>
        /// The action name is appended when the action type has no entry.
        /// </summary>
        private const string MSG_CANT_CHECK = "Can't check rights: ";
        /// <summary>
        /// Resolves the right in two steps and passes it, with the organisation id, to the user's
        /// own check. The method returns nothing, so the outcome comes from user.HasRight. For
        /// example, for Driver, ConfigurationChange on an Object resolves to ChangeDriver.
        /// </summary>
        public void HasRight(GroupNodeType nodeType, ActionType actionType, int idorg, IUserInfo user)
        {
            // Only Create, ConfigurationChange and Delete are stored, and any other action throws
            // here.
            if (!byActionType.TryGetValue(actionType, out Dictionary<GroupNodeType, RoleRights> byNodeType))
                throw new Shared.WebAccessException(MSG_CANT_CHECK + actionType.ToString());
            // Only Object and Group are stored, and any other node type throws with the localized
            // text.
            if (!byNodeType.TryGetValue(nodeType, out RoleRights rightOnObject))
                throw new Shared.WebAccessException(Localizer.Common.InvalidObjectType);
            // Every check made through this method passes true as the third argument.
            user.HasRight(rightOnObject, idorg, true);
        }
    }
}
