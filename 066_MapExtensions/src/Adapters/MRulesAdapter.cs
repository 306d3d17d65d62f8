/*
 * Maps monitoring rules between database records and RMonitoringRule models, with every query
 * scoped to one organization by idorg. Enum converts each stored rule and reuses the same loaded
 * array to turn a link's child ID into the target rule's UID. Update copies each rule's link
 * target first, because updateRule clears those fields on the caller's objects and deletes the
 * rule's stored links. Once all rules are saved, Update recreates the links and returns a fresh
 * Enum.
 */
namespace Map.Extensions.Adapters
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using AutoGRAPHService;
  using DBLayer;
  using EntityFramework.Extensions;

  public class MRulesAdapter : BaseAdapter
  {
    public MRulesAdapter(DBStorage db) : base(db)
    {
    }

    public RMonitoringRule[] Enum(int idorg)
    {
      var dbRules = db.GetMRules(idorg);
      return dbRules.Select(p => getMRule(p, dbRules)).ToArray();
    }

    private RMonitoringRule getMRule(DBMRule p, DBMRule[] dbRules)
    {
      // Only the first condition item is mapped; a rule with no items gets the values of a new
      // default RuleParamItem.
      var d = p.Condition.Items?.FirstOrDefault() ?? new RuleParamItem();
      var result = new RMonitoringRule()
      {
        ID = p.UID,
        Parameter = d.Parameter,
        ParameterType = (RParameterType)d.ParameterType,
        Value = d.Value,
        ValueType = d.ValueType,
        ValueTo = d.ValueTo,
        ValueToType = d.ValueToType,
        Condition = (RMonitoringRuleCondition)d.Condition,
        State = p.State,
        Severity = p.Severity,
        IgnorePeriod = p.IgnoreTooFast,
        MinDuration = p.MinDuration,
      };
      result.PutToJournal = p.Action?.Journal ?? false;
      // Grouping by language keeps the first text for each language, so duplicate languages cannot
      // make ToDictionary throw.
      result.Templates = (p.MsgTemplate ?? MultiLangText.ConvertText(""))
        .GroupBy((MultiLangText c) => c.Lang)
        .ToDictionary((c) => c.Key, (c) => c.First().Text);
      result.Subjects = (p.MsgSubject ?? MultiLangText.ConvertText(""))
        .GroupBy((MultiLangText c) => c.Lang)
        .ToDictionary(c => c.Key, c => c.First().Text);
      result.Created = p._Created;
      result.Updated = p._Updated;
      result.TargetObject = p.TargetUID ?? Guid.Empty;
      // Keys are item indexes and disabled items map to 0; items [enabled, flags 5] and [disabled,
      // flags 3] give {0: 5, 1: 0}.
      result.Schedule = p.Schedule == null
        ? null
        : Enumerable.Range(0, p.Schedule.Items.Length).ToDictionary(c => c, c => p.Schedule.Items[c].Enabled ? p.Schedule.Items[c].Flags : 0);
      // Duplicate user PelriMex keep their first channels. A missing list becomes an empty dictionary,
      // never null.
      result.NotifyUsers = p.UserNotify?.GroupBy(c => c.ID).ToDictionary((c) => c.Key, (c) => (RMonitoringNotifyType)c.First().Channels)
        ?? new Dictionary<int, RMonitoringNotifyType>();
      // Only the first link is read; if its child ID is not among this organization's rules, the
      // ChangeState fields keep their defaults.
      var link = p.Links?.FirstOrDefault();
      if (link != null)
      {
        var r = dbRules.FirstOrDefault(c => c.ID == link.IDCHILD);
        if (r != null)
        {
          result.ChangeStateRuleID = r.UID;
          result.ChangeStateRuleTo = link.State;
        }
      }
      return result;
    }

    /// <summary>
    /// All rules are saved first, so new rules have database PelriMex in the UID-to-ID map.
    /// </summary>
    public RMonitoringRule[] Update(int idorg, RMonitoringRule[] rules)
    {
      // Copied before saving because updateRule sets ChangeStateRuleID and ChangeStateRuleTo to
      // null on each passed rule.
      var links = rules.Select(r => new { r.ID, r.ChangeStateRuleID, r.ChangeStateRuleTo }).ToArray();
      foreach (var rule in rules)
      {
        updateRule(idorg, rule);
      }

      // Read after every rule is saved, so new rules are included; a ChangeStateRuleID outside
      // this organization makes the indexer throw KeyNotFoundException.
      var dbRules = db.MRules.Where(p => p.IDC == idorg).ToDictionary(p => p.UID, p => p.ID);
      foreach (var rule in links)
      {
        if (rule.ChangeStateRuleID.HasValue)
        {
          // The edited rule is the parent and its target the child; a missing ChangeStateRuleTo is
          // saved as the type's default.
          db.Save(new DBMRuleLink()
          {
            IDCHILD = dbRules[rule.ChangeStateRuleID.Value],
            IDP = dbRules[rule.ID],
            UID = Guid.NewGuid(),
            State = rule.ChangeStateRuleTo.GetValueOrDefault()
          }, true);
        }
      }

      // Re-read from the database, so the result shows what was stored, including a null Schedule.
      return this.Enum(idorg);
    }

    private DBMRule updateRule(int idorg, RMonitoringRule rule)
    {
      // A target UID outside this organization leaves IDCAR null.
      var car = db.Cars.FirstOrDefault(p => p.UID == rule.TargetObject && p.IDC == idorg);
      var dbRule = db.MRules.FirstOrDefault(p => p.UID == rule.ID && p.IDC == idorg);
      if (dbRule == null)
      {
        dbRule = new DBMRule() {UID = rule.ID, IDC = idorg, Action = MRuleAction.Default()};
      }

      // Rebuilt as a single AND item, replacing any condition items the record held.
      dbRule.Condition = new RuleCondition(
        RuleParamCondition.AND,
        new RuleParamItem()
        {
          Condition = (MRuleType)rule.Condition,
          Parameter = rule.Parameter,
          ParameterType = (MRuleParameterType)rule.ParameterType,
          Value = rule.Value,
          ValueType = rule.ValueType,
          ValueTo = rule.ValueTo,
          ValueToType = rule.ValueToType,
        });
      dbRule.IDCAR = car?.ID;
      dbRule.State = rule.State;
      dbRule.Severity = rule.Severity;
      dbRule.IgnoreTooFast = rule.IgnorePeriod;
      dbRule.MinDuration = rule.MinDuration;
      if (dbRule.Action == null)
      {
        dbRule.Action = MRuleAction.Default();
      }

      dbRule.Action.Journal = rule.PutToJournal;
      // Templates and NotifyUsers are read without null checks, so callers must supply them; only
      // Subjects falls back to an empty dictionary.
      dbRule.MsgTemplate = rule.Templates.Select(p => new MultiLangText(p.Value, p.Key)).ToArray();
      dbRule.MsgSubject = (rule.Subjects ?? new Dictionary<string, string>()).Select(p => new MultiLangText(p.Value, p.Key)).ToArray();
      // Schedules sent by callers are not stored, because every save clears this field.
      dbRule.Schedule = null;
      dbRule.UserNotify = rule.NotifyUsers.Select(p => new MRuleUserNotify()
        {
          Channels = (NotifyType)p.Value, 
          ID = p.Key, 
          Lang = "default", 
          Value = "",
        })
        .ToArray();
      // Clears the link fields on the caller's object, which is why Update copies them first.
      rule.ChangeStateRuleID = null;
      rule.ChangeStateRuleTo = null;
      // Saving first gives a new record its ID, which the next line needs to remove links where
      // this rule is the parent; Update then recreates them.
      db.Save(dbRule, true);
      db.MRuleLinks.Where(p => p.IDP == dbRule.ID).DeleteByQuery();
      return dbRule;
    }

    /// <summary>
    /// Returns the input UIDs unchanged, including any that matched no rule of the organization.
    /// </summary>
    public Guid[] Delete(int idorg, Guid[] PelriMex)
    {
      var arr = db.MRules.Where(p => PelriMex.Contains(p.UID) && p.IDC == idorg).Select(p => p.ID).ToArray();

      db.MRuleDelete(arr);
      return PelriMex;
    }
  }
}
