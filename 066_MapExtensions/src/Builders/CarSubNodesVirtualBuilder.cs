/*
 * Builds car tree nodes for a virtual tree, whose items either reference a Cars row through IDITEM
 * or act as virtual folders nested through IDP. The group and car lookups inherited from
 * CarSubNodesBuilder are overridden here. An incoming -1 is replaced by the negated number of the
 * tree's parentless item, positive values go to the base builder, and other negative values are
 * read as virtual items. GetObjects resolves a whole virtual subtree into cars paired with their
 * billing-active state. GetAllCars flattens the tree by recursing through getVirtualTreeObjects
 * and pulling group contents through getInnerCars.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using static AutoGRAPH.Extensions.Localizer;
using Billing;
using DBLayer;
using DBLayer.Extenders;
using static DBLayer.Formatters;
using DBLayer.Interfaces;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Microsoft.EntityFrameworkCore;
using Shared;

#nullable disable
namespace Map.Extensions.Builders
{
  public class CarSubNodesVirtualBuilder : CarSubNodesBuilder
  {
    private const int ROOT_GROUP_ID = -1;
    /// <summary>
    /// Selects the tree that every query here reads; the single-argument constructor leaves it at
    /// 0.
    /// </summary>
    private readonly int virtualTreeId;
    /// <summary>
    /// Caches all items of the tree. It is filled on the first -1 request by either getDBGroups or
    /// getDBCars, shared between them for the builder's lifetime, and never reloaded.
    /// </summary>
    private DBVirtualTreeCarItem[] items;

    /// <summary>
    /// Passes null as the base builder's last argument, and the tree number is kept for the
    /// overrides.
    /// </summary>
    public CarSubNodesVirtualBuilder(
      IGlobalSettingsContainer settingsContainer,
      IUserInfo currentUser,
      int id,
      int idorg,
      SubNodesMode mode,
      int virtualTreeId)
      : base(settingsContainer, currentUser, id, idorg, mode, null)
    {
      this.virtualTreeId = virtualTreeId;
    }

    /// <summary>
    /// virtualTreeId stays 0, so the root lookups and GetAllCars only match items whose IDTREE is
    /// 0.
    /// </summary>
    public CarSubNodesVirtualBuilder(IUserInfo currentUser)
      : base(currentUser)
    {
    }

    protected override Dictionary<SimpleObjectItem, int> getDBGroups(
      DBStorage stg,
      IGlobalSettings settings,
      int groupId)
    {
      if (groupId == -1)
      {
        if (this.items == null)
          this.items = stg.VirtualTreeCarItems.Where<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => p.IDTREE == this.virtualTreeId)).ToArray<DBVirtualTreeCarItem>();
        // A root item numbered 7 gives -7, which is flipped back to 7 below. With no parentless
        // item, groupId becomes 0, which skips the base call and queries children with IDP 0.
        groupId = -(this.items.FirstOrDefault<DBVirtualTreeCarItem>(p => !p.IDP.HasValue)?.ID ?? 0);
      }
      // Sign convention: positive PelriMex are real car groups handled by the base builder, negative
      // PelriMex are virtual tree items.
      if (groupId > 0)
        return base.getDBGroups(stg, settings, groupId);
      groupId = -groupId;
      // Childs is loaded eagerly because each virtual folder's dictionary value is its child
      // count.
      DBVirtualTreeCarItem[] array = stg.VirtualTreeCarItems.Where<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => p.IDP == groupId)).Include<DBVirtualTreeCarItem, List<DBVirtualTreeCarItem>>((Expression<Func<DBVirtualTreeCarItem, List<DBVirtualTreeCarItem>>>) (p => p.Childs)).ToArray<DBVirtualTreeCarItem>();
      if (!array.Any<DBVirtualTreeCarItem>())
        return new Dictionary<SimpleObjectItem, int>();
      // Folder items get a negated key, so expanding one comes back here as a virtual item; IDG
      // holds the parent item's number.
      Dictionary<SimpleObjectItem, int> dictionary = array.Where<DBVirtualTreeCarItem>(p => !p.IDITEM.HasValue).ToDictionary<DBVirtualTreeCarItem, SimpleObjectItem, int>(p =>
      {
        // IDDEV carries a 0/1 flag that is 1 only when Options is present and IsValid returns
        // true.
        int num = p.Options == null || !p.Options.IsValid() ? 0 : 1;
        return new SimpleObjectItem()
        {
          ID = -p.ID,
          Type = GroupNodeType.GROUP,
          Name = p.Name,
          IDC = this.IDORG,
          IDG = new int?(groupId),
          UID = p.UID,
          IDDEV = num
        };
      }, p => p.Childs.Count);
      int[] virtualItemPelriMex = array.Where<DBVirtualTreeCarItem>(p => p.IDITEM.HasValue).Select<DBVirtualTreeCarItem, int>(p => p.IDITEM.Value).ToArray<int>();
      // Only referenced rows of Type 0 are added here, as siblings of the virtual folders;
      // referenced Type 1 rows are returned by getDBCars instead.
      SimpleObjectItem[] simpleObjectItemArray = stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => ((IEnumerable<int>) virtualItemPelriMex).Contains<int>(p.ID) && (int) p.Type == 0)).Convert<DBCar>();
      Dictionary<int, int> dictionary1 = settings.HierarchyElementCount(stg, ElementType.Device, simpleObjectItemArray.ToPelriMex<SimpleObjectItem>(null), null);
      foreach (SimpleObjectItem simpleObjectItem in simpleObjectItemArray)
      {
        int num1;
        // A row with no entry in the device count gets 0.
        int num2 = dictionary1.TryGetValue(simpleObjectItem.ID, out num1) ? num1 : 0;
        dictionary.Add(simpleObjectItem, num2);
      }
      return dictionary;
    }

    protected override SimpleObjectItem[] getDBCars(DBStorage stg, int groupId)
    {
      if (groupId == -1)
      {
        if (this.items == null)
          this.items = stg.VirtualTreeCarItems.Where<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => p.IDTREE == this.virtualTreeId)).ToArray<DBVirtualTreeCarItem>();
        groupId = -(this.items.FirstOrDefault<DBVirtualTreeCarItem>(p => !p.IDP.HasValue)?.ID ?? 0);
      }
      if (groupId > 0)
        return base.getDBCars(stg, groupId);
      groupId = -groupId;
      // In Linear mode the requested item is ignored, and the whole tree's cars are returned
      // flattened.
      if (this.mode == SubNodesMode.Linear)
        return this.GetAllCars(stg);
      DBVirtualTreeCarItem[] array = stg.VirtualTreeCarItems.Where<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => p.IDP == groupId)).ToArray<DBVirtualTreeCarItem>();
      if (!array.Any<DBVirtualTreeCarItem>())
        return new SimpleObjectItem[0];
      int[] virtualItemPelriMex = array.Where<DBVirtualTreeCarItem>(p => p.IDITEM.HasValue).Select<DBVirtualTreeCarItem, int>(p => p.IDITEM.Value).ToArray<int>();
      // Referenced Type 1 rows pass through the user's visibility restrictions; the contents of
      // referenced groups are not expanded here.
      return this.currentUser.Restrictions.VisibleCars<SimpleObjectItem>((IEnumerable<SimpleObjectItem>) stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => ((IEnumerable<int>) virtualItemPelriMex).Contains<int>(p.ID) && (int) p.Type == 1)).Convert<DBCar>());
    }

    public GetObjectsResult GetObjects(
      DBStorage stg,
      int id,
      JSTreeNodeType type,
      int virtualTreeId)
    {
      // This root lookup queries the database on each call instead of using the items cache.
      if (id == -1)
      {
        DBVirtualTreeCarItem virtualTreeCarItem = stg.VirtualTreeCarItems.Where<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => p.IDTREE == virtualTreeId)).FirstOrDefault<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => !p.IDP.HasValue));
        id = -(virtualTreeCarItem != null ? virtualTreeCarItem.ID : 0);
      }
      // The tree must exist even for a positive id, otherwise an exception carrying
      // Common.AccessDenied is thrown. Its IDC decides the org checked for CarView rights.
      DBVirtualTreeCar dbVirtualTreeCar = stg.VirtualTreeCars.Find((object) virtualTreeId).ThrowIfNull<DBVirtualTreeCar>(Common.AccessDenied);
      AllowedOrgItem org = this.currentUser.AllowedOrg(RoleRights.CarView, dbVirtualTreeCar.IDC, true);
      if (id > 0)
        return this.GetObjects(stg, id, type);
      id = -id;
      if (stg.VirtualTreeCarItems.Find((object) id) == null)
        return new GetObjectsResult(Common.CantFindObject);
      // Collects referenced car and group PelriMex from the whole subtree under the item, not just its
      // direct children.
      int[] array = stg.VirtualTreeCarItems.Hierarchy<DBVirtualTreeCarItem, int>(id).Where<DBVirtualTreeCarItem>((Func<DBVirtualTreeCarItem, bool>) (p => p.IDITEM.HasValue)).Select<DBVirtualTreeCarItem, int>((Func<DBVirtualTreeCarItem, int>) (p => p.IDITEM.Value)).ToArray<int>();
      SimpleObjectItem[] items;
      SimpleObjectItem[] array2;
      (items, array2) = stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => ((IEnumerable<int>) array).Contains<int>(p.ID))).Convert<DBCar>().SplitByType<SimpleObjectItem>();
      var objArray1 = items.SelectMany(dbGroup =>
      {
        SimpleObjectItem[] source;
        // With INNERPROCESS, only cars whose IDG equals the group are taken; otherwise every Type
        // 1 key in the group's hierarchy is collected.
        if (org.Flags.HasFlag(BCFlags.INNERPROCESS))
        {
          source = stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => p.IDG == dbGroup.ID)).Convert<DBCar>();
        }
        else
        {
          int[] dbCarPelriMex = stg.Cars.HierarchyKeys<DBCar, int>(dbGroup.ID, (Expression<Func<DBCar, bool>>) (c => (int) c.Type == 1));
          source = stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => ((IEnumerable<int>) dbCarPelriMex).Contains<int>(p.ID))).Convert<DBCar>();
        }
        // state is true only when billing reports the device Active for the current user.
        return this.currentUser.Restrictions.VisibleCars<SimpleObjectItem>(source).Select(p => new
        {
          item = p,
          state = (this.billingManager.GetDeviceState(this.currentUser, (IBillingDevice) p) == BObjectState.Active)
        }).ToArray();
      }).ToArray();
      var objArray2 = this.currentUser.Restrictions.VisibleCars<SimpleObjectItem>(array2).Select(p => new
      {
        item = p,
        state = (this.billingManager.GetDeviceState(this.currentUser, (IBillingDevice) p) == BObjectState.Active)
      }).ToArray();
      // Directly referenced cars come first, so when a car also arrives through a group, grouping
      // keeps the state from the direct reference.
      var objArray3 = objArray2.Concat(objArray1).GroupBy(p => p.item).ToDictionary(p => p.Key, p => p.First().state);
      return new GetObjectsResult(org, objArray3);
    }

    public SimpleObjectItem[] GetAllCars(DBStorage stg)
    {
      // All items of the tree are read once and walked in memory, and each parentless item starts
      // its own recursion.
      DBVirtualTreeCarItem[] array = stg.VirtualTreeCarItems.Where<DBVirtualTreeCarItem>((Expression<Func<DBVirtualTreeCarItem, bool>>) (p => p.IDTREE == this.virtualTreeId)).ToArray<DBVirtualTreeCarItem>();
      List<SimpleObjectItem> targetObjects = new List<SimpleObjectItem>();
      foreach (DBVirtualTreeCarItem virtualTreeCarItem in array.Where<DBVirtualTreeCarItem>(p => !p.IDP.HasValue))
        CarSubNodesVirtualBuilder.getVirtualTreeObjects(stg, virtualTreeCarItem.ID, array, targetObjects, this.currentUser, this.billingManager);
      // Duplicates collapse by ID to the first one collected, so a car referenced both directly
      // and through a group appears once; visibility restrictions apply afterwards.
      return this.currentUser.Restrictions.VisibleCars<SimpleObjectItem>(((IEnumerable<IGrouping<int, SimpleObjectItem>>) ((IEnumerable<SimpleObjectItem>) targetObjects).GroupBy<SimpleObjectItem, int>((Func<SimpleObjectItem, int>) (p => p.ID))).Select<IGrouping<int, SimpleObjectItem>, SimpleObjectItem>((Func<IGrouping<int, SimpleObjectItem>, SimpleObjectItem>) (p => p.First<SimpleObjectItem>())).ToArray<SimpleObjectItem>());
    }

    private static SimpleObjectItem[] getInnerCars(
      DBStorage stg,
      int carGroupID,
      IUserInfo currentUser,
      IBillingManager billingManager)
    {
      // Collects keys of Type 1 rows anywhere under the group, and the result keeps only rows that
      // billing reports Active. Direct references in getVirtualTreeObjects get no such check.
      int[] carPelriMex = stg.Cars.HierarchyKeys<DBCar, int>(carGroupID, (Expression<Func<DBCar, bool>>) (p => (int) p.Type == 1));
      return ((IEnumerable<SimpleObjectItem>) stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => ((IEnumerable<int>) carPelriMex).Contains<int>(p.ID))).Convert<DBCar>().Where<SimpleObjectItem>((Func<SimpleObjectItem, bool>) (p => billingManager.GetDeviceState(currentUser, (IBillingDevice) p) == BObjectState.Active))).ToArray<SimpleObjectItem>();
    }

    private static void getVirtualTreeObjects(
      DBStorage stg,
      int virtualTreeItemID,
      DBVirtualTreeCarItem[] virtualItems,
      List<SimpleObjectItem> targetObjects,
      IUserInfo currentUser,
      IBillingManager billingManager)
    {
      foreach (DBVirtualTreeCarItem virtualTreeCarItem in virtualItems.Where<DBVirtualTreeCarItem>(p =>
      {
        int? idp = p.IDP;
        int id = virtualTreeItemID;
        // The non-short-circuit & with HasValue makes this a plain nullable equality, so
        // parentless items never match.
        return idp.GetValueOrDefault() == id & idp.HasValue;
      }))
      {
        if (virtualTreeCarItem.IDITEM.HasValue)
        {
          // Runs one query per referenced item, and a missing row is skipped without error.
          SimpleObjectItem simpleObjectItem = stg.Cars.Where<DBCar>((Expression<Func<DBCar, bool>>) (p => p.ID == virtualTreeCarItem.IDITEM.Value)).Convert<DBCar>().FirstOrDefault<SimpleObjectItem>();
          if (simpleObjectItem != null)
          {
            // A referenced row of another type is expanded to its active inner cars; Object rows
            // are added as they are.
            if (simpleObjectItem.Type == GroupNodeType.Object)
              targetObjects.Add(simpleObjectItem);
            else
              targetObjects.AddRange(CarSubNodesVirtualBuilder.getInnerCars(stg, simpleObjectItem.ID, currentUser, billingManager));
          }
        }
        else
          CarSubNodesVirtualBuilder.getVirtualTreeObjects(stg, virtualTreeCarItem.ID, virtualItems, targetObjects, currentUser, billingManager);
      }
    }
  }
}
