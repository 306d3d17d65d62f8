namespace AutoGRAPHMsgManager
{
    partial class MsgCreator
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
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

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgCreator));
            this.RichEditControl_Preview = new DevExpress.XtraRichEdit.RichEditControl();
            this.Button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.LayoutControl_ButtomPanel = new DevExpress.XtraLayout.LayoutControl();
            this.Check_OnlyOnce = new DevExpress.XtraEditors.CheckEdit();
            this.SimpleButton_Preview = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.Check_AlwaysPlay = new DevExpress.XtraEditors.CheckEdit();
            this.TimeEdit_PlayTime = new DevExpress.XtraEditors.TimeEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItem_Check_OnlyOnce = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_Check_AlwaysPlay = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_PlayTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_Button_Help = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_Button_Cancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_Button_OK = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.DateEdit_From = new DevExpress.XtraEditors.DateEdit();
            this.LayoutControl_TopPanel = new DevExpress.XtraLayout.LayoutControl();
            this.DateEdit_To = new DevExpress.XtraEditors.DateEdit();
            this.Root2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItem_DateEdit_From = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_DateEdit_To = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.TreeEdit_Destinations = new DevExpress.XtraTreeList.TreeList();
            this.Column_Username = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.LayoutControl_Body = new DevExpress.XtraLayout.LayoutControl();
            this.Root3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItem_HTML = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem_Destinatios = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl_ButtomPanel)).BeginInit();
            this.LayoutControl_ButtomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Check_OnlyOnce.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_AlwaysPlay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeEdit_PlayTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Check_OnlyOnce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Check_AlwaysPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_PlayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Button_Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Button_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Button_OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_From.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_From.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl_TopPanel)).BeginInit();
            this.LayoutControl_TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_To.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_To.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_DateEdit_From)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_DateEdit_To)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeEdit_Destinations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl_Body)).BeginInit();
            this.LayoutControl_Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_HTML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Destinatios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // RichEditControl_Preview
            // 
            this.RichEditControl_Preview.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.RichEditControl_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RichEditControl_Preview.Location = new System.Drawing.Point(0, 0);
            this.RichEditControl_Preview.Margin = new System.Windows.Forms.Padding(0);
            this.RichEditControl_Preview.Name = "RichEditControl_Preview";
            this.RichEditControl_Preview.Options.Behavior.MaxZoomFactor = 1F;
            this.RichEditControl_Preview.Options.Behavior.MinZoomFactor = 1F;
            this.RichEditControl_Preview.Options.Behavior.Zooming = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl_Preview.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.RichEditControl_Preview.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.RichEditControl_Preview.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.RichEditControl_Preview.Size = new System.Drawing.Size(542, 472);
            this.RichEditControl_Preview.TabIndex = 0;
            // 
            // Button_OK
            // 
            this.Button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_OK.Location = new System.Drawing.Point(640, 2);
            this.Button_OK.MaximumSize = new System.Drawing.Size(78, 22);
            this.Button_OK.MinimumSize = new System.Drawing.Size(78, 22);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(78, 22);
            this.Button_OK.StyleController = this.LayoutControl_ButtomPanel;
            this.Button_OK.TabIndex = 5;
            this.Button_OK.Text = "Invia";
            this.Button_OK.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // LayoutControl_ButtomPanel
            // 
            this.LayoutControl_ButtomPanel.AllowCustomization = false;
            this.LayoutControl_ButtomPanel.AutoScroll = false;
            this.LayoutControl_ButtomPanel.Controls.Add(this.Check_OnlyOnce);
            this.LayoutControl_ButtomPanel.Controls.Add(this.SimpleButton_Preview);
            this.LayoutControl_ButtomPanel.Controls.Add(this.Button_Cancel);
            this.LayoutControl_ButtomPanel.Controls.Add(this.Check_AlwaysPlay);
            this.LayoutControl_ButtomPanel.Controls.Add(this.Button_OK);
            this.LayoutControl_ButtomPanel.Controls.Add(this.TimeEdit_PlayTime);
            this.LayoutControl_ButtomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LayoutControl_ButtomPanel.Location = new System.Drawing.Point(0, 496);
            this.LayoutControl_ButtomPanel.Name = "LayoutControl_ButtomPanel";
            this.LayoutControl_ButtomPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(673, 352, 250, 350);
            this.LayoutControl_ButtomPanel.Root = this.Root;
            this.LayoutControl_ButtomPanel.Size = new System.Drawing.Size(802, 27);
            this.LayoutControl_ButtomPanel.TabIndex = 20;
            // 
            // Check_OnlyOnce
            // 
            this.Check_OnlyOnce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Check_OnlyOnce.Location = new System.Drawing.Point(71, 2);
            this.Check_OnlyOnce.Name = "Check_OnlyOnce";
            this.Check_OnlyOnce.Properties.Caption = "Una volta";
            this.Check_OnlyOnce.Size = new System.Drawing.Size(79, 19);
            this.Check_OnlyOnce.StyleController = this.LayoutControl_ButtomPanel;
            this.Check_OnlyOnce.TabIndex = 17;
            this.Check_OnlyOnce.ToolTip = "Visula il messaggio solo la prima volta";
            // 
            // SimpleButton_Preview
            // 
            this.SimpleButton_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SimpleButton_Preview.Location = new System.Drawing.Point(546, 2);
            this.SimpleButton_Preview.MaximumSize = new System.Drawing.Size(90, 22);
            this.SimpleButton_Preview.MinimumSize = new System.Drawing.Size(90, 22);
            this.SimpleButton_Preview.Name = "SimpleButton_Preview";
            this.SimpleButton_Preview.Size = new System.Drawing.Size(90, 22);
            this.SimpleButton_Preview.StyleController = this.LayoutControl_ButtomPanel;
            this.SimpleButton_Preview.TabIndex = 16;
            this.SimpleButton_Preview.Text = "Visualizza Preview";
            this.SimpleButton_Preview.Click += new System.EventHandler(this.SimpleButton_Preview_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.Location = new System.Drawing.Point(722, 2);
            this.Button_Cancel.MaximumSize = new System.Drawing.Size(78, 22);
            this.Button_Cancel.MinimumSize = new System.Drawing.Size(78, 22);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(78, 22);
            this.Button_Cancel.StyleController = this.LayoutControl_ButtomPanel;
            this.Button_Cancel.TabIndex = 6;
            this.Button_Cancel.Text = "Esci";
            this.Button_Cancel.ToolTip = "Esci senza salvare";
            this.Button_Cancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // Check_AlwaysPlay
            // 
            this.Check_AlwaysPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Check_AlwaysPlay.Location = new System.Drawing.Point(2, 2);
            this.Check_AlwaysPlay.Name = "Check_AlwaysPlay";
            this.Check_AlwaysPlay.Properties.Caption = "Sempre";
            this.Check_AlwaysPlay.Size = new System.Drawing.Size(65, 19);
            this.Check_AlwaysPlay.StyleController = this.LayoutControl_ButtomPanel;
            this.Check_AlwaysPlay.TabIndex = 18;
            this.Check_AlwaysPlay.ToolTip = "Mostra il messaggio all\'avvio del client";
            // 
            // TimeEdit_PlayTime
            // 
            this.TimeEdit_PlayTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeEdit_PlayTime.EditValue = new System.DateTime(2014, 9, 17, 0, 0, 0, 0);
            this.TimeEdit_PlayTime.Location = new System.Drawing.Point(198, 2);
            this.TimeEdit_PlayTime.MaximumSize = new System.Drawing.Size(85, 20);
            this.TimeEdit_PlayTime.MinimumSize = new System.Drawing.Size(85, 20);
            this.TimeEdit_PlayTime.Name = "TimeEdit_PlayTime";
            this.TimeEdit_PlayTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.TimeEdit_PlayTime.Size = new System.Drawing.Size(85, 20);
            this.TimeEdit_PlayTime.StyleController = this.LayoutControl_ButtomPanel;
            this.TimeEdit_PlayTime.TabIndex = 13;
            this.TimeEdit_PlayTime.ToolTip = "Durata:";
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItem_Check_OnlyOnce,
            this.LayoutControlItem_Check_AlwaysPlay,
            this.LayoutControlItem_Button_Help,
            this.LayoutControlItem_PlayTime,
            this.LayoutControlItem_Button_OK,
            this.LayoutControlItem_Button_Cancel,
            this.emptySpaceItem1});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(802, 27);
            this.Root.TextVisible = false;
            // 
            // LayoutControlItem_Check_OnlyOnce
            // 
            this.LayoutControlItem_Check_OnlyOnce.Control = this.Check_OnlyOnce;
            this.LayoutControlItem_Check_OnlyOnce.CustomizationFormText = "LayoutControlItem_Check_OnlyOnce";
            this.LayoutControlItem_Check_OnlyOnce.Location = new System.Drawing.Point(69, 0);
            this.LayoutControlItem_Check_OnlyOnce.Name = "LayoutControlItem_Check_OnlyOnce";
            this.LayoutControlItem_Check_OnlyOnce.Size = new System.Drawing.Size(83, 27);
            this.LayoutControlItem_Check_OnlyOnce.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_Check_OnlyOnce.TextVisible = false;
            // 
            // LayoutControlItem_Check_AlwaysPlay
            // 
            this.LayoutControlItem_Check_AlwaysPlay.Control = this.Check_AlwaysPlay;
            this.LayoutControlItem_Check_AlwaysPlay.CustomizationFormText = "LayoutControlItem_Check_AlwaysPlay";
            this.LayoutControlItem_Check_AlwaysPlay.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItem_Check_AlwaysPlay.Name = "LayoutControlItem_Check_AlwaysPlay";
            this.LayoutControlItem_Check_AlwaysPlay.Size = new System.Drawing.Size(69, 27);
            this.LayoutControlItem_Check_AlwaysPlay.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_Check_AlwaysPlay.TextVisible = false;
            // 
            // LayoutControlItem_PlayTime
            // 
            this.LayoutControlItem_PlayTime.Control = this.TimeEdit_PlayTime;
            this.LayoutControlItem_PlayTime.CustomizationFormText = "Durata:";
            this.LayoutControlItem_PlayTime.Location = new System.Drawing.Point(152, 0);
            this.LayoutControlItem_PlayTime.Name = "LayoutControlItem_PlayTime";
            this.LayoutControlItem_PlayTime.Size = new System.Drawing.Size(133, 27);
            this.LayoutControlItem_PlayTime.Text = "Durata:";
            this.LayoutControlItem_PlayTime.TextSize = new System.Drawing.Size(41, 13);
            // 
            // LayoutControlItem_Button_Help
            // 
            this.LayoutControlItem_Button_Help.Control = this.SimpleButton_Preview;
            this.LayoutControlItem_Button_Help.CustomizationFormText = "LayoutControlItem_Button_Help";
            this.LayoutControlItem_Button_Help.Location = new System.Drawing.Point(544, 0);
            this.LayoutControlItem_Button_Help.Name = "LayoutControlItem_Button_Help";
            this.LayoutControlItem_Button_Help.Size = new System.Drawing.Size(94, 27);
            this.LayoutControlItem_Button_Help.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_Button_Help.TextVisible = false;
            // 
            // LayoutControlItem_Button_Cancel
            // 
            this.LayoutControlItem_Button_Cancel.Control = this.Button_Cancel;
            this.LayoutControlItem_Button_Cancel.CustomizationFormText = "LayoutControlItem_Button_Cancel";
            this.LayoutControlItem_Button_Cancel.Location = new System.Drawing.Point(720, 0);
            this.LayoutControlItem_Button_Cancel.Name = "LayoutControlItem_Button_Cancel";
            this.LayoutControlItem_Button_Cancel.Size = new System.Drawing.Size(82, 27);
            this.LayoutControlItem_Button_Cancel.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_Button_Cancel.TextVisible = false;
            // 
            // LayoutControlItem_Button_OK
            // 
            this.LayoutControlItem_Button_OK.Control = this.Button_OK;
            this.LayoutControlItem_Button_OK.CustomizationFormText = "LayoutControlItem_Button_OK";
            this.LayoutControlItem_Button_OK.Location = new System.Drawing.Point(638, 0);
            this.LayoutControlItem_Button_OK.Name = "LayoutControlItem_Button_OK";
            this.LayoutControlItem_Button_OK.Size = new System.Drawing.Size(82, 27);
            this.LayoutControlItem_Button_OK.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_Button_OK.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(285, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(259, 27);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DateEdit_From
            // 
            this.DateEdit_From.EditValue = new System.DateTime(2014, 1, 21, 10, 21, 36, 929);
            this.DateEdit_From.Location = new System.Drawing.Point(139, 2);
            this.DateEdit_From.MaximumSize = new System.Drawing.Size(80, 20);
            this.DateEdit_From.MinimumSize = new System.Drawing.Size(80, 20);
            this.DateEdit_From.Name = "DateEdit_From";
            this.DateEdit_From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateEdit_From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEdit_From.Size = new System.Drawing.Size(80, 20);
            this.DateEdit_From.StyleController = this.LayoutControl_TopPanel;
            this.DateEdit_From.TabIndex = 9;
            this.DateEdit_From.ToolTip = "Data da cui il messaggio risulta visualizzabile";
            // 
            // LayoutControl_TopPanel
            // 
            this.LayoutControl_TopPanel.AllowCustomization = false;
            this.LayoutControl_TopPanel.AutoScroll = false;
            this.LayoutControl_TopPanel.Controls.Add(this.DateEdit_From);
            this.LayoutControl_TopPanel.Controls.Add(this.DateEdit_To);
            this.LayoutControl_TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LayoutControl_TopPanel.Location = new System.Drawing.Point(0, 0);
            this.LayoutControl_TopPanel.Name = "LayoutControl_TopPanel";
            this.LayoutControl_TopPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(142, 214, 250, 350);
            this.LayoutControl_TopPanel.Root = this.Root2;
            this.LayoutControl_TopPanel.Size = new System.Drawing.Size(802, 24);
            this.LayoutControl_TopPanel.TabIndex = 19;
            // 
            // DateEdit_To
            // 
            this.DateEdit_To.EditValue = new System.DateTime(2014, 1, 21, 10, 21, 52, 600);
            this.DateEdit_To.Location = new System.Drawing.Point(232, 2);
            this.DateEdit_To.MaximumSize = new System.Drawing.Size(80, 20);
            this.DateEdit_To.MinimumSize = new System.Drawing.Size(80, 20);
            this.DateEdit_To.Name = "DateEdit_To";
            this.DateEdit_To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateEdit_To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEdit_To.Size = new System.Drawing.Size(80, 20);
            this.DateEdit_To.StyleController = this.LayoutControl_TopPanel;
            this.DateEdit_To.TabIndex = 10;
            this.DateEdit_To.ToolTip = "Data fino alla quale il messaggio risulta visualizzabile";
            // 
            // Root2
            // 
            this.Root2.CustomizationFormText = "Root";
            this.Root2.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.Root2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root2.GroupBordersVisible = false;
            this.Root2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItem_DateEdit_From,
            this.LayoutControlItem_DateEdit_To,
            this.emptySpaceItem2});
            this.Root2.Location = new System.Drawing.Point(0, 0);
            this.Root2.Name = "Root";
            this.Root2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root2.Size = new System.Drawing.Size(802, 24);
            this.Root2.TextVisible = false;
            // 
            // LayoutControlItem_DateEdit_From
            // 
            this.LayoutControlItem_DateEdit_From.Control = this.DateEdit_From;
            this.LayoutControlItem_DateEdit_From.CustomizationFormText = "Prima visualizzazione:";
            this.LayoutControlItem_DateEdit_From.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItem_DateEdit_From.Name = "LayoutControlItem_DateEdit_From";
            this.LayoutControlItem_DateEdit_From.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.LayoutControlItem_DateEdit_From.Size = new System.Drawing.Size(221, 24);
            this.LayoutControlItem_DateEdit_From.Text = "Prima visualizzazione:";
            this.LayoutControlItem_DateEdit_From.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.LayoutControlItem_DateEdit_From.TextSize = new System.Drawing.Size(129, 13);
            this.LayoutControlItem_DateEdit_From.TextToControlDistance = 5;
            // 
            // LayoutControlItem_DateEdit_To
            // 
            this.LayoutControlItem_DateEdit_To.Control = this.DateEdit_To;
            this.LayoutControlItem_DateEdit_To.CustomizationFormText = "Fino a:";
            this.LayoutControlItem_DateEdit_To.Location = new System.Drawing.Point(221, 0);
            this.LayoutControlItem_DateEdit_To.Name = "LayoutControlItem_DateEdit_To";
            this.LayoutControlItem_DateEdit_To.Size = new System.Drawing.Size(93, 24);
            this.LayoutControlItem_DateEdit_To.Text = "Fino a:";
            this.LayoutControlItem_DateEdit_To.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.LayoutControlItem_DateEdit_To.TextSize = new System.Drawing.Size(4, 13);
            this.LayoutControlItem_DateEdit_To.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(314, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(488, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // TreeEdit_Destinations
            // 
            this.TreeEdit_Destinations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TreeEdit_Destinations.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.Column_Username});
            this.TreeEdit_Destinations.KeyFieldName = "Username";
            this.TreeEdit_Destinations.Location = new System.Drawing.Point(549, 0);
            this.TreeEdit_Destinations.Margin = new System.Windows.Forms.Padding(0);
            this.TreeEdit_Destinations.Name = "TreeEdit_Destinations";
            this.TreeEdit_Destinations.OptionsBehavior.AllowIncrementalSearch = true;
            this.TreeEdit_Destinations.OptionsBehavior.Editable = false;
            this.TreeEdit_Destinations.OptionsBehavior.EnableFiltering = true;
            this.TreeEdit_Destinations.OptionsView.ShowAutoFilterRow = true;
            this.TreeEdit_Destinations.OptionsView.ShowCheckBoxes = true;
            this.TreeEdit_Destinations.OptionsView.ShowColumns = false;
            this.TreeEdit_Destinations.OptionsView.ShowHorzLines = false;
            this.TreeEdit_Destinations.OptionsView.ShowIndicator = false;
            this.TreeEdit_Destinations.OptionsView.ShowVertLines = false;
            this.TreeEdit_Destinations.ParentFieldName = "ParentId";
            this.TreeEdit_Destinations.Size = new System.Drawing.Size(253, 472);
            this.TreeEdit_Destinations.TabIndex = 21;
            // 
            // Column_Username
            // 
            this.Column_Username.FieldName = "Username";
            this.Column_Username.MinWidth = 34;
            this.Column_Username.Name = "Column_Username";
            this.Column_Username.Visible = true;
            this.Column_Username.VisibleIndex = 0;
            this.Column_Username.Width = 93;
            // 
            // LayoutControl_Body
            // 
            this.LayoutControl_Body.AllowCustomization = false;
            this.LayoutControl_Body.Controls.Add(this.TreeEdit_Destinations);
            this.LayoutControl_Body.Controls.Add(this.RichEditControl_Preview);
            this.LayoutControl_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControl_Body.Location = new System.Drawing.Point(0, 24);
            this.LayoutControl_Body.Name = "LayoutControl_Body";
            this.LayoutControl_Body.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(885, 251, 450, 464);
            this.LayoutControl_Body.Root = this.Root3;
            this.LayoutControl_Body.Size = new System.Drawing.Size(802, 472);
            this.LayoutControl_Body.TabIndex = 22;
            // 
            // Root3
            // 
            this.Root3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root3.GroupBordersVisible = false;
            this.Root3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItem_HTML,
            this.LayoutControlItem_Destinatios,
            this.simpleSeparator2,
            this.splitterItem2});
            this.Root3.Location = new System.Drawing.Point(0, 0);
            this.Root3.Name = "Root";
            this.Root3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root3.Size = new System.Drawing.Size(802, 472);
            this.Root3.TextVisible = false;
            // 
            // LayoutControlItem_HTML
            // 
            this.LayoutControlItem_HTML.Control = this.RichEditControl_Preview;
            this.LayoutControlItem_HTML.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItem_HTML.Name = "LayoutControlItem_HTML";
            this.LayoutControlItem_HTML.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutControlItem_HTML.Size = new System.Drawing.Size(542, 472);
            this.LayoutControlItem_HTML.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_HTML.TextVisible = false;
            // 
            // LayoutControlItem_Destinatios
            // 
            this.LayoutControlItem_Destinatios.Control = this.TreeEdit_Destinations;
            this.LayoutControlItem_Destinatios.Location = new System.Drawing.Point(549, 0);
            this.LayoutControlItem_Destinatios.Name = "LayoutControlItem_Destinatios";
            this.LayoutControlItem_Destinatios.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutControlItem_Destinatios.Size = new System.Drawing.Size(253, 472);
            this.LayoutControlItem_Destinatios.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem_Destinatios.TextVisible = false;
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(547, 0);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(2, 472);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new System.Drawing.Point(542, 0);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(5, 472);
            // 
            // MsgCreator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 523);
            this.Controls.Add(this.LayoutControl_Body);
            this.Controls.Add(this.LayoutControl_ButtomPanel);
            this.Controls.Add(this.LayoutControl_TopPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MsgCreator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MsgCreator";
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl_ButtomPanel)).EndInit();
            this.LayoutControl_ButtomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Check_OnlyOnce.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_AlwaysPlay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeEdit_PlayTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Check_OnlyOnce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Check_AlwaysPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_PlayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Button_Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Button_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Button_OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_From.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_From.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl_TopPanel)).EndInit();
            this.LayoutControl_TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_To.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEdit_To.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_DateEdit_From)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_DateEdit_To)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeEdit_Destinations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl_Body)).EndInit();
            this.LayoutControl_Body.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_HTML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem_Destinatios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraRichEdit.RichEditControl RichEditControl_Preview;
        private DevExpress.XtraEditors.SimpleButton Button_OK;
        private DevExpress.XtraEditors.SimpleButton Button_Cancel;
        private DevExpress.XtraEditors.DateEdit DateEdit_From;
        private DevExpress.XtraEditors.DateEdit DateEdit_To;
        private DevExpress.XtraEditors.TimeEdit TimeEdit_PlayTime;
        private DevExpress.XtraEditors.SimpleButton SimpleButton_Preview;
        private DevExpress.XtraEditors.CheckEdit Check_OnlyOnce;
        private DevExpress.XtraEditors.CheckEdit Check_AlwaysPlay;
        private DevExpress.XtraLayout.LayoutControl LayoutControl_ButtomPanel;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_Check_OnlyOnce;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_Check_AlwaysPlay;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_PlayTime;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_Button_Help;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_Button_Cancel;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_Button_OK;
        private DevExpress.XtraTreeList.TreeList TreeEdit_Destinations;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Column_Username;
        private DevExpress.XtraLayout.LayoutControl LayoutControl_TopPanel;
        private DevExpress.XtraLayout.LayoutControlGroup Root2;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_DateEdit_From;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_DateEdit_To;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControl LayoutControl_Body;
        private DevExpress.XtraLayout.LayoutControlGroup Root3;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_HTML;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem_Destinatios;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
    }
}
