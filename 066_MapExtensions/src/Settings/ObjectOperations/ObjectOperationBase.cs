/*
 * Holds the move, rename and delete logic shared by the device, driver and geofence operations,
 * and keeps the database (stg) and the in-memory element tree in r.Settings in step. Each
 * operation returns at once when r.Items is empty, checks rights through ChangeObjects.ByElement,
 * writes the entities, and only then updates the matching nodes in the settings tree. Subclasses
 * supply the entity type for groupChange and delete and implement Create themselves. Cache and Bus
 * come from the global container rather than the constructor, so that container must be set up
 * before any operation is built.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Map.Extensions.Settings.ObjectOperations {
  public abstract class ObjectOperationBase {

    /// <summary>
    /// Storage used for every read and write; r carries the items being acted on, their
    /// organization, element type and loaded settings.
    /// </summary>
    protected readonly DBStorage stg;
    protected readonly PreloadObjectResult r;
    protected readonly ICacheStore Cache;

    protected readonly IUrlFactory UrlFactory;

    protected readonly BrariNo.IMessageBus Bus;

    private readonly IUserInfo currentUser;

    /// <summary>
    /// Appended to the not-found message when delete cannot locate the organization's root group.
    /// </summary>
    private const string ROOT_GROUP = " (root group)";
    protected ObjectOperationBase(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory) {
      this.stg = stg;
      this.r = r;
      this.currentUser = currentUser;
      UrlFactory = urlFactory;
      Cache = ZennoDor.Classes.GlobalSettings.Container.Resolve<ICacheStore>();
      Bus = ZennoDor.Classes.GlobalSettings.Container.Resolve<BrariNo.IMessageBus>();
    }

    public abstract void GroupChange(int newGroupID);

    public abstract void Delete();

    public abstract JNodeEx Create(JSTreeNodeType nType);

    /// <summary>
    /// Moves every item in r.Items under newGroupID, first in the database and then in the settings
    /// tree.
    /// </summary>
    protected void groupChange<T>(int newGroupID) where T : BaseOrganizationItem {
      if (!r.Items.Any()) return;
      ElementTypeOption et = ChangeObjects.ByElement[r.ElementType];
      et.HasRight(r.Item.Type, ActionType.Change, r.Item.IDC, currentUser);
      // Runs before any entity is touched, so a move that would put a group under its own subtree
      // is refused before anything is written.
      checkRings<T>(newGroupID);
      foreach (var b in r.Items) {
        // An item with no IDG, or a group dropped onto itself, aborts the move with CantDragDrop.
        if (!b.IDG.HasValue || b.ID==newGroupID)
          throw new WebAccessException(Localizer.Common.CantDragDrop);

        b.IDG = newGroupID;
        stg.Save(b, false);
      }
      // All staged moves are committed together in one SaveChanges.
      stg.SaveChanges();
      // The target's UID is looked up within the current organization only, and First throws if no
      // such element exists.
      Guid newGroupUID = stg.GetElements(r.ElementType).First(p => p.ID==newGroupID && p.IDC == r.Org.ID).UID;

      Elements elements = r.Settings.GetElements(r.ElementType, true);
      GroupOrElementInfo group;
      foreach (var e in r.Items) {
        GroupOrElementInfo paren;
        // A node is re-parented in memory only when both it and the target group are present in
        // the loaded tree; otherwise it is skipped without error.
        if (elements.TryGetElement(e.UID, out group) && elements.TryGetElement(newGroupUID, out paren))
          group.Parent = paren;
      }
    }

    public void Rename(string newName) {
      if (!r.Items.Any()) return;
      ElementTypeOption et = ChangeObjects.ByElement[r.ElementType];
      et.HasRight(r.Item.Type, ActionType.Change,r.Org.ID, currentUser);

      // The Select sets Name on each entity lazily as the foreach enumerates it, just before
      // stg.Rename is called for that entity.
      foreach (BaseOrganizationItem b in r.Items.Select((BaseOrganizationItem p) => {
        p.Name = newName; return p;
      }))
        stg.Rename(b, newName);
      stg.SaveChanges();

      Elements elements = r.Settings.GetElements(r.ElementType, true);
      GroupOrElementInfo element;

      // Brings the cached tree names in line with the renamed rows.
      foreach (var e in r.Items)
        if (elements.TryGetElement(e.UID, out element))
          element.Name = newName;
    }

    /// <summary>
    /// For each group in r.Items, takes the group-only keys HierarchyKeys returns for it; if
    /// newGroupID is among them, the move is refused.
    /// </summary>
    protected void checkRings<T>(int newGroupID) where T : BaseOrganizationItem {
      var set = stg.Set<T>();
      foreach (var p in r.Items)
        if (p.Type == GroupNodeType.Group)
          if (set.HierarchyKeys(p.ID, c => c.Type == GroupNodeType.Group).Contains(newGroupID))
            throw new WebAccessException(Localizer.Common.CantDragDrop);
    }

    /// <summary>
    /// Replaces NewSettings of the first module whose ClassName matches (ignoring case, so
    /// "serialnumber" matches "SerialNumber") with a one-element array wrapping value; returns
    /// false when no module matches.
    /// </summary>
    protected bool setSettings<T>(CustomStoreModuleClass[] from, string className, T value) where T : IAutoGRAPHSettings {
      for (int i = 0; i < from.Length; i++) {
        if (string.Compare(from[i].ClassName, className, StringComparison.InvariantCultureIgnoreCase) == 0) {
          from[i].NewSettings = new AutoGRAPHSettings[] { new AutoGRAPHSettings(value) };
          return true;
        }
      }
      return false;
    }

    protected void delete<T>() where T : BaseOrganizationItem {
      if (!r.Items.Any()) return;
      List<Guid> deleted = new List<Guid>();
      ElementTypeOption et = ChangeObjects.ByElement[r.ElementType];
      // Throws with the not-found message plus " (root group)" when the organization has no root
      // group.
      T rootGroup = Validators.ThrowIfNull(stg.GetRootGroup<T>(r.Org.ID), Localizer.Common.CantFindObject + ROOT_GROUP);
      et.HasRight(r.Item.Type, ActionType.Delete, r.Org.ID, currentUser);
      // The root group is skipped without error, so it is never deleted even when it is selected.
      foreach (var b in r.Items.Where(p => p.ID != rootGroup.ID)) {
        stg.DeleteItem(b);
        deleted.Add(b.UID);
      }
      // The shell provider is told to drop nodes only when at least one item was deleted.
      if (deleted.Any())
        r.Settings.CurrentDataHandler.ShellProvider.DeleteElementNodes(r.ElementType, deleted.ToArray());
    }

  }
}
