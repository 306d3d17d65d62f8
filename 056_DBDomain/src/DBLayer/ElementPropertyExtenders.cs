/*
 * Looks up property rows. FindValue returns the string value of the first row with a matching
 * name, or a default. GetValueAt picks the row valid at a UTC moment, using the current time when
 * none is given.
 */
using System;
using System.Linq;
using System.Collections.Generic;


namespace DBLayer
{
  public static class ElementPropertyExtenders
  {
    public static string FindValue(this DBElementProperty[] props, string name, string defaultValue = "")
    {
      var prop = props.FirstOrDefault(p => p.Name == name);

      if (prop == null)
        return defaultValue;

      return prop.ValueString;
    }

    public static DBElementProperty GetValueAt(this IEnumerable<DBElementProperty> entries, DateTime? dtUTC)
    {
      dtUTC = dtUTC ?? DateTime.UtcNow;

      // Sorting by start (null first), then by end (null last), makes the earliest-starting valid
      // row win when windows overlap.
      var items = entries.OrderBy(p => p.SD ?? DateTime.MinValue).ThenBy(p => p.ED ?? DateTime.MaxValue).ToArray();
      if (items.Length == 0)
        return null;

      foreach (var itm in items)
        if (itm.IsValueAt(dtUTC.Value))
          return itm;

      return null;
    }
  }
}
