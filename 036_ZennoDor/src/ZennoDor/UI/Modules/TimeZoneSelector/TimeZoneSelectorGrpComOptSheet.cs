/*
 * Provides a time-zone settings sheet. On Load it fills the lookup with each zone's id and display
 * name and selects the id held in the settings field. The host's set event writes the lookup id
 * and checkbox state into a GrpDevComSettings object. The get event copies a source into the field
 * only when the source does not use the system zone. Checking the system-zone box disables the
 * lookup and selects the local zone's id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TimeZoneSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.TimeZoneSelector
{
    public partial class TimeZoneSelectorGrpComOptSheet : ModuleControl
    {
        private IContainer components;
        private LabelControl timeZoneLabel;
        private LookUpEdit timeZoneLookUpEdit;
        private CheckEdit additionalCheckEdit;
        private CheckEdit useSystemTimeZoneCheckEdit;
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// OnLoad reads this field, so values copied in by OnGetControlSettings reach the lookup
        /// only if they arrive before Load.
        /// </summary>
        private GrpDevComSettings settings = new GrpDevComSettings();

        public TimeZoneSelectorGrpComOptSheet()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            var items = new List<LookUpEditItem>(GrpDevComSettings.timeZones.Count);
            foreach (System.TimeZoneInfo timeZone in GrpDevComSettings.timeZones)
            {
                items.Add(new LookUpEditItem(timeZone.Id, timeZone.DisplayName));
            }
            timeZoneLookUpEdit.Properties.DataSource = items;
            // The drop-down grows with the list up to 20 rows; for example, 35 zones show 20 rows,
            // while 5 zones show 5.
            timeZoneLookUpEdit.Properties.DropDownRows = (items.Count <= 20) ? items.Count : 20;
            timeZoneLookUpEdit.EditValue = settings.timeZoneId;
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var target = e.SettingsObject
                as GrpDevComSettings;

            // Settings objects of other types are left untouched.
            if (target == null)
            {
                return;
            }

            target.timeZoneId = (string)timeZoneLookUpEdit.EditValue;
            target.useSystemTimeZone = useSystemTimeZoneCheckEdit.Checked;
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var source = e.SettingsObject
                as GrpDevComSettings;
            var current = source;

            // When the source uses the system zone, the field keeps its earlier values.
            if ((current != null) && (source.useSystemTimeZone == false))
            {
                settings.useSystemTimeZone = source.useSystemTimeZone;
                settings.timeZoneId = source.timeZoneId;
            }
        }

        private void TimeZoneLookUpEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            System.TimeZoneInfo.ClearCachedData();
        }

        private void UseSystemTimeZoneCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            // The label and lookup start disabled and are enabled only while the box is unchecked.
            bool enabled = !useSystemTimeZoneCheckEdit.Checked;
            timeZoneLabel.Enabled = enabled;
            timeZoneLookUpEdit.Enabled = enabled;
            if (!enabled)
            {
                // Clearing the cache first makes TimeZoneInfo.Local reflect the machine's current
                // zone rather than a cached one.
                System.TimeZoneInfo.ClearCachedData();
                timeZoneLookUpEdit.EditValue = System.TimeZoneInfo.Local.Id;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column grid: the system-zone box spans row 0, the label and lookup share
        /// row 1, and a hidden, disabled box spans row 2. It also wires the Load and settings
        /// events that drive the sheet.
        /// </summary>
        private void InitializeComponent()
        {
            useSystemTimeZoneCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            timeZoneLabel = new DevExpress.XtraEditors.LabelControl();
            timeZoneLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            additionalCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(useSystemTimeZoneCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(timeZoneLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(additionalCheckEdit.Properties)).BeginInit();
            tableLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            // 
            // useSystemTimeZoneCheckEdit
            // 
            tableLayoutPanel.SetColumnSpan(useSystemTimeZoneCheckEdit, 2);
            useSystemTimeZoneCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 57646), bs, ResourceStrings.DecryptString("", 61151), true));
            useSystemTimeZoneCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            useSystemTimeZoneCheckEdit.EditValue = true;
            useSystemTimeZoneCheckEdit.Location = new System.Drawing.Point(0, 0);
            useSystemTimeZoneCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            useSystemTimeZoneCheckEdit.Name = ResourceStrings.DecryptString("", 59054);
            useSystemTimeZoneCheckEdit.Properties.Caption = ResourceStrings.DecryptString("", 61974);
            useSystemTimeZoneCheckEdit.Size = new System.Drawing.Size(360, 20);
            useSystemTimeZoneCheckEdit.TabIndex = 0;
            useSystemTimeZoneCheckEdit.CheckedChanged += new System.EventHandler(UseSystemTimeZoneCheckEdit_CheckedChanged);
            // 
            // timeZoneLabel
            // 
            timeZoneLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            timeZoneLabel.Dock = System.Windows.Forms.DockStyle.Top;
            timeZoneLabel.Enabled = false;
            timeZoneLabel.Location = new System.Drawing.Point(0, 28);
            timeZoneLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            timeZoneLabel.Name = ResourceStrings.DecryptString("", 63204);
            timeZoneLabel.Size = new System.Drawing.Size(100, 20);
            timeZoneLabel.TabIndex = 1;
            timeZoneLabel.Text = ResourceStrings.DecryptString("", 58285);
            // 
            // timeZoneLookUpEdit
            // 
            timeZoneLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
            timeZoneLookUpEdit.Enabled = false;
            timeZoneLookUpEdit.Location = new System.Drawing.Point(100, 28);
            timeZoneLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            timeZoneLookUpEdit.Name = ResourceStrings.DecryptString("", 59785);
            timeZoneLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeZoneLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            timeZoneLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 63490), ResourceStrings.DecryptString("", 60589))});
            timeZoneLookUpEdit.Properties.DisplayMember = ResourceStrings.DecryptString("", 63490);
            timeZoneLookUpEdit.Properties.NullText = "";
            timeZoneLookUpEdit.Properties.ValueMember = ResourceStrings.DecryptString("", 62260);
            timeZoneLookUpEdit.Size = new System.Drawing.Size(260, 20);
            timeZoneLookUpEdit.TabIndex = 2;
            timeZoneLookUpEdit.EditValueChanged += new System.EventHandler(TimeZoneLookUpEdit_EditValueChanged);
            // 
            // additionalCheckEdit
            // 
            tableLayoutPanel.SetColumnSpan(additionalCheckEdit, 2);
            additionalCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            additionalCheckEdit.Enabled = false;
            additionalCheckEdit.Location = new System.Drawing.Point(0, 52);
            additionalCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            additionalCheckEdit.Name = ResourceStrings.DecryptString("", 62083);
            additionalCheckEdit.Properties.Caption = ResourceStrings.DecryptString("", 62174);
            additionalCheckEdit.Size = new System.Drawing.Size(360, 20);
            additionalCheckEdit.TabIndex = 3;
            additionalCheckEdit.Visible = false;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(useSystemTimeZoneCheckEdit, 0, 0);
            tableLayoutPanel.Controls.Add(timeZoneLabel, 0, 1);
            tableLayoutPanel.Controls.Add(timeZoneLookUpEdit, 1, 1);
            tableLayoutPanel.Controls.Add(additionalCheckEdit, 0, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = ResourceStrings.DecryptString("", 58723);
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new System.Drawing.Size(360, 96);
            tableLayoutPanel.TabIndex = 0;
            // 
            // TimeZoneSelectorGrpComOptSheet
            // 
            this.Text = ResourceStrings.DecryptString("", 60589);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.Controls.Add(tableLayoutPanel);
            base.Name = ResourceStrings.DecryptString("", 57950);
            base.Size = new System.Drawing.Size(360, 96);
            base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(OnSetControlSettings);
            base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(OnGetControlSettings);
            base.Load += new System.EventHandler(OnLoad);

            ((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(useSystemTimeZoneCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(timeZoneLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(additionalCheckEdit.Properties)).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            base.ResumeLayout(false);

        }
    }
}
