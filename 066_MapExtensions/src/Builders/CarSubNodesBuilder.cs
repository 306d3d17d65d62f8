/*
 * Builds the child nodes shown under an organisation or group node: sub-groups with their device
 * counts and the devices themselves, then turns them into one JSON-ready node array. The public
 * constructor resolves the organisation and the device property columns once. Build opens
 * read-only storage and, depending on mode, collects groups through getDBGroups and devices
 * through getDBCars and getCars, packing the result into a CarSubNodes. getCars applies the user's
 * restrictions, loads last positions and properties, marks invalid devices, sorts the nodes and
 * attaches images. Combine takes that CarSubNodes, adds status data to the cars and returns the
 * groups followed by the car nodes, so Build must run before Combine.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Map.Extensions.Builders
{
    /// <summary>
    /// Immutable result of Build that Combine consumes; the time zone is kept so Combine can format
    /// car nodes in the same zone that Build used.
    /// </summary>
    public class CarSubNodes
    {
        public readonly JNodeEx[] Groups;
        public readonly JCarNode[] Cars;
        public readonly string ObjectName;
        public readonly IDataViewerFormatters DataViewerFormatters;
        internal readonly TimeZoneInfo TimeZone;

        internal CarSubNodes(JNodeEx[] groups, JCarNode[] cars, string objectName, IDataViewerFormatters dataViewerFormatters, TimeZoneInfo TZInfo)
        {
            this.Groups = groups;
            this.Cars = cars;
            this.TimeZone = TZInfo;
            this.ObjectName = objectName;
            this.DataViewerFormatters = dataViewerFormatters;
        }
    }

    /// <summary>
    /// Fields are set once in the constructor and only read afterwards, so one instance can run
    /// Build and then Combine on the same state.
    /// </summary>
    public class CarSubNodesBuilder : CarSubNodesBuilderBase
    {
        readonly IGlobalSettingsContainer settingsContainer;
        readonly protected int ID;
        readonly protected int IDORG;
        readonly AllowedOrgItem org;
        readonly protected SubNodesMode mode;
        readonly string[] propertyList;
        readonly CarParameterItemBase[] requestStatuses;

        public CarSubNodesBuilder(
            IGlobalSettingsContainer settingsContainer,
            IUserInfo currentUser,
            int id, int idorg,
            SubNodesMode mode,
            CarParameterItemBase[] requestStatuses = null)
            : base(currentUser)
        {
            this.settingsContainer = settingsContainer;
            this.ID = id;
            this.IDORG = idorg;
            this.mode = mode;
            this.requestStatuses = requestStatuses;

            // The allowed-organisation entry supplies the columns, flags, car states and UID that
            // later steps read for settings, properties and images.
            org = currentUser.AllowedOrg(RoleRights.OrgView, idorg, true);

            // Property names come from the organisation's device columns; when the HideNumber flag
            // is set, the registration number is dropped, so it is never requested for these
            // nodes.
            propertyList = org.Columns[ElementType.Device].Select(p => p.Name).ToArray();
            if (org.Flags.HasFlag(BCFlags.HideNumber))
            {
                propertyList = propertyList.Where(p => p != "VehicleRegNumber").ToArray();
            }
        }

        /// <summary>
        /// Leaves settingsContainer, org, mode and the lists at their defaults; getCars, Build and
        /// Combine read them, so a derived class using this constructor must override what it
        /// calls.
        /// </summary>
        protected CarSubNodesBuilder(IUserInfo currentUser)
            : base(currentUser)
        {
        }

        /// <summary>
        /// Не забываем проверять currentUser
        /// </summary>
        virtual protected SimpleObjectItem[] getDBCars(DBStorage stg, int groupId)
        {
            if (currentUser == null)
            {
                return new SimpleObjectItem[0];
            }

            // Linear and StatusTree list every device of the organisation regardless of groupId;
            // only Tree walks the group hierarchy.
            switch (mode)
            {
                case SubNodesMode.Linear:
                case SubNodesMode.StatusTree:
                    {
                        var query = stg.Cars.Where(p => p.IDC == IDORG && p.Type == CarType.Device);
                        // With period restrictions on, only cars whose ID is a key in the allowed
                        // set are kept.
                        if (currentUser.Restrictions.PeriodOn)
                        {
                            var pelrimex = currentUser.Restrictions.AllowedCars.PelriMex.Keys.ToArray();
                            query = query.Where(p => pelrimex.Contains(p.ID));
                        }

                        return query.Convert();
                    }
                case SubNodesMode.Tree:
                    {
                        if (currentUser.Restrictions.PeriodOn)
                        {
                            var pelrimex = currentUser.Restrictions.AllowedCars.PelriMex.Keys.ToArray();
                            // An IDORG below zero matches any organisation, and a groupId below
                            // zero selects cars that have no group at all.
                            return stg.Cars.Where(p => pelrimex.Contains(p.ID) && (IDORG < 0 || p.IDC == IDORG)
                                && (groupId < 0 && !p.IDG.HasValue || p.IDG == groupId) && p.Type == CarType.Device).Convert();
                        }
                        else
                        {
                            return stg.GetObjects<DBCar>(IDORG, groupId, GroupNodeType.Node).Convert();
                        }
                    }
                default:
                    throw new NotSupportedException("getCars: mode " + mode);
            }
        }

        /// <summary>
        /// Не забываем проверять currentUser
        /// </summary>
        virtual protected Dictionary<SimpleObjectItem, int> getDBGroups(DBStorage stg, IGlobalSettings settings, int groupId)
        {
            // Without the group-view right for this organisation, no groups are returned, so the
            // tree shows only cars.
            if (currentUser == null || !currentUser.HasRight(RoleRights.CarGView, IDORG))
            {
                return new Dictionary<SimpleObjectItem, int>();
            }

            var data = stg.GetObjects<DBCar>(IDORG, groupId, GroupNodeType.Group).Convert();
            if (currentUser.Restrictions.PeriodOn)
            {
                var hs = new HashSet<Guid>(currentUser.Restrictions.AllowedCars.UIDs.Keys);

                // Under restrictions the counts include only devices whose GUID is in the allowed
                // set, so a group holding only hidden devices counts 0.
                var filteredChildCounts = settings.HierarchyElementCount(stg, ElementType.Device, data.ToPelriMex(), p => hs.Contains(p.GUID));

                var groups = new Dictionary<SimpleObjectItem, int>(data.Length);
                foreach (var it in data)
                {
                    // Groups missing from the counts or counting zero are left out, which hides
                    // groups with no visible devices.
                    if (filteredChildCounts.TryGetValue(it.ID, out var ccount) && ccount != 0)
                    {
                        groups.Add(it, ccount);
                    }
                }
                return groups;
            }

            var childCount = settings.HierarchyElementCount(stg, ElementType.Device, data.ToPelriMex());
            // Without restrictions every group is kept; a group absent from the count map gets 0.
            return data.ToDictionary(p => p, p => childCount.TryGetValue(p.ID, out var ccount) ? ccount : 0);
        }

        JCarNode[] getCars(DBStorage stg, SimpleObjectItem[] allCars, SubNodesFlags flags, TimeZoneInfo TZInfo, bool isMobileApplication)
        {
            if (currentUser == null)
            {
                return new JCarNode[0];
            }

            var visibleCars = currentUser.Restrictions.VisibleCars(allCars).ToArray();
            // Cars the user may not see are kept in the list but grouped by UID here, so they can
            // be shown as invalid and skipped when positions are fetched.
            var restrictedCarUIDs = allCars.Except(visibleCars).GroupToArray(p => p.UID);

            var carUIDs = allCars.ToUIDs();
            // No UIDs means nothing to show, and the billing and settings lookups below are
            // skipped.
            if (!carUIDs.Any())
            {
                return new JCarNode[0];
            }

            // An inactive organisation forces the no-position mode, and every car is marked
            // invalid further down.
            var orgEnabled = billingManager.GetOrgState(IDORG) == BObjectState.Active;
            if (!orgEnabled)
            {
                flags |= SubNodesFlags.NoLastPosition;
            }

            // StatusTree always needs last positions, so it clears the flag even when the
            // organisation is inactive or the caller asked for no positions.
            if (mode == SubNodesMode.StatusTree)
            {
                flags &= ~SubNodesFlags.NoLastPosition;
            }

            var settings = settingsContainer.Get(org.UID);

            // A view-to limit applies only when period restrictions are on; otherwise toDt stays
            // null.
            var toDt = !currentUser.Restrictions.PeriodOn ? null : currentUser.Restrictions.ViewTo;

            // The cache is used only when positions are not wanted and there is no toDt; a set
            // toDt always triggers a full query up to that time. Restricted cars are excluded from
            // both requests.
            Dictionary<Guid, GetLastOnlineResult> lastPositions = flags.HasFlag(SubNodesFlags.NoLastPosition) && !toDt.HasValue ?
                settings.GetLastPositionsFromCache(carUIDs.Where(p => !restrictedCarUIDs.ContainsKey(p)).ToArray(), TZInfo) :
                settings.GetLastPositions(carUIDs.Where(p => !restrictedCarUIDs.ContainsKey(p)).ToArray(), false, TZInfo, toDt);

            // Every car gets an entry, with null when no position was found; ToDictionary throws
            // if allCars holds the same item twice.
            var lastOnline = allCars.ToDictionary(p => p, p =>
            {
                if (!lastPositions.TryGetValue(p.UID, out GetLastOnlineResult v))
                {
                    return null;
                }
                return v;
            });

            // propertyList is null only after the protected constructor, so an empty list is used
            // instead.
            var propList = propertyList ?? new string[0];
            var props = stg.GetProperties(org.ID, carUIDs, propList).CombineWith(ElementType.Device, settings, carUIDs, propList).AsStrings(settings);

            // The device serial is added under "__SERIAL" for every car, creating the property map
            // when a car had none and keeping any value already present.
            if (flags.HasFlag(SubNodesFlags.IncludeSerial))
            {
                foreach (var p in lastOnline)
                {
                    var it = p.Key;
                    if (props.TryGetValue(it.UID, out var pp))
                    {
                        if (!pp.ContainsKey("__SERIAL"))
                            pp.Add("__SERIAL", it.IDDEV.ToString());
                    }
                    else
                    {
                        props.Add(it.UID, new Dictionary<string, string>
                        {
                            ["__SERIAL"] = it.IDDEV.ToString()
                        });
                    }
                }
                // "__SERIAL" is placed first so it leads the property order of the nodes.
                propList = new string[] { "__SERIAL" }.Concat(propList).ToArray();
            }

            var useAnyDateTime = org.Flags.HasFlag(BCFlags.UseDTLastRecord);

            IComparer<JCarNode> jcomparer = JCarComparerFactory.GetComparer(currentUser.SortType, currentUser.SortBy);
            var carStates = org.CarStates;
            return lastOnline.Select(p =>
            {
                // A car is invalid when hidden by restrictions, when the organisation is inactive
                // or when its own billing state is not Active.
                var isInvalid = restrictedCarUIDs.ContainsKey(p.Key.UID) || !orgEnabled || billingManager.GetDeviceState(currentUser, p.Key) != BObjectState.Active;
                var jj = new JCarNode(p.Key, carStates, p.Value?.OnlineInfo, useAnyDateTime, isInvalid, props, propList)
                {
                    TSCount = settings.GetTripSelectorSettings(p.Key.UID)?.splittersArray?.Length ?? 0
                };
                // In the mobile application a non-empty registration number is appended to the
                // name, e.g. "Truck 5" with "AB123" becomes "Truck 5 (AB123)".
                if (isMobileApplication && jj.PropsDictionary.TryGetValue("VehicleRegNumber", out string VRegNumber) && !string.IsNullOrEmpty(VRegNumber))
                {
                    jj.ForceName = jj.Item.Name + " (" + VRegNumber + ")";
                }
                return jj;
            }).OrderBy(p => p, jcomparer).ToArray().updateImages(uid =>
                settings.GetImage(GarraTix.ElementType.Device, uid)
            );
        }

        /// <summary>
        /// Не забываем проверять currentUser
        /// </summary>
        virtual public Task<CarSubNodes> Build(System.TimeZoneInfo TZInfo, IDataViewerFormatters dataViewerFormatters, bool isMobileApplication,
            bool withLastPosition = false)
        {
            var settings = settingsContainer.Get(org.UID);
            // The read-only storage lives only for this call; all queries, including getCars, run
            // inside the using block.
            using (var stg = GlobalSettings.Container.Resolve<DBStorageReadonly>())
            {
                switch (mode)
                {
                    case SubNodesMode.Tree:
                        {
                            // ID is the group whose children are listed; groups become nodes with
                            // empty properties and their device count, sorted by name.
                            var groups = getDBGroups(stg, settings, ID);
                            var list = groups.Select(p => new JNodeEx(p.Key, null, new Dictionary<string, string>())
                            {
                                Properties = new Dictionary<string, string>() ,
                                ChildCount = p.Value,
                            }).OrderBy(p => p.Name).ToArray();

                            // withLastPosition true gives no flags and a full position query;
                            // false requests cached positions only.
                            var flags = (SubNodesFlags)(withLastPosition ? 0 : ((uint)SubNodesFlags.NoLastPosition));

                            var allCars = getDBCars(stg, ID);
                            var cars = getCars(stg, allCars, flags, TZInfo, isMobileApplication);
                            return Task.FromResult(new CarSubNodes(
                                list,
                                cars,
                                stg.Cars.Select(p => new { ID = p.ID, Name = p.Name }).FirstOrDefault(p => p.ID == ID)?.Name ?? "",
                                dataViewerFormatters,
                                TZInfo));
                        }
                    case SubNodesMode.Linear:
                    case SubNodesMode.StatusTree:
                        {
                            var flags = (SubNodesFlags)(withLastPosition ? 0 : ((uint)SubNodesFlags.NoLastPosition));
                            var cars = getCars(stg, getDBCars(stg, ID), flags, TZInfo, isMobileApplication);
                            // Linear and StatusTree return no group nodes and an empty object
                            // name.
                            return Task.FromResult(new CarSubNodes(new JNodeEx[0], cars, "", dataViewerFormatters, TZInfo));
                        }

                    default:
                        throw new NotImplementedException(string.Format("Mode {0} not implemented", mode));
                }
            }
        }

        virtual public Task<JNodeEx[]> Combine(CarSubNodes r, IUrlFactory urlFactory, int? imageSize)
        {
            // Исправлена проблема с дублирующимися статусами из-за GB-172
            var availStatuses = org.Columns.Statuses;
            if (requestStatuses != null)
            {
                // Requested statuses are turned into status columns with no added value and
                // appended after the organisation's own.
                availStatuses = availStatuses.Concat(requestStatuses.Select(p => new StatusColumnItem(p.Name, p.Alias, AddValueType.None, p.Name))).ToArray();
            }
            // Duplicates with the same name, alias and value type are reduced to the first, so an
            // organisation column wins over a requested one.
            availStatuses = availStatuses.GroupBy(p => $"{p.Name}/{p.Alias}/{p.AddValueType}").Select(p => p.First()).ToArray();

            var settings = settingsContainer.Get(org.UID);

            var lastUpdater = new LastStatusesUpdater<JCarNode>(urlFactory, r.DataViewerFormatters);

            var cars = r.Cars.updateImages(uid =>
                settings.GetImage(GarraTix.ElementType.Device, uid)
            );

            var availStats = availStatuses;

            // The icon size is half of imageSize when one is given, e.g. 64 gives 32, and 18 when
            // imageSize is null.
            var carNodes = lastUpdater.Update(cars, availStats, imageSize.HasValue ? imageSize.Value / 2 : (imageSize.HasValue ? null : 18)).AsJson(r.TimeZone, false, imageSize);
            // Group nodes come first, followed by the car nodes in their sorted order.
            return Task.FromResult(r.Groups.Concat(carNodes).ToArray());
        }

    }
}
