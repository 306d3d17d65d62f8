namespace AutoGRAPHChat
{
    partial class HistoryViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryViewer));
            this.richEdit = new DevExpress.XtraRichEdit.RichEditControl();
            this.buttonClearHistory = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemRichEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemButtonClearHistory = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRichEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemButtonClearHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // richEdit
            // 
            this.richEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richEdit.EnableToolTips = true;
            this.richEdit.Location = new System.Drawing.Point(0, 0);
            this.richEdit.Margin = new System.Windows.Forms.Padding(0);
            this.richEdit.Name = "richEdit";
            this.richEdit.Options.Behavior.Zooming = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.richEdit.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.richEdit.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.richEdit.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEdit.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEdit.Options.MailMerge.KeepLastParagraph = false;
            this.richEdit.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEdit.ReadOnly = true;
            this.richEdit.ShowCaretInReadOnly = false;
            this.richEdit.Size = new System.Drawing.Size(571, 368);
            this.richEdit.TabIndex = 11;
            this.richEdit.Views.SimpleView.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.richEdit.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(this.richEdit_PopupMenuShowing);
            this.richEdit.HyperlinkClick += new DevExpress.XtraRichEdit.HyperlinkClickEventHandler(this.richEdit_HyperlinkClick);
            // 
            // buttonClearHistory
            // 
            this.buttonClearHistory.Location = new System.Drawing.Point(2, 370);
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.Size = new System.Drawing.Size(116, 22);
            this.buttonClearHistory.StyleController = this.layoutControl;
            this.buttonClearHistory.TabIndex = 12;
            this.buttonClearHistory.Text = "Удалить историю?";
            this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.AutoScroll = false;
            this.layoutControl.Controls.Add(this.richEdit);
            this.layoutControl.Controls.Add(this.buttonClearHistory);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(754, 351, 250, 350);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(571, 394);
            this.layoutControl.TabIndex = 13;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemRichEdit,
            this.layoutItemButtonClearHistory,
            this.emptySpaceItem});
            this.layoutControlGroupRoot.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(571, 394);
            this.layoutControlGroupRoot.Text = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemRichEdit
            // 
            this.layoutItemRichEdit.Control = this.richEdit;
            this.layoutItemRichEdit.CustomizationFormText = "layoutItemRichEdit";
            this.layoutItemRichEdit.Location = new System.Drawing.Point(0, 0);
            this.layoutItemRichEdit.Name = "layoutItemRichEdit";
            this.layoutItemRichEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemRichEdit.Size = new System.Drawing.Size(571, 368);
            this.layoutItemRichEdit.Text = "layoutItemRichEdit";
            this.layoutItemRichEdit.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemRichEdit.TextToControlDistance = 0;
            this.layoutItemRichEdit.TextVisible = false;
            // 
            // layoutItemButtonClearHistory
            // 
            this.layoutItemButtonClearHistory.Control = this.buttonClearHistory;
            this.layoutItemButtonClearHistory.CustomizationFormText = "layoutItemButtonClearHistory";
            this.layoutItemButtonClearHistory.Location = new System.Drawing.Point(0, 368);
            this.layoutItemButtonClearHistory.MaxSize = new System.Drawing.Size(120, 26);
            this.layoutItemButtonClearHistory.MinSize = new System.Drawing.Size(120, 26);
            this.layoutItemButtonClearHistory.Name = "layoutItemButtonClearHistory";
            this.layoutItemButtonClearHistory.Size = new System.Drawing.Size(120, 26);
            this.layoutItemButtonClearHistory.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemButtonClearHistory.Text = "layoutItemButtonClearHistory";
            this.layoutItemButtonClearHistory.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemButtonClearHistory.TextToControlDistance = 0;
            this.layoutItemButtonClearHistory.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.CustomizationFormText = "emptySpaceItem";
            this.emptySpaceItem.Location = new System.Drawing.Point(120, 368);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(451, 26);
            this.emptySpaceItem.Text = "emptySpaceItem";
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // HistoryViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 394);
            this.Controls.Add(this.layoutControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HistoryViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "История сообщений";
            this.Resize += new System.EventHandler(this.HistoryViewer_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRichEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemButtonClearHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraRichEdit.RichEditControl richEdit;
        private DevExpress.XtraEditors.SimpleButton buttonClearHistory;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRichEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemButtonClearHistory;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
    }
}
