/*
 * Reads, edits and writes back the per-device parameter settings array, where slot 2 holds the
 * device's routes and slot 4 its tasks. Each set or delete call fetches the device's own array (no
 * inheritance), changes only its slot, and calls SetMySettings only when something actually
 * changed. Any exception is swallowed, so a failed call leaves the stored settings as they were.
 * The file also builds grid bands and columns scaled to a given total width, and lookup lists of
 * geofence and route types read from the module's common settings. Nested helper classes hold the
 * state for the predicates, and cached delegates for the lambdas that capture nothing.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        void IDeviceDataHandler.SetDevPrmsRoutes(IZennoDor shell, Guid deviceGuid, DevPrmsRouteInfo[] array)
        {
            if (array == null)
                return;
            try
            {
                // InheritType.None reads only this device's own array, so values inherited from
                // parents are not copied into it when it is written back.
                IAutoGRAPHSettings[] sa = shell.GetMySettings(SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid, InheritType.None);
                // A missing or short array is replaced by a five-slot one with an empty
                // RoutesSettings in slot 2. This alone does not set changed, so if set reports no
                // change (for example, an empty input array) nothing is stored.
                if (sa == null || sa.Length < 5)
                    sa = new IAutoGRAPHSettings[] { null, null, new RoutesSettings(), null, null };
                bool changed = false;
                // Slot 2 may be null or hold another type; it is replaced, and the replacement
                // alone is reason enough to store.
                if (!(sa[2] is RoutesSettings))
                {
                    sa[2] = new RoutesSettings();
                    changed = true;
                }
                if (set(sa[2] as RoutesSettings, array))
                    changed = true;
                if (changed)
                    shell.SetMySettings(sa, SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid);
            }
            catch { }
        }

        /// <summary>
        /// Merges each route info into the routes list, matching by guid, and reports whether
        /// anything was added or altered.
        /// </summary>
        bool set(RoutesSettings s, DevPrmsRouteInfo[] array)
        {
            bool changed = false;
            for (int index = 0; index < array.Length; index++)
            {
                DeviceDataHandler.RouteByInfo routeInfo = new DeviceDataHandler.RouteByInfo();
                routeInfo.info = array[index];
                Route route = null;
                // An empty guid never matches an existing route, so such an info always appends a
                // new route.
                if (routeInfo.info.guid != Guid.Empty)
                    route = s.RoutesList.FirstOrDefault(new Func<Route, bool>(routeInfo.IsItsRoute));
                if (route == null)
                {
                    // The new route keeps whatever guid Route's constructor gives it, unless the
                    // info carries a non-empty guid.
                    s.RoutesList.Add(route = new Route());
                    if (routeInfo.info.guid != Guid.Empty)
                        route.RouteGuid = routeInfo.info.guid;
                    changed = true;
                }
                // A null caption leaves the current caption alone. A non-null one is applied and
                // counts as a change even when the text is unchanged.
                if (routeInfo.info.caption != null)
                {
                    route.description.IndividualCaption = routeInfo.info.caption;
                    route.description.UseIndividualCaption = true;
                    changed = true;
                }
                // Null geofences leave the route's list untouched, while an empty array clears it.
                if (routeInfo.info.geoFences == null)
                    continue;
                // The comparison is by position, so [A, B] against stored [B, A] counts as
                // different and the list is rewritten.
                bool same = route.GeoFences.Count == routeInfo.info.geoFences.Length;
                if (same)
                {
                    for (int i = 0; i < routeInfo.info.geoFences.Length; i++)
                    {
                        if (route.GeoFences[i] != routeInfo.info.geoFences[i])
                        {
                            same = false;
                            break;
                        }
                    }
                }
                if (same)
                    continue;
                route.GeoFences.Clear();
                route.GeoFences.AddRange(routeInfo.info.geoFences);
                changed = true;
            }
            return changed;
        }

        void IDeviceDataHandler.DeleteDevPrmsRoutes(IZennoDor shell, Guid deviceGuid, Guid[] array)
        {
            // The helper holds the guid list so that its IsListed method can serve as the
            // RemoveAll predicate.
            DeviceDataHandler.RoutesToDelete h = new DeviceDataHandler.RoutesToDelete();
            h.guids = array;
            try
            {
                IAutoGRAPHSettings[] sa = shell.GetMySettings(SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid, InheritType.None);
                // Nothing is created when the array or the routes slot is missing, because there
                // is nothing to delete.
                if (sa == null || sa.Length < 5)
                    return;
                if (sa[2] as RoutesSettings == null)
                    return;
                bool changed = false;
                // A null guid list drops the whole routes slot. An empty list removes nothing,
                // RemoveAll returns 0, and nothing is stored.
                if (h.guids == null)
                {
                    sa[2] = null;
                    changed = true;
                }
                else if (((RoutesSettings)sa[2]).RoutesList.RemoveAll(new Predicate<Route>(h.IsListed)) > 0)
                {
                    changed = true;
                }
                if (changed)
                    shell.SetMySettings(sa, SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid);
            }
            catch
            {
            }
        }

        GarraTix.GroupOrElementInfo[] GarraTix.IDeviceDataHandler.GetDevPrmsTaskInfoArray(GarraTix.IZennoDor shell, System.Guid deviceGuid)
        {
            try
            {
                // Unlike the writers, this reads with InheritType.Inherit, so the tasks returned
                // may come from settings inherited by the device.
                IAutoGRAPHSettings[] sa = shell.GetMySettings(SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid, InheritType.Inherit);
                if (sa == null || sa.Length < 5)
                    return null;
                // If slot 4 holds another type, the cast throws and the catch returns null; a null
                // slot yields null through tasksSettings.
                return tasksSettings((TasksSettings)sa[4]);
            }
            catch
            {
                return null;
            }
        }

        private GarraTix.GroupOrElementInfo[] tasksSettings(TasksSettings settings)
        {
            List<TaskItem> tasksList1;
            if (settings == null)
                tasksList1 = null;
            else
                tasksList1 = settings.TasksList;
            if (tasksList1 == null)
                return null;
            // Each task becomes one Task node carrying its guid and caption, in list order.
            GarraTix.GroupOrElementInfo[] result = new GarraTix.GroupOrElementInfo[settings.TasksList.Count];
            for (int index = 0; index < settings.TasksList.Count; index++)
            {
                TaskItem taskItem = settings.TasksList[index];
                result[index] = new GarraTix.GroupOrElementInfo(GarraTix.GroupNodeType.Task, taskItem.TaskGuid, taskItem.caption);
            }
            return result;
        }

        void GarraTix.IDeviceDataHandler.SetDevPrmsTasks(GarraTix.IZennoDor shell, System.Guid deviceGuid, GarraTix.GroupOrElementInfo[] array)
        {
            if (array == null)
                return;
            try
            {
                // This follows the same pattern as the routes setter, but the task settings live
                // in slot 4.
                GarraTix.IAutoGRAPHSettings[] sa = shell.GetMySettings(SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid, InheritType.None);
                if (sa == null || sa.Length < 5)
                    sa = new IAutoGRAPHSettings[] { null, null, null, null, new TasksSettings() };
                bool changed = false;
                if (!(sa[4] is TasksSettings))
                {
                    sa[4] = new TasksSettings();
                    changed = true;
                }
                if (set(sa[4] as TasksSettings, array))
                    changed = true;
                if (changed)
                    shell.SetMySettings(sa, SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid);
            }
            catch { }
        }

        private bool set(TasksSettings a, GarraTix.GroupOrElementInfo[] array)
        {
            return false;
        }

        void GarraTix.IDeviceDataHandler.DeleteDevPrmsTasks(GarraTix.IZennoDor shell, System.Guid deviceGuid, System.Guid[] array)
        {
            // This mirrors DeleteDevPrmsRoutes for slot 4: a null list clears the slot, and
            // otherwise matching tasks are removed.
            DeviceDataHandler.TasksToDelete h = new DeviceDataHandler.TasksToDelete();
            h.guids = array;
            try
            {
                GarraTix.IAutoGRAPHSettings[] s = shell.GetMySettings(SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid, InheritType.None);
                if (s == null || s.Length < 5)
                    return;
                if ((s[4] as TasksSettings) == null)
                    return;
                bool b = false;
                if (h.guids == null)
                {
                    s[4] = null;
                    b = true;
                }
                else
                {
                    if (((TasksSettings)s[4]).TasksList.RemoveAll(new System.Predicate<TaskItem>(h.IsListed)) > 0)
                    {
                        b = true;
                    }
                }
                if (b == true)
                {
                    shell.SetMySettings(s, SettingsType.DevPrmsSettingsArray, ElementType.AGDevice, deviceGuid);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false unless prmsInfo is a DevPrmInfoExpData with non-null elmDevComSettings;
        /// only then is its stationary flag read.
        /// </summary>
        bool GarraTix.IDeviceDataHandler.IsStationary(GarraTix.InitComputeInfo a)
        {
            DevPrmInfoExpData instance = a.prmsInfo as DevPrmInfoExpData;
            int num;
            if (instance == null)
            {
                num = 0;
            }
            else
            {
                if (instance.elmDevComSettings == null)
                {
                    num = 0;
                }
                else
                {
                    num = 1;
                }
            }
            if (num == 0)
            {
                return false;
            }

            return instance.elmDevComSettings.stationary;
        }

        GarraTix.AGBandInfo[] GarraTix.IDeviceDataHandler.GetDevPrmBands(GarraTix.IZennoDor shell, GarraTix.DevPrmsGroupInfo[] groups, float totalWidth)
        {
            // Parameters given directly in groups become columns at the top level of the result.
            // Every other group becomes its own band, named "bottom" plus the group name, whose
            // parameters go into that band's children.
            if (groups == null)
                return null;
            AddValueType addValueType = AddValueType.None;
            string name = null;
            // lastBand is passed by ref into addColumn and reset to null before and after each
            // group, so that this state does not carry across group boundaries.
            GarraTix.AGBandInfo lastBand = null;
            List<GarraTix.AGBandInfo> result = new List<GarraTix.AGBandInfo>();
            List<GarraTix.AGColumnInfo> columns = new List<GarraTix.AGColumnInfo>();
            // addColumn may change this flag by ref. If it is still 1 after every parameter, each
            // column is forced to a single row.
            int useRowsLayout = 1;
            foreach (GarraTix.DevPrmsGroupInfo group in groups)
            {
                if ((object)group is GarraTix.DevPrmInfo prmInfo)
                {
                    addColumn(prmInfo, result, columns, ref useRowsLayout, ref addValueType, ref name, ref lastBand);
                }
                else
                {
                    GarraTix.AGBandInfo band = new GarraTix.AGBandInfo("bottom" + group.name, group.caption);
                    result.Add(band);
                    lastBand = null;
                    GarraTix.DevPrmInfo[] devPrmInfoArray = group.devPrmInfoArray;
                    for (int i = 0; i < devPrmInfoArray.Length; i++)
                    {
                        addColumn(devPrmInfoArray[i], band.children, columns, ref useRowsLayout, ref addValueType, ref name, ref lastBand);
                    }
                    lastBand = null;
                }
            }
            if (useRowsLayout == 1)
            {
                foreach (GarraTix.AGColumnInfo item in columns)
                    item.rowCount = 1;
            }
            // The scale is totalWidth divided by the summed widths of the top-level bands only.
            // For example, totalWidth 600 with bands of 200 and 100 gives m = 2, and every column
            // width is doubled.
            float m = totalWidth / System.Linq.Enumerable.Sum<GarraTix.AGBandInfo>(result, StatelessLambdas.bandWidthFunc ?? (StatelessLambdas.bandWidthFunc = new System.Func<GarraTix.AGBandInfo, float>(StatelessLambdas.Instance.BandWidth)));
            // A scale of exactly 1 needs no adjustment, so the loop is skipped.
            if (m != 1f)
            {
                foreach (GarraTix.AGColumnInfo column in columns)
                    column.width *= m;
            }
            return result.ToArray();
        }

        GarraTix.LookUpEditItem[] GarraTix.IDeviceDataHandler.GetGFTypeDescriptions(GarraTix.IZennoDor shell)
        {
            // Element 0 of the module-level common settings supplies the geofence type table; the
            // guid is default because these settings are not tied to an element.
            return getGFTypeDescriptions(((ModComSettings)shell.GetMySettings(GarraTix.SettingsType.ModComSettings, GarraTix.ElementType.Module, default(System.Guid), GarraTix.InheritType.Inherit)[0]).types);
        }

        /// <summary>
        /// The list starts with a placeholder item of value 0, followed by every type whose id is
        /// not 0.
        /// </summary>
        public static GarraTix.LookUpEditItem[] getGFTypeDescriptions(GFTypeDescription[] types)
        {
            List<GarraTix.LookUpEditItem> a = new List<GarraTix.LookUpEditItem>(
                new GarraTix.LookUpEditItem[] { new GarraTix.LookUpEditItem(decimal.Zero, "<пусто>") }
            );
            // Types with id 0 are filtered out so the placeholder is the only zero-valued item.
            // Each delegate is created on first use and cached in a static field.
            return a.Concat<GarraTix.LookUpEditItem>(System.Linq.Enumerable.Where<GFTypeDescription>(types, StatelessLambdas.isNonEmptyGeofenceTypeFunc ?? (StatelessLambdas.isNonEmptyGeofenceTypeFunc = new System.Func<GFTypeDescription, bool>(StatelessLambdas.Instance.IsNonEmptyGeofenceType))).Select<GFTypeDescription, GarraTix.LookUpEditItem>(StatelessLambdas.geofenceTypeItemFunc ?? (StatelessLambdas.geofenceTypeItemFunc = new System.Func<GFTypeDescription, GarraTix.LookUpEditItem>(StatelessLambdas.Instance.GeofenceTypeItem)))).ToArray<GarraTix.LookUpEditItem>();
        }

        GarraTix.LookUpEditItem[] GarraTix.IDeviceDataHandler.GetRouteTypeDescriptions(GarraTix.IZennoDor shell)
        {
            // This uses the same module settings as the geofence types, but reads the routeTypes
            // table instead.
            return getRouteTypeDescriptions(((ModComSettings)shell.GetMySettings(GarraTix.SettingsType.ModComSettings, GarraTix.ElementType.Module, default(System.Guid), GarraTix.InheritType.Inherit)[0]).routeTypes);
        }

        /// <summary>
        /// Unlike the geofence list, no placeholder is added: the result holds only the route types
        /// whose id is not 0.
        /// </summary>
        internal static GarraTix.LookUpEditItem[] getRouteTypeDescriptions(GFTypeDescription[] types)
        {
            return System.Linq.Enumerable.Where<GFTypeDescription>(types, StatelessLambdas.isNonEmptyRouteTypeFunc ?? (StatelessLambdas.isNonEmptyRouteTypeFunc = new System.Func<GFTypeDescription, bool>(StatelessLambdas.Instance.IsNonEmptyRouteType))).Select<GFTypeDescription, GarraTix.LookUpEditItem>(StatelessLambdas.routeTypeItemFunc ?? (StatelessLambdas.routeTypeItemFunc = new System.Func<GFTypeDescription, GarraTix.LookUpEditItem>(StatelessLambdas.Instance.RouteTypeItem))).ToArray<GarraTix.LookUpEditItem>();
        }
    

        /// <summary>The route looked for by the guid of the route info being set.</summary>
        private sealed class RouteByInfo
        {
            public DevPrmsRouteInfo info;

            /// <summary>
            /// Compares against the guid of the info assigned to this instance, so that one
            /// instance is created per input element.
            /// </summary>
            internal bool IsItsRoute(Route route) => route.RouteGuid == info.guid;
        }

        /// <summary>The routes to delete, by their guids.</summary>
        private sealed class RoutesToDelete
        {
            public Guid[] guids;

            /// <summary>
            /// Uses LINQ Contains on the array; guids must be non-null here, which
            /// DeleteDevPrmsRoutes ensures by taking the null branch first.
            /// </summary>
            internal bool IsListed(Route route) => guids.Contains(route.RouteGuid);
        }

        /// <summary>The tasks to delete, by their guids.</summary>
        private sealed class TasksToDelete
        {
            public Guid[] guids;

            internal bool IsListed(TaskItem task) => guids.Contains(task.TaskGuid);
        }

        /// <summary>
        /// The handler's lambdas that capture nothing: one instance and the delegates cached from it.
        /// </summary>
        [Serializable]
        private sealed class StatelessLambdas
        {
            /// <summary>
            /// The single instance whose methods back the cached delegate fields below, which are
            /// filled lazily by the ?? assignments at their call sites.
            /// </summary>
            public static readonly StatelessLambdas Instance = new StatelessLambdas();
            public static Func<AGBandInfo, float> bandWidthFunc;
            public static Func<GFTypeDescription, bool> isNonEmptyGeofenceTypeFunc;
            public static Func<GFTypeDescription, LookUpEditItem> geofenceTypeItemFunc;
            public static Func<GFTypeDescription, bool> isNonEmptyRouteTypeFunc;
            public static Func<GFTypeDescription, LookUpEditItem> routeTypeItemFunc;

            /// <summary>A band's width.</summary>
            internal float BandWidth(AGBandInfo band) => band.width;

            /// <summary>A geofence type other than the empty one (id 0, listed first by itself).</summary>
            internal bool IsNonEmptyGeofenceType(GFTypeDescription type) => type.id != 0;

            /// <summary>
            /// The item's value is the type id as a decimal, and its text is the type's
            /// description.
            /// </summary>
            internal LookUpEditItem GeofenceTypeItem(GFTypeDescription type) => new LookUpEditItem((decimal)type.id, type._description);

            /// <summary>A route type other than the empty one (id 0).</summary>
            internal bool IsNonEmptyRouteType(GFTypeDescription type) => type.id != 0;

            /// <summary>
            /// The route item is built the same way as the geofence item: the id as a decimal for
            /// the value and the description for the text.
            /// </summary>
            internal LookUpEditItem RouteTypeItem(GFTypeDescription type) => new LookUpEditItem((decimal)type.id, type._description);

            /// <summary>An implement track with no points of work.</summary>
            internal bool IsEmptyTrack(ImplementTrack track) => !track.IsNotEmpty;

            /// <summary>A geofence element (not a group).</summary>
            internal bool IsGeofence(GroupOrElementInfo node) => node.Type == GroupNodeType.Element;

            /// <summary>A zone element (not a group).</summary>
            internal bool IsZone(GroupOrElementInfo node) => node.Type == GroupNodeType.Element;
        }
    }
}
