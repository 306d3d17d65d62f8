using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


namespace AutoGRAPHVehicleCard.UI
{
    partial class VehicleCardElmDevComOptCertSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.label19 = new DevExpress.XtraEditors.LabelControl();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.label21 = new DevExpress.XtraEditors.LabelControl();
            this.deviceCode_Edit = new DevExpress.XtraEditors.TextEdit();
            this.obd_Edit = new DevExpress.XtraEditors.TextEdit();
            this.licenceState_Edit = new DevExpress.XtraEditors.TextEdit();
            this.odDPingPeriod_Edit = new DevExpress.XtraEditors.TextEdit();
            this.odDFilterPeriod_Edit = new DevExpress.XtraEditors.TextEdit();
            this.odDMonitoringPeriod_Edit = new DevExpress.XtraEditors.TextEdit();
            this.ecuMonitoringPeriod_Edit = new DevExpress.XtraEditors.TextEdit();
            this.scroll = new DevExpress.XtraEditors.XtraScrollableControl();
            this.licencePlateCode_But = new DevExpress.XtraEditors.ButtonEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.licencePlate_But = new DevExpress.XtraEditors.ButtonEdit();
            this.productionTime_But = new DevExpress.XtraEditors.ButtonEdit();
            this.productionDate_But = new DevExpress.XtraEditors.ButtonEdit();
            this.chasisNr_But = new DevExpress.XtraEditors.ButtonEdit();
            this.licenceCountry_But = new DevExpress.XtraEditors.ButtonEdit();
            this.transmission_But = new DevExpress.XtraEditors.ButtonEdit();
            this.transparencyLog_But = new DevExpress.XtraEditors.ButtonEdit();
            this.filterLog_But = new DevExpress.XtraEditors.ButtonEdit();
            this.obdCompliance_But = new DevExpress.XtraEditors.ButtonEdit();
            this.obdProtocolVersion_But = new DevExpress.XtraEditors.ButtonEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.saveChanges_But = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.selectAll = new DevExpress.XtraBars.BarButtonItem();
            this.copy = new DevExpress.XtraBars.BarButtonItem();
            this.paste = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCode_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obd_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenceState_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.odDPingPeriod_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.odDFilterPeriod_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.odDMonitoringPeriod_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecuMonitoringPeriod_Edit.Properties)).BeginInit();
            this.scroll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licencePlateCode_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licencePlate_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productionTime_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productionDate_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chasisNr_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenceCountry_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transmission_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyLog_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLog_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obdCompliance_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obdProtocolVersion_But.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = StringTable.GetString(23310);
            this.label8.Size = new System.Drawing.Size(147, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = StringTable.GetString(23332);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label2.Location = new System.Drawing.Point(0, 26);
            this.label2.Name = StringTable.GetString(23461);
            this.label2.Size = new System.Drawing.Size(415, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = StringTable.GetString(23381);
            // 
            // label9
            // 
            this.label9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label9.Location = new System.Drawing.Point(0, 81);
            this.label9.Name = StringTable.GetString(23409);
            this.label9.Size = new System.Drawing.Size(124, 23);
            this.label9.TabIndex = 4;
            this.label9.Text = StringTable.GetString(23395);
            // 
            // label5
            // 
            this.label5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label5.Location = new System.Drawing.Point(0, 110);
            this.label5.Name = StringTable.GetString(23312);
            this.label5.Size = new System.Drawing.Size(124, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = StringTable.GetString(23299);
            // 
            // label6
            // 
            this.label6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label6.Location = new System.Drawing.Point(0, 139);
            this.label6.Name = StringTable.GetString(22829);
            this.label6.Size = new System.Drawing.Size(217, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = StringTable.GetString(23232);
            // 
            // label7
            // 
            this.label7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label7.Location = new System.Drawing.Point(0, 168);
            this.label7.Name = StringTable.GetString(23267);
            this.label7.Size = new System.Drawing.Size(124, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = StringTable.GetString(23190);
            // 
            // label3
            // 
            this.label3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label3.Location = new System.Drawing.Point(0, 197);
            this.label3.Name = StringTable.GetString(23176);
            this.label3.Size = new System.Drawing.Size(124, 23);
            this.label3.TabIndex = 14;
            this.label3.Text = StringTable.GetString(23227);
            // 
            // label4
            // 
            this.label4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label4.Location = new System.Drawing.Point(0, 226);
            this.label4.Name = StringTable.GetString(23206);
            this.label4.Size = new System.Drawing.Size(124, 23);
            this.label4.TabIndex = 16;
            this.label4.Text = StringTable.GetString(22547);
            // 
            // label11
            // 
            this.label11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label11.Location = new System.Drawing.Point(0, 255);
            this.label11.Name = StringTable.GetString(22557);
            this.label11.Size = new System.Drawing.Size(124, 23);
            this.label11.TabIndex = 18;
            this.label11.Text = StringTable.GetString(22542);
            // 
            // label12
            // 
            this.label12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label12.Location = new System.Drawing.Point(0, 284);
            this.label12.Name = StringTable.GetString(22587);
            this.label12.Size = new System.Drawing.Size(124, 23);
            this.label12.TabIndex = 20;
            this.label12.Text = StringTable.GetString(22571);
            // 
            // label13
            // 
            this.label13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label13.Location = new System.Drawing.Point(0, 313);
            this.label13.Name = StringTable.GetString(23004);
            this.label13.Size = new System.Drawing.Size(124, 23);
            this.label13.TabIndex = 22;
            this.label13.Text = StringTable.GetString(22989);
            // 
            // label16
            // 
            this.label16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label16.Location = new System.Drawing.Point(0, 342);
            this.label16.Name = StringTable.GetString(23147);
            this.label16.Size = new System.Drawing.Size(217, 23);
            this.label16.TabIndex = 24;
            this.label16.Text = StringTable.GetString(23066);
            // 
            // label17
            // 
            this.label17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label17.Location = new System.Drawing.Point(0, 371);
            this.label17.Name = StringTable.GetString(23088);
            this.label17.Size = new System.Drawing.Size(217, 23);
            this.label17.TabIndex = 26;
            this.label17.Text = StringTable.GetString(23074);
            // 
            // label18
            // 
            this.label18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label18.Location = new System.Drawing.Point(0, 400);
            this.label18.Name = StringTable.GetString(23510);
            this.label18.Size = new System.Drawing.Size(124, 23);
            this.label18.TabIndex = 28;
            this.label18.Text = StringTable.GetString(23498);
            // 
            // label19
            // 
            this.label19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label19.Location = new System.Drawing.Point(193, 400);
            this.label19.Name = StringTable.GetString(23768);
            this.label19.Size = new System.Drawing.Size(24, 23);
            this.label19.TabIndex = 30;
            this.label19.Text = StringTable.GetString(23756);
            // 
            // label20
            // 
            this.label20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label20.Location = new System.Drawing.Point(0, 429);
            this.label20.Name = StringTable.GetString(23793);
            this.label20.Size = new System.Drawing.Size(217, 23);
            this.label20.TabIndex = 32;
            this.label20.Text = StringTable.GetString(23804);
            // 
            // label21
            // 
            this.label21.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label21.Location = new System.Drawing.Point(0, 458);
            this.label21.Name = StringTable.GetString(23791);
            this.label21.Size = new System.Drawing.Size(217, 23);
            this.label21.TabIndex = 34;
            this.label21.Text = StringTable.GetString(23710);
            // 
            // deviceCode_Edit
            // 
            this.deviceCode_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceCode_Edit.Location = new System.Drawing.Point(152, 2);
            this.deviceCode_Edit.Name = StringTable.GetString(23729);
            this.deviceCode_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.deviceCode_Edit.Properties.Appearance.Options.UseFont = true;
            this.deviceCode_Edit.Size = new System.Drawing.Size(268, 20);
            this.deviceCode_Edit.TabIndex = 1;
            this.deviceCode_Edit.Tag = StringTable.GetString(23546);
            // 
            // obd_Edit
            // 
            this.obd_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.obd_Edit.Location = new System.Drawing.Point(0, 55);
            this.obd_Edit.Name = StringTable.GetString(23533);
            this.obd_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.obd_Edit.Properties.Appearance.Options.UseFont = true;
            this.obd_Edit.Size = new System.Drawing.Size(420, 20);
            this.obd_Edit.TabIndex = 3;
            this.obd_Edit.Tag = StringTable.GetString(23450);
            // 
            // licenceState_Edit
            // 
            this.licenceState_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.licenceState_Edit.Location = new System.Drawing.Point(128, 228);
            this.licenceState_Edit.Name = StringTable.GetString(23431);
            this.licenceState_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.licenceState_Edit.Properties.Appearance.Options.UseFont = true;
            this.licenceState_Edit.Size = new System.Drawing.Size(292, 20);
            this.licenceState_Edit.TabIndex = 17;
            this.licenceState_Edit.Tag = StringTable.GetString(23478);
            // 
            // odDPingPeriod_Edit
            // 
            this.odDPingPeriod_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.odDPingPeriod_Edit.Location = new System.Drawing.Point(128, 257);
            this.odDPingPeriod_Edit.Name = StringTable.GetString(24010);
            this.odDPingPeriod_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.odDPingPeriod_Edit.Properties.Appearance.Options.UseFont = true;
            this.odDPingPeriod_Edit.Size = new System.Drawing.Size(292, 20);
            this.odDPingPeriod_Edit.TabIndex = 19;
            this.odDPingPeriod_Edit.Tag = StringTable.GetString(24060);
            // 
            // odDFilterPeriod_Edit
            // 
            this.odDFilterPeriod_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.odDFilterPeriod_Edit.Location = new System.Drawing.Point(128, 286);
            this.odDFilterPeriod_Edit.Name = StringTable.GetString(24042);
            this.odDFilterPeriod_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.odDFilterPeriod_Edit.Properties.Appearance.Options.UseFont = true;
            this.odDFilterPeriod_Edit.Size = new System.Drawing.Size(292, 20);
            this.odDFilterPeriod_Edit.TabIndex = 21;
            this.odDFilterPeriod_Edit.Tag = StringTable.GetString(23963);
            // 
            // odDMonitoringPeriod_Edit
            // 
            this.odDMonitoringPeriod_Edit.Location = new System.Drawing.Point(128, 402);
            this.odDMonitoringPeriod_Edit.Name = StringTable.GetString(23940);
            this.odDMonitoringPeriod_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.odDMonitoringPeriod_Edit.Properties.Appearance.Options.UseFont = true;
            this.odDMonitoringPeriod_Edit.Size = new System.Drawing.Size(50, 20);
            this.odDMonitoringPeriod_Edit.TabIndex = 29;
            this.odDMonitoringPeriod_Edit.Tag = StringTable.GetString(23128);
            // 
            // ecuMonitoringPeriod_Edit
            // 
            this.ecuMonitoringPeriod_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ecuMonitoringPeriod_Edit.Location = new System.Drawing.Point(222, 402);
            this.ecuMonitoringPeriod_Edit.Name = StringTable.GetString(23113);
            this.ecuMonitoringPeriod_Edit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.ecuMonitoringPeriod_Edit.Properties.Appearance.Options.UseFont = true;
            this.ecuMonitoringPeriod_Edit.Size = new System.Drawing.Size(198, 20);
            this.ecuMonitoringPeriod_Edit.TabIndex = 31;
            this.ecuMonitoringPeriod_Edit.Tag = StringTable.GetString(23162);
            // 
            // scroll
            // 
            this.scroll.Controls.Add(this.label8);
            this.scroll.Controls.Add(this.deviceCode_Edit);
            this.scroll.Controls.Add(this.label2);
            this.scroll.Controls.Add(this.obd_Edit);
            this.scroll.Controls.Add(this.label9);
            this.scroll.Controls.Add(this.licencePlateCode_But);
            this.scroll.Controls.Add(this.label10);
            this.scroll.Controls.Add(this.licencePlate_But);
            this.scroll.Controls.Add(this.label5);
            this.scroll.Controls.Add(this.productionTime_But);
            this.scroll.Controls.Add(this.label6);
            this.scroll.Controls.Add(this.productionDate_But);
            this.scroll.Controls.Add(this.label7);
            this.scroll.Controls.Add(this.chasisNr_But);
            this.scroll.Controls.Add(this.label3);
            this.scroll.Controls.Add(this.licenceCountry_But);
            this.scroll.Controls.Add(this.label4);
            this.scroll.Controls.Add(this.licenceState_Edit);
            this.scroll.Controls.Add(this.label11);
            this.scroll.Controls.Add(this.odDPingPeriod_Edit);
            this.scroll.Controls.Add(this.label12);
            this.scroll.Controls.Add(this.odDFilterPeriod_Edit);
            this.scroll.Controls.Add(this.label13);
            this.scroll.Controls.Add(this.transmission_But);
            this.scroll.Controls.Add(this.label16);
            this.scroll.Controls.Add(this.transparencyLog_But);
            this.scroll.Controls.Add(this.label17);
            this.scroll.Controls.Add(this.filterLog_But);
            this.scroll.Controls.Add(this.label18);
            this.scroll.Controls.Add(this.odDMonitoringPeriod_Edit);
            this.scroll.Controls.Add(this.label19);
            this.scroll.Controls.Add(this.ecuMonitoringPeriod_Edit);
            this.scroll.Controls.Add(this.label20);
            this.scroll.Controls.Add(this.obdCompliance_But);
            this.scroll.Controls.Add(this.label21);
            this.scroll.Controls.Add(this.obdProtocolVersion_But);
            this.scroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scroll.Location = new System.Drawing.Point(0, 0);
            this.scroll.Name = StringTable.GetString(23027);
            this.scroll.Size = new System.Drawing.Size(420, 513);
            this.scroll.TabIndex = 0;
            this.scroll.Resize += new System.EventHandler(this.scroll_Resize);
            // 
            // licencePlateCode_But
            // 
            this.licencePlateCode_But.EditValue = "";
            this.licencePlateCode_But.Location = new System.Drawing.Point(128, 83);
            this.licencePlateCode_But.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.licencePlateCode_But.Name = StringTable.GetString(23009);
            this.licencePlateCode_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.licencePlateCode_But.Properties.Appearance.Options.UseFont = true;
            this.licencePlateCode_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.licencePlateCode_But.Size = new System.Drawing.Size(142, 20);
            this.licencePlateCode_But.TabIndex = 5;
            this.licencePlateCode_But.Tag = StringTable.GetString(22804);
            // 
            // label10
            // 
            this.label10.Appearance.Options.UseTextOptions = true;
            this.label10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label10.Location = new System.Drawing.Point(270, 81);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = StringTable.GetString(22787);
            this.label10.Size = new System.Drawing.Size(12, 23);
            this.label10.TabIndex = 6;
            this.label10.Text = StringTable.GetString(22840);
            // 
            // licencePlate_But
            // 
            this.licencePlate_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.licencePlate_But.EditValue = "";
            this.licencePlate_But.Location = new System.Drawing.Point(282, 83);
            this.licencePlate_But.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.licencePlate_But.Name = StringTable.GetString(22842);
            this.licencePlate_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.licencePlate_But.Properties.Appearance.Options.UseFont = true;
            this.licencePlate_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.licencePlate_But.Size = new System.Drawing.Size(138, 20);
            this.licencePlate_But.TabIndex = 7;
            this.licencePlate_But.Tag = StringTable.GetString(23716);
            // 
            // productionTime_But
            // 
            this.productionTime_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productionTime_But.Location = new System.Drawing.Point(128, 112);
            this.productionTime_But.Name = StringTable.GetString(23635);
            this.productionTime_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.productionTime_But.Properties.Appearance.Options.UseFont = true;
            this.productionTime_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.productionTime_But.Size = new System.Drawing.Size(292, 20);
            this.productionTime_But.TabIndex = 9;
            this.productionTime_But.Tag = StringTable.GetString(23619);
            // 
            // productionDate_But
            // 
            this.productionDate_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productionDate_But.Location = new System.Drawing.Point(222, 141);
            this.productionDate_But.Name = StringTable.GetString(23631);
            this.productionDate_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.productionDate_But.Properties.Appearance.Options.UseFont = true;
            this.productionDate_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.productionDate_But.Size = new System.Drawing.Size(198, 20);
            this.productionDate_But.TabIndex = 11;
            this.productionDate_But.Tag = StringTable.GetString(22937);
            // 
            // chasisNr_But
            // 
            this.chasisNr_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chasisNr_But.Location = new System.Drawing.Point(128, 170);
            this.chasisNr_But.Name = StringTable.GetString(22921);
            this.chasisNr_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chasisNr_But.Properties.Appearance.Options.UseFont = true;
            this.chasisNr_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chasisNr_But.Size = new System.Drawing.Size(292, 20);
            this.chasisNr_But.TabIndex = 13;
            this.chasisNr_But.Tag = StringTable.GetString(22973);
            // 
            // licenceCountry_But
            // 
            this.licenceCountry_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.licenceCountry_But.Location = new System.Drawing.Point(128, 199);
            this.licenceCountry_But.Name = StringTable.GetString(22957);
            this.licenceCountry_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.licenceCountry_But.Properties.Appearance.Options.UseFont = true;
            this.licenceCountry_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.licenceCountry_But.Size = new System.Drawing.Size(292, 20);
            this.licenceCountry_But.TabIndex = 15;
            this.licenceCountry_But.Tag = StringTable.GetString(22877);
            // 
            // transmission_But
            // 
            this.transmission_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transmission_But.Location = new System.Drawing.Point(128, 315);
            this.transmission_But.Name = StringTable.GetString(23993);
            this.transmission_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.transmission_But.Properties.Appearance.Options.UseFont = true;
            this.transmission_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.transmission_But.Size = new System.Drawing.Size(292, 20);
            this.transmission_But.TabIndex = 23;
            this.transmission_But.Tag = StringTable.GetString(23975);
            // 
            // transparencyLog_But
            // 
            this.transparencyLog_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transparencyLog_But.Location = new System.Drawing.Point(222, 344);
            this.transparencyLog_But.Name = StringTable.GetString(23889);
            this.transparencyLog_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.transparencyLog_But.Properties.Appearance.Options.UseFont = true;
            this.transparencyLog_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.transparencyLog_But.Size = new System.Drawing.Size(198, 20);
            this.transparencyLog_But.TabIndex = 25;
            this.transparencyLog_But.Tag = StringTable.GetString(23873);
            // 
            // filterLog_But
            // 
            this.filterLog_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterLog_But.Location = new System.Drawing.Point(222, 373);
            this.filterLog_But.Name = StringTable.GetString(23885);
            this.filterLog_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.filterLog_But.Properties.Appearance.Options.UseFont = true;
            this.filterLog_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterLog_But.Size = new System.Drawing.Size(198, 20);
            this.filterLog_But.TabIndex = 27;
            this.filterLog_But.Tag = StringTable.GetString(23583);
            // 
            // obdCompliance_But
            // 
            this.obdCompliance_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.obdCompliance_But.Location = new System.Drawing.Point(222, 431);
            this.obdCompliance_But.Name = StringTable.GetString(23651);
            this.obdCompliance_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.obdCompliance_But.Properties.Appearance.Options.UseFont = true;
            this.obdCompliance_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.obdCompliance_But.Size = new System.Drawing.Size(198, 20);
            this.obdCompliance_But.TabIndex = 33;
            this.obdCompliance_But.Tag = StringTable.GetString(23562);
            // 
            // obdProtocolVersion_But
            // 
            this.obdProtocolVersion_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.obdProtocolVersion_But.Location = new System.Drawing.Point(222, 460);
            this.obdProtocolVersion_But.Name = StringTable.GetString(23663);
            this.obdProtocolVersion_But.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(22928), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.obdProtocolVersion_But.Properties.Appearance.Options.UseFont = true;
            this.obdProtocolVersion_But.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.obdProtocolVersion_But.Size = new System.Drawing.Size(198, 20);
            this.obdProtocolVersion_But.TabIndex = 35;
            this.obdProtocolVersion_But.Tag = StringTable.GetString(23602);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.saveChanges_But);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 513);
            this.panel1.Name = StringTable.GetString(23614);
            this.panel1.Size = new System.Drawing.Size(420, 36);
            this.panel1.TabIndex = 1;
            // 
            // saveChanges_But
            // 
            this.saveChanges_But.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.saveChanges_But.Enabled = false;
            this.saveChanges_But.Location = new System.Drawing.Point(60, 5);
            this.saveChanges_But.Name = StringTable.GetString(23597);
            this.saveChanges_But.Size = new System.Drawing.Size(300, 23);
            this.saveChanges_But.TabIndex = 0;
            this.saveChanges_But.Text = StringTable.GetString(24031);
            this.saveChanges_But.Click += new System.EventHandler(this.saveChanges_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.paste)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = StringTable.GetString(22781);
            this.popupMenu1.ShowCaption = true;
            // 
            // selectAll
            // 
            this.selectAll.Caption = StringTable.GetString(22759);
            this.selectAll.Id = 0;
            this.selectAll.Name = StringTable.GetString(22683);
            this.selectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAll_ItemClick);
            // 
            // copy
            // 
            this.copy.Caption = StringTable.GetString(22670);
            this.copy.Id = 1;
            this.copy.Name = StringTable.GetString(22701);
            this.copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copy_ItemClick);
            // 
            // paste
            // 
            this.paste.Caption = StringTable.GetString(22603);
            this.paste.Id = 2;
            this.paste.Name = StringTable.GetString(22652);
            this.paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.paste_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.selectAll,
            this.copy,
            this.paste});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlTop.Size = new System.Drawing.Size(420, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 549);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(420, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 549);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(420, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 549);
            // 
            // VehicleCardElmDevComOptCertSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.scroll);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringTable.GetString(22857);
            this.Size = new System.Drawing.Size(420, 549);
            this.Text = StringTable.GetString(22888);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ustEssentialsSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ustEssentialsSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.OptCertSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCode_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obd_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenceState_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.odDPingPeriod_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.odDFilterPeriod_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.odDMonitoringPeriod_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecuMonitoringPeriod_Edit.Properties)).EndInit();
            this.scroll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.licencePlateCode_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licencePlate_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productionTime_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productionDate_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chasisNr_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenceCountry_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transmission_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyLog_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLog_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obdCompliance_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obdProtocolVersion_But.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        LabelControl label8;
        LabelControl label2;
        LabelControl label9;
        LabelControl label5;
        LabelControl label6;
        LabelControl label7;
        LabelControl label3;
        LabelControl label4;
        LabelControl label11;
        LabelControl label12;
        LabelControl label13;
        LabelControl label16;
        LabelControl label17;
        LabelControl label18;
        LabelControl label19;
        LabelControl label20;
        LabelControl label21;
        TextEdit deviceCode_Edit;
        TextEdit obd_Edit;
        TextEdit licenceState_Edit;
        TextEdit odDPingPeriod_Edit;
        TextEdit odDFilterPeriod_Edit;
        TextEdit odDMonitoringPeriod_Edit;
        TextEdit ecuMonitoringPeriod_Edit;
        XtraScrollableControl scroll;
        PanelControl panel1;
        ButtonEdit licencePlate_But;
        ButtonEdit productionTime_But;
        ButtonEdit productionDate_But;
        ButtonEdit transmission_But;
        ButtonEdit licenceCountry_But;
        ButtonEdit chasisNr_But;
        ButtonEdit transparencyLog_But;
        ButtonEdit filterLog_But;
        ButtonEdit obdCompliance_But;
        ButtonEdit obdProtocolVersion_But;
        PopupMenu popupMenu1;
        private BarButtonItem selectAll;
        private BarButtonItem copy;
        private BarButtonItem paste;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        SimpleButton saveChanges_But;
        LabelControl label10;
        ButtonEdit licencePlateCode_But;

        [Translatable()]
        public string str_SaveChanges = StringTable.GetString(22723);
    }
}
