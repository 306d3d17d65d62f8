/*
 * Creates, moves and deletes driver entries (DBDriver) and their groups, following the device
 * operations closely. Moving and deleting delegate to the base logic typed with DBDriver. Create
 * saves a new item or group, registers its node with the shell provider, clears the "USER" cache
 * and sends driver-list-changed and organization-changed events. Unlike devices, the returned tree
 * node carries an image URL, and the organization ID is always r.Org.ID.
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
using System.Linq;

namespace Map.Extensions.Settings.ObjectOperations {

  public class ObjectOperationDriver : ObjectOperationBase
    {
    internal ObjectOperationDriver(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory) : base(stg, r, currentUser, urlFactory){}

    public override void GroupChange(int newGroupID){
      groupChange<DBDriver>(newGroupID);
    }

    public override void Delete() {
      delete<DBDriver>();
    }

    public override JNodeEx Create(JSTreeNodeType nType) {
      // Parent tree node from Drivers matching r.Item's UID, or null.
      GroupOrElementInfo parentNode = (r.Item != null) ? (r.Settings.Drivers.TryGetElement(r.Item.UID, out var value) ? value : null) : null;
      DBDriver entity;
      switch (nType) {
        case JSTreeNodeType.Object:
          entity = createItem(r.Item, parentNode);
          break;
        case JSTreeNodeType.Group:
          entity = createGroup(r.Item, parentNode);
          break;
        default:
          throw new NotSupportedException(nType.ToString());
      }
      Cache.Remove("USER");
      Bus.Send(new Map.Extensions.Services.EventObjectListChanged(ChangedListType.DriverListChanged, r.Org));
      Bus.Send(new EventOrgChanged(ActionType.Change, majorChange: false, new[] { r.Org.ID }));

      // The image is fetched only after the entity has been saved, since it is looked up by the
      // new UID; 100 is passed as the last argument.
      string image = r.Settings.GetImage(r.ElementType,entity.UID, UrlFactory, 100);
      return new JNodeEx(entity.Convert(), image, new Dictionary<Guid, Dictionary<string, string>>());
    }

    private DBDriver createItem(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode) {
      // With no parent item the node takes the organization's name; otherwise it is NewObject plus
      // one more than the drivers already in that group.
      ElementNode elementNode = new ElementNode((dbParentGroup == null) ? r.Org.Name : (Localizer.Common.NewObject + " " +
        ((stg.Drivers.Count(p => p.IDG == dbParentGroup.ID) + 1).ToString()))
        )
      {
        Children = new GroupOrElementInfo[0],
        Type = GroupNodeType.Item,
        Parent = parentNode
      };

      // Uses r.ElementType for the missing settings, where the device code fixes Vehicle.
      elementNode.AddMissedSettings(true, r.Settings, r.ElementType);
      var entity = new DBDriver {
        Type = GroupNodeType.Item,
        IDC = r.Org.ID,
        UID = elementNode.GUID,
        ConfigStore = new ElementStore(elementNode) {
          ParentGUID = (parentNode != null) ? parentNode.GUID : Guid.Empty
        }.Serialize(),
        Name = elementNode.Name,
        IDG = dbParentGroup?.ID
      };

      stg.Save(entity, true);

      r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Driver, new GroupOrElementInfo[] { elementNode });
      
      return entity;
    }

    private DBDriver createGroup(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode) {
      // Falls back to the organization's name both when there is no parent and when the parent is
      // the root (ID 0).
      ElementNode elementNode = new ElementNode(
        (dbParentGroup == null || dbParentGroup.ID == 0) ? r.Org.Name : (Localizer.Common.NewGroup + " " +
        ((stg.Drivers.Count(p => p.IDG == dbParentGroup.ID) + 1).ToString()))
        ) {
        Children = new GroupOrElementInfo[0],
        Type = GroupNodeType.Group,
        Parent = parentNode
      };

      var entity = new DBDriver {
        Type = GroupNodeType.Group,
        IDC = r.Org.ID,
        UID = elementNode.GUID,
        ConfigStore = new GroupStore (elementNode){
          ParentGUID = (parentNode != null) ? parentNode.GUID : Guid.Empty
        }.Serialize(),
        Name = elementNode.Name,
        IDG = dbParentGroup?.ID
      };

      stg.Save(entity, true);

      r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Driver, new GroupOrElementInfo[] { elementNode });

      return entity;
    }

  }
}
