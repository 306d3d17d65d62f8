/*
 * Maps the Roles table and compares sets of rights. The Data column packs numeric rights and
 * non-numeric report names into one comma-separated string. Rights and Reports each read their own
 * kind from it, and each setter rewrites Data while keeping the other kind. Compare ranks two
 * rights arrays by the first right that only one of them holds, checking view rights before the
 * rest.
 */
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBLayer
{
  [Table("Roles")]
  public class DBRole : BaseLoggableEntity, INameItem
  {

    public string Name { get; set; }
    public string Color { get; set; }

    [JsonIgnore]
    public string Data { get; set; }

    [JsonIgnore, NotMapped, MessagePackIgnore]
    public RoleRights[] Rights
    {
      get
      {
        // For Data "3,7,sales", Rights yields rights 3 and 7; the report name and any number that
        // is zero or below are dropped.
        return (Data ?? "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(p => int.TryParse(p, out int i) ? (RoleRights)i : 0).Where(p => (int)p > 0).ToArray();
      }

      set
      {
        // Numbers come first, then the current reports, so setting Rights to [5] when Data is
        // "3,sales" gives "5,sales".
        var items = (value ?? new RoleRights[0]).Select(p => ((int)p).ToString()).Concat(Reports).ToArray();
        Data = items.Any() ? items.Aggregate((acc, sel) => acc + "," + sel) : "";
      }
    }

    [JsonIgnore, System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string[] Reports
    {
      get
      {
        // Any entry that parses as an integer is treated as a right, so a report name made only of
        // digits never appears here.
        return (Data ?? "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(p => int.TryParse(p, out int i) ? "" : p).Where(p => !string.IsNullOrEmpty(p)).ToArray();
      }

      set
      {
        var items = Rights.Select(p => ((int)p).ToString()).Concat((value ?? new string[0])).ToArray();
        Data = items.Any() ? items.Aggregate((acc, sel) => acc + "," + sel) : "";
      }
    }

    [JsonIgnore]
    public bool IsGlobal { get; set; }

    [InverseProperty("Role"), JsonIgnore, MessagePackIgnore]
    public List<DBOrgRole> OrgRoles { get; set; }

    public DBRole()
    {
    }
  }

  public static class DBRoleExtensions
  {
    private static readonly RoleRights[] GRights = new[] { RoleRights.GlobalRoleView, RoleRights.GlobalOrgChange, RoleRights.GlobalOrgCreate, RoleRights.GlobalOrgDelete, RoleRights.GlobalRoleChange, RoleRights.GlobalRoleCreate, RoleRights.GlobalRoleDelete };

    public static RoleRightCompare Compare(this RoleRights[] r1, RoleRights[] r2)
    {
      var ommitRights = new[]
      {
        RoleRights.CarView, RoleRights.CarGView, RoleRights.GeoView, RoleRights.GeoGView, RoleRights.MRuleView, RoleRights.UserView, RoleRights.MessageView, RoleRights.OrgView
      };

      // The order of checks is the listed view rights first, then every other enum value except
      // the global rights, which never affect the result.
      var rights = Enum.GetValues(typeof(RoleRights)).Cast<RoleRights>().Except(ommitRights).Except(GRights).ToArray();

      // The first right found in exactly one array decides: More if only r1 has it, Less if only
      // r2 does. For example, r1 = [CarView] and r2 = [GeoView, UserView] gives More, because
      // CarView is checked first.
      foreach (var r in ommitRights)
      {
        var ok1 = Array.IndexOf(r1, r) >= 0;
        var ok2 = Array.IndexOf(r2, r) >= 0;

        if (ok1 & ok2)
          continue;

        if (!ok1 && !ok2)
          continue;

        if (ok1 && !ok2)
          return RoleRightCompare.More;

        if (!ok1 && ok2)
          return RoleRightCompare.Less;
      }

      foreach (var r in rights)
      {
        var ok1 = Array.IndexOf(r1, r) >= 0;
        var ok2 = Array.IndexOf(r2, r) >= 0;

        if (ok1 & ok2)
          continue;

        if (!ok1 && !ok2)
          continue;

        if (ok1 && !ok2)
          return RoleRightCompare.More;

        if (!ok1 && ok2)
          return RoleRightCompare.Less;
      }

      return RoleRightCompare.Equal;
    }
  }
}
