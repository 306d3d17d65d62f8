/*
 * Lists the devices, drivers and geofences of the current organisation for the service API, and
 * searches devices by registration number, serial or name. Each list method queries the database
 * with one parent filter and splits the rows into groups and elements. For devices and geofences
 * it also narrows them by the user's period restrictions when these are on. It then maps them to
 * result items whose parent is their group's UID. FindDevices scans the full device list from
 * enumDevices and builds each hit's group path with getPath. Geofence lists are served through a
 * cache keyed per user and parent.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GarraTix;
using DBLayer;
using Billing;
using AutoGRAPHService;
using AutoGRAPH.Extensions.Extenders;
using PerformanceCounters;
using Shared;
using static Shared.Validators;
using static DBLayer.Extenders.Filters;
using static ZennoDor.Classes.GlobalSettings;
using static Shared.CacheStoreExtenders;
using DryIoc;
using static DryIoc.Resolver;
using static AutoGRAPH.Extensions.Extenders.ExtendersCommon;

namespace AutoGRAPH.Extensions.Service
{
  partial class ServiceAPIWrapper : IServiceAPIWrapper
  {
    /// <summary>
    /// Returns an empty array when all three filters are null or empty. With firstN of zero or less
    /// the loop breaks before the first item, so the result is empty as well.
    /// </summary>
    public RFindDevice[] FindDevices(string[] vehicleRegNumber, int[] serials, string[] names, int firstN)
    {
      using (pc.Measure(settings.UID, "ServiceAPI/FindDevices", formatUser(currentUser)))
      {
        if ((vehicleRegNumber == null || vehicleRegNumber.Length == 0) &&
          (serials == null || serials.Length == 0) &&
          (names == null || names.Length == 0))
          return new RFindDevice[0];

        Guid? pid = null;
        // A null parent loads every device of the organisation, so matches are searched across the
        // whole tree.
        var items = enumDevices(pid);
        Func<RDeviceItem, bool> lambdaRegNumber = p => false;
        Func<RDeviceItem, bool> lambaSerials = p => false;
        // lambdaNames tests whether the item's Serial is in serials, while lambaSerials below
        // tests the name masks.
        Func<RDeviceItem, bool> lambdaNames = serials == null || !serials.Any() ?
          new Func<RDeviceItem, bool>(p => false) : new Func<RDeviceItem, bool>(p => serials.Contains(p.Serial));

        if (vehicleRegNumber != null && vehicleRegNumber.Any())
        {
          var masks = vehicleRegNumber.Select(p => new MaskFinder(p)).ToArray();
          // Reads the VehicleRegNumber property as a string; a missing property list, property or
          // value passes null to FindMask.
          lambdaRegNumber = (RDeviceItem p) => masks.Any(m => m.FindMask(p.Properties?.FirstOrDefault(c => c.Name == "VehicleRegNumber")?.Value?.ToString()));
        }

        if (names != null && names.Any())
        {
          var masks = names.Select(p => new MaskFinder(p)).ToArray();
          lambaSerials = (RDeviceItem p) => masks.Any(m => m.FindMask(p.Name));
        }

        var list = new List<RFindDevice>();
        foreach (var itm in items.Items)
        {
          // The loop stops once firstN matches are found.
          if (list.Count >= firstN)
            break;

          // The order of checks sets FindBy: a device whose serial matches is reported as Serial
          // even if its name or registration number also matches, and each device is added at most
          // once.
          if (lambdaNames(itm))
            list.Add(new RFindDevice
              { FindBy = RFindDeviceKind.Serial, Item = itm });
          else if (lambaSerials(itm))
            list.Add(new RFindDevice
              { FindBy = RFindDeviceKind.Name, Item = itm });
          else if (lambdaRegNumber(itm))
            list.Add(new RFindDevice
              { FindBy = RFindDeviceKind.RegNumber, Item = itm });
        }

        if (list.Any())
        {
          // Groups are keyed by their Guid ID, which ParentID values refer to, so each hit's path
          // is built from dictionary lookups.
          var groups = items.Groups.ToDictionary(p => p.ID);

          foreach (var item in list)
          {
            item.Path = item.Item.ParentID == null ?
              new RGroupItem[0] : getPath(groups, item.Item.ParentID.Value);
          }
        }

        return list.ToArray();
      }
    }

    /// <summary>
    /// Collects the group chain from startFromGroupID upward, nearest group first and root last. It
    /// stops at a group with no ParentID or at an ID absent from groups, so an unknown start yields
    /// an empty array. Example: A under B under root R gives [A, B, R].
    /// </summary>
    private RGroupItem[] getPath(Dictionary<Guid, RGroupItem> groups,
      Guid startFromGroupID)
    {
      var list = new List<RGroupItem>(8);

      while (groups.TryGetValue(startFromGroupID, out var item))
      {
        list.Add(item);

        if (item.ParentID == null)
          break;

        startFromGroupID = item.ParentID.Value;
      }

      return list.ToArray();
    }

    private REnumDevices enumDevices(Guid? parentId)
    {
      Dictionary<int, SimpleObjectItem> groups;
      SimpleObjectItem[] cars;
      RVirtualTree[] trees;
      Guid? vtreeGuid = null;

      using (var db = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
      {
        // The filter keeps every element for a null parentId and only ungrouped elements for
        // Guid.Empty. For any other value it keeps the children of the group with that UID plus
        // the element whose own UID matches.
        var (restGroups, restObjects) = db.Cars
          .Where(p => p.IDC == settings.ID &&
            (parentId == null || (parentId == Guid.Empty && p.IDG == null) ||
             (p.Parent.UID == parentId || p.UID == parentId)))
          .Convert().SplitByType();

        groups = restGroups.ToDictionary(p => p.ID);
        cars = restObjects;

        trees = db.VirtualTreeCars.Where(p => p.IDC == settings.ID)
          .Select(p => new RVirtualTree
            { ID = p.UID, Name = p.Name }).ToArray();

        // Finds the virtual tree assigned to this user for the organisation, if any, and turns its
        // key into a UID.
        if (currentUser.VirtualTreePelriMex.TryGetValue(settings.ID, out var vtreeId))
          vtreeGuid = db.VirtualTreeCars.Find(vtreeId).UID;
      }

      // With period restrictions on, groups and cars are narrowed to what VisibleCars allows
      // before any items are built.
      if (currentUser.Restrictions.PeriodOn)
      {
        (groups, cars) = restrictObjectsTo(groups, cars, _items =>
          currentUser.Restrictions.VisibleCars(_items));
      }

      var tripSplitters = settings.GetTripSelectorSettings(cars.ToUIDs());
      var orgEnabled = (billingManager.GetOrgState(settings.ID) == BObjectState.Active);

      return new REnumDevices
      {
        ID = settings.UID.ToString(),

        Items = cars.Select(p =>
          {
            var devID = p.IDDEV;
            var devUID = p.UID;
            // An element whose group is not in the dictionary gets the requested parentId as its
            // parent instead.
            var parentID = (p.IDG.HasValue &&
                groups.TryGetValue(p.IDG.Value, out var g))
              ? g.UID : parentId;

            var item = CF.RDeviceItem(devID, devUID, parentID, p.Name, settings);
            // A device is Allowed only when both the organisation and that device are in the
            // Active billing state.
            item.Allowed = orgEnabled && (billingManager
              .GetDeviceState(currentUser, p) == BObjectState.Active);
            // When IfFound yields null for a device, it gets an empty splitter array.
            item.TripSplitters = tripSplitters
              .IfFound(p.UID, deviceTripSplitters => deviceTripSplitters?
                .Select(i => new RTripSplitter {ID = i.ID, Name = i.Name})
                .ToArray()) ?? new RTripSplitter[0];

            // After this projection, items sharing an ID are collapsed to the first one.
            return item;
          })
          .GroupBy(p => p.ID)
          .Select(p => p.First())
          .ToArray(),

        Groups = groups.Values.Select(p => CF.RGroupItem(p,
          (p.IDG.HasValue && groups.TryGetValue(p.IDG.Value, out var g))
            ? g.UID : parentId)).ToArray(),

        VirtualTreeAssigned = vtreeGuid,
        VirtualTrees = trees
      };
    }

    public REnumDrivers EnumDrivers(Guid[] parentPelriMex)
    {
      using (pc.Measure(settings.UID, "ServiceAPI/EnumDrivers", formatUser(currentUser)))
      {
        // A null array loads all drivers, and an empty array makes FirstOrDefault return
        // Guid.Empty, which loads only ungrouped drivers. Otherwise only the first Guid is used.
        Guid? pid = (parentPelriMex == null) ? null :
          parentPelriMex.FirstOrDefault();

        return enumDrivers(pid);
      }
    }

    private REnumDrivers enumDrivers(Guid? parentId)
    {
      Dictionary<int, SimpleObjectItem> groups;
      SimpleObjectItem[] drivers;

      using (var db = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
      {
        // The organisation's integer ID is resolved from settings.UID; when no row matches,
        // ThrowIfNull is handed AccessDenied.
        var orgID = db.Orgs.Select(p => new {p.ID, p.UID})
          .FirstOrDefault(p => p.UID == settings.UID)
          .ThrowIfNull(AccessDenied).ID;

        var (restGroups, restObjects) = db.Drivers
          .Where(p => p.IDC == orgID &&
            (parentId == null || (parentId == Guid.Empty && p.IDG == null) ||
             (p.Parent.UID == parentId || p.UID == parentId)))
          .Convert().SplitByType();

        groups = restGroups.ToDictionary(p => p.ID);
        drivers = restObjects;
      }

      // Drivers are not narrowed by period restrictions. Only those found in settings.Drivers
      // become items and the rest are dropped. No virtual trees are returned for drivers.
      return new REnumDrivers
      {
        ID = settings.UID.ToString(),

        Items = drivers
          .Select(p => settings.Drivers.TryGetElement(p.UID, out var item) ?
            CF.RDriverItem(item, "Identifier", settings) : null)
          .Where(p => p != null)
          .ToArray(),

        Groups = groups.Values.Select(p => CF.RGroupItem(p,
          (p.IDG.HasValue && groups.TryGetValue(p.IDG.Value, out var g))
            ? g.UID : parentId)).ToArray(),

        VirtualTrees = new RVirtualTree[0],
      };
    }

    public REnumGeofences EnumGeofences(Guid[] parentPelriMex)
    {
      using var _m = pc.Measure(settings.UID, "ServiceAPI/EnumGeofences", formatUser(currentUser));

      // Used only to read the cache lifetime for geofence lists.
      var org = allowedOrgStore.All().FirstOrDefault(p => p.UID == settings.UID);

      // The cache key includes the user and the parent pelrimex, so users with different restrictions
      // never share an entry. With no cache setting the lifetime is TimeSpan.Zero.
      return cacheStore.Get("EnumGeofences".CreateKey(
          settings.UID, currentUser.ID.ToString(), parentPelriMex), () =>
        {
          Guid? pid = null;

          // Same parent rule as EnumDrivers: null loads all geofences, while an empty array loads
          // only ungrouped ones.
          if (parentPelriMex != null)
            pid = parentPelriMex.FirstOrDefault();
          return enumGeofences(pid);
        },
        org?.Cache.GeoSubnodes ?? TimeSpan.Zero);
    }

    private REnumGeofences enumGeofences(Guid? parentId = null)
    {
      Dictionary<int, SimpleObjectItem> groups;
      SimpleObjectItem[] geofences;
      RVirtualTree[] trees;
      Guid? vtreeGuid = null;

      using (var _m = pc.Measure(settings.UID, "ServiceAPI/EnumGeofences", formatUser(currentUser)))
      {
        using (var db = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
        {
          var (restGroups, restObjects) = db.Geos
            .Where(p => p.IDC == settings.ID &&
              (parentId == null || (parentId == Guid.Empty && p.IDG == null) ||
               (p.Parent.UID == parentId || p.UID == parentId)))
            .Convert().SplitByType();

          groups = restGroups.ToDictionary(p => p.ID);
          geofences = restObjects;

          trees = db.VirtualTreeGFs.Where(p => p.IDC == settings.ID)
            .Select(p => new RVirtualTree
              {ID = p.UID, Name = p.Name}).ToArray();

          // Geofences use their own virtual tree table and per-user assignment map, separate from
          // the device trees.
          if (currentUser.VirtualTreeIDGFs.TryGetValue(settings.ID, out var vtreeId))
            vtreeGuid = db.VirtualTreeGFs.Find(vtreeId).UID;
        }

        // With period restrictions on, groups and geofences are narrowed to what VisibleGeofences
        // allows.
        if (currentUser.Restrictions.PeriodOn)
        {
          (groups, geofences) = restrictObjectsTo(groups, geofences, _items => currentUser.Restrictions.VisibleGeofences(_items));
        }

        return new REnumGeofences
        {
          ID = settings.UID.ToString(),

          Items = geofences.Select(p => CF.RGeofenceItem(p, settings,
            (p.IDG.HasValue && groups.TryGetValue(p.IDG.Value, out var g))
              ? g.UID : parentId)).ToArray(),

          Groups = groups.Values.Select(
            p => CF.RGroupItem(p,
              (p.IDG.HasValue && groups.TryGetValue(p.IDG.Value, out var g))
                ? g.UID : parentId)).ToArray(),

          VirtualTreeAssigned = vtreeGuid,
          VirtualTrees = trees
        };
      }
    }
  }
}
