/*
 * Turns an organization's rule items into one string per rule, built from the rule ID, rule update
 * time, car ID and newest car update time, and copies the organization details from the first
 * rule.
 */
using DBLayer;
using System;
using System.Linq;

namespace WebMapRSNET {
  class DBRuleSnapshotOrg {
    public readonly DBRuleSnapshotItem[] Rules;
    public readonly string[] Snapshot;
    public readonly int OrgID;
    public readonly string OrgName;
    public readonly Guid OrgUID;

    public DBRuleSnapshotOrg(DBRuleSnapshotItem[] rules) {
      Rules = rules;
      // Sorting by rule ID keeps the strings in a fixed order. A null IDCAR becomes 0 and an empty
      // Cars array gives "none", e.g. "7*<updated>*0*none*".
      Snapshot = rules.OrderBy(p => p.MRule.ID).Select(p => $"{p.MRule.ID}*{p.MRule._Updated}*{p.MRule.IDCAR ?? 0}*{(p.Cars.Any() ? p.Cars.Max(c => c._Updated).ToString() : "none")}*").ToArray();
      // With no rules, OrgID stays 0, OrgName null and OrgUID Guid.Empty.
      if (rules.Length > 0) {
        OrgID = rules.First().MRule.IDC;
        OrgName = rules.First().OrgName;
        OrgUID = rules.First().OrgUID;
      }
    }
  }

  public class DBRuleSnapshot : BaseEntity {
    public DBRuleSnapshot() {
    }

    public int IDC { get; set; }
    public DateTime RuleUpdated { get; set; }
    public int IDOBJECT { get; set; }
    public DateTime ObjectUpdated { get; set; }
  }


}
