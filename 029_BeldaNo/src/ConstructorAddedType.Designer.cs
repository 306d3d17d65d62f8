using GarraTix;
using BeldaNo.UI.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace BeldaNo
{
    partial class ConstructorAddedType
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.label_Question = new LabelControl();
            this.simpleButton_OK = new SimpleButton();
            this.radioGroup = new RadioGroup();
            this.radioGroup.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // label_Question
            // 
            this.label_Question.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label_Question.Location = new System.Drawing.Point(9, 9);
            this.label_Question.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.label_Question.Name = Resources.JSeixHn;
            this.label_Question.Size = new System.Drawing.Size(376, 21);
            this.label_Question.TabIndex = 1;
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton_OK.Location = new System.Drawing.Point(305, 170);
            this.simpleButton_OK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.simpleButton_OK.Name = Resources.KSbwy9j;
            this.simpleButton_OK.Size = new System.Drawing.Size(80, 23);
            this.simpleButton_OK.TabIndex = 4;
            this.simpleButton_OK.Text = Resources.RECONSTRUCT_WIZARD_BUTTON_READY;
            // 
            // radioGroup
            // 
            this.radioGroup.Location = new System.Drawing.Point(9, 37);
            this.radioGroup.Name = Resources.oSaOMPN;
            this.radioGroup.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem((short)0, Resources.RECONSTRUCT_WIZARD_NAME_DEVICE),
            new RadioGroupItem((short)1, Resources.RECONSTRUCT_WIZARD_NAME_TASK_AREA),
            new RadioGroupItem((short)2, Resources.RECONSTRUCT_WIZARD_NAME_DRIVER),
            new RadioGroupItem((short)3, Resources.RECONSTRUCT_WIZARD_NAME_TOOL),
            new RadioGroupItem((short)4, Resources.RECONSTRUCT_WIZARD_NAME_TASK_JNL)});
            this.radioGroup.Size = new System.Drawing.Size(376, 130);
            this.radioGroup.TabIndex = 6;
            // 
            // ConstructorAddedType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(394, 202);
            this.Controls.Add(this.radioGroup);
            this.Controls.Add(this.simpleButton_OK);
            this.Controls.Add(this.label_Question);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources.EKPtTxD;
            this.AcceptButton = this.simpleButton_OK;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.RECONSTRUCT_WIZARD_NAME_CD_PROP_TITLE;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConstructorAddedType_FormClosed);
            this.radioGroup.Properties.EndInit();
            this.ResumeLayout(false);

        }

        private LabelControl label_Question;
        private SimpleButton simpleButton_OK;
        private RadioGroup radioGroup;
    }
}
