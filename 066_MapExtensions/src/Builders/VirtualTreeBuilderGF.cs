/*
 * Turns a virtual tree of items into VirtualTreeItemModel nodes, recursing through treeItems by
 * parent ID. Virtual items linked to a database object take that object's UID. Linked plain
 * objects get an image and properties, and linked groups get their direct members from
 * dbObjectsByGroups. Children found in the virtual tree replace those members.
 */
namespace Map.Extensions.Builders
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using GarraTix;
  using AutoGRAPH.Extensions;
  using AutoGRAPH.Extensions.Extenders;
  using DBLayer;
  using Shared;
  using global::Map.Extensions.Models;

  public class VirtualTreeBuilderGF : VirtualTreeBuilder<DBGeoObject>, IVirtualTreeBuilder
  {
    public VirtualTreeBuilderGF(IGlobalSettings settings, IUrlFactory urlFactory, Dictionary<int, DBGeoObject> dbObjects)
        : base(settings, urlFactory, dbObjects)
    {
    }

    protected override TreePropertiesItem getProperties(Guid uid)
    {
      return settings.TreePropertiesDevice<TreePropertiesItem>(uid, false);
    }

    protected override VirtualTreeItemModel buildTargetTree(DBVirtualItemBase item, DBVirtualItemBase[] treeItems)
    {
      var model = new VirtualTreeItemModel(item.UID.ToString(), item.Name)
      {
        parentId = (item.IDP.HasValue ? treeItems.First(p => p.ID == item.IDP.Value).UID : (Guid?)null)?.ToString(),
        virt = !item.IDITEM.HasValue,
        dbid = item.ID
      };
      if (item.IDITEM.HasValue)
      {
        // Throws KeyNotFoundException if the linked object is not in dbObjects.
        var objItem = dbObjects[item.IDITEM.Value];
        // The node id switches from the virtual item's UID to the object's UID, while dbid keeps
        // the virtual item's ID.
        model.id = objItem.UID.ToString();
        if (objItem.Type == GroupNodeType.Node)
        {
          model.imageUrl = settings.GetImage(ElementType.Car, objItem.UID, urlFactory, 100);
          model.data = getProperties(objItem.UID);
          model.type = JSTreeNodeType.Object;
        }
        else
        {
          model.isGroup = true;
          model.items = buildChilds(objItem).OrNull();
          model.type = JSTreeNodeType.Group;
        }
      }
      else
      {
        model.isGroup = true;
      }

      var childs = treeItems.Where(p => p.IDP == item.ID).ToArray();
      // Virtual children overwrite any group members set above and are sorted with groups first,
      // then by text: groups B and A and object C come out as A, B, C.
      if (childs.Any())
      {
        model.items = childs.Select(p => buildTargetTree(p, treeItems))
          .OrderByDescending(p => p.isGroup)
          .ThenBy(p => p.text)
          .ToArray();
      }

      return model;
    }

    protected override VirtualTreeItemModel[] buildChilds(DBGeoObject item)
    {
      // Builds only one level: member groups are flagged isGroup but get no items and, unlike in
      // buildTargetTree, no type.
      return dbObjectsByGroups[item.ID].OrderBy(p => p.Type).ThenBy(p => p.Name).Select(p =>
      {
        var r = new VirtualTreeItemModel(p.UID.ToString(), p.Name)
        {
          virt = false,
          isGroup = p.Type == GroupNodeType.Group,
        };
        if (p.Type == GroupNodeType.Node)
        {
          r.imageUrl = settings.GetImage(ElementType.Car, p.UID, urlFactory, 100);
          r.data = getProperties(p.UID);
        }

        return r;
      }).ToArray();
    }
  }
}
