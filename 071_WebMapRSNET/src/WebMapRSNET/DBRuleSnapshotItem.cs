/*
 * Data holders for rule snapshots. The first pairs one rule with its car list, cars and owning
 * organization. The second keeps an organization's four update times and reports the newest as one
 * value.
 */
using DBLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WebMapRSNET {
  public class DBRuleSnapshotItem {
    public Dictionary<Guid, bool> LinkedRules;
    public DBRuleSnapshotItem() {
    }

    public DBMRule MRule { get; set; }
    public DBCarList CarList { get; set; }
    public string OrgName { get; set; }
    public Guid OrgUID { get; set; }
    public SimpleObjectItem[] Cars { get; set; }
  }
  public class GetOrgUpdatedItem {
    public GetOrgUpdatedItem(){}
    public int ID { get; set; }
    public Guid UID { get; set; }
    public string Name { get; set; }
    public DateTime Org { get; set; }
    public DateTime Cars { get; set; }
    public DateTime Geos { get; set; }
    public DateTime Props { get; set; }
    /// <summary>
    /// Sorts the four times newest first and takes the first. The array always has four entries, so
    /// First cannot throw; if Cars is the latest, the result equals Cars.
    /// </summary>
    public DateTime LastUpdated => new DateTime[] { Org, Cars, Geos, Props }.OrderByDescending(p => p).First();
  }




}
