using DevExpress.XtraEditors.Repository;
using System.Drawing.Design;

namespace ZennoDor.Modules.DeviceDataHandler {
    partial class DeviceDataHandlerGrpIndOptGeoFencesSheet {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.geo_fences_tlp = new System.Windows.Forms.TableLayoutPanel();
            this.nudar_geo_fence_rdus_inc_by_speed = new DevExpress.XtraEditors.SpinEdit();
            this.lbl_nudar_geo_fence_rdus_inc_by_speed = new DevExpress.XtraEditors.LabelControl();
            this.nudar_geo_fence_min_rdus = new DevExpress.XtraEditors.SpinEdit();
            this.lbl_nudar_geo_fence_min_rdus = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.geo_fences_tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudar_geo_fence_rdus_inc_by_speed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudar_geo_fence_min_rdus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // geo_fences_tlp
            // 
            this.geo_fences_tlp.BackColor = System.Drawing.Color.Transparent;
            this.geo_fences_tlp.ColumnCount = 2;
            this.geo_fences_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.geo_fences_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.geo_fences_tlp.Controls.Add(this.nudar_geo_fence_rdus_inc_by_speed, 1, 1);
            this.geo_fences_tlp.Controls.Add(this.lbl_nudar_geo_fence_rdus_inc_by_speed, 0, 1);
            this.geo_fences_tlp.Controls.Add(this.nudar_geo_fence_min_rdus, 1, 0);
            this.geo_fences_tlp.Controls.Add(this.lbl_nudar_geo_fence_min_rdus, 0, 0);
            this.geo_fences_tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geo_fences_tlp.Location = new System.Drawing.Point(0, 0);
            this.geo_fences_tlp.Name = "geo_fences_tlp";
            this.geo_fences_tlp.RowCount = 2;
            this.geo_fences_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.geo_fences_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.geo_fences_tlp.Size = new System.Drawing.Size(360, 83);
            this.geo_fences_tlp.TabIndex = 0;
            // 
            // nudar_geo_fence_rdus_inc_by_speed
            // 
            this.nudar_geo_fence_rdus_inc_by_speed.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, nameof(DeviceDataHandlerSettings.geo_fence_rdus_inc_by_speed), true));
            this.nudar_geo_fence_rdus_inc_by_speed.Dock = System.Windows.Forms.DockStyle.Top;
            this.nudar_geo_fence_rdus_inc_by_speed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudar_geo_fence_rdus_inc_by_speed.Location = new System.Drawing.Point(288, 24);
            this.nudar_geo_fence_rdus_inc_by_speed.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.nudar_geo_fence_rdus_inc_by_speed.Name = "nudar_geo_fence_rdus_inc_by_speed";
            this.nudar_geo_fence_rdus_inc_by_speed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nudar_geo_fence_rdus_inc_by_speed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudar_geo_fence_rdus_inc_by_speed.Properties.Mask.EditMask = "#### m";
            this.nudar_geo_fence_rdus_inc_by_speed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.nudar_geo_fence_rdus_inc_by_speed.Properties.MaxValue = new decimal(new int[] {
            900,
            0,
            0,
            0});
            this.nudar_geo_fence_rdus_inc_by_speed.Size = new System.Drawing.Size(72, 20);
            this.nudar_geo_fence_rdus_inc_by_speed.TabIndex = 3;
            // 
            // lbl_nudar_geo_fence_rdus_inc_by_speed
            // 
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.Location = new System.Drawing.Point(0, 24);
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.Name = "lbl_nudar_geo_fence_rdus_inc_by_speed";
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.Size = new System.Drawing.Size(284, 20);
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.TabIndex = 2;
            this.lbl_nudar_geo_fence_rdus_inc_by_speed.Text = "&Прибавка к радиусу за 1 км/ч скорости на участке:";
            // 
            // nudar_geo_fence_min_rdus
            // 
            this.nudar_geo_fence_min_rdus.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, nameof(DeviceDataHandlerSettings.geo_fence_min_rdus), true));
            this.nudar_geo_fence_min_rdus.Dock = System.Windows.Forms.DockStyle.Top;
            this.nudar_geo_fence_min_rdus.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudar_geo_fence_min_rdus.Location = new System.Drawing.Point(288, 0);
            this.nudar_geo_fence_min_rdus.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.nudar_geo_fence_min_rdus.Name = "nudar_geo_fence_min_rdus";
            this.nudar_geo_fence_min_rdus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nudar_geo_fence_min_rdus.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudar_geo_fence_min_rdus.Properties.Mask.EditMask = "#### m";
            this.nudar_geo_fence_min_rdus.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.nudar_geo_fence_min_rdus.Properties.MaxValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudar_geo_fence_min_rdus.Size = new System.Drawing.Size(72, 20);
            this.nudar_geo_fence_min_rdus.TabIndex = 1;
            // 
            // lbl_nudar_geo_fence_min_rdus
            // 
            this.lbl_nudar_geo_fence_min_rdus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbl_nudar_geo_fence_min_rdus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_nudar_geo_fence_min_rdus.Location = new System.Drawing.Point(0, 0);
            this.lbl_nudar_geo_fence_min_rdus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbl_nudar_geo_fence_min_rdus.Name = "lbl_nudar_geo_fence_min_rdus";
            this.lbl_nudar_geo_fence_min_rdus.Size = new System.Drawing.Size(284, 20);
            this.lbl_nudar_geo_fence_min_rdus.TabIndex = 0;
            this.lbl_nudar_geo_fence_min_rdus.Text = "&Минимальный радиус ограждения:";
            // 
            // DeviceDataHandlerGrpIndOptGeoFencesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.geo_fences_tlp);
            this.Name = "DeviceDataHandlerGrpIndOptGeoFencesSheet";
            this.Size = new System.Drawing.Size(360, 83);
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.geo_fences_tlp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudar_geo_fence_rdus_inc_by_speed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudar_geo_fence_min_rdus.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel geo_fences_tlp;
        private DevExpress.XtraEditors.SpinEdit nudar_geo_fence_rdus_inc_by_speed;
        private DevExpress.XtraEditors.LabelControl lbl_nudar_geo_fence_rdus_inc_by_speed;
        private DevExpress.XtraEditors.SpinEdit nudar_geo_fence_min_rdus;
        private DevExpress.XtraEditors.LabelControl lbl_nudar_geo_fence_min_rdus;
    }
}
