using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using Redmine.Net.Api;
using Redmine.Net.Api.Types;
using System.Drawing;

namespace ZennoDor.Modules.BugReporter
{
    public partial class BugReporterForm
    {
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.CheckEdit chedAttachFiles;
        private DevExpress.XtraEditors.SimpleButton btnPrintScreen;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.MemoEdit btxDescription;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem sendBtnLayout;
        private DevExpress.XtraLayout.LayoutControlItem printBtnLayout;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem cancelBtnLayout;
        private DevExpress.XtraLayout.LayoutControlGroup filesGroupLayout;
        private DevExpress.XtraLayout.LayoutControlItem chedAttachFilesLayout;
        private DevExpress.XtraLayout.LayoutControlItem descriptionLayout;
        OpenFileDialog dlgFileDialog;
        DevExpress.XtraEditors.TextEdit editMail;
        DevExpress.XtraLayout.LayoutControlItem editMailLayoutControlItem;
        [TranslatableAttribute]
        public string str_OK = "OK";
        [TranslatableAttribute]
        public string str_Failed = "Ошибка";
        DevExpress.XtraEditors.CheckEdit chedDiagnostic;
        DevExpress.XtraLayout.LayoutControlItem chedDiagnosticLayoutControlItem;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private readonly Redmine.Net.Api.RedmineManager manager = new RedmineManager(System.Configuration.ConfigurationManager.AppSettings["BugTrackerUrl"] ?? "http://tracker.example", "<redmine-user>", "<redmine-password>", MimeFormat.Xml, true);
        const string host = "tracker.example";
        const string user = "<redmine-user>";
        const string pass = "<redmine-password>";
        const string key = "<api-key>";
        const string mailFile = "mail.txt";
        static volatile int total = 0;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BugReporterForm));
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chedDiagnostic = new DevExpress.XtraEditors.CheckEdit();
            this.editMail = new DevExpress.XtraEditors.TextEdit();
            this.chedAttachFiles = new DevExpress.XtraEditors.CheckEdit();
            this.btnPrintScreen = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btxDescription = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.descriptionLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.sendBtnLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.printBtnLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesGroupLayout = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.chedAttachFilesLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.editMailLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chedDiagnosticLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelBtnLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.dlgFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chedDiagnostic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedAttachFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btxDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendBtnLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printBtnLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGroupLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedAttachFilesLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editMailLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedDiagnosticLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelBtnLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.chedDiagnostic);
            this.layoutControl1.Controls.Add(this.editMail);
            this.layoutControl1.Controls.Add(this.chedAttachFiles);
            this.layoutControl1.Controls.Add(this.btnPrintScreen);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnSend);
            this.layoutControl1.Controls.Add(this.btxDescription);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(758, 336);
            this.layoutControl1.TabIndex = 1;
            // 
            // chedDiagnostic
            // 
            this.chedDiagnostic.Location = new System.Drawing.Point(410, 310);
            this.chedDiagnostic.Name = "chedDiagnostic";
            this.chedDiagnostic.Properties.Caption = "Диагностика";
            this.chedDiagnostic.Size = new System.Drawing.Size(212, 19);
            this.chedDiagnostic.StyleController = this.layoutControl1;
            this.chedDiagnostic.TabIndex = 11;
            // 
            // editMail
            // 
            this.editMail.Location = new System.Drawing.Point(56, 286);
            this.editMail.Name = "editMail";
            this.editMail.Size = new System.Drawing.Size(522, 20);
            this.editMail.StyleController = this.layoutControl1;
            this.editMail.TabIndex = 10;
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "Заполните это поле !!!";
            this.dxValidationProvider1.SetValidationRule(this.editMail, conditionValidationRule1);
            // 
            // chedAttachFiles
            // 
            this.chedAttachFiles.Location = new System.Drawing.Point(174, 310);
            this.chedAttachFiles.Name = "chedAttachFiles";
            this.chedAttachFiles.Properties.Caption = "Прикрепить файлы";
            this.chedAttachFiles.Size = new System.Drawing.Size(232, 19);
            this.chedAttachFiles.StyleController = this.layoutControl1;
            this.chedAttachFiles.TabIndex = 9;
            // 
            // btnPrintScreen
            // 
            this.btnPrintScreen.Location = new System.Drawing.Point(4, 310);
            this.btnPrintScreen.Name = "btnPrintScreen";
            this.btnPrintScreen.Size = new System.Drawing.Size(166, 22);
            this.btnPrintScreen.StyleController = this.layoutControl1;
            this.btnPrintScreen.TabIndex = 8;
            this.btnPrintScreen.Text = "Снимок экрана";
            this.btnPrintScreen.Click += new System.EventHandler(this.btnPrintScreen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(582, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(172, 22);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.printBtn_Click);
            // 
            // btnSend
            // 
            this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSend.Location = new System.Drawing.Point(652, 310);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(102, 22);
            this.btnSend.StyleController = this.layoutControl1;
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "Отправить";
            this.btnSend.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btxDescription
            // 
            this.btxDescription.Location = new System.Drawing.Point(4, 23);
            this.btxDescription.Name = "btxDescription";
            this.btxDescription.Size = new System.Drawing.Size(574, 259);
            this.btxDescription.StyleController = this.layoutControl1;
            this.btxDescription.TabIndex = 4;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = "Заполните это поле !!!";
            this.dxValidationProvider1.SetValidationRule(this.btxDescription, conditionValidationRule2);
            this.btxDescription.TextChanged += new System.EventHandler(this.btxDescription_TextChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.descriptionLayout,
            this.sendBtnLayout,
            this.emptySpaceItem1,
            this.printBtnLayout,
            this.filesGroupLayout,
            this.chedAttachFilesLayout,
            this.editMailLayoutControlItem,
            this.chedDiagnosticLayoutControlItem,
            this.cancelBtnLayout});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(758, 336);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // descriptionLayout
            // 
            this.descriptionLayout.Control = this.btxDescription;
            this.descriptionLayout.CustomizationFormText = "Описание";
            this.descriptionLayout.Image = global::ZennoDor.Properties.Resources.Description;
            this.descriptionLayout.Location = new System.Drawing.Point(0, 0);
            this.descriptionLayout.Name = "descriptionLayout";
            this.descriptionLayout.Size = new System.Drawing.Size(578, 282);
            this.descriptionLayout.Text = "Описание";
            this.descriptionLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.descriptionLayout.TextSize = new System.Drawing.Size(74, 16);
            // 
            // sendBtnLayout
            // 
            this.sendBtnLayout.Control = this.btnSend;
            this.sendBtnLayout.CustomizationFormText = "sendBtnLayout";
            this.sendBtnLayout.Location = new System.Drawing.Point(648, 306);
            this.sendBtnLayout.MaxSize = new System.Drawing.Size(106, 26);
            this.sendBtnLayout.MinSize = new System.Drawing.Size(106, 26);
            this.sendBtnLayout.Name = "sendBtnLayout";
            this.sendBtnLayout.Size = new System.Drawing.Size(106, 26);
            this.sendBtnLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sendBtnLayout.TextSize = new System.Drawing.Size(0, 0);
            this.sendBtnLayout.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(622, 306);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(26, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(74, 0);
            this.emptySpaceItem1.TextVisible = true;
            // 
            // printBtnLayout
            // 
            this.printBtnLayout.Control = this.btnPrintScreen;
            this.printBtnLayout.CustomizationFormText = "printBtnLayout";
            this.printBtnLayout.Location = new System.Drawing.Point(0, 306);
            this.printBtnLayout.Name = "printBtnLayout";
            this.printBtnLayout.Size = new System.Drawing.Size(170, 26);
            this.printBtnLayout.TextSize = new System.Drawing.Size(0, 0);
            this.printBtnLayout.TextVisible = false;
            this.printBtnLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // filesGroupLayout
            // 
            this.filesGroupLayout.CustomizationFormText = "Приложения";
            this.filesGroupLayout.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2});
            this.filesGroupLayout.Location = new System.Drawing.Point(578, 0);
            this.filesGroupLayout.Name = "filesGroupLayout";
            this.filesGroupLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.filesGroupLayout.Size = new System.Drawing.Size(176, 280);
            this.filesGroupLayout.Text = "Приложения";
            this.filesGroupLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(166, 252);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // chedAttachFilesLayout
            // 
            this.chedAttachFilesLayout.Control = this.chedAttachFiles;
            this.chedAttachFilesLayout.CustomizationFormText = "chedAttachFilesLayout";
            this.chedAttachFilesLayout.Location = new System.Drawing.Point(170, 306);
            this.chedAttachFilesLayout.Name = "chedAttachFilesLayout";
            this.chedAttachFilesLayout.Size = new System.Drawing.Size(236, 26);
            this.chedAttachFilesLayout.TextSize = new System.Drawing.Size(0, 0);
            this.chedAttachFilesLayout.TextVisible = false;
            this.chedAttachFilesLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // editMailLayoutControlItem
            // 
            this.editMailLayoutControlItem.Control = this.editMail;
            this.editMailLayoutControlItem.CustomizationFormText = "Обратная связь";
            this.editMailLayoutControlItem.Location = new System.Drawing.Point(0, 282);
            this.editMailLayoutControlItem.Name = "editMailLayoutControlItem";
            this.editMailLayoutControlItem.Size = new System.Drawing.Size(578, 24);
            this.editMailLayoutControlItem.Text = "Обратная связь";
            this.editMailLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.editMailLayoutControlItem.TextSize = new System.Drawing.Size(47, 13);
            this.editMailLayoutControlItem.TextToControlDistance = 5;
            // 
            // chedDiagnosticLayoutControlItem
            // 
            this.chedDiagnosticLayoutControlItem.Control = this.chedDiagnostic;
            this.chedDiagnosticLayoutControlItem.CustomizationFormText = "chedDiagnosticLayoutControlItem";
            this.chedDiagnosticLayoutControlItem.Location = new System.Drawing.Point(406, 306);
            this.chedDiagnosticLayoutControlItem.Name = "chedDiagnosticLayoutControlItem";
            this.chedDiagnosticLayoutControlItem.Size = new System.Drawing.Size(216, 26);
            this.chedDiagnosticLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.chedDiagnosticLayoutControlItem.TextVisible = false;
            this.chedDiagnosticLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // cancelBtnLayout
            // 
            this.cancelBtnLayout.Control = this.btnCancel;
            this.cancelBtnLayout.CustomizationFormText = "cancelBtnLayout";
            this.cancelBtnLayout.Location = new System.Drawing.Point(578, 280);
            this.cancelBtnLayout.Name = "cancelBtnLayout";
            this.cancelBtnLayout.Size = new System.Drawing.Size(176, 26);
            this.cancelBtnLayout.TextSize = new System.Drawing.Size(0, 0);
            this.cancelBtnLayout.TextVisible = false;
            this.cancelBtnLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // dlgFileDialog
            // 
            this.dlgFileDialog.InitialDirectory = ".";
            this.dlgFileDialog.Multiselect = true;
            this.dlgFileDialog.Title = "Выберите файл";
            // 
            // BugReporterForm
            // 
            this.AcceptButton = this.btnSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 336);
            this.Controls.Add(this.layoutControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "BugReporterForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Сообщить об ошибке";
            this.VisibleChanged += new EventHandler(this.BugReporterForm_VisibleChanged);
            this.Load += new EventHandler(this.BugReporterForm_Load);
            this.KeyDown += new KeyEventHandler(this.BugReporterForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chedDiagnostic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedAttachFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btxDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendBtnLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printBtnLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGroupLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedAttachFilesLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editMailLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedDiagnosticLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelBtnLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
