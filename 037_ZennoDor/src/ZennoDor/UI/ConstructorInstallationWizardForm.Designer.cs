using DevExpress.XtraEditors;

namespace ZennoDor.UI;

partial class ConstructorInstallationWizardForm
{
    private System.ComponentModel.IContainer components = null;

    private SimpleButton btnCancel;

    private SimpleButton btnOK;

    private CheckEdit cbShowWizardAfterAdd;

    private LabelControl lblQuestionLabel;

    internal DevExpress.XtraEditors.CheckedListBoxControl optionsList;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
        this.btnOK = new DevExpress.XtraEditors.SimpleButton();
        this.cbShowWizardAfterAdd = new DevExpress.XtraEditors.CheckEdit();
        this.lblQuestionLabel = new DevExpress.XtraEditors.LabelControl();
        this.optionsList = new DevExpress.XtraEditors.CheckedListBoxControl();
        ((System.ComponentModel.ISupportInitialize)(this.cbShowWizardAfterAdd.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionsList)).BeginInit();
        this.SuspendLayout();

        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(305, 170);
        btnCancel.Margin = new System.Windows.Forms.Padding(0);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(80, 23);
        btnCancel.TabIndex = 4;
        btnCancel.Text = "Отмена";

        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new System.Drawing.Point(221, 170);
        btnOK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        btnOK.Size = new System.Drawing.Size(80, 23);
        btnOK.Name = "btnOK";
        btnOK.TabIndex = 3;
        btnOK.Text = "Применить";

        cbShowWizardAfterAdd.EditValue = true;
        cbShowWizardAfterAdd.Location = new System.Drawing.Point(9, 142);
        cbShowWizardAfterAdd.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
        cbShowWizardAfterAdd.Name = "cbShowWizardAfterAdd";
        cbShowWizardAfterAdd.Properties.Caption = "Показывать мастер установки после добавления";
        cbShowWizardAfterAdd.Size = new System.Drawing.Size(376, 20);
        cbShowWizardAfterAdd.TabIndex = 2;

        lblQuestionLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblQuestionLabel.Location = new System.Drawing.Point(9, 9);
        lblQuestionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
        lblQuestionLabel.Name = "lblQuestionLabel";
        lblQuestionLabel.Size = new System.Drawing.Size(376, 21);
        lblQuestionLabel.TabIndex = 0;

        optionsList.Location = new System.Drawing.Point(9, 34);
        optionsList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
        optionsList.Name = "clbProperties";
        optionsList.Size = new System.Drawing.Size(376, 104);
        optionsList.TabIndex = 1;
        optionsList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbProperties_ItemCheck);

        AcceptButton = btnOK;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(394, 202);
        Controls.Add(btnCancel);
        Controls.Add(btnOK);
        Controls.Add(cbShowWizardAfterAdd);
        Controls.Add(optionsList);
        Controls.Add(lblQuestionLabel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        IconOptions.ShowIcon = false;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ConstructorInstallationWizardForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Запрос после добавления";
        FormClosing += ConstructorInstallationWizardForm_FormClosing;
        Load += ConstructorInstallationWizardForm_Load;
        ((System.ComponentModel.ISupportInitialize)(this.cbShowWizardAfterAdd.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionsList)).EndInit();
        this.ResumeLayout(false);
    }
}
