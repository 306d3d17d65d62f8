/*
 * Creates, moves and deletes vehicle entries (DBCar) and their groups. Moving and deleting go
 * straight to the shared base logic typed with DBCar. Create builds a new ElementNode, saves a
 * DBCar whose ConfigStore is the serialized node settings, and registers the node with the shell
 * provider. It then clears the "USER" cache entry and sends a device-list-changed event and a
 * minor organization-changed event.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Modules.SerialNumberSelector;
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

  public class ObjectOperationDevice : ObjectOperationBase
    {
    internal ObjectOperationDevice(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory) : base(stg, r, currentUser, urlFactory) {
    }

    public override void GroupChange(int newGroupID) {
      groupChange<DBCar>(newGroupID);
    }

    public override void Delete() {
      delete<DBCar>();
    }

    public override JNodeEx Create(JSTreeNodeType nodeType) {
      // The parent tree node is the Devices entry whose UID matches r.Item, or null when there is
      // no r.Item or no match.
      GroupOrElementInfo parentdevNode = (r.Item != null) ? (r.Settings.Devices.TryGetElement(r.Item.UID, out var value) ? value : null) : null;
      JNodeEx result;
      switch (nodeType) {
        case JSTreeNodeType.Object:
          result = createItem(r.Item, parentdevNode);
          break;
        case JSTreeNodeType.Group:
          result = createGroup(r.Item, parentdevNode);
          break;
        default:
          throw new NotSupportedException(nodeType.ToString());
      }
      // The cache is cleared and the events are sent only after the item or group has been saved
      // and registered.
      Cache.Remove("USER");
      Bus.Send(new Map.Extensions.Services.EventObjectListChanged(ChangedListType.DeviceListChanged, r.Org));
      Bus.Send(new EventOrgChanged(ActionType.Change, majorChange: false, new[] { r.Org.ID }));

      return result;
    }

    private JNodeEx createItem(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode) {
      // Under the root (ID 0) the item takes the organization's name, and a missing organization
      // throws CantFindOrg; otherwise it is NewObject plus one more than the cars already in that
      // group, e.g. 3 existing gives "… 4".
      ElementNode elementNode = new ElementNode((dbParentGroup.ID == 0) ? Validators.ThrowIfNull(stg.Orgs.Find(r.Settings.ID),
        Localizer.Common.CantFindOrg).Name : Localizer.Common.NewObject + " " +
        ((stg.Cars.Count((DBCar p) => p.IDG == dbParentGroup.ID) + 1).ToString())
        ) {
        Children = new GroupOrElementInfo[0],
        Type = GroupNodeType.Item,
        Parent = parentNode
      };

      // Adds any vehicle settings the new node lacks before they are serialized below.
      elementNode.AddMissedSettings(true, r.Settings, ElementType.Vehicle);


      // ParentGUID is Guid.Empty when no parent node was found in the tree.
      ElementStore settings = new ElementStore(elementNode) {
        ParentGUID = (parentNode != null) ? parentNode.GUID : Guid.Empty
      };

      // some default modules which are compulsory
      setSettings(settings.ElmComSettings, "SerialNumber", new DevComSettings() { serialNumber = 0 });

      // The organization (IDC) comes from the parent group, and IDDEV starts at 0.
      DBCar entity = new DBCar {
        Type = GroupNodeType.Item,
        IDC = dbParentGroup.IDC,
        UID = elementNode.GUID,
        ConfigStore = settings.Serialize(),
        Name = elementNode.Name,
        IDG = dbParentGroup.ID,
        IDDEV = 0
      };

      stg.Save(entity, true);

      r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Vehicle, new GroupOrElementInfo[] { elementNode });
      
      // Returned with an empty image string and no extra attributes.
      return new JNodeEx(entity.Convert(), "", new Dictionary<string, string>());
    }

    private JNodeEx createGroup(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode) {
      // Under the root (ID 0) the group takes the parent's own name; otherwise it is NewGroup plus
      // the next number in the parent's count.
      ElementNode elementNode = new ElementNode((dbParentGroup.ID == 0)?dbParentGroup.Name: Localizer.Common.NewGroup + " " +
        ((stg.Cars.Count((DBCar p) => p.IDG == dbParentGroup.ID) + 1).ToString()))
      {
        Children = new GroupOrElementInfo[0],
        Type = GroupNodeType.Group,
        Parent = parentNode
      };

      if (dbParentGroup.ID == 0) {
        // At the root the new node reuses the parent's UID instead of its own generated GUID.
        elementNode.GUID= dbParentGroup.UID;
      }

      // IDG stays null for a group created at the root and holds the parent ID otherwise.
      DBCar entity = new DBCar {
        Type = GroupNodeType.Group,
        IDC = dbParentGroup.IDC,
        UID = elementNode.GUID,
        ConfigStore = new GroupStore (elementNode){
          ParentGUID=(parentNode!=null)?parentNode.GUID:Guid.Empty
        }.Serialize(),
        Name = elementNode.Name,
        IDG = (dbParentGroup.ID != 0) ? new int?(dbParentGroup.ID) : new int?()
      };

      stg.Save(entity, true);

      r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Vehicle, new GroupOrElementInfo[] { elementNode });

      return new JNodeEx(entity.Convert(), "", new Dictionary<string, string>());
    }

  }

}
