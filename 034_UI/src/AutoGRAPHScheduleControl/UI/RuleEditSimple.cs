using System;
using System.Linq;
using System.Windows.Forms;

using GarraTix;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Edits one rule (in no file; written from the panel that opens it): the geofence the vehicle must
    /// visit, the planned start and end (each optional) and the rule's place in its batch.
    /// </summary>
    public class RuleEditSimple : RuleEditBase
    {
        internal IZennoDor Shell;

        private readonly ComboBox geofenceBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly CheckBox startCheck = new CheckBox { Text = "Start", Dock = DockStyle.Top };
        private readonly DateTimePicker startPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "g", Dock = DockStyle.Top };
        private readonly CheckBox endCheck = new CheckBox { Text = "End", Dock = DockStyle.Top };
        private readonly DateTimePicker endPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "g", Dock = DockStyle.Top };
        private readonly ComboBox typeBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };

        public RuleEditSimple()
        {
            Controls.AddRange(new Control[] { typeBox, endPicker, endCheck, startPicker, startCheck, geofenceBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            typeBox.Items.AddRange(Enum.GetValues(typeof(SCRuleType)).Cast<object>().ToArray());
            geofenceBox.DisplayMember = nameof(ENode.Name);
            geofenceBox.SelectedIndexChanged += (s, e) => okButton.Enabled = geofenceBox.SelectedItem != null;
        }

        /// <summary>
        /// Shows the rule (a new one with the default times when null) and returns it as edited, or null
        /// when the dialog is cancelled.
        /// </summary>
        internal SCRuleSimple EditRule(SCRuleSimple rule)
        {
            rule ??= new SCRuleSimple { StartDate = GetDefaultSD(), EndDate = GetDefaultED() };
            geofenceBox.Items.AddRange((ItemsById?.Values ?? Enumerable.Empty<ENode>()).OrderBy(i => i.Name).Cast<object>().ToArray());
            geofenceBox.SelectedItem = ItemsById != null && ItemsById.TryGetValue(rule.RuleGuid, out var item) ? item : null;
            okButton.Enabled = geofenceBox.SelectedItem != null;
            startCheck.Checked = rule.StartDate.HasValue;
            startPicker.Value = InPickerRange(rule.StartDate ?? GetDefaultSD());
            endCheck.Checked = rule.EndDate.HasValue;
            endPicker.Value = InPickerRange(rule.EndDate ?? GetDefaultED());
            typeBox.SelectedItem = rule.RuleType;
            if (ShowDialog() != DialogResult.OK)
                return null;

            rule.Item = (ENode)geofenceBox.SelectedItem;
            rule.RuleGuid = rule.Item.ID;
            rule.StartDate = startCheck.Checked ? startPicker.Value : null;
            rule.EndDate = endCheck.Checked ? endPicker.Value : null;
            rule.RuleType = (SCRuleType)typeBox.SelectedItem;
            return rule;
        }

        /// <summary>The time, or the nearest one a date picker can show (a schedule without dates has year 1).</summary>
        private static DateTime InPickerRange(DateTime value) =>
            value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value;
    }
}
