using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHChat
{
    partial class ChatModIndOptPathsSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If managed objects should be disposed.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                components?.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.setupParticipantsFolderLabel = new DevExpress.XtraEditors.LabelControl();
            this.setupChatFolderTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.setupFilesFolderLabel = new DevExpress.XtraEditors.LabelControl();
            this.setupFilesFolderTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.setupFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupChatFolderTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupFilesFolderTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // setupParticipantsFolderLabel
            // 
            this.setupParticipantsFolderLabel.Location = new System.Drawing.Point(3, 3);
            this.setupParticipantsFolderLabel.Name = "setupParticipantsFolderLabel";
            this.setupParticipantsFolderLabel.Size = new System.Drawing.Size(159, 13);
            this.setupParticipantsFolderLabel.TabIndex = 0;
            this.setupParticipantsFolderLabel.Text = "Chat History";
            // 
            // setupChatFolderTextBox
            // 
            this.setupChatFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.setupChatFolderTextBox.Location = new System.Drawing.Point(3, 23);
            this.setupChatFolderTextBox.Name = "setupChatFolderTextBox";
            this.setupChatFolderTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.setupChatFolderTextBox.Size = new System.Drawing.Size(341, 20);
            this.setupChatFolderTextBox.TabIndex = 1;
            this.setupChatFolderTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.setupNotesFolder_ButtonClick);
            // 
            // setupFilesFolderLabel
            // 
            this.setupFilesFolderLabel.Location = new System.Drawing.Point(3, 49);
            this.setupFilesFolderLabel.Name = "setupFilesFolderLabel";
            this.setupFilesFolderLabel.Size = new System.Drawing.Size(131, 13);
            this.setupFilesFolderLabel.TabIndex = 2;
            this.setupFilesFolderLabel.Text = "Received Files";
            // 
            // setupFilesFolderTextBox
            // 
            this.setupFilesFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.setupFilesFolderTextBox.Location = new System.Drawing.Point(3, 68);
            this.setupFilesFolderTextBox.Name = "setupFilesFolderTextBox";
            this.setupFilesFolderTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.setupFilesFolderTextBox.Size = new System.Drawing.Size(341, 20);
            this.setupFilesFolderTextBox.TabIndex = 3;
            this.setupFilesFolderTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.setupNotesFolder_ButtonClick);
            // 
            // ChatModIndOptPathsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.setupFilesFolderTextBox);
            this.Controls.Add(this.setupFilesFolderLabel);
            this.Controls.Add(this.setupChatFolderTextBox);
            this.Controls.Add(this.setupParticipantsFolderLabel);
            this.Name = "ChatModIndOptPathsSheet";
            this.Size = new System.Drawing.Size(347, 113);
            this.Text = "Chat";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.chatModPageLocationSettings_GetControlSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.chatModPageLocationSettings_SetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupChatFolderTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupFilesFolderTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ButtonEdit setupChatFolderTextBox;
        private FolderBrowserDialog setupFolderBrowserDialog;
        private LabelControl setupParticipantsFolderLabel;
        private LabelControl setupFilesFolderLabel;
        private ButtonEdit setupFilesFolderTextBox;

        #endregion
    }
}
