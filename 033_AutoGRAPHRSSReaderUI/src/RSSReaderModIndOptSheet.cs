/*
 * Options sheet for one module's RSS settings. On Load it fills the interval lookup from a fixed
 * list, and two settings events move values between its editors and a ModIndSettings object. The
 * GetControlSettings handler loads the editors from the object, and the SetControlSettings handler
 * writes the editors back into it.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;

namespace AutoGRAPHRSSReader.UI
{
    public partial class RSSReaderModIndOptSheet : ModuleControl
    {
        /// <summary>
        /// Each Value is the interval in seconds that matches its label, e.g. 3600 for "1 hour".
        /// The lookup stores this Value in EditValue and shows the Display text.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] CheckIntervalComboBoxItems =
{
            new LookUpEditItem(3600, "1 hour"),
            new LookUpEditItem(7200, "2 hours"),
            new LookUpEditItem(10800, "3 hours"),
            new LookUpEditItem(14400, "4 hours"),
            new LookUpEditItem(21600, "6 hours"),
            new LookUpEditItem(43200, "12 hours"),
            new LookUpEditItem(86400, "24 hours"),
        };

        public RSSReaderModIndOptSheet()
        {
            InitializeComponent();
        }
        
        private void RSSReaderModIndOptSheet_Load(object sender, EventArgs e)
        {
            checkIntervalLookUp.Properties.DataSource = CheckIntervalComboBoxItems;

            // Sizes the drop-down so all seven entries show without scrolling.
            checkIntervalLookUp.Properties.DropDownRows = CheckIntervalComboBoxItems.Length;

            // Preselects the value at data source index 1, the 2-hour entry, unless stored settings
            // were applied before Load (the options window applies them before it shows the sheet).
            if (checkIntervalLookUp.EditValue == null)
            {
                checkIntervalLookUp.EditValue = checkIntervalLookUp.Properties.GetDataSourceValue(checkIntervalLookUp.Properties.ValueMember, 1);
            }
        }

        private void RSSReader_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any other settings object leaves the editors unchanged.
            if (e.SettingsObject is not ModIndSettings modIndSettings)
            {
                return;
            }

            URLText.Text = modIndSettings.Url;
            checkIntervalLookUp.EditValue = modIndSettings.CheckInterval;
            ExactTimeCheckBox.Checked = modIndSettings.ExactTime;
        }

        private void RSSReader_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not ModIndSettings modIndSettings)
            {
                return;
            }

            modIndSettings.Url = URLText.Text;

            // The unboxing cast expects EditValue to hold a boxed int Value, which comes from
            // Load's preselection or from a loaded setting.
            modIndSettings.CheckInterval = (int)checkIntervalLookUp.EditValue;

            modIndSettings.ExactTime = ExactTimeCheckBox.Checked;
        }
    }
}
