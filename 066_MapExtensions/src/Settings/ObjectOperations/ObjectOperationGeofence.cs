/*
 * Manages geofence groups (DBGeoObject): moving, deleting and creating groups. Creating a single
 * geofence object here is refused with ClickOnMap. Each public operation ends by calling
 * invalidate, which clears the "USER" and "GEONODES" cache entries and sends geofence-list-changed
 * and organization-changed events.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Map.Extensions.Settings.ObjectOperations {

  public class ObjectOperationGeofence : ObjectOperationBase
    {
    internal ObjectOperationGeofence(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory) : base(stg, r, currentUser, urlFactory)
    { }

    private void invalidate() {
      // Both cache keys are removed so later reads rebuild the user data and the geofence node
      // list.
      Cache.Remove("USER", "GEONODES");
      Bus.Send(new Map.Extensions.Services.EventObjectListChanged(ChangedListType.GeoListChanged, r.Org));
      Bus.Send(new EventOrgChanged(ActionType.Change, majorChange: false, new[] { r.Org.ID }));
    }

    public override void GroupChange(int newGroupID) {
      groupChange<DBGeoObject>(newGroupID);
      invalidate();
    }

    public override void Delete() {
      delete<DBGeoObject>();
      invalidate();
    }

    public override JNodeEx Create(JSTreeNodeType nType) {
     if (nType == JSTreeNodeType.Object)
        throw new WebAccessException(Localizer.Settings.ClickOnMap);
      // Parent tree node from GeoFences matching r.Item's UID, or null.
      GroupOrElementInfo parentNode = (r.Item != null) ? (r.Settings.GeoFences.TryGetElement(r.Item.UID, out var value) ? value : null) : null;
      JNodeEx node = createGroup(r.Item, nType, parentNode);
      invalidate();
      return node;

    }

    private JNodeEx createGroup(BaseOrganizationItem dbParentGroup, JSTreeNodeType nodeType, GroupOrElementInfo parentNode) {
      // A second guard: only JSTreeNodeType.Group gets past this point.
      if (nodeType != JSTreeNodeType.Group)
        throw new NotSupportedException(nodeType.ToString());
 
      // With no parent the group takes the organization's name; otherwise it is NewGroup plus one
      // more than the geofences already in that group.
      ElementNode elementNode = new ElementNode((dbParentGroup == null) ? r.Org.Name :( Localizer.Common.NewGroup + " " +
        ((stg.Geos.Count(p => p.IDG == dbParentGroup.ID) + 1).ToString()))
        ) {

        Children = new GroupOrElementInfo[0],
        Type = GroupNodeType.Group,
        Parent = parentNode
      };
      elementNode.AddMissedSettings(true, r.Settings, r.ElementType);
      // Built only to read the common and individual group settings from the node.
      var grStore = new GroupStore(elementNode);

      // The stored ConfigStore holds just those two settings sets, without the ParentGUID the
      // device and driver creators set.
      DBGeoObject entity = new DBGeoObject {
        Type = GroupNodeType.Group,
        IDC = r.Org.ID,
        UID = elementNode.GUID,
        ConfigStore = new GroupStore {
           GrpComSettings=grStore.GrpComSettings,GrpIndSettings= grStore.GrpIndSettings
         }.Serialize(),
        Name = elementNode.Name,
        IDG = dbParentGroup?.ID
      };

      stg.Save(entity, true);
      r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Geofence, new GroupOrElementInfo[] { elementNode });
      // Returned with an empty image string and no extra attributes.
      return new JNodeEx(entity.Convert(), "", new Dictionary<string, string>());
    }

  }
}
