/*
 * Shows the module's check interval, display period and an update-file flag, bound through bs to
 * CheckInterval, CheckPeriod and UpdateFile. Each lookup stores the Value of the chosen item and
 * shows its Name. The item lists are attached in the Load handler, after InitializeComponent has
 * set up the bindings, and Load also picks a starting item for each lookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using GarraTix;
using GarraTix.UI;
using System.Windows.Forms;

namespace AutoGRAPHChat.UI
{
    public class ChatModIndOptSheet : ModuleControl
    {
        private IContainer components;
        /// <summary>
        /// Item values are intervals in seconds, as the first entries' labels show, for example 5
        /// for "Par 5 secondes".
        /// </summary>
        [Translatable]
        public LookUpEditItem[] CheckIntervalComboBoxItems = new LookUpEditItem[] { 
            new LookUpEditItem(5, "Par 5 secondes"),
            new LookUpEditItem(10, "Par 10 secondes"),
            new LookUpEditItem(20, "Par 20 secondes"),
            new LookUpEditItem(30, "Par 30 secondes"),
            new LookUpEditItem(60, "Par minute"),
            new LookUpEditItem(120, "2 x par minute"),
            new LookUpEditItem(180, "3 x par minute"),
            new LookUpEditItem(300, "5 x par minute"),
            new LookUpEditItem(600, "Par 10 minutes"),
            new LookUpEditItem(1200, "Par 20 minutes"),
            new LookUpEditItem(1800, "2 x par heure"),
            new LookUpEditItem(3600, "Par heure") };
        /// <summary>
        /// The values 1 to 7 are what CheckPeriod receives when an item is chosen.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] CheckPeriodComboBoxItems = new LookUpEditItem[] { 
            new LookUpEditItem(1, "Tout l'historique"),
            new LookUpEditItem(2, "Tous en execution"),
            new LookUpEditItem(3, "Toutes les &tâches terminées"),
            new LookUpEditItem(4, "&Une seule tâche terminée"),
            new LookUpEditItem(5, "&Examen en un jour"),
            new LookUpEditItem(6, "&Examen en une semaine"),
            new LookUpEditItem(7, "&Examen des &24 dernières heures") };

        void _Load(object sender, EventArgs e)
        {
            // GetDataSourceValue reads the Value column at a zero-based row position. Row 5 gives
            // 120 in the interval list, and row 1 gives 2 in the period list.
            lookUpEdit1.Properties.DataSource = CheckIntervalComboBoxItems;
            // Makes the drop-down as tall as the list, here 12 rows, so no entry needs scrolling.
            lookUpEdit1.Properties.DropDownRows = CheckIntervalComboBoxItems.Length;
            lookUpEdit1.EditValue = lookUpEdit1.Properties.GetDataSourceValue(lookUpEdit1.Properties.ValueMember, 5);
            lookUpEdit2.Properties.DataSource = CheckPeriodComboBoxItems;
            lookUpEdit2.Properties.DropDownRows = CheckPeriodComboBoxItems.Length ;
            lookUpEdit2.EditValue = lookUpEdit2.Properties.GetDataSourceValue(lookUpEdit2.Properties.ValueMember, 1);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        DevExpress.XtraEditors.LabelControl labelControl1;
        DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        DevExpress.XtraEditors.LabelControl labelControl2;
        DevExpress.XtraEditors.LookUpEdit lookUpEdit2;
        DevExpress.XtraEditors.CheckEdit checkEdit1;
        private void InitializeComponent()
        {
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            lookUpEdit2 = new DevExpress.XtraEditors.LookUpEdit();
            checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)lookUpEdit1.Properties).BeginInit();
            ((ISupportInitialize)lookUpEdit2.Properties).BeginInit();
            ((ISupportInitialize)checkEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(3, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(189, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Vérification :";
            // 
            // lookUpEdit1
            // 
            lookUpEdit1.DataBindings.Add(new Binding("EditValue", bs, "CheckInterval", true));
            lookUpEdit1.Location = new Point(3, 22);
            lookUpEdit1.Name = "lookUpEdit1";
            lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEdit1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            lookUpEdit1.Properties.DisplayMember = "Name";
            lookUpEdit1.Properties.NullText = "";
            lookUpEdit1.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            lookUpEdit1.Properties.ShowFooter = false;
            lookUpEdit1.Properties.ShowHeader = false;
            lookUpEdit1.Properties.ValueMember = "Value";
            lookUpEdit1.Size = new Size(107, 20);
            lookUpEdit1.TabIndex = 1;
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(3, 48);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(74, 13);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Affichage :";
            // 
            // lookUpEdit2
            // 
            lookUpEdit2.DataBindings.Add(new Binding("EditValue", bs, "CheckPeriod", true));
            lookUpEdit2.Location = new Point(3, 67);
            lookUpEdit2.Name = "lookUpEdit2";
            lookUpEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEdit2.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            lookUpEdit2.Properties.DisplayMember = "Name";
            lookUpEdit2.Properties.NullText = "";
            lookUpEdit2.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            lookUpEdit2.Properties.ShowFooter = false;
            lookUpEdit2.Properties.ShowHeader = false;
            lookUpEdit2.Properties.ValueMember = "Value";
            lookUpEdit2.Size = new Size(107, 20);
            lookUpEdit2.TabIndex = 3;
            // 
            // checkEdit1
            // 
            checkEdit1.DataBindings.Add(new Binding("EditValue", bs, "UpdateFile", true));
            checkEdit1.Location = new Point(1, 93);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Caption = "Mettre à jour AUTOGRAPHchat.atmnd";
            checkEdit1.Size = new Size(130, 20);
            checkEdit1.TabIndex = 4;
            // 
            // ChatModIndOptSheet
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(checkEdit1);
            Controls.Add(lookUpEdit2);
            Controls.Add(labelControl2);
            Controls.Add(lookUpEdit1);
            Controls.Add(labelControl1);
            Name = "ChatModIndOptSheet";
            SettingsGroupIndex = 1;
            Size = new Size(347, 210);
            Text = "Mise à jour et affichage";
            Load += _Load;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)lookUpEdit1.Properties).EndInit();
            ((ISupportInitialize)lookUpEdit2.Properties).EndInit();
            ((ISupportInitialize)checkEdit1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public ChatModIndOptSheet() : base()
        {
            InitializeComponent();
        }
    }
}
