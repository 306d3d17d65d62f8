/*
 * Builds the format settings sheet as a two-column table, with fixed 140-pixel labels beside
 * stretching combo boxes for time source, timing, maximum duration and segment type. Each combo
 * box is bound through bs to the property of the matching name. The last row spans both columns
 * and fills the remaining height with a resource text.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using GarraTix;

namespace ZennoDor.Modules.TripsSelector
{
    public class TripsSelectorModComOptFrmtSheet : ModuleControl
    {
        private IContainer components;

        public TripsSelectorModComOptFrmtSheet()
        {
            // For the WindowsForms designer
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The BeginInit/EndInit and SuspendLayout/ResumeLayout pairs wrap all of the setup, so
        /// binding and layout work is deferred until every property is set.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TripsSelectorModComOptFrmtSheet));
            modComOptFrmtTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            specialtyFilterApplicationLabel = new LabelControl();
            segmentTypeDropDownList = new ComboBoxEdit();
            segmentTypeLabel = new LabelControl();
            durationTypeDropDownList = new ComboBoxEdit();
            durationTypeLabel = new LabelControl();
            indexInSegmentTypeDropDownList = new ComboBoxEdit();
            indexInSegmentTypeLabel = new LabelControl();
            timeSourceDropDownList = new ComboBoxEdit();
            timeSourceLabel = new LabelControl();
            ((ISupportInitialize)(bs)).BeginInit();
            modComOptFrmtTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(segmentTypeDropDownList.Properties)).BeginInit();
            ((ISupportInitialize)(durationTypeDropDownList.Properties)).BeginInit();
            ((ISupportInitialize)(indexInSegmentTypeDropDownList.Properties)).BeginInit();
            ((ISupportInitialize)(timeSourceDropDownList.Properties)).BeginInit();
            SuspendLayout();
            modComOptFrmtTableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            modComOptFrmtTableLayoutPanel.ColumnCount = 2;
            modComOptFrmtTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            modComOptFrmtTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            modComOptFrmtTableLayoutPanel.Controls.Add(specialtyFilterApplicationLabel, 0, 4);
            modComOptFrmtTableLayoutPanel.Controls.Add(segmentTypeDropDownList, 1, 3);
            modComOptFrmtTableLayoutPanel.Controls.Add(segmentTypeLabel, 0, 3);
            modComOptFrmtTableLayoutPanel.Controls.Add(durationTypeDropDownList, 1, 2);
            modComOptFrmtTableLayoutPanel.Controls.Add(durationTypeLabel, 0, 2);
            modComOptFrmtTableLayoutPanel.Controls.Add(indexInSegmentTypeDropDownList, 1, 1);
            modComOptFrmtTableLayoutPanel.Controls.Add(indexInSegmentTypeLabel, 0, 1);
            modComOptFrmtTableLayoutPanel.Controls.Add(timeSourceDropDownList, 1, 0);
            modComOptFrmtTableLayoutPanel.Controls.Add(timeSourceLabel, 0, 0);
            modComOptFrmtTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            modComOptFrmtTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            modComOptFrmtTableLayoutPanel.Name = "modComOptFrmtTableLayoutPanel";
            modComOptFrmtTableLayoutPanel.RowCount = 5;
            modComOptFrmtTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            modComOptFrmtTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            modComOptFrmtTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            modComOptFrmtTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            modComOptFrmtTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            modComOptFrmtTableLayoutPanel.Size = new System.Drawing.Size(360, 288);
            modComOptFrmtTableLayoutPanel.TabIndex = 0;
            specialtyFilterApplicationLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            specialtyFilterApplicationLabel.AutoSizeMode = LabelAutoSizeMode.None;
            modComOptFrmtTableLayoutPanel.SetColumnSpan(this.specialtyFilterApplicationLabel, 2);
            specialtyFilterApplicationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            specialtyFilterApplicationLabel.Location = new System.Drawing.Point(0, 112);
            specialtyFilterApplicationLabel.Margin = new System.Windows.Forms.Padding(0);
            specialtyFilterApplicationLabel.Name = "specialtyFilterApplicationLabel";
            specialtyFilterApplicationLabel.Size = new System.Drawing.Size(360, 176);
            specialtyFilterApplicationLabel.TabIndex = 8;
            specialtyFilterApplicationLabel.Text = resources.GetString("SpecialtyFilterApplicationStrategyTextLabel.Text");
            segmentTypeDropDownList.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "SegmentType", true));
            segmentTypeDropDownList.Dock = System.Windows.Forms.DockStyle.Top;
            segmentTypeDropDownList.Location = new System.Drawing.Point(140, 80);
            segmentTypeDropDownList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            segmentTypeDropDownList.Name = "segmentTypeDropDownList";
            segmentTypeDropDownList.Properties.ReadOnly = false;
            segmentTypeDropDownList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            segmentTypeDropDownList.Properties.Items.AddRange(new object[] { "Segment type 1", "Segment type 2", "Segment type 3", "Segment type 4", "Segment type 5", "Segment type 6", "Segment type 7" });
            segmentTypeDropDownList.Size = new System.Drawing.Size(220, 20);
            segmentTypeDropDownList.TabIndex = 7;
            segmentTypeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            segmentTypeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            segmentTypeLabel.Location = new System.Drawing.Point(0, 80);
            segmentTypeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            segmentTypeLabel.Name = "segmentTypeLabel";
            segmentTypeLabel.Size = new System.Drawing.Size(140, 20);
            segmentTypeLabel.TabIndex = 6;
            segmentTypeLabel.Text = "Segment type:";
            durationTypeDropDownList.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "DurationType", true));
            durationTypeDropDownList.Dock = System.Windows.Forms.DockStyle.Top;
            durationTypeDropDownList.EditValue = "";
            durationTypeDropDownList.Location = new System.Drawing.Point(140, 48);
            durationTypeDropDownList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            durationTypeDropDownList.Name = "durationTypeDropDownList";
            durationTypeDropDownList.Properties.ReadOnly = false;
            durationTypeDropDownList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            durationTypeDropDownList.Properties.Items.AddRange(new object[] { "Single trip" });
            durationTypeDropDownList.Size = new System.Drawing.Size(220, 20);
            durationTypeDropDownList.TabIndex = 5;
            durationTypeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            durationTypeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            durationTypeLabel.Location = new System.Drawing.Point(0, 48);
            durationTypeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            durationTypeLabel.Name = "durationTypeLabel";
            durationTypeLabel.Size = new System.Drawing.Size(140, 20);
            durationTypeLabel.TabIndex = 4;
            durationTypeLabel.Text = "Maximum trip duration:";
            indexInSegmentTypeDropDownList.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "IndexInSegmentType", true));
            indexInSegmentTypeDropDownList.Dock = System.Windows.Forms.DockStyle.Top;
            indexInSegmentTypeDropDownList.EditValue = "";
            indexInSegmentTypeDropDownList.Location = new System.Drawing.Point(140, 24);
            indexInSegmentTypeDropDownList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            indexInSegmentTypeDropDownList.Name = "indexInSegmentTypeDropDownList";
            indexInSegmentTypeDropDownList.Properties.ReadOnly = false;
            indexInSegmentTypeDropDownList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            indexInSegmentTypeDropDownList.Properties.Items.AddRange(new object[] { "Segment as requested" });
            indexInSegmentTypeDropDownList.Size = new System.Drawing.Size(220, 20);
            indexInSegmentTypeDropDownList.TabIndex = 3;
            indexInSegmentTypeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            indexInSegmentTypeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            indexInSegmentTypeLabel.Location = new System.Drawing.Point(0, 24);
            indexInSegmentTypeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            indexInSegmentTypeLabel.Name = "indexInSegmentTypeLabel";
            indexInSegmentTypeLabel.Size = new System.Drawing.Size(140, 20);
            indexInSegmentTypeLabel.TabIndex = 2;
            indexInSegmentTypeLabel.Text = "Timing for trip as requested:";
            timeSourceDropDownList.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "TimeSource", true));
            timeSourceDropDownList.Dock = System.Windows.Forms.DockStyle.Top;
            timeSourceDropDownList.EditValue = "";
            timeSourceDropDownList.Location = new System.Drawing.Point(140, 0);
            timeSourceDropDownList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            timeSourceDropDownList.Name = "timeSourceDropDownList";
            timeSourceDropDownList.Properties.ReadOnly = false;
            timeSourceDropDownList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            timeSourceDropDownList.Properties.Items.AddRange(new object[] { "AABTraceTime" });
            timeSourceDropDownList.Size = new System.Drawing.Size(220, 20);
            timeSourceDropDownList.TabIndex = 1;
            timeSourceLabel.AutoSizeMode = LabelAutoSizeMode.None;
            timeSourceLabel.Dock = System.Windows.Forms.DockStyle.Top;
            timeSourceLabel.Location = new System.Drawing.Point(0, 0);
            timeSourceLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            timeSourceLabel.Name = "timeSourceLabel";
            timeSourceLabel.Size = new System.Drawing.Size(140, 20);
            timeSourceLabel.TabIndex = 0;
            timeSourceLabel.Text = "Time source in GPS files:";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(modComOptFrmtTableLayoutPanel);
            Name = "TripsSelectorModComOptFrmtSheet";
            Size = new System.Drawing.Size(360, 288);
            Text = "Format settings";
            ((ISupportInitialize)(bs)).EndInit();
            modComOptFrmtTableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)(segmentTypeDropDownList.Properties)).EndInit();
            ((ISupportInitialize)(durationTypeDropDownList.Properties)).EndInit();
            ((ISupportInitialize)(indexInSegmentTypeDropDownList.Properties)).EndInit();
            ((ISupportInitialize)(timeSourceDropDownList.Properties)).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel modComOptFrmtTableLayoutPanel;
        private LabelControl specialtyFilterApplicationLabel;
        private LabelControl segmentTypeLabel;
        private ComboBoxEdit segmentTypeDropDownList;
        private ComboBoxEdit durationTypeDropDownList;
        private LabelControl durationTypeLabel;
        private LabelControl indexInSegmentTypeLabel;
        private ComboBoxEdit indexInSegmentTypeDropDownList;
        private ComboBoxEdit timeSourceDropDownList;
        private LabelControl timeSourceLabel;
        #endregion
    }
}
