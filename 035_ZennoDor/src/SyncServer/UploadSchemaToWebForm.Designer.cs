namespace ZennoDor.SyncServer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using GarraTix;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    public partial class UploadSchemaToWebForm
    {
        private void InitializeComponents()
        {
            this.layoutControl1 = new LayoutControl();
            this.labelUploadingIndicator = new LabelControl();
            this.simpleButtonOk = new SimpleButton();
            this.simpleButtonCancel = new SimpleButton();
            this.mruEditUrl = new MRUEdit();
            this.spinEditInterval = new SpinEdit();
            this.mruEditSavedConnection = new MRUEdit();
            this.textEditKey = new TextEdit();
            this.layoutControlGroupMain = new LayoutControlGroup();
            this.layoutControlItemUrl = new LayoutControlItem();
            this.layoutControlItemInterval = new LayoutControlItem();
            this.layoutControlItemSavedConnection = new LayoutControlItem();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItemBtnOk = new LayoutControlItem();
            this.layoutControlItemBtnCancel = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.layoutControlItemUploadingIndicator = new LayoutControlItem();

            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.mruEditUrl.Properties).BeginInit();
            ((ISupportInitialize)this.spinEditInterval.Properties).BeginInit();
            ((ISupportInitialize)this.mruEditSavedConnection.Properties).BeginInit();
            ((ISupportInitialize)this.textEditKey.Properties).BeginInit();
            ((ISupportInitialize)this.layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)this.layoutControlItemUrl).BeginInit();
            ((ISupportInitialize)this.layoutControlItemInterval).BeginInit();
            ((ISupportInitialize)this.layoutControlItemSavedConnection).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItemBtnOk).BeginInit();
            ((ISupportInitialize)this.layoutControlItemBtnCancel).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItemUploadingIndicator).BeginInit();
            SuspendLayout();
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.AutoScroll = false;
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.layoutControl1.Controls.Add(this.labelUploadingIndicator);
            this.layoutControl1.Controls.Add(this.simpleButtonOk);
            this.layoutControl1.Controls.Add(this.simpleButtonCancel);
            this.layoutControl1.Controls.Add(this.mruEditUrl);
            this.layoutControl1.Controls.Add(this.spinEditInterval);
            this.layoutControl1.Controls.Add(this.mruEditSavedConnection);
            this.layoutControl1.Controls.Add(this.textEditKey);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroupMain;
            this.layoutControl1.Size = new Size(281, 139);
            this.layoutControl1.TabIndex = 0;
            this.labelUploadingIndicator.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this.labelUploadingIndicator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelUploadingIndicator.Location = new Point(2, 2);
            this.labelUploadingIndicator.Name = "labelUploadingIndicator";
            this.labelUploadingIndicator.Size = new Size(277, 13);
            this.labelUploadingIndicator.StyleController = this.layoutControl1;
            this.labelUploadingIndicator.TabIndex = 48;
            this.labelUploadingIndicator.Text = StrImporting;
            this.simpleButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonOk.Location = new Point(118, 115);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new Size(79, 22);
            this.simpleButtonOk.StyleController = this.layoutControl1;
            this.simpleButtonOk.TabIndex = 46;
            this.simpleButtonOk.Text = "OK";
            this.simpleButtonOk.Click += this.SimpleButtonOkClick;
            this.simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonCancel.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancel.Location = new Point(201, 115);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new Size(78, 22);
            this.simpleButtonCancel.StyleController = this.layoutControl1;
            this.simpleButtonCancel.TabIndex = 47;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += this.SimpleButtonCancelClick;
            this.mruEditUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mruEditUrl.Location = new Point(70, 19);
            this.mruEditUrl.Name = "mruEditUrl";
            this.mruEditUrl.Properties.AllowRemoveMRUItems = false;
            this.mruEditUrl.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.mruEditUrl.Properties.CycleOnDblClick = false;
            this.mruEditUrl.Size = new Size(209, 20);
            this.mruEditUrl.StyleController = this.layoutControl1;
            this.mruEditUrl.TabIndex = 0;
            this.mruEditUrl.AddingMRUItem += this.MruEditUrlAddingMruItem;
            this.mruEditUrl.EditValueChanged += this.MruEditUrlEditValueChanged;

            this.spinEditInterval.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spinEditInterval.EditValue = new decimal(new[] { 80, 0, 0, 0 });
            this.spinEditInterval.Location = new Point(201, 43);
            this.spinEditInterval.MaximumSize = new Size(78, 0);
            this.spinEditInterval.Name = "spinEditInterval";
            this.spinEditInterval.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.spinEditInterval.Properties.IsFloatValue = false;
            this.spinEditInterval.Properties.Mask.EditMask = "N00";
            this.spinEditInterval.Properties.MaxValue = new decimal(new[] { 65000, 0, 0, 0 });
            this.spinEditInterval.Properties.MinValue = new decimal(new[] { 1, 0, 0, 0 });
            this.spinEditInterval.Size = new Size(78, 20);
            this.spinEditInterval.StyleController = this.layoutControl1;
            this.spinEditInterval.TabIndex = 1;
            this.mruEditSavedConnection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mruEditSavedConnection.Location = new Point(70, 67);
            this.mruEditSavedConnection.Name = "mruEditSavedConnection";
            this.mruEditSavedConnection.Properties.AllowRemoveMRUItems = false;
            this.mruEditSavedConnection.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.mruEditSavedConnection.Properties.CycleOnDblClick = false;
            this.mruEditSavedConnection.Size = new Size(209, 20);
            this.mruEditSavedConnection.StyleController = this.layoutControl1;
            this.mruEditSavedConnection.TabIndex = 2;
            this.mruEditSavedConnection.EditValueChanged += this.MruEditSavedConnectionEditValueChanged;
            this.textEditKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.textEditKey.Location = new Point(70, 91);
            this.textEditKey.Name = "textEditKey";
            this.textEditKey.Properties.PasswordChar = '*';
            this.textEditKey.Size = new Size(209, 20);
            this.textEditKey.StyleController = this.layoutControl1;
            this.textEditKey.TabIndex = 3;
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItemUrl, this.layoutControlItemSavedConnection, this.layoutControlItem1, this.layoutControlItemBtnOk, this.layoutControlItemBtnCancel, this.layoutControlItemInterval, this.emptySpaceItem1, this.layoutControlItemUploadingIndicator });
            this.layoutControlGroupMain.Location = new Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMain.Size = new Size(281, 139);
            this.layoutControlGroupMain.TextVisible = false;
            this.layoutControlItemUrl.Control = this.mruEditUrl;
            this.layoutControlItemUrl.Location = new Point(0, 17);
            this.layoutControlItemUrl.Name = "layoutControlItemUrl";
            this.layoutControlItemUrl.Size = new Size(281, 24);
            this.layoutControlItemUrl.Text = "URL";
            this.layoutControlItemUrl.TextSize = new Size(65, 13);
            this.layoutControlItemSavedConnection.Control = this.mruEditSavedConnection;
            this.layoutControlItemSavedConnection.Location = new Point(0, 65);
            this.layoutControlItemSavedConnection.Name = "layoutControlItemToken"; 
            this.layoutControlItemSavedConnection.Size = new Size(281, 24);
            this.layoutControlItemSavedConnection.Text = Tr.SavedConnectionCaption;
            this.layoutControlItemSavedConnection.TextSize = new Size(65, 13);
            this.layoutControlItem1.Control = this.textEditKey;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 89);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(281, 24);
            this.layoutControlItem1.Text = Tr.StrApiKey;
            this.layoutControlItem1.TextSize = new Size(65, 13);
            this.layoutControlItemBtnOk.Control = this.simpleButtonOk;
            this.layoutControlItemBtnOk.Location = new Point(116, 113);
            this.layoutControlItemBtnOk.Name = "layoutControlItemBtnOk";
            this.layoutControlItemBtnOk.Size = new Size(83, 26);
            this.layoutControlItemBtnOk.Text = "layoutControlItemBtnOk";
            this.layoutControlItemBtnOk.TextSize = new Size(0, 0);
            this.layoutControlItemBtnOk.TextVisible = false;
            this.layoutControlItemBtnCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemBtnCancel.Location = new Point(199, 113);
            this.layoutControlItemBtnCancel.Name = "layoutControlItemBtnCancel";
            this.layoutControlItemBtnCancel.Size = new Size(82, 26);
            this.layoutControlItemBtnCancel.TextSize = new Size(0, 0);
            this.layoutControlItemBtnCancel.TextVisible = false;
            this.layoutControlItemInterval.Control = this.spinEditInterval;
            this.layoutControlItemInterval.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItemInterval.TrimClientAreaToControl = false;
            this.layoutControlItemInterval.Location = new Point(0, 41);
            this.layoutControlItemInterval.Name = "layoutControlItem2";    
            this.layoutControlItemInterval.Size = new Size(281, 24);
            this.layoutControlItemInterval.Text = Tr.StrAutomaticSync;
            this.layoutControlItemInterval.TextSize = new Size(65, 13);
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 113);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(116, 26);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            this.layoutControlItemUploadingIndicator.Control = this.labelUploadingIndicator;
            this.layoutControlItemUploadingIndicator.Location = new Point(0, 0);
            this.layoutControlItemUploadingIndicator.Name = "layoutControlItemUploadingIndicator";
            this.layoutControlItemUploadingIndicator.Size = new Size(281, 17);
            this.layoutControlItemUploadingIndicator.TextSize = new Size(0, 0);
            this.layoutControlItemUploadingIndicator.TextVisible = false;
            this.AcceptButton = this.simpleButtonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new Size(281, 139);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadSchemaToWebForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Tr.UploadSchemaOnWebCaption;
            this.FormClosing += this.UploadSchemaToWebFormFormClosing;
            this.Load += this.UploadSchemaToWebFormLoad;
            this.Shown += this.UploadSchemaToWebFormShown;

            ((ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)this.mruEditUrl.Properties).EndInit();
            ((ISupportInitialize)this.spinEditInterval.Properties).EndInit();
            ((ISupportInitialize)this.mruEditSavedConnection.Properties).EndInit();
            ((ISupportInitialize)this.textEditKey.Properties).EndInit();
            ((ISupportInitialize)this.layoutControlGroupMain).EndInit();
            ((ISupportInitialize)this.layoutControlItemUrl).EndInit();
            ((ISupportInitialize)this.layoutControlItemInterval).EndInit();
            ((ISupportInitialize)this.layoutControlItemSavedConnection).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItemBtnOk).EndInit();
            ((ISupportInitialize)this.layoutControlItemBtnCancel).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItemUploadingIndicator).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.MRUEdit mruEditUrl;
        private DevExpress.XtraEditors.SpinEdit spinEditInterval;
        private DevExpress.XtraEditors.MRUEdit mruEditSavedConnection;
        private DevExpress.XtraEditors.TextEdit textEditKey;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUrl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInterval;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSavedConnection;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl labelUploadingIndicator;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnOk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUploadingIndicator;

        [Translatable]
        public string StrInvalidResponse = Tr.InvalidResponseToken;

        [Translatable]
        public string StrResponseError = Tr.ResponseErrorToken;

        [Translatable]
        public string StrCancel = Tr.CancelCaption;

        [Translatable]
        public string StrOk = Tr.OKCaption;

        [Translatable]
        public string StrUploading = Tr.UploadigCaptoin;

        [Translatable]
        public string StrImporting = Tr.ImportigCaptoin;

        [Translatable]
        public string StrUploadingProgress = Tr.UploadingProgressCaption;

        [Translatable]
        public string StrUploadingCompleted = Tr.UploadingCompleted;

        [Translatable]
        public string StrUploadingInfo = Tr.UploadingInfoCaption;

        [Translatable]
        public string StrKB = Tr.StrKB;
    }
}
