/*
 * Builds the tree of an organization's elements of one type for the settings resources.
 * GetElementsTree reads the elements inside a short-lived read-only storage scope, groups them by
 * parent group id, and hands that grouping to TempGF, whose constructor recursively builds child
 * nodes from it.
 */
using AutoGRAPH.Extensions;
using ZennoDor.Extenders;
using DBLayer;
using Microsoft.Extensions.DependencyInjection;
using Shared;
using System;
using System.Linq;

namespace Map.Extensions.Settings.Resources
{
  using GarraTix;
  internal static class ModuleSettingsTemplate_Extenders
  {
    internal static TempGF[] GetElementsTree(this IGlobalSettings s, int idorg, ElementType etype)
    {
      string orgName = "";
      System.Collections.Generic.Dictionary<int, SimpleObjectItem[]> objects;
      using(var dbs = ZennoDor.Classes.GlobalSettings.Container.GetService<DBStorageReadonly>())
      {
        // Throws with the localized missing-organization message if the organization id is
        // unknown; its name later replaces the root items' names.
        orgName = dbs.Orgs.Find(idorg).ThrowIfNull(Localizer.Common.CantFindOrg).Name;
        // A null parent group id is grouped under key 0, so key 0 holds the root items; e.g. a
        // root with ID 3 and two items with IDG 3 give {0: [root], 3: [both items]}.
        objects = dbs.GetElements(etype).Where(
          p => p.IDC == idorg
        ).Convert().GroupBy(
          p => p.IDG.GetValueOrDefault()
        ).ToDictionary(
          p => p.Key,
          p => p.ToArray()
        );
      }
      // No root items yields an empty array, not null.
      if(objects.TryGetValue(0, out SimpleObjectItem[] items) == false)
        return new TempGF[0];
      foreach(var g in items)
        g.Name = orgName;
      return items.Select(
          p => new TempGF(p,Guid.Empty, uid => s.GetImageProps(etype, uid, InheritType.FromGroup, ElementType.Empty), objects)
        ).ToArray();
    }
    public sealed class TempGF
    {
      public Guid id { get; }
      public Guid parentId { get; }
      public string name { get; }
      public string image { get; }
      public int type { get; }
      public TempGF[] items { get; }
      internal TempGF(SimpleObjectItem obj, Guid parentID, Func<Guid, MainImageProps> getMainImage, System.Collections.Generic.Dictionary<int, SimpleObjectItem[]> groupedByParentGroup)
      {
        id = obj.UID;
        name = obj.Name;
        parentId = parentID;
        type =  (int)obj.Type;
        if(obj.Type == GroupNodeType.Group)
        {
          var mainImg = getMainImage.Invoke(obj.UID);
          // Groups with image properties get the formatted image name and its HTML color joined by
          // a slash; groups without them, and all other nodes, get an empty string.
          image = mainImg != null ? Map.Extensions.Extenders.ImageUrl.FormatImageName(mainImg.image) + "/" + Map.Extensions.Extenders.ImageUrl.ToHtmlColor(mainImg, false) : "";
        }
        else
          image = "";
        // Children are looked up only for Group nodes, by the node's integer ID, and sorted by
        // name. Other node types and childless groups get null rather than an empty array.
        items = obj.Type != GroupNodeType.Group ? null :
        (
          groupedByParentGroup.TryGetValue(obj.ID, out SimpleObjectItem[] children) == false ?
            null
            :
            children.OrderBy(p=>p.Name).Select(p =>
                new TempGF(p,obj.UID, getMainImage, groupedByParentGroup)
                ).ToArray()
        );
      }
    }
  }
}
