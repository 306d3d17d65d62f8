namespace ZennoDor.SyncServer
{
    using GarraTix;
    using GarraTix.Classes;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UploadSchemaSuccess : XtraForm
    {
        internal TimeSpan Duration;
        internal SchemaOperationResult Result;
        private IContainer components;
        private SimpleButton btnOk;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LabelControl lblGroups;
        private LabelControl lblObjects;
        private TextEdit txtStatus;
        private TextEdit txtOrganization;
        private TextEdit txtGroupsDeleted;
        private TextEdit txtObjectsDeleted;
        private TextEdit txtGroupsSaved;
        private TextEdit txtObjectsSaved;
        private LayoutControlItem itemObjectsSaved;
        private LayoutControlItem itemGroupsSaved;
        private LayoutControlItem itemObjectsDeleted;
        private LayoutControlItem itemGroupsDeleted;
        private LayoutControlItem itemOrganization;
        private LayoutControlItem itemObjects;
        private LayoutControlItem itemGroups;
        private LayoutControlItem itemStatus;
        private TextEdit txtTime;
        private LayoutControlItem itemTime;

        [Translatable]
        public string strOrgCreated = A.ac.ulg(124190);

        [Translatable]
        public string strOrgUpdated = A.ac.ulg(124213);

        [Translatable]
        public string strSuccess = A.ac.ulg(124228);

        [Translatable]
        public string strShortMinutes = A.ac.ulg(1890);

        [Translatable]
        public string strShortSeconds = A.ac.ulg(4324);

        public UploadSchemaSuccess()
        {
            this.InitializeComponent();
        }

        private void UploadSchemaSuccess_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            this.txtTime.Text = string.Concat(new object[] { this.Duration.Minutes, A.ac.ulg(47096), this.strShortMinutes, A.ac.ulg(47096), this.Duration.Seconds, A.ac.ulg(47096), this.strShortSeconds });
            int count = this.Result.CreatedObjects + this.Result.UpdatedObjects;
            this.txtObjectsSaved.Text = count > 0 ? count.ToString() : A.ac.ulg(46649);
            int deleted = this.Result.DeletedObjects;
            this.txtObjectsDeleted.Text = deleted > 0 ? deleted.ToString() : A.ac.ulg(46649);
            count = this.Result.CreatedGroups + this.Result.UpdatedGroups;
            this.txtGroupsSaved.Text = count > 0 ? count.ToString() : A.ac.ulg(46649);
            deleted = this.Result.DeletedGroups;
            this.txtGroupsDeleted.Text = deleted > 0 ? deleted.ToString() : A.ac.ulg(46649);
            this.txtOrganization.Text = this.Result.OrganizationName;
            this.txtStatus.Text = string.Concat(this.strSuccess, A.ac.ulg(46659), this.Result.OrganizationCreated ? this.strOrgCreated : this.strOrgUpdated);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new SimpleButton();
            this.layoutControl = new LayoutControl();
            this.txtTime = new TextEdit();
            this.lblGroups = new LabelControl();
            this.lblObjects = new LabelControl();
            this.txtStatus = new TextEdit();
            this.txtOrganization = new TextEdit();
            this.txtGroupsDeleted = new TextEdit();
            this.txtObjectsDeleted = new TextEdit();
            this.txtGroupsSaved = new TextEdit();
            this.txtObjectsSaved = new TextEdit();
            this.layoutControlGroup = new LayoutControlGroup();
            this.itemObjectsSaved = new LayoutControlItem();
            this.itemGroupsSaved = new LayoutControlItem();
            this.itemObjectsDeleted = new LayoutControlItem();
            this.itemGroupsDeleted = new LayoutControlItem();
            this.itemOrganization = new LayoutControlItem();
            this.itemObjects = new LayoutControlItem();
            this.itemGroups = new LayoutControlItem();
            this.itemStatus = new LayoutControlItem();
            this.itemTime = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)this.txtTime.Properties).BeginInit();
            ((ISupportInitialize)this.txtStatus.Properties).BeginInit();
            ((ISupportInitialize)this.txtOrganization.Properties).BeginInit();
            ((ISupportInitialize)this.txtGroupsDeleted.Properties).BeginInit();
            ((ISupportInitialize)this.txtObjectsDeleted.Properties).BeginInit();
            ((ISupportInitialize)this.txtGroupsSaved.Properties).BeginInit();
            ((ISupportInitialize)this.txtObjectsSaved.Properties).BeginInit();
            ((ISupportInitialize)this.layoutControlGroup).BeginInit();
            ((ISupportInitialize)this.itemObjectsSaved).BeginInit();
            ((ISupportInitialize)this.itemGroupsSaved).BeginInit();
            ((ISupportInitialize)this.itemObjectsDeleted).BeginInit();
            ((ISupportInitialize)this.itemGroupsDeleted).BeginInit();
            ((ISupportInitialize)this.itemOrganization).BeginInit();
            ((ISupportInitialize)this.itemObjects).BeginInit();
            ((ISupportInitialize)this.itemGroups).BeginInit();
            ((ISupportInitialize)this.itemStatus).BeginInit();
            ((ISupportInitialize)this.itemTime).BeginInit();
            this.SuspendLayout();
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(179, 150);
            this.btnOk.Name = A.ac.ulg(123672);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = A.ac.ulg(4104);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.layoutControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutControl.Controls.Add(this.txtTime);
            this.layoutControl.Controls.Add(this.lblGroups);
            this.layoutControl.Controls.Add(this.lblObjects);
            this.layoutControl.Controls.Add(this.txtStatus);
            this.layoutControl.Controls.Add(this.txtOrganization);
            this.layoutControl.Controls.Add(this.txtGroupsDeleted);
            this.layoutControl.Controls.Add(this.txtObjectsDeleted);
            this.layoutControl.Controls.Add(this.txtGroupsSaved);
            this.layoutControl.Controls.Add(this.txtObjectsSaved);
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = A.ac.ulg(67114);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(264, 146);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = A.ac.ulg(67114);
            this.txtTime.Location = new System.Drawing.Point(92, 118);
            this.txtTime.Name = A.ac.ulg(123689);
            this.txtTime.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTime.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtTime.Properties.ReadOnly = true;
            this.txtTime.Size = new System.Drawing.Size(81, 20);
            this.txtTime.StyleController = this.layoutControl;
            this.txtTime.TabIndex = 14;
            this.lblGroups.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblGroups.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblGroups.Location = new System.Drawing.Point(177, 53);
            this.lblGroups.Name = A.ac.ulg(123710);
            this.lblGroups.Size = new System.Drawing.Size(82, 13);
            this.lblGroups.StyleController = this.layoutControl;
            this.lblGroups.TabIndex = 13;
            this.lblGroups.Text = A.ac.ulg(123737);
            this.lblObjects.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblObjects.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblObjects.Location = new System.Drawing.Point(5, 53);
            this.lblObjects.Name = A.ac.ulg(123766);
            this.lblObjects.Size = new System.Drawing.Size(168, 13);
            this.lblObjects.StyleController = this.layoutControl;
            this.lblObjects.TabIndex = 12;
            this.lblObjects.Text = A.ac.ulg(4986);
            this.txtStatus.Location = new System.Drawing.Point(80, 29);
            this.txtStatus.Name = A.ac.ulg(123785);
            this.txtStatus.Properties.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(179, 20);
            this.txtStatus.StyleController = this.layoutControl;
            this.txtStatus.TabIndex = 11;
            this.txtOrganization.Location = new System.Drawing.Point(80, 5);
            this.txtOrganization.Name = A.ac.ulg(123802);
            this.txtOrganization.Properties.ReadOnly = true;
            this.txtOrganization.Size = new System.Drawing.Size(179, 20);
            this.txtOrganization.StyleController = this.layoutControl;
            this.txtOrganization.TabIndex = 10;
            this.txtGroupsDeleted.Location = new System.Drawing.Point(177, 94);
            this.txtGroupsDeleted.Name = A.ac.ulg(123813);
            this.txtGroupsDeleted.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGroupsDeleted.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtGroupsDeleted.Properties.ReadOnly = true;
            this.txtGroupsDeleted.Size = new System.Drawing.Size(82, 20);
            this.txtGroupsDeleted.StyleController = this.layoutControl;
            this.txtGroupsDeleted.TabIndex = 9;
            this.txtObjectsDeleted.Location = new System.Drawing.Point(92, 94);
            this.txtObjectsDeleted.Name = A.ac.ulg(123834);
            this.txtObjectsDeleted.Properties.Appearance.Options.UseTextOptions = true;
            this.txtObjectsDeleted.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtObjectsDeleted.Properties.ReadOnly = true;
            this.txtObjectsDeleted.Size = new System.Drawing.Size(81, 20);
            this.txtObjectsDeleted.StyleController = this.layoutControl;
            this.txtObjectsDeleted.TabIndex = 8;
            this.txtGroupsSaved.Location = new System.Drawing.Point(177, 70);
            this.txtGroupsSaved.Name = A.ac.ulg(123857);
            this.txtGroupsSaved.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGroupsSaved.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtGroupsSaved.Properties.ReadOnly = true;
            this.txtGroupsSaved.Size = new System.Drawing.Size(82, 20);
            this.txtGroupsSaved.StyleController = this.layoutControl;
            this.txtGroupsSaved.TabIndex = 7;
            this.txtObjectsSaved.EditValue = "";
            this.txtObjectsSaved.Location = new System.Drawing.Point(92, 70);
            this.txtObjectsSaved.Name = A.ac.ulg(123876);
            this.txtObjectsSaved.Properties.Appearance.Options.UseTextOptions = true;
            this.txtObjectsSaved.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtObjectsSaved.Properties.ReadOnly = true;
            this.txtObjectsSaved.Size = new System.Drawing.Size(81, 20);
            this.txtObjectsSaved.StyleController = this.layoutControl;
            this.txtObjectsSaved.TabIndex = 5;
            this.layoutControlGroup.CustomizationFormText = A.ac.ulg(67748);
            this.layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] { this.itemObjectsSaved, this.itemGroupsSaved, this.itemObjectsDeleted, this.itemGroupsDeleted, this.itemOrganization, this.itemObjects, this.itemGroups, this.itemStatus, this.itemTime });
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = A.ac.ulg(67748);
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup.Size = new System.Drawing.Size(264, 146);
            this.layoutControlGroup.TextVisible = false;
            this.itemObjectsSaved.Control = this.txtObjectsSaved;
            this.itemObjectsSaved.CustomizationFormText = A.ac.ulg(123897);
            this.itemObjectsSaved.Location = new System.Drawing.Point(0, 65);
            this.itemObjectsSaved.Name = A.ac.ulg(123928);
            this.itemObjectsSaved.Size = new System.Drawing.Size(172, 24);
            this.itemObjectsSaved.Text = A.ac.ulg(123897);
            this.itemObjectsSaved.TextSize = new System.Drawing.Size(84, 13);
            this.itemGroupsSaved.Control = this.txtGroupsSaved;
            this.itemGroupsSaved.CustomizationFormText = A.ac.ulg(67910);
            this.itemGroupsSaved.Location = new System.Drawing.Point(172, 65);
            this.itemGroupsSaved.Name = A.ac.ulg(67910);
            this.itemGroupsSaved.Size = new System.Drawing.Size(86, 24);
            this.itemGroupsSaved.TextSize = new System.Drawing.Size(0, 0);
            this.itemGroupsSaved.TextVisible = false;
            this.itemObjectsDeleted.Control = this.txtObjectsDeleted;
            this.itemObjectsDeleted.CustomizationFormText = A.ac.ulg(123953);
            this.itemObjectsDeleted.Location = new System.Drawing.Point(0, 89);
            this.itemObjectsDeleted.Name = A.ac.ulg(123968);
            this.itemObjectsDeleted.Size = new System.Drawing.Size(172, 24);
            this.itemObjectsDeleted.Text = A.ac.ulg(123953);
            this.itemObjectsDeleted.TextSize = new System.Drawing.Size(84, 13);
            this.itemGroupsDeleted.Control = this.txtGroupsDeleted;
            this.itemGroupsDeleted.CustomizationFormText = A.ac.ulg(67984);
            this.itemGroupsDeleted.Location = new System.Drawing.Point(172, 89);
            this.itemGroupsDeleted.Name = A.ac.ulg(67984);
            this.itemGroupsDeleted.Size = new System.Drawing.Size(86, 51);
            this.itemGroupsDeleted.TextSize = new System.Drawing.Size(0, 0);
            this.itemGroupsDeleted.TextVisible = false;
            this.itemOrganization.Control = this.txtOrganization;
            this.itemOrganization.CustomizationFormText = A.ac.ulg(1897);
            this.itemOrganization.Location = new System.Drawing.Point(0, 0);
            this.itemOrganization.Name = A.ac.ulg(123993);
            this.itemOrganization.Size = new System.Drawing.Size(258, 24);
            this.itemOrganization.Text = A.ac.ulg(1897);
            this.itemOrganization.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemOrganization.TextSize = new System.Drawing.Size(70, 20);
            this.itemOrganization.TextToControlDistance = 5;
            this.itemObjects.Control = this.lblObjects;
            this.itemObjects.CustomizationFormText = A.ac.ulg(68087);
            this.itemObjects.Location = new System.Drawing.Point(0, 48);
            this.itemObjects.Name = A.ac.ulg(68087);
            this.itemObjects.Size = new System.Drawing.Size(172, 17);
            this.itemObjects.TextSize = new System.Drawing.Size(0, 0);
            this.itemObjects.TextVisible = false;
            this.itemGroups.Control = this.lblGroups;
            this.itemGroups.CustomizationFormText = A.ac.ulg(124028);
            this.itemGroups.Location = new System.Drawing.Point(172, 48);
            this.itemGroups.Name = A.ac.ulg(124028);
            this.itemGroups.Size = new System.Drawing.Size(86, 17);
            this.itemGroups.TextSize = new System.Drawing.Size(0, 0);
            this.itemGroups.TextVisible = false;
            this.itemStatus.Control = this.txtStatus;
            this.itemStatus.CustomizationFormText = A.ac.ulg(81275);
            this.itemStatus.Location = new System.Drawing.Point(0, 24);
            this.itemStatus.Name = A.ac.ulg(124065);
            this.itemStatus.Size = new System.Drawing.Size(258, 24);
            this.itemStatus.Text = A.ac.ulg(81275);
            this.itemStatus.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemStatus.TextSize = new System.Drawing.Size(70, 20);
            this.itemStatus.TextToControlDistance = 5;
            this.itemTime.Control = this.txtTime;
            this.itemTime.CustomizationFormText = A.ac.ulg(6402);
            this.itemTime.Location = new System.Drawing.Point(0, 113);
            this.itemTime.Name = A.ac.ulg(66610);
            this.itemTime.Size = new System.Drawing.Size(172, 27);
            this.itemTime.Text = A.ac.ulg(6402);
            this.itemTime.TextSize = new System.Drawing.Size(84, 13);
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 180);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = A.ac.ulg(124094);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = A.ac.ulg(124133);
            this.Load += new EventHandler(this.UploadSchemaSuccess_Load);
            ((ISupportInitialize)this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)this.txtTime.Properties).EndInit();
            ((ISupportInitialize)this.txtStatus.Properties).EndInit();
            ((ISupportInitialize)this.txtOrganization.Properties).EndInit();
            ((ISupportInitialize)this.txtGroupsDeleted.Properties).EndInit();
            ((ISupportInitialize)this.txtObjectsDeleted.Properties).EndInit();
            ((ISupportInitialize)this.txtGroupsSaved.Properties).EndInit();
            ((ISupportInitialize)this.txtObjectsSaved.Properties).EndInit();
            ((ISupportInitialize)this.layoutControlGroup).EndInit();
            ((ISupportInitialize)this.itemObjectsSaved).EndInit();
            ((ISupportInitialize)this.itemGroupsSaved).EndInit();
            ((ISupportInitialize)this.itemObjectsDeleted).EndInit();
            ((ISupportInitialize)this.itemGroupsDeleted).EndInit();
            ((ISupportInitialize)this.itemOrganization).EndInit();
            ((ISupportInitialize)this.itemObjects).EndInit();
            ((ISupportInitialize)this.itemGroups).EndInit();
            ((ISupportInitialize)this.itemStatus).EndInit();
            ((ISupportInitialize)this.itemTime).EndInit();
            this.ResumeLayout(false);
        }
    }
}
