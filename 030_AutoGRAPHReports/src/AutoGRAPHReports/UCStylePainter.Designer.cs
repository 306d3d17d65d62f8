namespace AutoGraphReports
{
    partial class UCStylePainter
    {
        /// <summary>
        /// Необходимая переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStylePainter));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelW_Group2 = new System.Windows.Forms.Panel();
            this.panelW_PageFooter = new System.Windows.Forms.Panel();
            this.panelW_Group1 = new System.Windows.Forms.Panel();
            this.panelW_ReportFooter3 = new System.Windows.Forms.Panel();
            this.panelW_Group = new System.Windows.Forms.Panel();
            this.panelW_Header = new System.Windows.Forms.Panel();
            this.panelW_ReportFooter2 = new System.Windows.Forms.Panel();
            this.panelW_DataHeader3 = new System.Windows.Forms.Panel();
            this.panelW_ReportFooter1 = new System.Windows.Forms.Panel();
            this.panelW_DataHeader2 = new System.Windows.Forms.Panel();
            this.panelW_DataHeader1 = new System.Windows.Forms.Panel();
            this.panelW_Fill = new System.Windows.Forms.Panel();
            this.panelW_SubCaption = new System.Windows.Forms.Panel();
            this.panelW_Caption = new System.Windows.Forms.Panel();
            this.panelW_EvenData6 = new System.Windows.Forms.Panel();
            this.panelW_EvenData3 = new System.Windows.Forms.Panel();
            this.panelW_Data6 = new System.Windows.Forms.Panel();
            this.panelW_Data3 = new System.Windows.Forms.Panel();
            this.panelW_EvenData5 = new System.Windows.Forms.Panel();
            this.panelW_EvenData2 = new System.Windows.Forms.Panel();
            this.panelW_Data5 = new System.Windows.Forms.Panel();
            this.panelW_Data2 = new System.Windows.Forms.Panel();
            this.panelW_EvenData4 = new System.Windows.Forms.Panel();
            this.panelW_EvenData1 = new System.Windows.Forms.Panel();
            this.panelW_Data4 = new System.Windows.Forms.Panel();
            this.panelW_Data1 = new System.Windows.Forms.Panel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.ImageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButton_Options = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_Copy = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_Background = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit_Background = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditItem_Base_AltRowColor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit_Base_AltRowColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panelW_Fill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit_Base_AltRowColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelW_Group2);
            this.panelControl1.Controls.Add(this.panelW_PageFooter);
            this.panelControl1.Controls.Add(this.panelW_Group1);
            this.panelControl1.Controls.Add(this.panelW_ReportFooter3);
            this.panelControl1.Controls.Add(this.panelW_Group);
            this.panelControl1.Controls.Add(this.panelW_Header);
            this.panelControl1.Controls.Add(this.panelW_ReportFooter2);
            this.panelControl1.Controls.Add(this.panelW_DataHeader3);
            this.panelControl1.Controls.Add(this.panelW_ReportFooter1);
            this.panelControl1.Controls.Add(this.panelW_DataHeader2);
            this.panelControl1.Controls.Add(this.panelW_DataHeader1);
            this.panelControl1.Controls.Add(this.panelW_Fill);
            this.panelControl1.Controls.Add(this.panelW_EvenData6);
            this.panelControl1.Controls.Add(this.panelW_EvenData3);
            this.panelControl1.Controls.Add(this.panelW_Data6);
            this.panelControl1.Controls.Add(this.panelW_Data3);
            this.panelControl1.Controls.Add(this.panelW_EvenData5);
            this.panelControl1.Controls.Add(this.panelW_EvenData2);
            this.panelControl1.Controls.Add(this.panelW_Data5);
            this.panelControl1.Controls.Add(this.panelW_Data2);
            this.panelControl1.Controls.Add(this.panelW_EvenData4);
            this.panelControl1.Controls.Add(this.panelW_EvenData1);
            this.panelControl1.Controls.Add(this.panelW_Data4);
            this.panelControl1.Controls.Add(this.panelW_Data1);
            this.panelControl1.Location = new System.Drawing.Point(5, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(280, 323);
            this.panelControl1.TabIndex = 0;
            // 
            // panelW_Group2
            // 
            this.panelW_Group2.Location = new System.Drawing.Point(185, 230);
            this.panelW_Group2.Name = "panelW_Group2";
            this.panelW_Group2.Size = new System.Drawing.Size(90, 20);
            this.panelW_Group2.TabIndex = 31;
            // 
            // panelW_PageFooter
            // 
            this.panelW_PageFooter.Location = new System.Drawing.Point(5, 292);
            this.panelW_PageFooter.Name = "panelW_PageFooter";
            this.panelW_PageFooter.Size = new System.Drawing.Size(270, 19);
            this.panelW_PageFooter.TabIndex = 29;
            // 
            // panelW_Group1
            // 
            this.panelW_Group1.Location = new System.Drawing.Point(95, 230);
            this.panelW_Group1.Name = "panelW_Group1";
            this.panelW_Group1.Size = new System.Drawing.Size(90, 20);
            this.panelW_Group1.TabIndex = 30;
            // 
            // panelW_ReportFooter3
            // 
            this.panelW_ReportFooter3.Location = new System.Drawing.Point(185, 255);
            this.panelW_ReportFooter3.Name = "panelW_ReportFooter3";
            this.panelW_ReportFooter3.Size = new System.Drawing.Size(90, 20);
            this.panelW_ReportFooter3.TabIndex = 28;
            // 
            // panelW_Group
            // 
            this.panelW_Group.Location = new System.Drawing.Point(5, 230);
            this.panelW_Group.Name = "panelW_Group";
            this.panelW_Group.Size = new System.Drawing.Size(90, 20);
            this.panelW_Group.TabIndex = 29;
            // 
            // panelW_Header
            // 
            this.panelW_Header.Location = new System.Drawing.Point(5, 110);
            this.panelW_Header.Name = "panelW_Header";
            this.panelW_Header.Size = new System.Drawing.Size(270, 30);
            this.panelW_Header.TabIndex = 15;
            // 
            // panelW_ReportFooter2
            // 
            this.panelW_ReportFooter2.Location = new System.Drawing.Point(95, 255);
            this.panelW_ReportFooter2.Name = "panelW_ReportFooter2";
            this.panelW_ReportFooter2.Size = new System.Drawing.Size(90, 20);
            this.panelW_ReportFooter2.TabIndex = 27;
            // 
            // panelW_DataHeader3
            // 
            this.panelW_DataHeader3.Location = new System.Drawing.Point(185, 86);
            this.panelW_DataHeader3.Name = "panelW_DataHeader3";
            this.panelW_DataHeader3.Size = new System.Drawing.Size(90, 20);
            this.panelW_DataHeader3.TabIndex = 28;
            // 
            // panelW_ReportFooter1
            // 
            this.panelW_ReportFooter1.Location = new System.Drawing.Point(5, 255);
            this.panelW_ReportFooter1.Name = "panelW_ReportFooter1";
            this.panelW_ReportFooter1.Size = new System.Drawing.Size(90, 20);
            this.panelW_ReportFooter1.TabIndex = 26;
            // 
            // panelW_DataHeader2
            // 
            this.panelW_DataHeader2.Location = new System.Drawing.Point(95, 86);
            this.panelW_DataHeader2.Name = "panelW_DataHeader2";
            this.panelW_DataHeader2.Size = new System.Drawing.Size(90, 20);
            this.panelW_DataHeader2.TabIndex = 27;
            // 
            // panelW_DataHeader1
            // 
            this.panelW_DataHeader1.Location = new System.Drawing.Point(5, 86);
            this.panelW_DataHeader1.Name = "panelW_DataHeader1";
            this.panelW_DataHeader1.Size = new System.Drawing.Size(90, 20);
            this.panelW_DataHeader1.TabIndex = 26;
            // 
            // panelW_Fill
            // 
            this.panelW_Fill.Controls.Add(this.panelW_SubCaption);
            this.panelW_Fill.Controls.Add(this.panelW_Caption);
            this.panelW_Fill.Location = new System.Drawing.Point(5, 5);
            this.panelW_Fill.Name = "panelW_Fill";
            this.panelW_Fill.Size = new System.Drawing.Size(270, 77);
            this.panelW_Fill.TabIndex = 16;
            // 
            // panelW_SubCaption
            // 
            this.panelW_SubCaption.Location = new System.Drawing.Point(5, 45);
            this.panelW_SubCaption.Name = "panelW_SubCaption";
            this.panelW_SubCaption.Size = new System.Drawing.Size(260, 27);
            this.panelW_SubCaption.TabIndex = 17;
            // 
            // panelW_Caption
            // 
            this.panelW_Caption.Location = new System.Drawing.Point(5, 5);
            this.panelW_Caption.Name = "panelW_Caption";
            this.panelW_Caption.Size = new System.Drawing.Size(260, 37);
            this.panelW_Caption.TabIndex = 16;
            // 
            // panelW_EvenData6
            // 
            this.panelW_EvenData6.Location = new System.Drawing.Point(185, 205);
            this.panelW_EvenData6.Name = "panelW_EvenData6";
            this.panelW_EvenData6.Size = new System.Drawing.Size(90, 20);
            this.panelW_EvenData6.TabIndex = 25;
            // 
            // panelW_EvenData3
            // 
            this.panelW_EvenData3.Location = new System.Drawing.Point(185, 165);
            this.panelW_EvenData3.Name = "panelW_EvenData3";
            this.panelW_EvenData3.Size = new System.Drawing.Size(90, 20);
            this.panelW_EvenData3.TabIndex = 19;
            // 
            // panelW_Data6
            // 
            this.panelW_Data6.Location = new System.Drawing.Point(185, 185);
            this.panelW_Data6.Name = "panelW_Data6";
            this.panelW_Data6.Size = new System.Drawing.Size(90, 20);
            this.panelW_Data6.TabIndex = 21;
            // 
            // panelW_Data3
            // 
            this.panelW_Data3.Location = new System.Drawing.Point(185, 145);
            this.panelW_Data3.Name = "panelW_Data3";
            this.panelW_Data3.Size = new System.Drawing.Size(90, 20);
            this.panelW_Data3.TabIndex = 16;
            // 
            // panelW_EvenData5
            // 
            this.panelW_EvenData5.Location = new System.Drawing.Point(95, 205);
            this.panelW_EvenData5.Name = "panelW_EvenData5";
            this.panelW_EvenData5.Size = new System.Drawing.Size(90, 20);
            this.panelW_EvenData5.TabIndex = 24;
            // 
            // panelW_EvenData2
            // 
            this.panelW_EvenData2.Location = new System.Drawing.Point(95, 165);
            this.panelW_EvenData2.Name = "panelW_EvenData2";
            this.panelW_EvenData2.Size = new System.Drawing.Size(90, 20);
            this.panelW_EvenData2.TabIndex = 18;
            // 
            // panelW_Data5
            // 
            this.panelW_Data5.Location = new System.Drawing.Point(95, 185);
            this.panelW_Data5.Name = "panelW_Data5";
            this.panelW_Data5.Size = new System.Drawing.Size(90, 20);
            this.panelW_Data5.TabIndex = 22;
            // 
            // panelW_Data2
            // 
            this.panelW_Data2.Location = new System.Drawing.Point(95, 145);
            this.panelW_Data2.Name = "panelW_Data2";
            this.panelW_Data2.Size = new System.Drawing.Size(90, 20);
            this.panelW_Data2.TabIndex = 16;
            // 
            // panelW_EvenData4
            // 
            this.panelW_EvenData4.Location = new System.Drawing.Point(5, 205);
            this.panelW_EvenData4.Name = "panelW_EvenData4";
            this.panelW_EvenData4.Size = new System.Drawing.Size(90, 20);
            this.panelW_EvenData4.TabIndex = 23;
            // 
            // panelW_EvenData1
            // 
            this.panelW_EvenData1.Location = new System.Drawing.Point(5, 165);
            this.panelW_EvenData1.Name = "panelW_EvenData1";
            this.panelW_EvenData1.Size = new System.Drawing.Size(90, 20);
            this.panelW_EvenData1.TabIndex = 17;
            // 
            // panelW_Data4
            // 
            this.panelW_Data4.Location = new System.Drawing.Point(5, 185);
            this.panelW_Data4.Name = "panelW_Data4";
            this.panelW_Data4.Size = new System.Drawing.Size(90, 20);
            this.panelW_Data4.TabIndex = 20;
            // 
            // panelW_Data1
            // 
            this.panelW_Data1.Location = new System.Drawing.Point(5, 145);
            this.panelW_Data1.Name = "panelW_Data1";
            this.panelW_Data1.Size = new System.Drawing.Size(90, 20);
            this.panelW_Data1.TabIndex = 15;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.BackColor = System.Drawing.Color.White;
            this.simpleButton1.Appearance.BackColor2 = System.Drawing.Color.White;
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButton1.Enabled = false;
            this.simpleButton1.ImageIndex = 0;
            this.simpleButton1.ImageList = this.ImageCollection1;
            this.simpleButton1.Location = new System.Drawing.Point(246, 0);
            this.simpleButton1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(44, 44);
            toolTipItem1.Text = "Редактировать";
            superToolTip1.Items.Add(toolTipItem1);
            this.simpleButton1.SuperTip = superToolTip1;
            this.simpleButton1.TabIndex = 5;
            this.simpleButton1.Visible = false;
            // 
            // ImageCollection1
            // 
            this.ImageCollection1.ImageSize = new System.Drawing.Size(38, 32);
            this.ImageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection1.ImageStream")));
            this.ImageCollection1.Images.SetKeyName(0, "Create.png");
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.CloseButtonAffectAllTabs = false;
            this.barManager.DockControls.Add(this.barDockControl1);
            this.barManager.DockControls.Add(this.barDockControl2);
            this.barManager.DockControls.Add(this.barDockControl3);
            this.barManager.DockControls.Add(this.barDockControl4);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection1;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButton_Options,
            this.barButton_Delete,
            this.barEditItem_Background,
            this.barEditItem_Base_AltRowColor,
            this.barButton_Copy});
            this.barManager.MaxItemId = 6;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit_Background,
            this.repositoryItemTextEdit1,
            this.repositoryItemColorEdit_Base_AltRowColor});
            this.barManager.ShowFullMenusAfterDelay = false;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_Options),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_Background, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_Base_AltRowColor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_Delete, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // barButton_Options
            // 
            this.barButton_Options.Hint = "Редактировать";
            this.barButton_Options.Id = 0;
            this.barButton_Options.ImageIndex = 1;
            this.barButton_Options.Name = "barButton_Options";
            this.barButton_Options.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Options_ItemClick);
            // 
            // barButton_Copy
            // 
            this.barButton_Copy.Hint = "Копировать";
            this.barButton_Copy.Id = 5;
            this.barButton_Copy.ImageIndex = 3;
            this.barButton_Copy.Name = "barButton_Copy";
            this.barButton_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Copy_ItemClick);
            // 
            // barButton_Delete
            // 
            this.barButton_Delete.Hint = "Удалить";
            this.barButton_Delete.Id = 1;
            this.barButton_Delete.ImageIndex = 2;
            this.barButton_Delete.Name = "barButton_Delete";
            this.barButton_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Delete_ItemClick);
            // 
            // barEditItem_Background
            // 
            this.barEditItem_Background.Edit = this.repositoryItemColorEdit_Background;
            this.barEditItem_Background.Hint = "Цвет фона";
            this.barEditItem_Background.Id = 2;
            this.barEditItem_Background.Name = "barEditItem_Background";
            this.barEditItem_Background.EditValueChanged += new System.EventHandler(this.barEditItem_EditValueChanged);
            // 
            // repositoryItemColorEdit_Background
            // 
            this.repositoryItemColorEdit_Background.AutoHeight = false;
            this.repositoryItemColorEdit_Background.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit_Background.Name = "repositoryItemColorEdit_Background";
            // 
            // barEditItem_Base_AltRowColor
            // 
            this.barEditItem_Base_AltRowColor.Edit = this.repositoryItemColorEdit_Base_AltRowColor;
            this.barEditItem_Base_AltRowColor.Hint = "Цвет чередующихся строк";
            this.barEditItem_Base_AltRowColor.Id = 4;
            this.barEditItem_Base_AltRowColor.Name = "barEditItem_Base_AltRowColor";
            this.barEditItem_Base_AltRowColor.EditValueChanged += new System.EventHandler(this.barEditItem_EditValueChanged);
            // 
            // repositoryItemColorEdit_Base_AltRowColor
            // 
            this.repositoryItemColorEdit_Base_AltRowColor.AutoHeight = false;
            this.repositoryItemColorEdit_Base_AltRowColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit_Base_AltRowColor.Name = "repositoryItemColorEdit_Base_AltRowColor";
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(290, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 332);
            this.barDockControl2.Size = new System.Drawing.Size(290, 31);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 332);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(290, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 332);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "AGCell_Text");
            this.imageCollection1.Images.SetKeyName(1, "AGCell_Options");
            this.imageCollection1.Images.SetKeyName(2, "Delete");
            this.imageCollection1.Images.SetKeyName(3, "AGCopy");
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // UCStylePainter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "UCStylePainter";
            this.Size = new System.Drawing.Size(290, 363);
            this.Enter += new System.EventHandler(this.UCStylePainter_Enter);
            this.Leave += new System.EventHandler(this.UCStylePainter_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelW_Fill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit_Base_AltRowColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Panel panelW_EvenData6;
        private System.Windows.Forms.Panel panelW_EvenData3;
        private System.Windows.Forms.Panel panelW_Data6;
        private System.Windows.Forms.Panel panelW_Data3;
        private System.Windows.Forms.Panel panelW_EvenData5;
        private System.Windows.Forms.Panel panelW_EvenData2;
        private System.Windows.Forms.Panel panelW_Data5;
        private System.Windows.Forms.Panel panelW_Data2;
        private System.Windows.Forms.Panel panelW_EvenData4;
        private System.Windows.Forms.Panel panelW_EvenData1;
        private System.Windows.Forms.Panel panelW_Data4;
        private System.Windows.Forms.Panel panelW_Data1;
        private System.Windows.Forms.Panel panelW_Header;
        private System.Windows.Forms.Panel panelW_Fill;
        private System.Windows.Forms.Panel panelW_SubCaption;
        private System.Windows.Forms.Panel panelW_Caption;
        private System.Windows.Forms.Panel panelW_DataHeader3;
        private System.Windows.Forms.Panel panelW_DataHeader2;
        private System.Windows.Forms.Panel panelW_DataHeader1;
        private System.Windows.Forms.Panel panelW_ReportFooter3;
        private System.Windows.Forms.Panel panelW_ReportFooter2;
        private System.Windows.Forms.Panel panelW_ReportFooter1;
        private System.Windows.Forms.Panel panelW_PageFooter;
        private System.Windows.Forms.Panel panelW_Group2;
        private System.Windows.Forms.Panel panelW_Group1;
        private System.Windows.Forms.Panel panelW_Group;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButton_Options;
        private DevExpress.XtraBars.BarButtonItem barButton_Delete;
        private DevExpress.XtraBars.BarEditItem barEditItem_Background;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit_Background;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarEditItem barEditItem_Base_AltRowColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit_Base_AltRowColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection ImageCollection1;
        private DevExpress.XtraBars.BarButtonItem barButton_Copy;

    }
}
