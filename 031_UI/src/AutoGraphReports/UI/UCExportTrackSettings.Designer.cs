using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGraphReports.UI
{
    public partial class UCExportTrackSettings : ModuleControl
    {
        internal GarraTix.UI.IZennoDor Shell;
        /// <summary>
        /// Массив подключаемых карт
        /// </summary>
        ExternalMapOptions[] arrayExternalMapOptions;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSource1 = new System.Windows.Forms.BindingSource();
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit lk_ExternalMapOptions;
        private CheckEdit ce_ShowDirectionTrack;
        private CheckEdit ce_DrawGeoFences;
        private GroupControl gc_TrackPictureSettings;
        private SpinEdit se_TrackPictureHeight;
        private LabelControl lb_TrackPictureWidth;
        private LabelControl lb_TrackPictureHeight;
        private LabelControl lb_Level;
        private SpinEdit se_TrackPictureWidth;
        private GroupControl gc_StatusPictureSettings;
        private SpinEdit se_StatusPictureHeight;
        private LabelControl lb_StatusPictureWidth;
        private LabelControl lb_StatusPictureHeight;
        private LabelControl lb_StatusLevel;
        private SpinEdit se_StatusPictureWidth;
        private ComboBoxEdit cb_StatusLevels;
        private LabelControl lb_StatusLevels;
        private LabelControl lb_StatusLevelsValue;

        /// <summary>
        /// Общие параметры экспорта трека
        /// </summary>
        private ExportTrackSettings ExportTrackSetting
        {
            get
            {
                ExportTrackSettings settings = new ExportTrackSettings();
                string _mapfileName = lk_ExternalMapOptions.EditValue as string;
                if (arrayExternalMapOptions != null && arrayExternalMapOptions.Any())
                    settings.MapFileName = !String.IsNullOrEmpty(_mapfileName) ? _mapfileName : arrayExternalMapOptions[0].FileName;
                settings.ShowDirectionTrack = ce_ShowDirectionTrack.Checked;
                settings.TrackPictureHeight = (int)(decimal)se_TrackPictureHeight.EditValue;
                settings.TrackPictureWidth = (int)(decimal)se_TrackPictureWidth.EditValue;
                settings.StatusPictureHeight = (int)(decimal)se_StatusPictureHeight.EditValue;
                settings.StatusPictureWidth = (int)(decimal)se_StatusPictureWidth.EditValue;
                settings.StatusLevelNum = cb_StatusLevels.SelectedIndex;
                settings.DrawGeoFences = ce_DrawGeoFences.Checked;
                return settings;
            }
            set
            {
                lk_ExternalMapOptions.EditValue = value.MapFileName;
                ce_ShowDirectionTrack.Checked = value.ShowDirectionTrack;
                se_TrackPictureHeight.EditValue = (decimal)value.TrackPictureHeight;
                se_TrackPictureWidth.EditValue = (decimal)value.TrackPictureWidth;
                se_StatusPictureHeight.EditValue = (decimal)value.StatusPictureHeight;
                se_StatusPictureWidth.EditValue = (decimal)value.StatusPictureWidth;
                cb_StatusLevels.SelectedIndex = value.StatusLevelNum >= 0 ? value.StatusLevelNum : 14;
                ce_DrawGeoFences.Checked = value.DrawGeoFences;
            }
        }

        [Translatable]
        public string str_Level = "Уровень приближения топообъекта";
        [Translatable]
        public string str_Meters = "м";
        [Translatable]
        public string str_Kilometers = "км";

        public UCExportTrackSettings()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lk_ExternalMapOptions = new DevExpress.XtraEditors.LookUpEdit();
            this.ce_ShowDirectionTrack = new DevExpress.XtraEditors.CheckEdit();
            this.ce_DrawGeoFences = new DevExpress.XtraEditors.CheckEdit();
            this.gc_TrackPictureSettings = new DevExpress.XtraEditors.GroupControl();
            this.se_TrackPictureHeight = new DevExpress.XtraEditors.SpinEdit();
            this.lb_TrackPictureWidth = new DevExpress.XtraEditors.LabelControl();
            this.lb_TrackPictureHeight = new DevExpress.XtraEditors.LabelControl();
            this.lb_Level = new DevExpress.XtraEditors.LabelControl();
            this.se_TrackPictureWidth = new DevExpress.XtraEditors.SpinEdit();
            this.gc_StatusPictureSettings = new DevExpress.XtraEditors.GroupControl();
            this.lb_StatusLevelsValue = new DevExpress.XtraEditors.LabelControl();
            this.cb_StatusLevels = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_StatusLevels = new DevExpress.XtraEditors.LabelControl();
            this.se_StatusPictureHeight = new DevExpress.XtraEditors.SpinEdit();
            this.lb_StatusPictureWidth = new DevExpress.XtraEditors.LabelControl();
            this.lb_StatusPictureHeight = new DevExpress.XtraEditors.LabelControl();
            this.lb_StatusLevel = new DevExpress.XtraEditors.LabelControl();
            this.se_StatusPictureWidth = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lk_ExternalMapOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_ShowDirectionTrack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_DrawGeoFences.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_TrackPictureSettings)).BeginInit();
            this.gc_TrackPictureSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_TrackPictureHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_TrackPictureWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_StatusPictureSettings)).BeginInit();
            this.gc_StatusPictureSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StatusLevels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_StatusPictureHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_StatusPictureWidth.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // labelControl1
            //
            this.labelControl1.Location = new System.Drawing.Point(3, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Карта:";
            //
            // lk_ExternalMapOptions
            //
            this.lk_ExternalMapOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lk_ExternalMapOptions.Location = new System.Drawing.Point(51, 3);
            this.lk_ExternalMapOptions.Name = "lk_ExternalMapOptions";
            this.lk_ExternalMapOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lk_ExternalMapOptions.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FileName", "Подключаемые карты")});
            this.lk_ExternalMapOptions.Properties.DisplayMember = "FileName";
            this.lk_ExternalMapOptions.Properties.NullText = "";
            this.lk_ExternalMapOptions.Properties.ShowFooter = false;
            this.lk_ExternalMapOptions.Properties.ShowHeader = false;
            this.lk_ExternalMapOptions.Properties.ValueMember = "FileName";
            this.lk_ExternalMapOptions.Size = new System.Drawing.Size(383, 20);
            this.lk_ExternalMapOptions.TabIndex = 1;
            //
            // ce_ShowDirectionTrack
            //
            this.ce_ShowDirectionTrack.Location = new System.Drawing.Point(3, 29);
            this.ce_ShowDirectionTrack.Name = "checkEdit1";
            this.ce_ShowDirectionTrack.Properties.Caption = "Вывод стрелок направления на графический выход.";
            this.ce_ShowDirectionTrack.Size = new System.Drawing.Size(210, 20);
            this.ce_ShowDirectionTrack.TabIndex = 2;
            this.ce_ShowDirectionTrack.Tag = "";
            //
            // ce_DrawGeoFences
            //
            this.ce_DrawGeoFences.Location = new System.Drawing.Point(3, 49);
            this.ce_DrawGeoFences.Name = "ce_DrawGeoFences";
            this.ce_DrawGeoFences.Properties.Caption = "Вывод геозон на графический выход.";
            this.ce_DrawGeoFences.Size = new System.Drawing.Size(210, 20);
            this.ce_DrawGeoFences.TabIndex = 3;
            //
            // gc_TrackPictureSettings
            //
            this.gc_TrackPictureSettings.Controls.Add(this.se_TrackPictureHeight);
            this.gc_TrackPictureSettings.Controls.Add(this.lb_TrackPictureWidth);
            this.gc_TrackPictureSettings.Controls.Add(this.lb_TrackPictureHeight);
            this.gc_TrackPictureSettings.Controls.Add(this.lb_Level);
            this.gc_TrackPictureSettings.Controls.Add(this.se_TrackPictureWidth);
            this.gc_TrackPictureSettings.Location = new System.Drawing.Point(3, 74);
            this.gc_TrackPictureSettings.Name = "gb_TrackPictureSettings";
            this.gc_TrackPictureSettings.Size = new System.Drawing.Size(169, 121);
            this.gc_TrackPictureSettings.TabIndex = 4;
            this.gc_TrackPictureSettings.Text = "Размеры картинки трека";
            //
            // se_TrackPictureHeight
            //
            this.se_TrackPictureHeight.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.se_TrackPictureHeight.Location = new System.Drawing.Point(62, 68);
            this.se_TrackPictureHeight.Name = "seHeight";
            this.se_TrackPictureHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.se_TrackPictureHeight.Properties.IsFloatValue = false;
            this.se_TrackPictureHeight.Properties.Mask.EditMask = "N00";
            this.se_TrackPictureHeight.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.se_TrackPictureHeight.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.se_TrackPictureHeight.Properties.NullText = "0";
            this.se_TrackPictureHeight.Size = new System.Drawing.Size(68, 20);
            this.se_TrackPictureHeight.TabIndex = 4;
            //
            // lb_TrackPictureWidth
            //
            this.lb_TrackPictureWidth.Location = new System.Drawing.Point(12, 71);
            this.lb_TrackPictureWidth.Name = "labelControl4";
            this.lb_TrackPictureWidth.Size = new System.Drawing.Size(35, 13);
            this.lb_TrackPictureWidth.TabIndex = 3;
            this.lb_TrackPictureWidth.Text = "Ширина:";
            //
            // lb_TrackPictureHeight
            //
            this.lb_TrackPictureHeight.Location = new System.Drawing.Point(12, 45);
            this.lb_TrackPictureHeight.Name = "labelControl3";
            this.lb_TrackPictureHeight.Size = new System.Drawing.Size(32, 13);
            this.lb_TrackPictureHeight.TabIndex = 1;
            this.lb_TrackPictureHeight.Text = "Высота:";
            //
            // lb_Level
            //
            this.lb_Level.Location = new System.Drawing.Point(12, 23);
            this.lb_Level.Name = "lb_Level";
            this.lb_Level.Size = new System.Drawing.Size(86, 13);
            this.lb_Level.TabIndex = 0;
            this.lb_Level.Text = "Размер в пикселях";
            //
            // se_TrackPictureWidth
            //
            this.se_TrackPictureWidth.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.se_TrackPictureWidth.Location = new System.Drawing.Point(62, 42);
            this.se_TrackPictureWidth.Name = "seWidth";
            this.se_TrackPictureWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.se_TrackPictureWidth.Properties.IsFloatValue = false;
            this.se_TrackPictureWidth.Properties.Mask.EditMask = "N00";
            this.se_TrackPictureWidth.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.se_TrackPictureWidth.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.se_TrackPictureWidth.Properties.NullText = "0";
            this.se_TrackPictureWidth.Size = new System.Drawing.Size(68, 20);
            this.se_TrackPictureWidth.TabIndex = 2;
            //
            // gc_StatusPictureSettings
            //
            this.gc_StatusPictureSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gc_StatusPictureSettings.Controls.Add(this.lb_StatusLevelsValue);
            this.gc_StatusPictureSettings.Controls.Add(this.cb_StatusLevels);
            this.gc_StatusPictureSettings.Controls.Add(this.lb_StatusLevels);
            this.gc_StatusPictureSettings.Controls.Add(this.se_StatusPictureHeight);
            this.gc_StatusPictureSettings.Controls.Add(this.lb_StatusPictureWidth);
            this.gc_StatusPictureSettings.Controls.Add(this.lb_StatusPictureHeight);
            this.gc_StatusPictureSettings.Controls.Add(this.lb_StatusLevel);
            this.gc_StatusPictureSettings.Controls.Add(this.se_StatusPictureWidth);
            this.gc_StatusPictureSettings.Location = new System.Drawing.Point(178, 75);
            this.gc_StatusPictureSettings.Name = "gb_StatusPictureSettings";
            this.gc_StatusPictureSettings.Size = new System.Drawing.Size(256, 120);
            this.gc_StatusPictureSettings.TabIndex = 5;
            this.gc_StatusPictureSettings.Text = "Размеры картинки статусного значка";
            //
            // lb_StatusLevelsValue
            //
            this.lb_StatusLevelsValue.Location = new System.Drawing.Point(167, 97);
            this.lb_StatusLevelsValue.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.lb_StatusLevelsValue.Name = "label4";
            this.lb_StatusLevelsValue.Size = new System.Drawing.Size(0, 13);
            this.lb_StatusLevelsValue.TabIndex = 7;
            //
            // cb_StatusLevels
            //
            this.cb_StatusLevels.Location = new System.Drawing.Point(62, 94);
            this.cb_StatusLevels.Name = "cb_StatusLevels";
            this.cb_StatusLevels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_StatusLevels.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cb_StatusLevels.Size = new System.Drawing.Size(100, 20);
            this.cb_StatusLevels.TabIndex = 6;
            this.cb_StatusLevels.SelectedIndexChanged += new System.EventHandler(UpdateStatusLevelsValue);
            //
            // lb_StatusLevels
            //
            this.lb_StatusLevels.Location = new System.Drawing.Point(12, 97);
            this.lb_StatusLevels.Name = "label3";
            this.lb_StatusLevels.Size = new System.Drawing.Size(30, 13);
            this.lb_StatusLevels.TabIndex = 5;
            this.lb_StatusLevels.Text = "Уровень:";
            //
            // se_StatusPictureHeight
            //
            this.se_StatusPictureHeight.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.se_StatusPictureHeight.Location = new System.Drawing.Point(62, 68);
            this.se_StatusPictureHeight.Name = "seHeight2";
            this.se_StatusPictureHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.se_StatusPictureHeight.Properties.IsFloatValue = false;
            this.se_StatusPictureHeight.Properties.Mask.EditMask = "N00";
            this.se_StatusPictureHeight.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.se_StatusPictureHeight.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.se_StatusPictureHeight.Properties.NullText = "0";
            this.se_StatusPictureHeight.Size = new System.Drawing.Size(68, 20);
            this.se_StatusPictureHeight.TabIndex = 4;
            //
            // lb_StatusPictureWidth
            //
            this.lb_StatusPictureWidth.Location = new System.Drawing.Point(12, 71);
            this.lb_StatusPictureWidth.Name = "labelControl8";
            this.lb_StatusPictureWidth.Size = new System.Drawing.Size(35, 13);
            this.lb_StatusPictureWidth.TabIndex = 3;
            this.lb_StatusPictureWidth.Text = "Ширина:";
            //
            // lb_StatusPictureHeight
            //
            this.lb_StatusPictureHeight.Location = new System.Drawing.Point(12, 45);
            this.lb_StatusPictureHeight.Name = "labelControl7";
            this.lb_StatusPictureHeight.Size = new System.Drawing.Size(32, 13);
            this.lb_StatusPictureHeight.TabIndex = 1;
            this.lb_StatusPictureHeight.Text = "Высота:";
            //
            // lb_StatusLevel
            //
            this.lb_StatusLevel.Location = new System.Drawing.Point(12, 23);
            this.lb_StatusLevel.Name = "lb_StatusLevelsValue";
            this.lb_StatusLevel.Size = new System.Drawing.Size(86, 13);
            this.lb_StatusLevel.TabIndex = 0;
            this.lb_StatusLevel.Text = "Размер в пикселях";
            //
            // se_StatusPictureWidth
            //
            this.se_StatusPictureWidth.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.se_StatusPictureWidth.Location = new System.Drawing.Point(62, 42);
            this.se_StatusPictureWidth.Name = "seWidth2";
            this.se_StatusPictureWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.se_StatusPictureWidth.Properties.IsFloatValue = false;
            this.se_StatusPictureWidth.Properties.Mask.EditMask = "N00";
            this.se_StatusPictureWidth.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.se_StatusPictureWidth.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.se_StatusPictureWidth.Properties.NullText = "0";
            this.se_StatusPictureWidth.Size = new System.Drawing.Size(68, 20);
            this.se_StatusPictureWidth.TabIndex = 2;
            this.se_StatusPictureWidth.EditValueChanged += new System.EventHandler(UpdateStatusLevelsValue);
            //
            // UCExportTrackSettings
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gc_StatusPictureSettings);
            this.Controls.Add(this.gc_TrackPictureSettings);
            this.Controls.Add(this.ce_DrawGeoFences);
            this.Controls.Add(this.ce_ShowDirectionTrack);
            this.Controls.Add(this.lk_ExternalMapOptions);
            this.Controls.Add(this.labelControl1);
            this.Name = "UCExportTrackSettings";
            this.SettingsGroupIndex = 3;
            this.Size = new System.Drawing.Size(437, 211);
            this.Text = "Настройки по умолчанию для экспорта трека";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(UC_SetControlSettings);
            base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(UC_GetControlSettings);
            base.Load += new EventHandler(UC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lk_ExternalMapOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_ShowDirectionTrack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_DrawGeoFences.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_TrackPictureSettings)).EndInit();
            this.gc_TrackPictureSettings.ResumeLayout(false);
            this.gc_TrackPictureSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_TrackPictureHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_TrackPictureWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_StatusPictureSettings)).EndInit();
            this.gc_StatusPictureSettings.ResumeLayout(false);
            this.gc_StatusPictureSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StatusLevels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_StatusPictureHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_StatusPictureWidth.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void UC_Load(object sender, EventArgs e)
        {
            object valueFile = lk_ExternalMapOptions.EditValue;
            if (valueFile == null && arrayExternalMapOptions != null && arrayExternalMapOptions.Any())
                lk_ExternalMapOptions.EditValue = arrayExternalMapOptions[0].FileName;
        }

        void UC_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            int levelNum = 1;
            arrayExternalMapOptions = Shell.GetArrayExternalMapOptions();
            lk_ExternalMapOptions.Properties.DataSource = arrayExternalMapOptions;
            while (levelNum < 21)
            {
                cb_StatusLevels.Properties.Items.Add(str_Level + ": " + levelNum);
                levelNum++;
            }
            ModComSettings settings = e.SettingsObject as ModComSettings;
            ExportTrackSetting = settings.ExportTrackSettings;
        }

        void UC_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            (e.SettingsObject as ModComSettings).ExportTrackSettings = ExportTrackSetting;
        }

        void UpdateStatusLevelsValue(object sender, EventArgs e)
        {
            if (cb_StatusLevels.SelectedIndex < 0)
                return;
            double num = (double)(decimal)this.se_StatusPictureWidth.EditValue * ExportTrackSettings.levels[cb_StatusLevels.SelectedIndex] / 100.0;
            this.lb_StatusLevelsValue.Text = num < 1000.0 ? string.Format("{0:0.00} {1}.", (object)num, (object)this.str_Meters) : string.Format("{0:0.00} {1}.", (object)(num / 1000.0), (object)this.str_Kilometers);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
