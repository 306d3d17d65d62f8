using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarraTix;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// The schedule's settings (in no file; written from the panel that opens it): the period it plans
    /// and the vehicles it holds a row of rules for.
    /// </summary>
    public class DocSettings : Form
    {
        internal IZennoDor Shell;
        internal Dictionary<Guid, ENode> Entries;
        internal DevExpress.Utils.ImageCollection Images;
        internal Guid[] SelectedKeys;
        internal DateTime StartDate;
        internal DateTime EndDate;

        private readonly CheckedListBox vehiclesList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = nameof(ENode.Name) };
        private readonly DateTimePicker startPicker = new DateTimePicker { Dock = DockStyle.Top };
        private readonly DateTimePicker endPicker = new DateTimePicker { Dock = DockStyle.Top };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public DocSettings()
        {
            buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
            Controls.AddRange(new Control[] { vehiclesList, endPicker, startPicker, buttons });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "Schedule";
        }

        /// <summary>Lists the vehicles, the chosen ones checked, and the period.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (var entry in (Entries?.Values ?? Enumerable.Empty<ENode>()).OrderBy(i => i.Name))
                vehiclesList.Items.Add(entry, SelectedKeys != null && SelectedKeys.Contains(entry.ID));
            startPicker.Value = StartDate < startPicker.MinDate ? DateTime.Today : StartDate;
            endPicker.Value = EndDate < endPicker.MinDate ? DateTime.Today : EndDate;
        }

        /// <summary>On OK the checked vehicles and the period (whole days) are taken.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            SelectedKeys = vehiclesList.CheckedItems.Cast<ENode>().Select(i => i.ID).ToArray();
            StartDate = startPicker.Value.Date;
            EndDate = endPicker.Value.Date;
        }
    }
}
