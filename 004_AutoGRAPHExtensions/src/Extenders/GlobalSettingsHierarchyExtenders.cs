namespace AutoGRAPH.Extensions.Extenders
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using DBLayer;
  using GarraTix;

  /// <summary>
  /// Counts over an organisation's trees for 066's list and node builders.
  /// </summary>
  public static class GlobalSettingsHierarchyExtenders
  {
    /// <summary>
    /// The elements under each of the groups (the whole branch, as the settings' tree holds it) that pass the filter (all
    /// when it is null); a group the tree does not hold has none.
    /// </summary>
    public static Dictionary<int, Guid[]> HierarchyElementUIDs( this IGlobalSettings settings, DBStorage stg, ElementType elementType, int[] groupIds, Func<GroupOrElementInfo, bool> filter = null )
    {
        IQueryable<BaseOrganizationItem> rows =
            elementType == ElementType.Device ? stg.Cars :
            elementType == ElementType.GeoFence ? stg.Geos :
            elementType == ElementType.Driver ? stg.Drivers :
            elementType == ElementType.Implement ? stg.Implements :
            throw new NotSupportedException(elementType.ToString());
        var uids = rows.Where(p => groupIds.Contains(p.ID)).Select(p => new { p.ID, p.UID }).ToArray();
        var tree = settings.GetElements(elementType).ElementGuids;
        return uids.ToDictionary(p => p.ID, p => tree.TryGetValue(p.UID, out var node) ? node.Flatten(filter).Select(n => n.GUID).ToArray() : new Guid[0]);
    }

    /// <summary>
    /// The number of the elements HierarchyElementUIDs gives under each of the groups.
    /// </summary>
    public static Dictionary<int, int> HierarchyElementCount( this IGlobalSettings settings, DBStorage stg, ElementType elementType, int[] groupIds, Func<GroupOrElementInfo, bool> filter = null )
    {
        return settings.HierarchyElementUIDs(stg, elementType, groupIds, filter).ToDictionary(p => p.Key, p => p.Value.Length);
    }
  }
}
