/*
 * A settings page for cursor images, with three radio choices, a rotation flag and an offset
 * position picked from a lookup list. The designer method hooks three events: GetControlSettings
 * loads a setModuleIndividual into settModule, Load pushes settModule into the editors, and
 * SetControlSettings writes the editors back into the caller's object. Controls are filled only on
 * Load, so settings received after Load are not shown until the next Load. The radio choice is
 * tracked in settModule as each radio is clicked; the rotation flag and the offset are read
 * straight from their editors when sending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using JallaDex.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
    public class ucModuleIndividualImageCursor : ModuleControl
    {
        CheckEdit[] arrayCheckEdit;
        setModuleIndividual settModule = new setModuleIndividual();
        /// <summary>
        /// Each entry's index is the lookup's ValueMember and its name is the DisplayMember, so the
        /// editor's value is the int index.
        /// </summary>
        [TranslatableAttribute]
        public classIndexName[] arrayOffsetImage = new classIndexName[] { new classIndexName { index = 0, name = "Курсор сверху-слева" }, new classIndexName { index = 1, name = "Курсор по центру" }, new classIndexName { index = 2, name = "Курсор внизу-справа" }, new classIndexName { index = 3, name = "Курсор внизу-слева" }, new classIndexName { index = 4, name = "Курсор сверху-справа" } };

        public ucModuleIndividualImageCursor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load handler; the designer subscribes it, and the new modifier hides the base member of
        /// the same name.
        /// </summary>
        new void InitializeComponent(Object e, EventArgs ev)
        {
            arrayCheckEdit = new CheckEdit[] { checkEditRadioImage1, checkEditRadioImage2, checkEditRadioImage3 };
            if (settModule.indexSelectCrIm >= arrayCheckEdit.Length)
                settModule.indexSelectCrIm = 0;
            arrayCheckEdit[settModule.indexSelectCrIm].Checked = true;
            checkEditEnableImageRotation.Checked = settModule.bEnableImageRotation;
            lookUpEditPos.EditValue = settModule.indexOffsetImage;
            lookUpEditPos.Properties.DataSource = arrayOffsetImage;
        }
        void CheckChange(Object e, EventArgs ev)
        {
            // Gives 0 to 2 as the position of the clicked radio in arrayCheckEdit.
            settModule.indexSelectCrIm = Array.IndexOf(arrayCheckEdit, e as CheckEdit);
        }
        void ReceiveControlSettings(Object e, ControlSettingsEventArgs ea)
        {
            if (ea.SettingsObject is not setModuleIndividual c)
                return;

            // Only stored here; the editors pick it up in the Load handler.
            settModule = new setModuleIndividual(c);
        }
        void SendControlSettings(Object e, ControlSettingsEventArgs ea)
        {
            if (ea.SettingsObject is not setModuleIndividual c)
                return;

            // Taken from settModule, which CheckChange updates on each click, not from the radios
            // themselves.
            c.indexSelectCrIm = settModule.indexSelectCrIm;
            c.bEnableImageRotation = checkEditEnableImageRotation.Checked;
            // An empty selection keeps the offset held in settModule.
            c.indexOffsetImage = lookUpEditPos.EditValue is int offset ? offset : settModule.indexOffsetImage;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEditEnableImageRotation = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRadioImage1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRadioImage2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRadioImage3 = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditPos = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRadioImage3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableImageRotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRadioImage1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRadioImage2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPos.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditEnableImageRotation
            // 
            this.checkEditEnableImageRotation.EditValue = true;
            this.checkEditEnableImageRotation.Location = new System.Drawing.Point(3, 3);
            this.checkEditEnableImageRotation.Name = "checkEditEnableImageRotation";
            this.checkEditEnableImageRotation.Properties.Caption = "Включить поворот иконки по направлению";
            this.checkEditEnableImageRotation.Size = new System.Drawing.Size(214, 20);
            this.checkEditEnableImageRotation.TabIndex = 0;
            // 
            // checkEditRadioImage1
            // 
            this.checkEditRadioImage1.EditValue = true;
            this.checkEditRadioImage1.Location = new System.Drawing.Point(3, 28);
            this.checkEditRadioImage1.Name = "checkEditRadioImage1";
            this.checkEditRadioImage1.Properties.Caption = "Стандартная";
            this.checkEditRadioImage1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditRadioImage1.Properties.RadioGroupIndex = 1;
            this.checkEditRadioImage1.Size = new System.Drawing.Size(120, 20);
            this.checkEditRadioImage1.TabIndex = 1;
            this.checkEditRadioImage1.Click += new System.EventHandler(this.CheckChange);
            // 
            // checkEditRadioImage2
            // 
            this.checkEditRadioImage2.Location = new System.Drawing.Point(129, 28);
            this.checkEditRadioImage2.Name = "checkEditRadioImage2";
            this.checkEditRadioImage2.Properties.Caption = "Динамическая";
            this.checkEditRadioImage2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditRadioImage2.Properties.RadioGroupIndex = 1;
            this.checkEditRadioImage2.Size = new System.Drawing.Size(97, 20);
            this.checkEditRadioImage2.TabIndex = 2;
            this.checkEditRadioImage2.TabStop = false;
            this.checkEditRadioImage2.Click += new System.EventHandler(this.CheckChange);
            // 
            // checkEditRadioImage3
            // 
            this.checkEditRadioImage3.Location = new System.Drawing.Point(232, 28);
            this.checkEditRadioImage3.Name = "checkEditRadioImage3";
            this.checkEditRadioImage3.Properties.Caption = "Никакая";
            this.checkEditRadioImage3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditRadioImage3.Properties.RadioGroupIndex = 1;
            this.checkEditRadioImage3.Size = new System.Drawing.Size(113, 20);
            this.checkEditRadioImage3.TabIndex = 3;
            this.checkEditRadioImage3.TabStop = false;
            this.checkEditRadioImage3.Click += new System.EventHandler(this.CheckChange);
            // 
            // lookUpEditPos
            // 
            this.lookUpEditPos.Location = new System.Drawing.Point(5, 53);
            this.lookUpEditPos.Name = "lookUpEditPos";
            this.lookUpEditPos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditPos.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Имя", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditPos.Properties.DisplayMember = "name";
            this.lookUpEditPos.Properties.NullText = "";
            this.lookUpEditPos.Properties.PopupSizeable = false;
            this.lookUpEditPos.Properties.PopupWidth = 90;
            this.lookUpEditPos.Properties.ShowFooter = false;
            this.lookUpEditPos.Properties.ShowHeader = false;
            this.lookUpEditPos.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpEditPos.Properties.DropDownRows = 5;
            this.lookUpEditPos.Properties.ValueMember = "index";
            this.lookUpEditPos.Size = new System.Drawing.Size(221, 20);
            this.lookUpEditPos.TabIndex = 4;
            // 
            // ucModuleIndividualImageCursor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.lookUpEditPos);
            this.Controls.Add(this.checkEditRadioImage3);
            this.Controls.Add(this.checkEditRadioImage2);
            this.Controls.Add(this.checkEditRadioImage1);
            this.Controls.Add(this.checkEditEnableImageRotation);
            this.Name = "ucModuleIndividualImageCursor";
            this.Size = new System.Drawing.Size(429, 321);
            this.Text = "Курсор";
            this.SetControlSettings += new ControlSettingsEventHandler(SendControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(ReceiveControlSettings);
            this.Load += new System.EventHandler(InitializeComponent);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRadioImage3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableImageRotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRadioImage1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRadioImage2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPos.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private CheckEdit checkEditEnableImageRotation;
        private CheckEdit checkEditRadioImage1;
        private CheckEdit checkEditRadioImage2;
        private CheckEdit checkEditRadioImage3;
        private LookUpEdit lookUpEditPos;
    }
}
