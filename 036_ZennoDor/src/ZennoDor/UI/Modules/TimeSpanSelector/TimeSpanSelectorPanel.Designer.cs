namespace ZennoDor.UI.Modules.TimeSpanSelector
{
    partial class TimeSpanSelectorPanel : global::GarraTix.ModuleControl
    {
        private global::System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new global::DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new global::DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TimeSpanSelectorPanel));
            this.mainMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.Copy = new global::DevExpress.XtraBars.BarButtonItem();
            this.Paste = new global::DevExpress.XtraBars.BarButtonItem();
            this.bmTop = new global::DevExpress.XtraBars.BarDockControl();
            this.dcBottom = new global::DevExpress.XtraBars.BarDockControl();
            this.dcLeft = new global::DevExpress.XtraBars.BarDockControl();
            this.dcRight = new global::DevExpress.XtraBars.BarDockControl();
            this.images = new global::DevExpress.Utils.ImageCollection(this.components);
            this.mainTableLayoutPanel = new global::System.Windows.Forms.FlowLayoutPanel();
            this.timeSpanTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.timeSpanComboBox = new global::DevExpress.XtraEditors.LookUpEdit();
            this.timeSpanLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.startTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.startDate = new global::DevExpress.XtraEditors.DateEdit();
            this.startTime = new global::DevExpress.XtraEditors.TimeEdit();
            this.startLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.endTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.endDate = new global::DevExpress.XtraEditors.DateEdit();
            this.endTime = new global::DevExpress.XtraEditors.TimeEdit();
            this.endLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.barManager = new global::DevExpress.XtraBars.BarManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            this.mainTableLayoutPanel.SuspendLayout();
            this.timeSpanTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanComboBox.Properties)).BeginInit();
            this.startTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTime.Properties)).BeginInit();
            this.endTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            this.mainMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.Copy),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.Paste)});
            this.mainMenu.Manager = this.barManager;
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.MainMenu_BeforePopup);
            this.Copy.Caption = "Копировать";
            this.Copy.Id = 0;
            this.Copy.ImageOptions.ImageIndex = 0;
            this.Copy.Name = "Copy";
            this.Copy.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.Copy_ItemClick);
            this.Paste.Caption = "Вставить";
            this.Paste.Id = 1;
            this.Paste.ImageOptions.ImageIndex = 1;
            this.Paste.Name = "Paste";
            this.Paste.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.Paste_ItemClick);
            this.bmTop.CausesValidation = false;
            this.bmTop.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.bmTop.Location = new global::System.Drawing.Point(5, 5);
            this.bmTop.Manager = this.barManager;
            this.bmTop.Size = new global::System.Drawing.Size(681, 0);
            this.dcBottom.CausesValidation = false;
            this.dcBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.dcBottom.Location = new global::System.Drawing.Point(5, 199);
            this.dcBottom.Manager = this.barManager;
            this.dcBottom.Size = new global::System.Drawing.Size(681, 0);
            this.dcLeft.CausesValidation = false;
            this.dcLeft.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.dcLeft.Location = new global::System.Drawing.Point(5, 5);
            this.dcLeft.Manager = this.barManager;
            this.dcLeft.Size = new global::System.Drawing.Size(0, 194);
            this.dcRight.CausesValidation = false;
            this.dcRight.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.dcRight.Location = new global::System.Drawing.Point(686, 5);
            this.dcRight.Manager = this.barManager;
            this.dcRight.Size = new global::System.Drawing.Size(0, 194);
            this.images.ImageStream = ((global::DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "copy_16x16.png");
            this.images.Images.SetKeyName(1, "paste_16x16.png");
            this.mainTableLayoutPanel.Controls.Add(this.timeSpanTableLayoutPanel);
            this.mainTableLayoutPanel.Controls.Add(this.startTableLayoutPanel);
            this.mainTableLayoutPanel.Controls.Add(this.endTableLayoutPanel);
            this.mainTableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new global::System.Drawing.Point(5, 5);
            this.mainTableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.barManager.SetPopupContextMenu(this.mainTableLayoutPanel, this.mainMenu);
            this.mainTableLayoutPanel.Size = new global::System.Drawing.Size(681, 194);
            this.mainTableLayoutPanel.TabIndex = 0;
            this.timeSpanTableLayoutPanel.ColumnCount = 2;
            this.timeSpanTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 84F));
            this.timeSpanTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.timeSpanTableLayoutPanel.Controls.Add(this.timeSpanComboBox, 1, 0);
            this.timeSpanTableLayoutPanel.Controls.Add(this.timeSpanLabel, 0, 0);
            this.timeSpanTableLayoutPanel.Location = new global::System.Drawing.Point(5, 5);
            this.timeSpanTableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(5);
            this.timeSpanTableLayoutPanel.Name = "timeSpanTableLayoutPanel";
            this.timeSpanTableLayoutPanel.RowCount = 1;
            this.timeSpanTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.timeSpanTableLayoutPanel.Size = new global::System.Drawing.Size(275, 24);
            this.timeSpanTableLayoutPanel.TabIndex = 0;
            this.timeSpanComboBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.timeSpanComboBox.Location = new global::System.Drawing.Point(84, 0);
            this.timeSpanComboBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.timeSpanComboBox.Name = "timeSpanComboBox";
            this.timeSpanComboBox.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp, "", -1, true, true, false, editorButtonImageOptions1, new global::DevExpress.Utils.KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, global::DevExpress.Utils.ToolTipAnchor.Default),
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown, "", -1, true, true, false, editorButtonImageOptions2, new global::DevExpress.Utils.KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, global::DevExpress.Utils.ToolTipAnchor.Default)});
            this.timeSpanComboBox.Properties.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Временной диапазон", 23, global::DevExpress.Utils.FormatType.None, "", true, global::DevExpress.Utils.HorzAlignment.Default, global::DevExpress.Data.ColumnSortOrder.None, global::DevExpress.Utils.DefaultBoolean.Default)});
            this.timeSpanComboBox.Properties.DisplayMember = "Display";
            this.timeSpanComboBox.Properties.NullText = "";
            this.timeSpanComboBox.Properties.ValueMember = "Value";
            this.timeSpanComboBox.Size = new global::System.Drawing.Size(191, 20);
            this.timeSpanComboBox.TabIndex = 1;
            this.timeSpanComboBox.ButtonClick += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.timeSpanComboBox_ButtonClick);
            this.timeSpanComboBox.EditValueChanged += new global::System.EventHandler(this.AutoInvokeCHANGE_CONTENT);
            this.timeSpanLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.timeSpanLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.timeSpanLabel.Location = new global::System.Drawing.Point(0, 0);
            this.timeSpanLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.timeSpanLabel.Name = "timeSpanLabel";
            this.timeSpanLabel.Size = new global::System.Drawing.Size(84, 24);
            this.timeSpanLabel.TabIndex = 0;
            this.timeSpanLabel.Text = "Период:";
            this.startTableLayoutPanel.ColumnCount = 3;
            this.startTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.startTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 112F));
            this.startTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.startTableLayoutPanel.Controls.Add(this.startDate, 2, 0);
            this.startTableLayoutPanel.Controls.Add(this.startTime, 1, 0);
            this.startTableLayoutPanel.Controls.Add(this.startLabel, 0, 0);
            this.startTableLayoutPanel.Location = new global::System.Drawing.Point(290, 5);
            this.startTableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(5);
            this.startTableLayoutPanel.Name = "startTableLayoutPanel";
            this.startTableLayoutPanel.RowCount = 1;
            this.startTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.startTableLayoutPanel.Size = new global::System.Drawing.Size(275, 24);
            this.startTableLayoutPanel.TabIndex = 1;
            this.startDate.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.startDate.EditValue = new global::System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.startDate.Location = new global::System.Drawing.Point(154, 0);
            this.startDate.Margin = new global::System.Windows.Forms.Padding(0);
            this.startDate.Name = "startDate";
            this.startDate.Properties.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.False;
            this.startDate.Properties.Appearance.Options.UseTextOptions = true;
            this.startDate.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.startDate.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDate.Properties.CalendarTimeProperties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.startDate.Properties.DisplayFormat.FormatString = "d";
            this.startDate.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.DateTime;
            this.startDate.Properties.EditValueChangedFiringMode = global::DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.startDate.Properties.Mask.EditMask = "d";
            this.startDate.Size = new global::System.Drawing.Size(121, 20);
            this.startDate.TabIndex = 2;
            this.startDate.EditValueChanged += new global::System.EventHandler(this.timeSpanComboBox_EditValueChanged);
            this.startTime.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.startTime.EditValue = new global::System.DateTime(2015, 8, 31, 0, 0, 0, 0);
            this.startTime.Location = new global::System.Drawing.Point(42, 0);
            this.startTime.Margin = new global::System.Windows.Forms.Padding(0, 0, 5, 0);
            this.startTime.Name = "startTime";
            this.startTime.Properties.Appearance.Options.UseTextOptions = true;
            this.startTime.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.startTime.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.startTime.Properties.TimeEditStyle = global::DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.startTime.Size = new global::System.Drawing.Size(107, 20);
            this.startTime.TabIndex = 1;
            this.startTime.EditValueChanged += new global::System.EventHandler(this.timeSpanComboBox_EditValueChanged);
            this.startLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.startLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.startLabel.Location = new global::System.Drawing.Point(0, 0);
            this.startLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.startLabel.Name = "startLabel";
            this.startLabel.Size = new global::System.Drawing.Size(42, 24);
            this.startLabel.TabIndex = 0;
            this.startLabel.Text = "С:";
            this.endTableLayoutPanel.ColumnCount = 3;
            this.endTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.endTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 112F));
            this.endTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.endTableLayoutPanel.Controls.Add(this.endDate, 2, 0);
            this.endTableLayoutPanel.Controls.Add(this.endTime, 1, 0);
            this.endTableLayoutPanel.Controls.Add(this.endLabel, 0, 0);
            this.endTableLayoutPanel.Location = new global::System.Drawing.Point(5, 39);
            this.endTableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(5);
            this.endTableLayoutPanel.Name = "endTableLayoutPanel";
            this.endTableLayoutPanel.RowCount = 1;
            this.endTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.endTableLayoutPanel.Size = new global::System.Drawing.Size(275, 24);
            this.endTableLayoutPanel.TabIndex = 2;
            this.endDate.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.endDate.EditValue = new global::System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.endDate.Location = new global::System.Drawing.Point(154, 0);
            this.endDate.Margin = new global::System.Windows.Forms.Padding(0);
            this.endDate.Name = "endDate";
            this.endDate.Properties.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.False;
            this.endDate.Properties.Appearance.Options.UseTextOptions = true;
            this.endDate.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.endDate.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDate.Properties.CalendarTimeProperties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.endDate.Properties.DisplayFormat.FormatString = "d";
            this.endDate.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.DateTime;
            this.endDate.Properties.EditValueChangedFiringMode = global::DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.endDate.Properties.Mask.EditMask = "d";
            this.endDate.Size = new global::System.Drawing.Size(121, 20);
            this.endDate.TabIndex = 2;
            this.endDate.EditValueChanged += new global::System.EventHandler(this.timeSpanComboBox_EditValueChanged);
            this.endTime.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.endTime.EditValue = new global::System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.endTime.Location = new global::System.Drawing.Point(42, 0);
            this.endTime.Margin = new global::System.Windows.Forms.Padding(0, 0, 5, 0);
            this.endTime.Name = "endTime";
            this.endTime.Properties.Appearance.Options.UseTextOptions = true;
            this.endTime.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.endTime.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.endTime.Properties.TimeEditStyle = global::DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.endTime.Size = new global::System.Drawing.Size(107, 20);
            this.endTime.TabIndex = 1;
            this.endTime.EditValueChanged += new global::System.EventHandler(this.timeSpanComboBox_EditValueChanged);
            this.endLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.endLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.endLabel.Location = new global::System.Drawing.Point(0, 0);
            this.endLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.endLabel.Name = "endLabel";
            this.endLabel.Size = new global::System.Drawing.Size(42, 24);
            this.endLabel.TabIndex = 0;
            this.endLabel.Text = "По:";
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new global::DevExpress.XtraBars.BarItem[] {
            this.Copy,
            this.Paste});
            this.barManager.MaxItemId = 2;
            this.barManager.DockControls.Add(this.bmTop);
            this.barManager.DockControls.Add(this.dcBottom);
            this.barManager.DockControls.Add(this.dcLeft);
            this.barManager.DockControls.Add(this.dcRight);
            this.barManager.Images = this.images;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Controls.Add(this.dcLeft);
            this.Controls.Add(this.dcRight);
            this.Controls.Add(this.dcBottom);
            this.Controls.Add(this.bmTop);
            this.Margin = new global::System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "TimeSpanSelectorPanel";
            this.Padding = new global::System.Windows.Forms.Padding(5);
            this.Size = new global::System.Drawing.Size(691, 204);
            this.Text = "Временной диапазон";
            this.SetControlSettings += new global::GarraTix.ControlSettingsEventHandler(this.TimeSpanSelectorPanel_SetControlSettings);
            this.GetControlSettings += new global::GarraTix.ControlSettingsEventHandler(this.TimeSpanSelectorPanel_GetControlSettings);
            this.Load += new global::System.EventHandler(this.TimeSpanSelectorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.timeSpanTableLayoutPanel.ResumeLayout(false);
            this.timeSpanTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanComboBox.Properties)).EndInit();
            this.startTableLayoutPanel.ResumeLayout(false);
            this.startTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTime.Properties)).EndInit();
            this.endTableLayoutPanel.ResumeLayout(false);
            this.endTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private DevExpress.XtraEditors.LookUpEdit timeSpanComboBox;
        private DevExpress.XtraEditors.TimeEdit startTime;
        private DevExpress.XtraEditors.DateEdit startDate;
        private DevExpress.XtraEditors.TimeEdit endTime;
        private DevExpress.XtraEditors.DateEdit endDate;
        private DevExpress.XtraEditors.LabelControl timeSpanLabel;
        private DevExpress.XtraEditors.LabelControl startLabel;
        private DevExpress.XtraEditors.LabelControl endLabel;
        private System.Windows.Forms.TableLayoutPanel timeSpanTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel startTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel endTableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel mainTableLayoutPanel;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl bmTop;
        private DevExpress.XtraBars.BarDockControl dcBottom;
        private DevExpress.XtraBars.BarDockControl dcLeft;
        private DevExpress.XtraBars.BarDockControl dcRight;
        private DevExpress.XtraBars.BarButtonItem Copy;
        private DevExpress.XtraBars.BarButtonItem Paste;
        private DevExpress.XtraBars.PopupMenu mainMenu;
        private DevExpress.Utils.ImageCollection images;
    }
}
