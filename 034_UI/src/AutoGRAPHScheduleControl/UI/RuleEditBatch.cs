using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Edits a batch of rules (in no file; written from the panel that opens it): its rules are added,
    /// edited and removed here, each through the rule dialog.
    /// </summary>
    public class RuleEditBatch : RuleEditBase
    {
        private readonly ListBox rulesList = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(SCRuleSimple.Name) };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        private readonly Button addButton = new Button { Text = "Add" };
        private readonly Button editButton = new Button { Text = "Edit" };
        private readonly Button removeButton = new Button { Text = "Remove" };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private SCRuleBatch batch;

        public RuleEditBatch()
        {
            buttons.Controls.AddRange(new Control[] { addButton, editButton, removeButton, okButton, cancelButton });
            Controls.AddRange(new Control[] { rulesList, buttons });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            addButton.Click += (s, e) => AddRule(EditSimple(null));
            editButton.Click += (s, e) => ReplaceRule(rulesList.SelectedIndex);
            removeButton.Click += (s, e) => RemoveRule(rulesList.SelectedIndex);
        }

        /// <summary>
        /// Shows the batch (a new, empty one when null) with the rules its items name, and returns it as
        /// edited, or null when the dialog is cancelled.
        /// </summary>
        internal SCRuleBatch EditBatch(SCRuleBatch batch, Dictionary<Guid, ENode> items)
        {
            ItemsById = items;
            this.batch = batch ?? new SCRuleBatch { Rules = new List<SCRuleSimple>() };
            ShowRules();
            return ShowDialog() == DialogResult.OK ? this.batch : null;
        }

        private void AddRule(SCRuleSimple rule)
        {
            if (rule == null)
                return;
            batch.Rules.Add(rule);
            ShowRules();
        }

        private void ReplaceRule(int index)
        {
            if (index < 0)
                return;
            var rule = EditSimple(batch.Rules[index].Clone() as SCRuleSimple);
            if (rule == null)
                return;
            batch.Rules[index] = rule;
            ShowRules();
        }

        private void RemoveRule(int index)
        {
            if (index < 0)
                return;
            batch.Rules.RemoveAt(index);
            ShowRules();
        }

        private SCRuleSimple EditSimple(SCRuleSimple rule)
        {
            using var form = new RuleEditSimple { ItemsById = ItemsById, MinDate = MinDate, MaxDate = MaxDate };
            return form.EditRule(rule);
        }

        private void ShowRules()
        {
            foreach (var rule in batch.Rules.Where(r => r.Item == null && ItemsById != null && ItemsById.ContainsKey(r.RuleGuid)))
                rule.Item = ItemsById[rule.RuleGuid];
            rulesList.DataSource = null;
            rulesList.DataSource = batch.Rules.ToList();
            rulesList.DisplayMember = nameof(SCRuleSimple.Name);
        }
    }
}
