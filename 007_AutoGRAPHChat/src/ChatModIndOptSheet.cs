/*
 * Options page with two lookup editors that offer fixed check intervals in seconds and check
 * periods in days. The designer binds each editor's EditValue to CheckInterval and CheckPeriod on
 * the binding source. The editors show each item's Text and store its Value. The Load handler
 * gives each editor its list and then picks a starting row.
 */
using System;
using GarraTix;

namespace AutoGRAPHChat
{
    public partial class ChatModIndOptSheet : ModuleControl
    {
        /// <summary>
        /// Each Value is a number of seconds, from 5 to 3600.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] CheckIntervalComboBoxItems = new LookUpEditItem[]
        {
            new LookUpEditItem(5, "5 Seconds"),
            new LookUpEditItem(10, "10 Seconds"),
            new LookUpEditItem(20, "20 Seconds"),
            new LookUpEditItem(30, "30 Seconds"),
            new LookUpEditItem(60, "1 Minute"),
            new LookUpEditItem(120, "2 Minutes"),
            new LookUpEditItem(180, "3 Minutes"),
            new LookUpEditItem(300, "5 Minutes"),
            new LookUpEditItem(600, "10 Minutes"),
            new LookUpEditItem(1200, "20 Minutes"),
            new LookUpEditItem(1800, "30 Minutes"),
            new LookUpEditItem(3600, "1 Hour")
        };

        /// <summary>
        /// Each Value is a number of days, from 1 to 7.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] CheckPeriodComboBoxItems = new LookUpEditItem[]
        {
            new LookUpEditItem(1, "1 Day"),
            new LookUpEditItem(2, "2 Days"),
            new LookUpEditItem(3, "3 Days"),
            new LookUpEditItem(4, "4 Days"),
            new LookUpEditItem(5, "5 Days"),
            new LookUpEditItem(6, "6 Days"),
            new LookUpEditItem(7, "7 Days")
        };

        public ChatModIndOptSheet() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DropDownRows is set to the item count, so the 12 intervals and 7 periods each open
        /// without scrolling.
        /// </summary>
        private void ChatModIndOptSheet_Load(object sender, EventArgs e)
        {
            this.cboxCheckInterval.Properties.DataSource = CheckIntervalComboBoxItems;
            cboxCheckInterval.Properties.DropDownRows = CheckIntervalComboBoxItems.Length;
            // The second argument is a row index, not a value. Row 5 holds 120, so the interval
            // starts at "2 Minutes".
            cboxCheckInterval.EditValue = cboxCheckInterval.Properties.GetDataSourceValue(cboxCheckInterval.Properties.ValueMember, 5);

            this.cboxCheckPeriod.Properties.DataSource = CheckPeriodComboBoxItems;
            cboxCheckPeriod.Properties.DropDownRows = CheckPeriodComboBoxItems.Length;
            // Row 1 holds 2, so the period starts at "2 Days".
            cboxCheckPeriod.EditValue = cboxCheckPeriod.Properties.GetDataSourceValue(cboxCheckPeriod.Properties.ValueMember, 1);
        }
    }
}
