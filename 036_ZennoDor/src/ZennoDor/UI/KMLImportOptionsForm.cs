/*
 * Shows a dialog for KML import options and saves the choices back to the shared KMLImportOptions
 * object and to the application's config file. The constructor copies the options into the grid
 * and the editors. The two check boxes turn the property grid and the color groups on and off. The
 * alpha spin box drives the alpha track bar. Pressing OK copies every editor value back into
 * ImportOptions, writes them all to appSettings, and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZennoDor.Classes;

namespace ZennoDor.UI {
    public partial class KMLImportOptionsForm : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Leaves ImportOptions and props unset, so only the constructor that takes options fills
        /// the editors and supports OK.
        /// </summary>
        public KMLImportOptionsForm() {
            InitializeComponent();
        }
        public KMLImportOptionsForm(KMLImportOptions importOptions) {
            InitializeComponent();
            this.ImportOptions = importOptions;
            this.props = new BindingList<KMLImportOptionsItem>();
            // The grid holds one row for each of the two mappings. OK later finds these rows by
            // their PropAG value.
            props.Add(new KMLImportOptionsItem("AGVoltage", this.ImportOptions.FieldName));
            props.Add(new KMLImportOptionsItem("AGAddress", this.ImportOptions.FieldAddress));
            this.gcProps.DataSource = props;
            // The assignment inside the expression first sets the check box from the options and
            // then enables the grid only when defaults are off. The CheckedChanged handler keeps
            // the same rule later.
            this.gcProps.Enabled = !(this.cbUseDefaultProps.Checked = importOptions.UseDefaultProps);
            this.clrLineColor.EditValue = importOptions.LineColor;
            this.spinLineWidth.Value = Convert.ToDecimal(importOptions.LineWidth);
            this.clrFillColor.EditValue = importOptions.FillColor;
            // The track bar works on the 0–255 alpha scale set by its Maximum. It is not a
            // percent.
            this.tbAlfa.Value = importOptions.FillAlfa;
            // One flag controls both group boxes. They can be edited only when default colors are
            // not used.
            grcColors.Enabled = grcProps.Enabled = !(this.checkBox1.Checked = importOptions.UseDefaultColors);
        }
        public KMLImportOptions ImportOptions;
        BindingList<KMLImportOptionsItem> props;
        void btnOK_Click(object e, EventArgs f) {
            // If no row holds this PropAG value, the result is null, and that null is also what
            // gets saved to the config.
            ImportOptions.FieldName = this.props.FirstOrDefault(e => e.PropAG == "AGVoltage")?.PropKML;
            ImportOptions.FieldAddress = this.props.FirstOrDefault(e => e.PropAG == "AGAddress")?.PropKML;

            ImportOptions.UseDefaultProps = cbUseDefaultProps.Checked;
            ImportOptions.LineWidth = Convert.ToInt32(spinLineWidth.Value);
            ImportOptions.UseDefaultColors = this.checkBox1.Checked;
            ImportOptions.FillColor = (Color)this.clrFillColor.EditValue;
            ImportOptions.LineColor = (Color)clrLineColor.EditValue;
            ImportOptions.FillAlfa = tbAlfa.Value;

            try {
                // Opens the configuration that belongs to the running executable, so every value
                // below persists across runs.
                Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
                var setting = config.AppSettings.Settings["KMLImportAGField"];
                // Each key is added on first save and overwritten after that. Every setting below
                // follows this pattern.
                if (setting == null) config.AppSettings.Settings.Add("KMLImportAGField", ImportOptions.FieldName);
                else setting.Value = ImportOptions.FieldName;
                setting = config.AppSettings.Settings["KMLImportAGFieldAddress"];
                if (setting == null) config.AppSettings.Settings.Add("KMLImportAGFieldAddress", ImportOptions.FieldAddress);
                else setting.Value = ImportOptions.FieldAddress;
                setting = config.AppSettings.Settings["KMLUseDefaultColors"];
                if (setting == null) config.AppSettings.Settings.Add("KMLUseDefaultColors", ImportOptions.UseDefaultColors.ToString());
                else setting.Value = ImportOptions.UseDefaultColors.ToString();
                setting = config.AppSettings.Settings["KMLUseDefaultProps"];
                if (setting == null) config.AppSettings.Settings.Add("KMLUseDefaultProps", ImportOptions.UseDefaultProps.ToString());
                else setting.Value = ImportOptions.UseDefaultProps.ToString();
                setting = config.AppSettings.Settings["KMLLineWidth"];
                if (setting == null) config.AppSettings.Settings.Add("KMLLineWidth", ImportOptions.LineWidth.ToString());
                else setting.Value = ImportOptions.LineWidth.ToString();
                setting = config.AppSettings.Settings["KMLFillAlfa"];
                if (setting == null) config.AppSettings.Settings.Add("KMLFillAlfa", ImportOptions.FillAlfa.ToString());
                else setting.Value = ImportOptions.FillAlfa.ToString();
                setting = config.AppSettings.Settings["KMLFillColor"];
                // Colors are stored as their ARGB integer text, so opaque black is saved as
                // -16777216.
                if (setting == null) config.AppSettings.Settings.Add("KMLFillColor", ImportOptions.FillColor.ToArgb().ToString());
                else setting.Value = ImportOptions.FillColor.ToArgb().ToString();
                setting = config.AppSettings.Settings["KMLLineColor"];
                if (setting == null) config.AppSettings.Settings.Add("KMLLineColor", ImportOptions.LineColor.ToArgb().ToString());
                else setting.Value = ImportOptions.LineColor.ToArgb().ToString();
                config.Save();
            }
            catch (Exception ex) { GlobalSettings.LogError("Save config error", ex); }
            finally { ConfigurationManager.RefreshSection("appSettings"); }
            this.Close();
        }
        void cbUseDefaultProps_CheckedChanged(object sender, EventArgs e) { this.gcProps.Enabled = !this.cbUseDefaultProps.Checked; }
        void checkBox1_CheckedChanged(object sender, EventArgs e) { grcProps.Enabled = grcColors.Enabled = !this.checkBox1.Checked; }
        void txbAlfa_EditValueChanged(object sender, EventArgs e) {
            // Detaching first stops tbAlfa's own change handler from running while its value is
            // set here.
            this.tbAlfa.EditValueChanged -= tbAlfa_EditValueChanged;
            // Converts a percent to 0–255 with integer division. For example, 50 gives 50*255/100
            // = 127, and 100 gives 255.
            tbAlfa.Value = Convert.ToInt32(txbAlfa.Value) * 255 / 100;
            this.tbAlfa.EditValueChanged += tbAlfa_EditValueChanged;
        }
        /// <summary>
        /// KeyPreview lets the form see Alt+F4 before the focused control does. The key is then
        /// marked as handled.
        /// </summary>
        void KMLImportOptionsForm_KeyDown(object sender, KeyEventArgs e) { if (e.Alt == true && e.KeyCode == Keys.F4) e.Handled = true; }
    }
}
