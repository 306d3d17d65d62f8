/*
 * Binds a track-export settings record to editor controls: a map-file lookup, two check boxes,
 * size spinners for the position and status pictures, and a status level list. The host's
 * GetControlSettings event loads map options from shell, fills the level list and pushes the
 * stored settings into the editors. SetControlSettings reads the editors back into a new record.
 * Load selects the first map file if none is chosen, and changing the level or the status width
 * refreshes the distance label.
 */
namespace AutoGraphReports
{
    using GarraTix;
    using GarraTix.Classes;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class UCExportTrackSettings : ModuleControl
    {
        /// <summary>
        /// Must be assigned before GetControlSettings fires, because that handler asks it for the
        /// map options.
        /// </summary>
        internal IZennoDor shell;
        /// <summary>
        /// Filled by GetControlSettings and shared with Load and the ExportSettings getter, which
        /// both fall back to its first FileName; it is null until then.
        /// </summary>
        private ExternalMapOptions[] mapOptions;
        private IContainer components = null;
        private LabelControl lblMapFile;
        private LookUpEdit lueMapFile;
        private CheckEdit cbxShowDirectionTrack;
        private CheckEdit cbxDrawGeofences;
        private GroupControl gbPicture;
        private SpinEdit seHeight;
        private LabelControl lblHeight;
        private LabelControl lblWidth;
        private LabelControl lblSize;
        private SpinEdit seWidth;
        private GroupControl gbStatus;
        private LabelControl lblDistance;
        private ComboBoxEdit ceLevel;
        private LabelControl lblLevel;
        private SpinEdit seHeightStatus;
        private LabelControl lblHeightStatus;
        private LabelControl lblWidthStatus;
        private LabelControl lblSizeStatus;
        private SpinEdit seWidthStatus;
        [Translatable]
        public string str_Level = "Level";
        [Translatable]
        public string str_Meters = "meters";
        [Translatable]
        public string str_Kilometers = "kilometers";

        public UCExportTrackSettings()
        {
            this.InitializeComponent();
        }

        private void UCExportTrackSettings_Load(object e, EventArgs ae)
        {
            // Keeps any map file that is already selected and acts only when at least one option
            // exists.
            if (this.lueMapFile.EditValue == null)
            {
                if (this.mapOptions != null)
                {
                    if (this.mapOptions.Any<ExternalMapOptions>())
                    {
                        this.lueMapFile.EditValue = this.mapOptions[0].FileName;
                    }
                }
            }
        }

        private void UCExportTrackSettings_GetControlSettings(object e, ControlSettingsEventArgs ae)
        {
            this.mapOptions = this.shell.GetArrayExternalMapOptions();
            this.lueMapFile.Properties.DataSource = this.mapOptions;
            // Adds the captions Level 1 to Level 20, so index i-1 means level i; these items must
            // exist before the ExportSettings setter assigns SelectedIndex.
            for (int i = 1; i < 21; i++)
            {
                this.ceLevel.Properties.Items.Add(this.str_Level + " " + i);
            }
            ModComSettings settingsObject = ae.SettingsObject as ModComSettings;
            this.ExportSettings = settingsObject.ExportTrackSettings;
        }

        private void UCExportTrackSettings_SetControlSettings(object e, ControlSettingsEventArgs ae)
        {
            ModComSettings settingsObject = ae.SettingsObject as ModComSettings;
            settingsObject.ExportTrackSettings = this.ExportSettings;
        }

        private ExportTrackSettings ExportSettings
        {
            get
            {
                ExportTrackSettings settings = new ExportTrackSettings();
                // ValueMember and DisplayMember are both FileName, so EditValue holds the file
                // name string.
                string editValue = this.lueMapFile.EditValue as string;
                if (this.mapOptions != null)
                {
                    if (this.mapOptions.Any<ExternalMapOptions>())
                    {
                        // With no options, MapFileName keeps its default; an empty selection falls
                        // back to the first option.
                        settings.MapFileName = !string.IsNullOrEmpty(editValue) ? editValue : this.mapOptions[0].FileName;
                    }
                }
                settings.ShowDirectionTrack = this.cbxShowDirectionTrack.Checked;
                settings.DrawGeoFences = this.cbxDrawGeofences.Checked;
                settings.TrackPictureWidth = (int)((decimal)this.seWidth.EditValue);
                settings.TrackPictureHeight = (int)((decimal)this.seHeight.EditValue);
                settings.StatusPictureWidth = (int)((decimal)this.seWidthStatus.EditValue);
                settings.StatusPictureHeight = (int)((decimal)this.seHeightStatus.EditValue);
                // Zero-based: index 0 is Level 1, and -1 means nothing is selected.
                settings.StatusLevelNum = this.ceLevel.SelectedIndex;
                return settings;
            }
            set
            {
                this.lueMapFile.EditValue = value.MapFileName;
                this.cbxShowDirectionTrack.Checked = value.ShowDirectionTrack;
                this.cbxDrawGeofences.Checked = value.DrawGeoFences;
                this.seWidth.EditValue = (decimal)value.TrackPictureWidth;
                this.seHeight.EditValue = (decimal)value.TrackPictureHeight;
                this.seWidthStatus.EditValue = (decimal)value.StatusPictureWidth;
                this.seHeightStatus.EditValue = (decimal)value.StatusPictureHeight;
                // Set last so the distance label uses the status width that was just loaded; a
                // negative stored level selects index 14, which is Level 15.
                this.ceLevel.SelectedIndex = (value.StatusLevelNum >= 0) ? value.StatusLevelNum : 14;
            }
        }

        /// <summary>
        /// Handles both a level change and a status width change. Distance = width × levels[index]
        /// / 100; for example, width 200 with an entry of 300 gives 600 meters, and with 600 it
        /// gives 1200, shown as 1.2 kilometers.
        /// </summary>
        private void UpdateLevelDistance(object e, EventArgs ae)
        {
            // Needed because a width change can fire while no level is selected yet.
            if (this.ceLevel.SelectedIndex >= 0)
            {
                double amount = ((((double)((decimal)this.seWidthStatus.EditValue)) * ExportTrackSettings.levels[this.ceLevel.SelectedIndex]) / 100.0);
                this.lblDistance.Text = (amount < 1000.0) ? string.Format("{0} {1}", amount, this.str_Meters) : string.Format("{0} {1}", amount / 1000.0, this.str_Kilometers);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// All four size spinners accept only integers, start at 200 and have a minimum of 50; the
        /// level box hides its text editor, so only list entries can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMapFile = new LabelControl();
            this.lueMapFile = new LookUpEdit();
            this.cbxShowDirectionTrack = new CheckEdit();
            this.cbxDrawGeofences = new CheckEdit();
            this.gbPicture = new GroupControl();
            this.seHeight = new SpinEdit();
            this.lblHeight = new LabelControl();
            this.lblWidth = new LabelControl();
            this.lblSize = new LabelControl();
            this.seWidth = new SpinEdit();
            this.gbStatus = new GroupControl();
            this.lblDistance = new LabelControl();
            this.ceLevel = new ComboBoxEdit();
            this.lblLevel = new LabelControl();
            this.seHeightStatus = new SpinEdit();
            this.lblHeightStatus = new LabelControl();
            this.lblWidthStatus = new LabelControl();
            this.lblSizeStatus = new LabelControl();
            this.seWidthStatus = new SpinEdit();
            ((ISupportInitialize)this.bs).BeginInit();
            ((ISupportInitialize)this.lueMapFile.Properties).BeginInit();
            ((ISupportInitialize)this.cbxShowDirectionTrack.Properties).BeginInit();
            ((ISupportInitialize)this.cbxDrawGeofences.Properties).BeginInit();
            ((ISupportInitialize)this.gbPicture).BeginInit();
            this.gbPicture.SuspendLayout();
            ((ISupportInitialize)this.seHeight.Properties).BeginInit();
            ((ISupportInitialize)this.seWidth.Properties).BeginInit();
            ((ISupportInitialize)this.gbStatus).BeginInit();
            this.gbStatus.SuspendLayout();
            ((ISupportInitialize)this.ceLevel.Properties).BeginInit();
            ((ISupportInitialize)this.seHeightStatus.Properties).BeginInit();
            ((ISupportInitialize)this.seWidthStatus.Properties).BeginInit();
            base.SuspendLayout();
            this.lblMapFile.Location = new Point(3, 6);
            this.lblMapFile.Name = "lblMapFile";
            this.lblMapFile.Size = new Size(0x18, 13);
            this.lblMapFile.TabIndex = 0;
            this.lblMapFile.Text = "Map File";
            this.lueMapFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lueMapFile.Location = new Point(0x33, 3);
            this.lueMapFile.Name = "lueMapFile";
            this.lueMapFile.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lueMapFile.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("FileName", "File Name") });
            this.lueMapFile.Properties.DisplayMember = "FileName";
            this.lueMapFile.Properties.NullText = "";
            this.lueMapFile.Properties.ShowFooter = false;
            this.lueMapFile.Properties.ShowHeader = false;
            this.lueMapFile.Properties.ValueMember = "FileName";
            this.lueMapFile.Size = new Size(0x17f, 20);
            this.lueMapFile.TabIndex = 1;
            this.cbxShowDirectionTrack.Location = new Point(3, 0x1d);
            this.cbxShowDirectionTrack.Name = "cbxShowDirectionTrack";
            this.cbxShowDirectionTrack.Properties.Caption = "Show direction of track with arrow";
            this.cbxShowDirectionTrack.Size = new Size(210, 0x13);
            this.cbxShowDirectionTrack.TabIndex = 2;
            this.cbxShowDirectionTrack.Tag = "";
            this.cbxDrawGeofences.Location = new Point(3, 0x31);
            this.cbxDrawGeofences.Name = "cbxDrawGeofences";
            this.cbxDrawGeofences.Properties.Caption = "Draw all GeoFences on the Positions";
            this.cbxDrawGeofences.Size = new Size(210, 0x13);
            this.cbxDrawGeofences.TabIndex = 3;
            this.gbPicture.Controls.Add(this.seHeight);
            this.gbPicture.Controls.Add(this.lblHeight);
            this.gbPicture.Controls.Add(this.lblWidth);
            this.gbPicture.Controls.Add(this.lblSize);
            this.gbPicture.Controls.Add(this.seWidth);
            this.gbPicture.Location = new Point(3, 0x4a);
            this.gbPicture.Name = "gbPicture";
            this.gbPicture.Size = new Size(0xa9, 0x79);
            this.gbPicture.TabIndex = 4;
            this.gbPicture.Text = "Picture of Position";
            this.seHeight.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.seHeight.Location = new Point(0x3e, 0x44);
            this.seHeight.Name = "seHeight";
            this.seHeight.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seHeight.Properties.IsFloatValue = false;
            this.seHeight.Properties.Mask.EditMask = "N00";
            this.seHeight.Properties.MaxValue = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.seHeight.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.seHeight.Properties.NullText = "200";
            this.seHeight.Size = new Size(0x44, 20);
            this.seHeight.TabIndex = 4;
            this.lblHeight.Location = new Point(12, 0x47);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new Size(35, 13);
            this.lblHeight.TabIndex = 3;
            this.lblHeight.Text = "Height:";
            this.lblWidth.Location = new Point(12, 0x2d);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new Size(0x20, 13);
            this.lblWidth.TabIndex = 1;
            this.lblWidth.Text = "Width:";
            this.lblSize.Location = new Point(12, 0x17);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(0x56, 13);
            this.lblSize.TabIndex = 0;
            this.lblSize.Text = "Picture size (pixels)";
            this.seWidth.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.seWidth.Location = new Point(0x3e, 0x2a);
            this.seWidth.Name = "seWidth";
            this.seWidth.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seWidth.Properties.IsFloatValue = false;
            this.seWidth.Properties.Mask.EditMask = "N00";
            this.seWidth.Properties.MaxValue = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.seWidth.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.seWidth.Properties.NullText = "200";
            this.seWidth.Size = new Size(0x44, 20);
            this.seWidth.TabIndex = 2;
            this.gbStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbStatus.Controls.Add(this.lblDistance);
            this.gbStatus.Controls.Add(this.ceLevel);
            this.gbStatus.Controls.Add(this.lblLevel);
            this.gbStatus.Controls.Add(this.seHeightStatus);
            this.gbStatus.Controls.Add(this.lblHeightStatus);
            this.gbStatus.Controls.Add(this.lblWidthStatus);
            this.gbStatus.Controls.Add(this.lblSizeStatus);
            this.gbStatus.Controls.Add(this.seWidthStatus);
            this.gbStatus.Location = new Point(0xb2, 0x4b);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new Size(0x100, 0x78);
            this.gbStatus.TabIndex = 5;
            this.gbStatus.Text = "Picture of Status";
            this.lblDistance.Location = new Point(0xa7, 0x61);
            this.lblDistance.Margin = new Padding(6, 3, 3, 3);
            this.lblDistance.Name = "lblDate";
            this.lblDistance.Size = new Size(0, 13);
            this.lblDistance.TabIndex = 7;
            this.ceLevel.Location = new Point(0x3e, 0x5e);
            this.ceLevel.Name = "ceLevel";
            this.ceLevel.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.ceLevel.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.ceLevel.Size = new Size(100, 20);
            this.ceLevel.TabIndex = 6;
            this.ceLevel.SelectedIndexChanged += new EventHandler(this.UpdateLevelDistance);
            this.lblLevel.Location = new Point(12, 0x61);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new Size(30, 13);
            this.lblLevel.TabIndex = 5;
            this.lblLevel.Text = "Level:";
            this.seHeightStatus.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.seHeightStatus.Location = new Point(0x3e, 0x44);
            this.seHeightStatus.Name = "seHeightStatus";
            this.seHeightStatus.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seHeightStatus.Properties.IsFloatValue = false;
            this.seHeightStatus.Properties.Mask.EditMask = "N00";
            this.seHeightStatus.Properties.MaxValue = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.seHeightStatus.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.seHeightStatus.Properties.NullText = "200";
            this.seHeightStatus.Size = new Size(0x44, 20);
            this.seHeightStatus.TabIndex = 4;
            this.lblHeightStatus.Location = new Point(12, 0x47);
            this.lblHeightStatus.Name = "lblHeightStatus";
            this.lblHeightStatus.Size = new Size(0x23, 13);
            this.lblHeightStatus.TabIndex = 3;
            this.lblHeightStatus.Text = "Height:";
            this.lblWidthStatus.Location = new Point(12, 0x2d);
            this.lblWidthStatus.Name = "lblWidthStatus";
            this.lblWidthStatus.Size = new Size(0x20, 13);
            this.lblWidthStatus.TabIndex = 1;
            this.lblWidthStatus.Text = "Width:";
            this.lblSizeStatus.Location = new Point(12, 0x17);
            this.lblSizeStatus.Name = "lblSizeStatus";
            this.lblSizeStatus.Size = new Size(0x56, 13);
            this.lblSizeStatus.TabIndex = 0;
            this.lblSizeStatus.Text = "Picture size (pixels)";
            this.seWidthStatus.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.seWidthStatus.Location = new Point(0x3e, 0x2a);
            this.seWidthStatus.Name = "seWidthStatus";
            this.seWidthStatus.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seWidthStatus.Properties.IsFloatValue = false;
            this.seWidthStatus.Properties.Mask.EditMask = "N00";
            this.seWidthStatus.Properties.MaxValue = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.seWidthStatus.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.seWidthStatus.Properties.NullText = "200";
            this.seWidthStatus.Size = new Size(0x44, 20);
            this.seWidthStatus.TabIndex = 2;
            this.seWidthStatus.EditValueChanged += new EventHandler(this.UpdateLevelDistance);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.gbStatus);
            base.Controls.Add(this.gbPicture);
            base.Controls.Add(this.cbxDrawGeofences);
            base.Controls.Add(this.cbxShowDirectionTrack);
            base.Controls.Add(this.lueMapFile);
            base.Controls.Add(this.lblMapFile);
            base.Name = "UCExportTrackSettings";
            base.SettingsGroupIndex = 3;
            base.Size = new Size(0x1b5, 0xd3);
            this.Text = "Export Settings";
            base.SetControlSettings += new ControlSettingsEventHandler(this.UCExportTrackSettings_SetControlSettings);
            base.GetControlSettings += new ControlSettingsEventHandler(this.UCExportTrackSettings_GetControlSettings);
            this.Load += new EventHandler(this.UCExportTrackSettings_Load);
            ((ISupportInitialize)this.bs).EndInit();
            ((ISupportInitialize)this.lueMapFile.Properties).EndInit();
            ((ISupportInitialize)this.cbxShowDirectionTrack.Properties).EndInit();
            ((ISupportInitialize)this.cbxDrawGeofences.Properties).EndInit();
            ((ISupportInitialize)this.gbPicture).EndInit();
            this.gbPicture.ResumeLayout(false);
            this.gbPicture.PerformLayout();
            ((ISupportInitialize)this.seHeight.Properties).EndInit();
            ((ISupportInitialize)this.seWidth.Properties).EndInit();
            ((ISupportInitialize)this.gbStatus).EndInit();
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            ((ISupportInitialize)this.ceLevel.Properties).EndInit();
            ((ISupportInitialize)this.seHeightStatus.Properties).EndInit();
            ((ISupportInitialize)this.seWidthStatus.Properties).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
