/*
 * Mirrors vehicles and geofences from a database load result into the shell's element trees and
 * property registry, with all reads and writes going through shellProvider. DevicesPull matches
 * vehicle items by their stored key property and places them under one group per route list. It
 * then writes their properties, rebuilds each route group's dated route-link tables and deletes
 * every vehicle node it did not keep. GeofencesPull builds route-list groups with direction
 * subgroups of polyline segments, plus polygon stops, writes all their properties in one batch and
 * deletes what it did not keep. The route-ID-to-group map it returns has the same shape as the
 * gfROUTES argument DevicesPull uses to resolve route links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using System.Drawing;

using KML;

namespace SelriMex
{
  internal class Synchronizer
  {
    private readonly IZennoDor shellProvider;

    /// <summary>
    /// Holds the database vehicle name and is the only property used to match an existing vehicle
    /// node to a database vehicle, so a vehicle renamed in the database gets a new node and the old
    /// one is deleted.
    /// </summary>
    private const string PROP_VEHICLE_KEY = "TELSAFEN_OUTKEY";
    private const string PROP_VEHICLE_ID = "TELSAFEN_ID";
    private const string PROP_VEHICLE_LGID = "TELSAFEN_LINEGUARD";
    private const string PROP_VEHICLE_SIM = "SIM_NUMBER";
    private const string PROP_VEHICLE_ALIAS = "Alias";
    private const string PROP_VEHICLE_TOKEN = "TELSAFEN_TOKEN";
    private const string PROP_VEHICLE_REG_NUMBER = "VehicleRegNumber";
    private const string PROP_ROUTE_LINK = "TELSAFEN_ROUTE";

    /// <summary>
    /// Same name as PROP_VEHICLE_ID, but it is only read and written with ElementType.Geofence.
    /// </summary>
    private const string PROP_GF_ID = "TELSAFEN_ID";
    private const string PROP_GF_LIST_ID = "TELSAFEN_LIST_ID";
    private const string PROP_GF_DATA = "TELSAFEN_DATA";

    private const string PROP_GF_SPEED_MAX = "SpeedMax";
    private const string PROP_GF_SPEED_MIN = "SpeedMin";

    /// <summary>
    /// Group name used for a route whose RouteListName is null, so all such vehicles share one
    /// group.
    /// </summary>
    private const string NO_ROUTE = "(нет маршрута)";
    private const string NO_GF_NAME = "<no name>";

    internal Synchronizer(IZennoDor shellProvider)
    {
      this.shellProvider = shellProvider;
    }

    /// <summary>
    /// Returns the number of distinct route groups used, the number of database vehicles placed and
    /// the number of nodes deleted. gfROUTES maps a route-list ID to its geofence group and is only
    /// read.
    /// </summary>
    internal SyncResult DevicesPull(LoadFromDBResult from, Dictionary<int, GroupOrElementInfo> gfROUTES)
    {
      // Holds groups as well as items; it is used to find the root, to look up route groups by
      // name and, at the end, as the set of deletion candidates.
      var devicesCurrent = shellProvider.GetElementNodes(ElementType.Vehicle);
      var devicesCurrentIndexed =
                     devicesCurrent
                            .Where(p => p.Type == GroupNodeType.Item)
                            .Select(p =>
                            {
                              RegistryProperty prop1 = new RegistryProperty(PROP_VEHICLE_KEY) { type = PropType.Text };
                              RegistryProperty prop2 = new RegistryProperty(PROP_VEHICLE_ID) { type = PropType.Integer };
                              shellProvider.PropertiesRegistry.GetProps(ElementType.Vehicle, p.GUID, false, new RegistryProperty[] { prop1, prop2 });

                              // An item with no PROP_VEHICLE_ID value is dropped here and so can
                              // never be matched by key. A missing serial number becomes 0.
                              return (prop2.value == null) ? null : new TempDevice(p, shellProvider.GetSerialNumber(p.GUID) ?? default(int), p.Name, (int)(decimal)prop2.value);
                            }).Where(p => p != null).ToArray();

      // Collects every GUID to keep; any current vehicle node whose GUID is not in this set is
      // deleted at the end.
      var serverDBiDs = new HashSet<Guid>();

      var modifiedItemCounter = 0;
      var modifiedGroupCounter = 0;

      // The vehicle tree must contain a parentless group, otherwise First throws
      // InvalidOperationException.
      var vehicleRoot = shellProvider
                              .GetElementNodeInfo(ElementType.Vehicle, devicesCurrent.First(p => p.Parent == null && p.Type == GroupNodeType.Group).GUID);

      serverDBiDs.Add(vehicleRoot.GUID);

      var newDevicesIndexed = new Dictionary<GroupOrElementInfo, DBHandler.DBVehicle>();
      var newRoutesIndexed = new Dictionary<GroupOrElementInfo, DBHandler.DBRouteTableItem>();

      var newLocalNodes = new List<GroupOrElementInfo>();

      if (from.Vehicles != null)
      {
        foreach (var vehicle in from.Vehicles)
        {
          GroupOrElementInfo routeListGroup = null;
          // Only the first route for a vehicle decides its group. from.Routes is read here without
          // a null check whenever from.Vehicles is set.
          var route = from.Routes.FirstOrDefault(p => p.VehicleID == vehicle.Key);
          if (route != null)
          {
            var routeName = route.RouteListName ?? NO_ROUTE;
            // New nodes are searched first, so a group created for an earlier vehicle is reused:
            // two vehicles on route list A share one group. Otherwise an existing node with that
            // name is taken.
            var routeListVehicleNow = newLocalNodes.FirstOrDefault(p => p.Name == routeName) ??
                      devicesCurrent.FirstOrDefault(p => p.Name == routeName);

            if (routeListVehicleNow == null)
            {
              //добавим
              newLocalNodes.Add(routeListGroup = new GroupOrElementInfo(GroupNodeType.Group, routeName, vehicleRoot));
              if (!newRoutesIndexed.ContainsKey(routeListGroup))
              {
                newRoutesIndexed.Add(routeListGroup, route);
                modifiedGroupCounter++;
              }
            }
            else
            {
              routeListGroup = routeListVehicleNow;
              // Only the first route seen for a group is stored, so the group's ID and link
              // properties come from that route, and the counter counts distinct groups rather
              // than newly created ones.
              if (!newRoutesIndexed.ContainsKey(routeListGroup))
              {
                newRoutesIndexed.Add(routeListGroup, route);
                modifiedGroupCounter++;
              }
            }
            if (!serverDBiDs.Contains(routeListGroup.GUID))
              serverDBiDs.Add(routeListGroup.GUID);
          }

          var vehicleName = vehicle.Value.Name;

          var vehicleNow = devicesCurrentIndexed.FirstOrDefault(p => p.vehicleKey == vehicleName);

          if (vehicleNow == null)
          {
            // A vehicle with no route goes directly under the root.
            var x = new GroupOrElementInfo(GroupNodeType.Item, vehicleName, routeListGroup ?? vehicleRoot);
            newLocalNodes.Add(x);
            newDevicesIndexed.Add(x, vehicle.Value);
            serverDBiDs.Add(x.GUID);
          }
          else
          {
            // Rebuilt from the matched node with the database name and current group as parent, so
            // a vehicle whose route list changed moves to the new group.
            var x = new GroupOrElementInfo(vehicleNow.item) { Name = vehicleName, Parent = routeListGroup ?? vehicleRoot };
            newLocalNodes.Add(x);
            newDevicesIndexed.Add(x, vehicle.Value);
            serverDBiDs.Add(x.GUID);
          }

          modifiedItemCounter++;
        }
      }

      // Runs before the property writes below, which address the GUIDs of these nodes.
      shellProvider.SetElementNodes(ElementType.Vehicle, newLocalNodes.ToArray());

      foreach (var local in newDevicesIndexed)
      {
        // Both the key and the alias receive the database name, and Comment_A becomes the
        // registration number.
        shellProvider
              .PropertiesRegistry
              .SetProps(ElementType.Vehicle, local.Key.GUID,
                new[]
                {
                          new RegistryProperty(PROP_VEHICLE_REG_NUMBER) { type = PropType.Text, value = local.Value.Comment_A},
                          new RegistryProperty(PROP_VEHICLE_KEY) { type = PropType.Text, value = local.Value.Name},
                          new RegistryProperty(PROP_VEHICLE_ID) { type = PropType.Integer, value = (decimal)local.Value.ID},
                          new RegistryProperty(PROP_VEHICLE_SIM) { type = PropType.Text, value = local.Value.SIM_Number},
                          new RegistryProperty(PROP_VEHICLE_LGID) { type = PropType.Integer, value = local.Value.OBJID},
                          new RegistryProperty(PROP_VEHICLE_TOKEN) { type = PropType.Text, value = local.Value.Token},
                          new RegistryProperty(PROP_VEHICLE_ALIAS) { type = PropType.Text, value = local.Value.Name}
                }, true);
      }

      foreach (var localNode in newRoutesIndexed)
      {
        // The group stores the RouteListID, or 0 when it is null, and a link to the matching
        // geofence group, or Guid.Empty when the ID is null or not in gfROUTES.
        var regID = localNode.Value.RouteListID ?? 0;
        GroupOrElementInfo gfRemoteGroup = null;
        if (localNode.Value.RouteListID != null)
          gfROUTES.TryGetValue(localNode.Value.RouteListID.Value, out gfRemoteGroup);


        shellProvider
              .PropertiesRegistry
              .SetProps(ElementType.Vehicle, localNode.Key.GUID,
                new[]
                {
                          new RegistryProperty(PROP_VEHICLE_ID) { inherited = false, type = PropType.Integer, value = (decimal)regID},
                          new RegistryProperty(PROP_ROUTE_LINK) { inherited = false, type = PropType.Link, value = (gfRemoteGroup == null) ? Guid.Empty : gfRemoteGroup.GUID}
                }, true);

        if (localNode.Key.Children != null)
          foreach (var child in localNode.Key.Children)
          {
            var rp = new RegistryProperty(PROP_ROUTE_LINK);
            shellProvider.PropertiesRegistry.GetPropsTable(ElementType.Vehicle, child.GUID, true, rp, false);
            var rpTable = rp.value as PropertyTable;
            // Entries lacking a start or end are dropped first. For each database route, any entry
            // starting on the same calendar day as the route's begin, or its end when begin is
            // null, is dropped, and then one entry per route is added. A route beginning at 08:00
            // on day D thus replaces whatever started on day D, so repeated syncs do not duplicate
            // rows.
            if (rpTable != null)
            {
              //уберем 
              foreach (var row in rpTable.Entries.Where(p => !p.LocalStartDt.HasValue || !p.LocalEndDt.HasValue).ToArray())
              {
                rpTable.removeEntry(row);
              }

              if (from.Routes != null)
              {
                // Rows come from the routes whose VehicleID equals the one stored with this group.
                var vehicleRoutes = from.Routes
                                            .Where(p => p.VehicleID == localNode.Value.VehicleID)
                                            .ToArray();

                foreach (var row in vehicleRoutes)
                {
                  DateTime? avoidDT = row.DTBegin ?? row.DTEnd;
                  if (avoidDT != null)
                    foreach (var rowRemove in rpTable.Entries.Where(p => p.startDT.Value.Date == avoidDT.Value.Date).ToArray())
                      rpTable.removeEntry(rowRemove);
                }

                foreach (var row in vehicleRoutes)
                {
                  var startDT = row.DTBegin;
                  var endDT = row.DTEnd;

                  // The link is the geofence group of the route's list, or null when RouteListID
                  // is null or unmapped.
                  rpTable.addEntry(new PropertyTableItem(startDT, endDT, (row.RouteListID != null && gfROUTES.ContainsKey(row.RouteListID.Value)) ? gfROUTES[row.RouteListID.Value].GUID : default(Guid?)));
                }

                // Only reached when from.Routes is set, so otherwise the removals above are not
                // saved.
                shellProvider
                      .PropertiesRegistry
                      .SetPropsTable(ElementType.Vehicle, child.GUID, rp);
              }
            }
          }
      }

      //кого нет - удаляем
      var kill = devicesCurrent
                        .Select(p => p.GUID)
                        .Except(serverDBiDs)
                        .ToArray();

      // Deletes groups and items alike: vehicles missing from the database and route groups no
      // vehicle referenced.
      shellProvider.DeleteElementNodes(ElementType.Vehicle, kill);

      return new SyncResult(modifiedGroupCounter, modifiedItemCounter, kill.Length);
    }

    internal void GeofencesPush(ModComSettings s)
    {
    }

    /// <summary>
    /// Returns the number of newly created route-list groups, the number of map events placed and
    /// the number deleted, plus the route-ID-to-group map and each route's outgoing points.
    /// GFAlsoInRoutes is not read.
    /// </summary>
    internal SyncResult GeofencesPull(LoadFromDBResult from, bool GFAlsoInRoutes)
    {
      int newgroups = 0;
      int newgfs = 0;

      var gfCurrent = shellProvider.GetElementNodes(ElementType.Geofence);
      var rpID = new RegistryProperty(PROP_GF_ID) { type = PropType.Integer };
      var rpLIST_ID = new RegistryProperty(PROP_GF_LIST_ID) { type = PropType.Integer };
      var rpDATA = new RegistryProperty(PROP_GF_DATA) { type = PropType.Text };

      var props = new[] { rpID, rpLIST_ID, rpDATA };

      var gfCurrentIndexed =
                     gfCurrent
                            .Where(p => p.Type == GroupNodeType.Item)
                            .Select(p =>
                            {
                              // The same three property objects are refilled for each node and
                              // read at once inside this lambda; ToArray runs the query before
                              // they are reused.
                              shellProvider.PropertiesRegistry.GetProps(ElementType.Geofence, p.GUID, false, props);
                              // Both the ID and list ID must be present for a geofence to be
                              // indexed.
                              return (rpLIST_ID.value == null || rpID.value == null) ? null : new TempGF(p, (int)(decimal)rpID.value, (int)(decimal)rpLIST_ID.value) { CustomData = rpDATA.value as string };
                            })
                            .Where(p => p != null)
                            .ToArray();

      // Only indexed geofences whose data property is empty or missing are candidates for reuse by
      // map events below.
      var itemsGFCurrentCustomData = gfCurrentIndexed.Where(p => string.IsNullOrEmpty(p.CustomData)).ToArray();

      var serverDBiDs = new HashSet<Guid>();
      var newLocalNodes = new List<GroupOrElementInfo>();
      var propElements = new Dictionary<Guid, RegistryProperty[]>();

      var gfRoot = shellProvider
                              .GetElementNodeInfo(ElementType.Geofence, gfCurrent.First(p => p.Parent == null && p.Type == GroupNodeType.Group).GUID);

      serverDBiDs.Add(gfRoot.GUID);

      // Maps a database route-list ID to its local group; Add throws on a duplicate ID.
      var newGFsIndexed = new Dictionary<int, GroupOrElementInfo>();
      var segments = new Dictionary<int, DBHandler.DBRoutePoint[]>();

      var newUIDsCreated = new List<Guid>();
      // Map-event polygons are placed directly under this parentless node.
      var gfRootLocal = gfCurrent.First(p => p.Parent == null);
      var routeCompareSettings = new Dictionary<Guid, bool>();
      if (from.RouteList != null)
        foreach (var remoteRoute in from.RouteList)
        {

          // A route group is matched by name among existing groups only, and PROP_GF_ID is written
          // only for groups created here.
          var localGroup = gfCurrent.FirstOrDefault(p => p.Name == remoteRoute.Name && p.Type == GroupNodeType.Group);
          if (localGroup == null)
          {
            localGroup = new GroupOrElementInfo(GroupNodeType.Group, remoteRoute.Name, gfRoot);
            newLocalNodes.Add(localGroup);

            //новый RouteList
            propElements.Add(localGroup.GUID, new RegistryProperty[] 
              {
                new RegistryProperty(PROP_GF_ID)
                          {
                            inherited = false,
                            type = PropType.Integer,
                            value = (decimal)remoteRoute.ID
                          },
              });
            newgroups++;
          }
          serverDBiDs.Add(localGroup.GUID);

          newGFsIndexed.Add(remoteRoute.ID, localGroup);

          // When from.Segments is null, direction subgroups are neither processed nor kept, so
          // existing ones are deleted at the end.
          if (from.Segments != null)
          {
            DBHandler.DBRoutePoint[] currentSegments;
            if (!from.Segments.TryGetValue(remoteRoute.ID, out currentSegments))
              currentSegments = new DBHandler.DBRoutePoint[0];

            // Direction 0 is the outgoing line, ordered by RPS_Index and then RSP_Index, and only
            // this line is returned in Segments.
            var outgoingLine = currentSegments.Where(p => p.Direction == 0).OrderBy(p => p.RPS_Index).ThenBy(p => p.RSP_Index).ToArray();
            ProcessRouteLine(localGroup, "(прямой)", newLocalNodes, serverDBiDs, newUIDsCreated, outgoingLine, propElements);
            segments.Add(remoteRoute.ID, outgoingLine);

            var incomingLine = currentSegments.Where(p => p.Direction == 1).OrderBy(p => p.RPS_Index).ThenBy(p => p.RSP_Index).ToArray();
            ProcessRouteLine(localGroup, "(обратный)", newLocalNodes, serverDBiDs, newUIDsCreated, incomingLine, propElements);

            routeCompareSettings.Add(localGroup.GUID, outgoingLine.Any() || incomingLine.Any());

          }
        }

      if (from.MapEvents != null)
        foreach (var remoteStop in from.MapEvents)
        {
          var localGF = itemsGFCurrentCustomData.FirstOrDefault(p => (p.RemoteID == remoteStop.ID && p.item == null) || p.item.Parent == null);

          // The name falls back to NO_GF_NAME, and the node is always placed directly under
          // gfRootLocal.
          var localNew = localGF == null ?
                    new GroupOrElementInfo(GroupNodeType.Item, remoteStop.Name ?? NO_GF_NAME, gfRootLocal) :
                    new GroupOrElementInfo(localGF.item) { Name = remoteStop.Name ?? NO_GF_NAME, Parent = gfRootLocal };
          newgfs++;

          newLocalNodes.Add(localNew);
          serverDBiDs.Add(localNew.GUID);

          propElements
                .Add(localNew.GUID,
                  new[]
                  {
                    new RegistryProperty(PROP_GF_ID)
                              {
                                inherited = false,
                                type = PropType.Integer,
                                value = (decimal)remoteStop.ID
                              }
                  });
          // Y is passed in the position where segment points pass Latitude, and X where they pass
          // Longitude.
          localNew.kmlObject = new KMLPolygon(localNew.GUID, localNew.Name,
                localNew.kmlStyle = new KMLStyle(Color.FromArgb(128, Color.Yellow), Color.Blue, 1),
                remoteStop.Points.Select(p => new KMLSinglePoint(p.Y, p.X, 0)).ToArray());
        }

      // Nodes are written first, then all collected properties in one batch keyed by GUID.
      shellProvider.SetElementNodes(ElementType.Geofence, newLocalNodes.ToArray());
      shellProvider.PropertiesRegistry.SetProps(ElementType.Geofence, propElements, true);

      // Old children of direction groups are added explicitly; since new segments get fresh GUIDs,
      // every old segment is deleted. Except also removes duplicate GUIDs.
      var kill = gfCurrent
                    .Select(p => p.GUID)
                    .Concat(newUIDsCreated)
                    .Except(serverDBiDs)
                    .ToArray();

      shellProvider.DeleteElementNodes(ElementType.Geofence, kill);

      return new SyncResult(newgroups, newgfs, kill.Length)
      {
        Elements = newGFsIndexed,
        Segments = segments
      };
    }

    /// <summary>
    /// Finds or creates the direction subgroup named prefix under the route group and schedules all
    /// its current children for deletion. It keeps the subgroup and adds one polyline per RPS_ID
    /// with speed bounds, so each sync replaces all segments of a line.
    /// </summary>
    private void ProcessRouteLine(GroupOrElementInfo localRouteGroup,
                                  string prefix,
                                  List<GroupOrElementInfo> newLocalNodes,
                                  HashSet<Guid> modifiedPelriMex,
                                  List<Guid> deletedUIDs,
                                  DBHandler.DBRoutePoint[] segmentPoints,
                                  Dictionary<Guid, RegistryProperty[]> propElements)
    {
      // A group created in this sync has no loaded children, so a new subgroup is created for it.
      var localOutgoingGroup = localRouteGroup.Children != null ?
                                        localRouteGroup.Children.FirstOrDefault(p => p.Name == prefix && p.Type == GroupNodeType.Group) :
                                        null;

      if (localOutgoingGroup == null)
      {
        //нет линии
        localOutgoingGroup = new GroupOrElementInfo(GroupNodeType.Group, prefix, localRouteGroup);
        newLocalNodes.Add(localOutgoingGroup);
      }

      //все дочерние элементы удалить
      if (localOutgoingGroup.Children != null)
        foreach (var c in localOutgoingGroup.Children)
          deletedUIDs.Add(c.GUID);

      // The subgroup is kept even with no points, so an empty direction remains as an empty group.
      modifiedPelriMex.Add(localOutgoingGroup.GUID);

      if (!segmentPoints.Any())
        return;

      //есть и нужно создать GF
      foreach (var segmentPointGroup in segmentPoints.GroupBy(p => p.RPS_ID))
      {
        // OrderBy is stable, so points sharing an RPS_Index keep the RSP_Index order from the
        // caller's sort.
        var seg = segmentPointGroup.OrderBy(p => p.RPS_Index).ToArray();
        // Named from the first and last points, so points A, B and C give "A - C".
        var local = new GroupOrElementInfo(GroupNodeType.Item, seg.First().Name + " - " + seg.Last().Name, localOutgoingGroup);

        newLocalNodes.Add(local);
        modifiedPelriMex.Add(local.GUID);

        var segCoords = seg.Select(p => new KMLSinglePoint(p.Latitude, p.Longitude, 0)).ToArray();

        local.kmlObject = new KMLPolyline(local.GUID, local.Name,
                                          local.kmlStyle = new KMLStyle(Color.FromArgb(128, Color.Brown), Color.SlateBlue, 5),
                                          segCoords);

        // The minimum speed is always 0, and the maximum comes from the group's first point in
        // input order, which is the same point as seg.First() given the caller's sort.
        propElements
              .Add(local.GUID,
                new[]
                {
                          new RegistryProperty(PROP_GF_SPEED_MIN)
                                    {
                                      inherited = false,
                                      type = PropType.Integer,
                                      value = decimal.Zero
                                    },
                          new RegistryProperty(PROP_GF_SPEED_MAX)
                                    {
                                      inherited = false,
                                      type = PropType.Integer,
                                      value = (decimal)segmentPointGroup.First().Max_Speed
                                    }
                });
      }
    }
  }
}
