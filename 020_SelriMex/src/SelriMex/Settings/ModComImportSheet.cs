/*
 * Shows the synchronization settings as a sheet of DevExpress editors, each bound through the
 * binding source bs to a settings property such as SyncPeriod, SyncRoutes or StopRadius. The
 * constructor builds and binds the controls, and the Load handler then fills the period drop-down
 * from syncPeriodEditItems. The route-group check box controls whether the subgroup name fields
 * and the segment and stop check boxes are enabled, through checkedChanged. The designer creates
 * those dependent editors disabled.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SelriMex.Settings
{
    public class ModComImportSheet : ModuleControl
    {
        /// <summary>
        /// Released in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckEdit segmentsCheckEdit;
        private LabelControl syncPeriodLabel;
        /// <summary>
        /// A check box bound to SyncRoutes, whatever its name says; its Checked state decides which
        /// dependent editors are enabled.
        /// </summary>
        private CheckEdit routeGroupsLabel;
        private LabelControl forwardDirectionLabel;
        private LabelControl backwardDirectionLabel;
        private TextEdit forwardDirectionEdit;
        private TextEdit backwardDirectionEdit;
        private CheckEdit checkPointsCheckEdit;
        /// <summary>
        /// Bound to SyncPeriod through the lookup's Value member, while its Display member supplies
        /// the text shown for each period.
        /// </summary>
        private LookUpEdit syncPeriodEdit;
        private CheckEdit stopsCheckEdit;
        private CheckEdit vehiclesCheckEdit;
        /// <summary>
        /// Integer deviation for SegmentDeviation, which the designer limits to 1–100 with a
        /// default of 2.
        /// </summary>
        private SpinEdit segmentsSpinEdit;
        /// <summary>
        /// Integer radius for StopRadius, which the designer limits to 5–1000 with a default of 10.
        /// </summary>
        private SpinEdit stopsSpinEdit;

        /// <summary>
        /// Each entry indexes TELSAFENSynchronizer.requestPeriods from 0 to 12, so that array must
        /// hold at least 13 values. The order here is the order shown in the drop-down.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] syncPeriodEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[0], "Manual"),  
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[1], "5 seconds"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[2], "10 seconds"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[3], "20 seconds"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[4], "30 seconds"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[5], "1 minute"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[6], "2 minutes"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[7], "3 minutes"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[8], "5 minutes"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[9], "10 minutes"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[10], "20 minutes"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[11], "30 minutes"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[12], "1 hour")
        };

        public ModComImportSheet()
        {
            InitializeComponent();
        }

        private void ModComImportSheet_Load(object sender, EventArgs e)
        {
            // Assigned at load, so the lookup reads each item through the Value and Display
            // members set in the designer.
            syncPeriodEdit.Properties.DataSource = syncPeriodEditItems;
            // With 13 items, the popup shows 13 rows and the list needs no scrolling.
            syncPeriodEdit.Properties.DropDownRows = syncPeriodEditItems.Length;
        }

        /// <summary>
        /// Both routeGroupsLabel and segmentsCheckEdit raise this handler, but it reads only
        /// routeGroupsLabel. Toggling the segments box therefore applies the same state again.
        /// </summary>
        private void checkedChanged(object sender, EventArgs e)
        {
            // Example: unchecking the route-group box disables both subgroup name fields and both
            // sub-option check boxes together.
            bool enabled = routeGroupsLabel.Checked;

            forwardDirectionLabel.Enabled = enabled;
            forwardDirectionEdit.Enabled = enabled;
            backwardDirectionLabel.Enabled = enabled;
            backwardDirectionEdit.Enabled = enabled;
            
            segmentsCheckEdit.Enabled = enabled;
            stopsCheckEdit.Enabled = enabled;
        }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called after this class has released its own components.
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.segmentsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.syncPeriodLabel = new DevExpress.XtraEditors.LabelControl();
            this.routeGroupsLabel = new DevExpress.XtraEditors.CheckEdit();
            this.forwardDirectionLabel = new DevExpress.XtraEditors.LabelControl();
            this.backwardDirectionLabel = new DevExpress.XtraEditors.LabelControl();
            this.forwardDirectionEdit = new DevExpress.XtraEditors.TextEdit();
            this.backwardDirectionEdit = new DevExpress.XtraEditors.TextEdit();
            this.checkPointsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.syncPeriodEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.stopsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.vehiclesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.segmentsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.stopsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeGroupsLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.forwardDirectionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backwardDirectionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPointsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncPeriodEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vehiclesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopsSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // segmentsCheckEdit
            // 
            this.segmentsCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.segmentsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SyncSegments", true));
            this.segmentsCheckEdit.Enabled = false;
            this.segmentsCheckEdit.Location = new System.Drawing.Point(21, 106);
            this.segmentsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.segmentsCheckEdit.Name = "segmentsCheckEdit";
            this.segmentsCheckEdit.Properties.Caption = "Segments in route groups with deviation, m:";
            this.segmentsCheckEdit.Size = new System.Drawing.Size(230, 19);
            this.segmentsCheckEdit.TabIndex = 7;
            this.segmentsCheckEdit.CheckedChanged += new System.EventHandler(this.checkedChanged);
            // 
            // syncPeriodLabel
            // 
            this.syncPeriodLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.syncPeriodLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.syncPeriodLabel.Location = new System.Drawing.Point(3, 3);
            this.syncPeriodLabel.Name = "syncPeriodLabel";
            this.syncPeriodLabel.Size = new System.Drawing.Size(216, 20);
            this.syncPeriodLabel.TabIndex = 0;
            this.syncPeriodLabel.Text = "Synchronization period:";
            // 
            // routeGroupsLabel
            // 
            this.routeGroupsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.routeGroupsLabel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SyncRoutes", true));
            this.routeGroupsLabel.Location = new System.Drawing.Point(3, 29);
            this.routeGroupsLabel.Name = "routeGroupsLabel";
            this.routeGroupsLabel.Properties.Caption = "Route groups in root group";
            this.routeGroupsLabel.Size = new System.Drawing.Size(314, 19);
            this.routeGroupsLabel.TabIndex = 2;
            this.routeGroupsLabel.CheckedChanged += new System.EventHandler(this.checkedChanged);
            // 
            // forwardDirectionLabel
            // 
            this.forwardDirectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forwardDirectionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.forwardDirectionLabel.Enabled = false;
            this.forwardDirectionLabel.Location = new System.Drawing.Point(21, 54);
            this.forwardDirectionLabel.Name = "forwardDirectionLabel";
            this.forwardDirectionLabel.Size = new System.Drawing.Size(198, 20);
            this.forwardDirectionLabel.TabIndex = 3;
            this.forwardDirectionLabel.Text = "Subgroup name for forward direction:";
            // 
            // backwardDirectionLabel
            // 
            this.backwardDirectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.backwardDirectionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.backwardDirectionLabel.Enabled = false;
            this.backwardDirectionLabel.Location = new System.Drawing.Point(21, 80);
            this.backwardDirectionLabel.Name = "backwardDirectionLabel";
            this.backwardDirectionLabel.Size = new System.Drawing.Size(198, 20);
            this.backwardDirectionLabel.TabIndex = 5;
            this.backwardDirectionLabel.Text = "Subgroup name for backward direction:";
            // 
            // forwardDirectionEdit
            // 
            this.forwardDirectionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.forwardDirectionEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FwdSubgroupName", true));
            this.forwardDirectionEdit.Enabled = false;
            this.forwardDirectionEdit.Location = new System.Drawing.Point(225, 54);
            this.forwardDirectionEdit.Name = "forwardDirectionEdit";
            this.forwardDirectionEdit.Size = new System.Drawing.Size(92, 20);
            this.forwardDirectionEdit.TabIndex = 4;
            // 
            // backwardDirectionEdit
            // 
            this.backwardDirectionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.backwardDirectionEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "BwdSubgroupName", true));
            this.backwardDirectionEdit.Enabled = false;
            this.backwardDirectionEdit.Location = new System.Drawing.Point(225, 80);
            this.backwardDirectionEdit.Name = "backwardDirectionEdit";
            this.backwardDirectionEdit.Size = new System.Drawing.Size(92, 20);
            this.backwardDirectionEdit.TabIndex = 6;
            // 
            // checkPointsCheckEdit
            // 
            this.checkPointsCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkPointsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SyncCheckPoints", true));
            this.checkPointsCheckEdit.Location = new System.Drawing.Point(3, 163);
            this.checkPointsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.checkPointsCheckEdit.Name = "checkPointsCheckEdit";
            this.checkPointsCheckEdit.Properties.Caption = "Check points in root group";
            this.checkPointsCheckEdit.Size = new System.Drawing.Size(314, 19);
            this.checkPointsCheckEdit.TabIndex = 11;
            // 
            // syncPeriodEdit
            // 
            this.syncPeriodEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.syncPeriodEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SyncPeriod", true));
            this.syncPeriodEdit.Location = new System.Drawing.Point(225, 3);
            this.syncPeriodEdit.Name = "syncPeriodEdit";
            this.syncPeriodEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.syncPeriodEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Period")});
            this.syncPeriodEdit.Properties.DisplayMember = "Display";
            this.syncPeriodEdit.Properties.NullText = "";
            this.syncPeriodEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.syncPeriodEdit.Properties.ShowFooter = false;
            this.syncPeriodEdit.Properties.ShowHeader = false;
            this.syncPeriodEdit.Properties.ValueMember = "Value";
            this.syncPeriodEdit.Size = new System.Drawing.Size(92, 20);
            this.syncPeriodEdit.TabIndex = 1;
            // 
            // stopsCheckEdit
            // 
            this.stopsCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stopsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SyncStops", true));
            this.stopsCheckEdit.Enabled = false;
            this.stopsCheckEdit.Location = new System.Drawing.Point(21, 132);
            this.stopsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.stopsCheckEdit.Name = "stopsCheckEdit";
            this.stopsCheckEdit.Properties.Caption = "Stops in route groups with radius, m:";
            this.stopsCheckEdit.Size = new System.Drawing.Size(230, 19);
            this.stopsCheckEdit.TabIndex = 9;
            // 
            // vehiclesCheckEdit
            // 
            this.vehiclesCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vehiclesCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SyncVehicles", true));
            this.vehiclesCheckEdit.Location = new System.Drawing.Point(3, 193);
            this.vehiclesCheckEdit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.vehiclesCheckEdit.Name = "vehiclesCheckEdit";
            this.vehiclesCheckEdit.Properties.Caption = "Vehicles in root group";
            this.vehiclesCheckEdit.Size = new System.Drawing.Size(314, 19);
            this.vehiclesCheckEdit.TabIndex = 12;
            // 
            // segmentsSpinEdit
            // 
            this.segmentsSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.segmentsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SegmentDeviation", true));
            this.segmentsSpinEdit.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.segmentsSpinEdit.Location = new System.Drawing.Point(257, 106);
            this.segmentsSpinEdit.Name = "segmentsSpinEdit";
            this.segmentsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.segmentsSpinEdit.Properties.IsFloatValue = false;
            this.segmentsSpinEdit.Properties.Mask.EditMask = "N00";
            this.segmentsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.segmentsSpinEdit.Properties.MaxLength = 3;
            this.segmentsSpinEdit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.segmentsSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.segmentsSpinEdit.Size = new System.Drawing.Size(60, 20);
            this.segmentsSpinEdit.TabIndex = 8;
            // 
            // stopsSpinEdit
            // 
            this.stopsSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stopsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "StopRadius", true));
            this.stopsSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.stopsSpinEdit.Location = new System.Drawing.Point(257, 132);
            this.stopsSpinEdit.Name = "stopsSpinEdit";
            this.stopsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.stopsSpinEdit.Properties.IsFloatValue = false;
            this.stopsSpinEdit.Properties.Mask.EditMask = "N00";
            this.stopsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.stopsSpinEdit.Properties.MaxLength = 4;
            this.stopsSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.stopsSpinEdit.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.stopsSpinEdit.Size = new System.Drawing.Size(60, 20);
            this.stopsSpinEdit.TabIndex = 10;
            // 
            // ModComImportSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vehiclesCheckEdit);
            this.Controls.Add(this.checkPointsCheckEdit);
            this.Controls.Add(this.stopsSpinEdit);
            this.Controls.Add(this.stopsCheckEdit);
            this.Controls.Add(this.segmentsSpinEdit);
            this.Controls.Add(this.segmentsCheckEdit);
            this.Controls.Add(this.backwardDirectionEdit);
            this.Controls.Add(this.backwardDirectionLabel);
            this.Controls.Add(this.forwardDirectionEdit);
            this.Controls.Add(this.forwardDirectionLabel);
            this.Controls.Add(this.routeGroupsLabel);
            this.Controls.Add(this.syncPeriodEdit);
            this.Controls.Add(this.syncPeriodLabel);
            this.Name = "ModComImportSheet";
            this.Size = new System.Drawing.Size(320, 215);
            this.Text = "Synchronization";
            this.Load += new System.EventHandler(this.ModComImportSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeGroupsLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.forwardDirectionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backwardDirectionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPointsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncPeriodEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vehiclesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopsSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
