using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using A;
using GarraTix;

namespace AutoGRAPHMonitor {
	public partial class ActionEditorControl : UserControl {
		private System.ComponentModel.IContainer components = null;
		[TranslatableAttribute]
		public string TooltipSMS = h.dz(7049);
		[TranslatableAttribute]
		public string TooltipJabber = h.dz(7285);
		[TranslatableAttribute]
		public string TooltipMail = h.dz(7384);
		[TranslatableAttribute]
		public string TooltipOther = h.dz(7469);
		[TranslatableAttribute]
		public string LinkStateEnable = h.dz(7552);
		[TranslatableAttribute]
		public string LinkStateDisable = h.dz(7565);
		public ActionEditorControl() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.tagList = new System.Windows.Forms.ListView();
			this.tagColumn = new System.Windows.Forms.ColumnHeader();
			this.valueColumn = new System.Windows.Forms.ColumnHeader();
			this.recipientPhonesLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.actionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.includeCommentCheck = new DevExpress.XtraEditors.CheckEdit();
			this.smsPatternLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.pathCheck = new DevExpress.XtraEditors.CheckEdit();
			this.pathEdit = new DevExpress.XtraEditors.TextEdit();
			this.fileCheck = new DevExpress.XtraEditors.CheckEdit();
			this.fileEdit = new DevExpress.XtraEditors.ComboBoxEdit();
			this.viberEdit = new DevExpress.XtraEditors.TextEdit();
			this.viberCheck = new DevExpress.XtraEditors.CheckEdit();
			this.telegramEdit = new DevExpress.XtraEditors.TextEdit();
			this.telegramCheck = new DevExpress.XtraEditors.CheckEdit();
			this.skypeEdit = new DevExpress.XtraEditors.TextEdit();
			this.skypeCheck = new DevExpress.XtraEditors.CheckEdit();
			this.ignorePeriodEdit = new DevExpress.XtraEditors.SpinEdit();
			this.telegramPatternEdit = new DevExpress.XtraEditors.TextEdit();
			this.defaultPatternLabel = new DevExpress.XtraEditors.LabelControl();
			this.smsNumbersEdit = new DevExpress.XtraEditors.TextEdit();
			this.popupPatternEdit = new DevExpress.XtraEditors.MemoEdit();
			this.smsCheck = new DevExpress.XtraEditors.CheckEdit();
			this.xmppIdEdit = new DevExpress.XtraEditors.TextEdit();
			this.xmppCheck = new DevExpress.XtraEditors.CheckEdit();
			this.emailEdit = new DevExpress.XtraEditors.TextEdit();
			this.emailCheck = new DevExpress.XtraEditors.CheckEdit();
			this.showAlertCheck = new DevExpress.XtraEditors.CheckEdit();
			this.showPopupCheck = new DevExpress.XtraEditors.CheckEdit();
			this.popupVariantGroup = new DevExpress.XtraEditors.RadioGroup();
			this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.showPopupItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.popupVariantItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.showAlertItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.actionTabs = new DevExpress.XtraLayout.TabbedControlGroup();
			this.messageGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.xmppCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.xmppIdItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.smsCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.smsNumbersItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.skypeCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.skypeItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.telegramCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.telegramItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emailCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emailItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.viberCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.viberItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.fileItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.fileCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.pathCheckItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.pathItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.monitoringGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.recipientPhonesItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.includeCommentItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.smsPatternItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.defaultPatternItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.ignorePeriodItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.ignorePeriodSpace = new DevExpress.XtraLayout.EmptySpaceItem();
			this.optionsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.telegramPatternItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.popupPatternItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.tagListItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recipientPhonesLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeCommentCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smsPatternLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pathCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viberEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viberCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ignorePeriodEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramPatternEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smsNumbersEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupPatternEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smsCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppIdEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showAlertCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showPopupCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupVariantGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showPopupItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupVariantItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showAlertItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionTabs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.messageGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppIdItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smsCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smsNumbersItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viberCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viberItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pathCheckItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pathItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.monitoringGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recipientPhonesItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeCommentItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smsPatternItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultPatternItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ignorePeriodItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ignorePeriodSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramPatternItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupPatternItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagListItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.tagList);
			this.layoutControl.Controls.Add(this.recipientPhonesLookUp);
			this.layoutControl.Controls.Add(this.includeCommentCheck);
			this.layoutControl.Controls.Add(this.smsPatternLookUp);
			this.layoutControl.Controls.Add(this.pathCheck);
			this.layoutControl.Controls.Add(this.pathEdit);
			this.layoutControl.Controls.Add(this.fileCheck);
			this.layoutControl.Controls.Add(this.fileEdit);
			this.layoutControl.Controls.Add(this.viberEdit);
			this.layoutControl.Controls.Add(this.viberCheck);
			this.layoutControl.Controls.Add(this.telegramEdit);
			this.layoutControl.Controls.Add(this.telegramCheck);
			this.layoutControl.Controls.Add(this.skypeEdit);
			this.layoutControl.Controls.Add(this.skypeCheck);
			this.layoutControl.Controls.Add(this.ignorePeriodEdit);
			this.layoutControl.Controls.Add(this.telegramPatternEdit);
			this.layoutControl.Controls.Add(this.defaultPatternLabel);
			this.layoutControl.Controls.Add(this.smsNumbersEdit);
			this.layoutControl.Controls.Add(this.popupPatternEdit);
			this.layoutControl.Controls.Add(this.smsCheck);
			this.layoutControl.Controls.Add(this.xmppIdEdit);
			this.layoutControl.Controls.Add(this.xmppCheck);
			this.layoutControl.Controls.Add(this.emailEdit);
			this.layoutControl.Controls.Add(this.emailCheck);
			this.layoutControl.Controls.Add(this.showAlertCheck);
			this.layoutControl.Controls.Add(this.showPopupCheck);
			this.layoutControl.Controls.Add(this.popupVariantGroup);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "iw";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(445, 272, 554, 610);
			this.layoutControl.Root = this.rootGroup;
			this.layoutControl.Size = new System.Drawing.Size(421, 423);
			this.layoutControl.TabIndex = 11;
			this.layoutControl.Text = "layoutControl2";
			// 
			// tagList
			// 
			this.tagList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tagList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.tagColumn,
            this.valueColumn});
			this.tagList.FullRowSelect = true;
			this.tagList.Location = new System.Drawing.Point(8, 230);
			this.tagList.Name = "li";
			this.tagList.Size = new System.Drawing.Size(405, 185);
			this.tagList.TabIndex = 31;
			this.tagList.UseCompatibleStateImageBehavior = false;
			this.tagList.View = System.Windows.Forms.View.Details;
			this.tagList.SizeChanged += new System.EventHandler(this.OnTagListSizeChanged);
			this.tagList.DoubleClick += new System.EventHandler(this.OnTagListDoubleClick);
			// 
			// tagColumn
			// 
			this.tagColumn.Text = "Tag";
			this.tagColumn.Width = 180;
			// 
			// valueColumn
			// 
			this.valueColumn.Text = "Value";
			this.valueColumn.Width = 198;
			// 
			// recipientPhonesLookUp
			// 
			this.recipientPhonesLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "RecipientPhonesSMS", true));
			this.recipientPhonesLookUp.Enabled = false;
			this.recipientPhonesLookUp.Location = new System.Drawing.Point(342, 318);
			this.recipientPhonesLookUp.Name = "kj";
			this.recipientPhonesLookUp.Properties.Appearance.Options.UseTextOptions = true;
			this.recipientPhonesLookUp.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.recipientPhonesLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.recipientPhonesLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", h.dz(3952))});
			this.recipientPhonesLookUp.Properties.DisplayMember = "DisplayMember";
			this.recipientPhonesLookUp.Properties.ShowFooter = false;
			this.recipientPhonesLookUp.Properties.ShowHeader = false;
			this.recipientPhonesLookUp.Properties.ShowLines = false;
			this.recipientPhonesLookUp.Properties.ValueMember = "ValueMember";
			this.recipientPhonesLookUp.Size = new System.Drawing.Size(68, 20);
			this.recipientPhonesLookUp.StyleController = this.layoutControl;
			this.recipientPhonesLookUp.TabIndex = 30;
			this.actionBindingSource.DataSourceChanged += new System.EventHandler(this.OnDataSourceChanged);
			// 
			// includeCommentCheck
			// 
			this.includeCommentCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IncludeCommentSMS", true));
			this.includeCommentCheck.Location = new System.Drawing.Point(11, 295);
			this.includeCommentCheck.Name = "kh";
			this.includeCommentCheck.Properties.Caption = h.dz(4010);
			this.includeCommentCheck.Size = new System.Drawing.Size(399, 19);
			this.includeCommentCheck.StyleController = this.layoutControl;
			this.includeCommentCheck.TabIndex = 29;
			this.includeCommentCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIncludeCommentChanging);
			// 
			// smsPatternLookUp
			// 
			this.smsPatternLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "SMSTextPattern", true));
			this.smsPatternLookUp.Enabled = false;
			this.smsPatternLookUp.Location = new System.Drawing.Point(11, 318);
			this.smsPatternLookUp.Name = "ki";
			this.smsPatternLookUp.Properties.Appearance.Options.UseTextOptions = true;
			this.smsPatternLookUp.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.smsPatternLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.smsPatternLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "Description", 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", h.dz(4168)),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ValueMember", "ValueMember")});
			this.smsPatternLookUp.Properties.DisplayMember = "DisplayMember";
			this.smsPatternLookUp.Properties.ValueMember = "ValueMember";
			this.smsPatternLookUp.Size = new System.Drawing.Size(312, 20);
			this.smsPatternLookUp.StyleController = this.layoutControl;
			this.smsPatternLookUp.TabIndex = 28;
			// 
			// pathCheck
			// 
			this.pathCheck.Location = new System.Drawing.Point(8, 226);
			this.pathCheck.Name = "kf";
			this.pathCheck.Properties.Caption = "Path to File";
			this.pathCheck.Size = new System.Drawing.Size(99, 19);
			this.pathCheck.StyleController = this.layoutControl;
			this.pathCheck.TabIndex = 27;
			// 
			// pathEdit
			// 
			this.pathEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "FileName", true));
			this.pathEdit.Location = new System.Drawing.Point(111, 226);
			this.pathEdit.Name = "kg";
			this.pathEdit.Size = new System.Drawing.Size(302, 20);
			this.pathEdit.StyleController = this.layoutControl;
			this.pathEdit.TabIndex = 26;
			// 
			// fileCheck
			// 
			this.fileCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsFile", true));
			this.fileCheck.Location = new System.Drawing.Point(8, 250);
			this.fileCheck.Name = "kc";
			this.fileCheck.Properties.Caption = h.dz(4310);
			this.fileCheck.Size = new System.Drawing.Size(99, 19);
			this.fileCheck.StyleController = this.layoutControl;
			this.fileCheck.TabIndex = 25;
			this.fileCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnFileChanging);
			// 
			// fileEdit
			// 
			this.fileEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "FileName", true));
			this.fileEdit.Enabled = false;
			this.fileEdit.Location = new System.Drawing.Point(111, 250);
			this.fileEdit.Name = "kd";
			this.fileEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.fileEdit.Size = new System.Drawing.Size(302, 20);
			this.fileEdit.StyleController = this.layoutControl;
			this.fileEdit.TabIndex = 24;
			this.fileEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnFileButtonClick);
			// 
			// viberEdit
			// 
			this.viberEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "MobileNumberForViber", true));
			this.viberEdit.Enabled = false;
			this.viberEdit.Location = new System.Drawing.Point(111, 202);
			this.viberEdit.Name = "ka";
			this.viberEdit.Size = new System.Drawing.Size(302, 20);
			this.viberEdit.StyleController = this.layoutControl;
			this.viberEdit.TabIndex = 23;
			// 
			// viberCheck
			// 
			this.viberCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsViber", true));
			this.viberCheck.Location = new System.Drawing.Point(8, 202);
			this.viberCheck.Name = "kb";
			this.viberCheck.Properties.Caption = "Viber Number(s)";
			this.viberCheck.Size = new System.Drawing.Size(99, 19);
			this.viberCheck.StyleController = this.layoutControl;
			this.viberCheck.TabIndex = 22;
			this.viberCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnViberChanging);
			// 
			// telegramEdit
			// 
			this.telegramEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "UserNameForTelegram", true));
			this.telegramEdit.Enabled = false;
			this.telegramEdit.Location = new System.Drawing.Point(111, 178);
			this.telegramEdit.Name = "jw";
			this.telegramEdit.Size = new System.Drawing.Size(302, 20);
			this.telegramEdit.StyleController = this.layoutControl;
			this.telegramEdit.TabIndex = 14;
			// 
			// telegramCheck
			// 
			this.telegramCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsTelegram", true));
			this.telegramCheck.Location = new System.Drawing.Point(8, 178);
			this.telegramCheck.Name = "jx";
			this.telegramCheck.Properties.Caption = "Telgram Account";
			this.telegramCheck.Size = new System.Drawing.Size(99, 19);
			this.telegramCheck.StyleController = this.layoutControl;
			this.telegramCheck.TabIndex = 13;
			this.telegramCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTelegramChanging);
			// 
			// skypeEdit
			// 
			this.skypeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "SkypeID", true));
			this.skypeEdit.Enabled = false;
			this.skypeEdit.Location = new System.Drawing.Point(111, 154);
			this.skypeEdit.Name = "jy";
			this.skypeEdit.Size = new System.Drawing.Size(302, 20);
			this.skypeEdit.StyleController = this.layoutControl;
			this.skypeEdit.TabIndex = 12;
			// 
			// skypeCheck
			// 
			this.skypeCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsSkype", true));
			this.skypeCheck.Location = new System.Drawing.Point(8, 154);
			this.skypeCheck.Name = "jz";
			this.skypeCheck.Properties.Caption = "Skype ID";
			this.skypeCheck.Size = new System.Drawing.Size(99, 19);
			this.skypeCheck.StyleController = this.layoutControl;
			this.skypeCheck.TabIndex = 11;
			this.skypeCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSkypeChanging);
			// 
			// ignorePeriodEdit
			// 
			this.ignorePeriodEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.ignorePeriodEdit.Location = new System.Drawing.Point(289, 342);
			this.ignorePeriodEdit.Name = "ju";
			this.ignorePeriodEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ignorePeriodEdit.Properties.IsFloatValue = false;
			this.ignorePeriodEdit.Properties.Mask.EditMask = "n0";
			this.ignorePeriodEdit.Properties.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.ignorePeriodEdit.Size = new System.Drawing.Size(50, 20);
			this.ignorePeriodEdit.StyleController = this.layoutControl;
			this.ignorePeriodEdit.TabIndex = 17;
			this.ignorePeriodEdit.ToolTip = "Time in seconds for next action trigger";
			this.ignorePeriodEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIgnorePeriodChanging);
			// 
			// telegramPatternEdit
			// 
			this.telegramPatternEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "TelegramTextPattern", true));
			this.telegramPatternEdit.Location = new System.Drawing.Point(63, 82);
			this.telegramPatternEdit.Name = "jq";
			this.telegramPatternEdit.Size = new System.Drawing.Size(350, 20);
			this.telegramPatternEdit.StyleController = this.layoutControl;
			this.telegramPatternEdit.TabIndex = 18;
			this.telegramPatternEdit.Visible = false;
			// 
			// defaultPatternLabel
			// 
			this.defaultPatternLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.defaultPatternLabel.Appearance.Options.UseForeColor = true;
			this.defaultPatternLabel.Enabled = false;
			this.defaultPatternLabel.Location = new System.Drawing.Point(11, 366);
			this.defaultPatternLabel.Name = "jo";
			this.defaultPatternLabel.Size = new System.Drawing.Size(256, 26);
			this.defaultPatternLabel.StyleController = this.layoutControl;
			this.defaultPatternLabel.TabIndex = 21;
			this.defaultPatternLabel.Text = "Default SMS Pattern";
			// 
			// smsNumbersEdit
			// 
			this.smsNumbersEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "MobileNumbersForSMS", true));
			this.smsNumbersEdit.Enabled = false;
			this.smsNumbersEdit.Location = new System.Drawing.Point(111, 130);
			this.smsNumbersEdit.Name = "jl";
			this.smsNumbersEdit.Size = new System.Drawing.Size(302, 20);
			this.smsNumbersEdit.StyleController = this.layoutControl;
			this.smsNumbersEdit.TabIndex = 10;
			// 
			// popupPatternEdit
			// 
			this.popupPatternEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "PopupTextPattern", true));
			this.popupPatternEdit.Location = new System.Drawing.Point(8, 106);
			this.popupPatternEdit.Name = "ix";
			this.popupPatternEdit.Size = new System.Drawing.Size(405, 120);
			this.popupPatternEdit.StyleController = this.layoutControl;
			this.popupPatternEdit.TabIndex = 20;
			this.popupPatternEdit.Visible = false;
			// 
			// smsCheck
			// 
			this.smsCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsSMS", true));
			this.smsCheck.Location = new System.Drawing.Point(8, 130);
			this.smsCheck.Name = "iy";
			this.smsCheck.Properties.Caption = "SMS Number(s)";
			this.smsCheck.Size = new System.Drawing.Size(99, 19);
			this.smsCheck.StyleController = this.layoutControl;
			this.smsCheck.TabIndex = 9;
			this.smsCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSmsChanging);
			// 
			// xmppIdEdit
			// 
			this.xmppIdEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "XmppID", true));
			this.xmppIdEdit.Enabled = false;
			this.xmppIdEdit.Location = new System.Drawing.Point(111, 106);
			this.xmppIdEdit.Name = "iz";
			this.xmppIdEdit.Size = new System.Drawing.Size(302, 20);
			this.xmppIdEdit.StyleController = this.layoutControl;
			this.xmppIdEdit.TabIndex = 8;
			// 
			// xmppCheck
			// 
			this.xmppCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsJabber", true));
			this.xmppCheck.Location = new System.Drawing.Point(8, 106);
			this.xmppCheck.Name = "ja";
			this.xmppCheck.Properties.AutoHeight = false;
			this.xmppCheck.Properties.Caption = "XMPP ID";
			this.xmppCheck.Size = new System.Drawing.Size(99, 19);
			this.xmppCheck.StyleController = this.layoutControl;
			this.xmppCheck.TabIndex = 7;
			this.xmppCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnXmppChanging);
			// 
			// emailEdit
			// 
			this.emailEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.emailEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "RecipientEMailAddress", true));
			this.emailEdit.Enabled = false;
			this.emailEdit.Location = new System.Drawing.Point(111, 82);
			this.emailEdit.Name = "jb";
			this.emailEdit.Size = new System.Drawing.Size(302, 20);
			this.emailEdit.StyleController = this.layoutControl;
			this.emailEdit.TabIndex = 4;
			// 
			// emailCheck
			// 
			this.emailCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsMail", true));
			this.emailCheck.Location = new System.Drawing.Point(8, 82);
			this.emailCheck.Name = "jc";
			this.emailCheck.Properties.AutoHeight = false;
			this.emailCheck.Properties.AutoWidth = true;
			this.emailCheck.Properties.Caption = "E-Mail";
			this.emailCheck.Size = new System.Drawing.Size(40, 19);
			this.emailCheck.StyleController = this.layoutControl;
			this.emailCheck.TabIndex = 3;
			this.emailCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEmailChanging);
			// 
			// showAlertCheck
			// 
			this.showAlertCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsShowAlert", true));
			this.showAlertCheck.Location = new System.Drawing.Point(5, 34);
			this.showAlertCheck.Name = "jd";
			this.showAlertCheck.Properties.AutoWidth = true;
			this.showAlertCheck.Properties.Caption = h.dz(5107);
			this.showAlertCheck.Size = new System.Drawing.Size(129, 19);
			this.showAlertCheck.StyleController = this.layoutControl;
			this.showAlertCheck.TabIndex = 1;
			// 
			// showPopupCheck
			// 
			this.showPopupCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsPopup", true));
			this.showPopupCheck.Location = new System.Drawing.Point(306, 34);
			this.showPopupCheck.Name = "je";
			this.showPopupCheck.Properties.AutoWidth = true;
			this.showPopupCheck.Properties.Caption = "Show Popup";
			this.showPopupCheck.Size = new System.Drawing.Size(81, 19);
			this.showPopupCheck.StyleController = this.layoutControl;
			this.showPopupCheck.TabIndex = 2;
			this.showPopupCheck.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnShowPopupChanging);
			// 
			// popupVariantGroup
			// 
			this.popupVariantGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "PopupVariant", true));
			this.popupVariantGroup.Enabled = false;
			this.popupVariantGroup.Location = new System.Drawing.Point(45, 5);
			this.popupVariantGroup.Name = "jf";
			this.popupVariantGroup.Properties.Columns = 3;
			this.popupVariantGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "Message"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "Image"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "Alarm Clock")});
			this.popupVariantGroup.Size = new System.Drawing.Size(371, 25);
			this.popupVariantGroup.StyleController = this.layoutControl;
			this.popupVariantGroup.TabIndex = 0;
			// 
			// rootGroup
			// 
			this.rootGroup.CustomizationFormText = "jg";
			this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.rootGroup.GroupBordersVisible = false;
			this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.showPopupItem,
            this.popupVariantItem,
            this.showAlertItem,
            this.actionTabs});
			this.rootGroup.Name = "jg";
			this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.rootGroup.Size = new System.Drawing.Size(421, 423);
			this.rootGroup.TextVisible = false;
			// 
			// showPopupItem
			// 
			this.showPopupItem.Control = this.showPopupCheck;
			this.showPopupItem.CustomizationFormText = "ShowPopup";
			this.showPopupItem.Location = new System.Drawing.Point(301, 29);
			this.showPopupItem.Name = "iu";
			this.showPopupItem.Size = new System.Drawing.Size(114, 23);
			this.showPopupItem.TextSize = new System.Drawing.Size(0, 0);
			this.showPopupItem.TextVisible = false;
			// 
			// popupVariantItem
			// 
			this.popupVariantItem.Control = this.popupVariantGroup;
			this.popupVariantItem.CustomizationFormText = "Show Variant";
			this.popupVariantItem.Enabled = false;
			this.popupVariantItem.Location = new System.Drawing.Point(0, 0);
			this.popupVariantItem.MaxSize = new System.Drawing.Size(0, 29);
			this.popupVariantItem.MinSize = new System.Drawing.Size(94, 29);
			this.popupVariantItem.Name = "jv";
			this.popupVariantItem.Size = new System.Drawing.Size(415, 29);
			this.popupVariantItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.popupVariantItem.Text = "VariantType";
			this.popupVariantItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.popupVariantItem.TextSize = new System.Drawing.Size(40, 13);
			this.popupVariantItem.TextToControlDistance = 0;
			// 
			// showAlertItem
			// 
			this.showAlertItem.Control = this.showAlertCheck;
			this.showAlertItem.CustomizationFormText = "ShowAlert";
			this.showAlertItem.Location = new System.Drawing.Point(0, 29);
			this.showAlertItem.Name = "it";
			this.showAlertItem.Size = new System.Drawing.Size(301, 23);
			this.showAlertItem.TextSize = new System.Drawing.Size(0, 0);
			this.showAlertItem.TextVisible = false;
			// 
			// actionTabs
			// 
			this.actionTabs.Location = new System.Drawing.Point(0, 52);
			this.actionTabs.Name = "mainAction";
			this.actionTabs.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.actionTabs.SelectedTabPage = this.messageGroup;
			this.actionTabs.SelectedTabPageIndex = 0;
			this.actionTabs.Size = new System.Drawing.Size(415, 365);
			this.actionTabs.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageGroup,
            this.optionsGroup});
			// 
			// messageGroup
			// 
			this.messageGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.xmppCheckItem,
            this.xmppIdItem,
            this.smsCheckItem,
            this.smsNumbersItem,
            this.skypeCheckItem,
            this.skypeItem,
            this.telegramCheckItem,
            this.telegramItem,
            this.emailCheckItem,
            this.emailItem,
            this.viberCheckItem,
            this.viberItem,
            this.fileItem,
            this.fileCheckItem,
            this.pathCheckItem,
            this.pathItem,
            this.monitoringGroup});
			this.messageGroup.Location = new System.Drawing.Point(0, 0);
			this.messageGroup.Name = "mainMessageAction";
			this.messageGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.messageGroup.Size = new System.Drawing.Size(409, 337);
			this.messageGroup.Text = "Message";
			// 
			// xmppCheckItem
			// 
			this.xmppCheckItem.Control = this.xmppCheck;
			this.xmppCheckItem.CustomizationFormText = "layoutControlItem1";
			this.xmppCheckItem.Location = new System.Drawing.Point(0, 24);
			this.xmppCheckItem.MaxSize = new System.Drawing.Size(103, 0);
			this.xmppCheckItem.MinSize = new System.Drawing.Size(103, 24);
			this.xmppCheckItem.Name = "layoutControlItem1";
			this.xmppCheckItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			this.xmppCheckItem.Size = new System.Drawing.Size(103, 24);
			this.xmppCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.xmppCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.xmppCheckItem.TextVisible = false;
			// 
			// xmppIdItem
			// 
			this.xmppIdItem.Control = this.xmppIdEdit;
			this.xmppIdItem.CustomizationFormText = "XMPP ID";
			this.xmppIdItem.Enabled = false;
			this.xmppIdItem.Location = new System.Drawing.Point(103, 24);
			this.xmppIdItem.Name = "layoutControlItem3";
			this.xmppIdItem.Size = new System.Drawing.Size(306, 24);
			this.xmppIdItem.TextSize = new System.Drawing.Size(0, 0);
			this.xmppIdItem.TextVisible = false;
			// 
			// smsCheckItem
			// 
			this.smsCheckItem.Control = this.smsCheck;
			this.smsCheckItem.CustomizationFormText = "layoutControlItem3";
			this.smsCheckItem.Location = new System.Drawing.Point(0, 48);
			this.smsCheckItem.MaxSize = new System.Drawing.Size(103, 24);
			this.smsCheckItem.MinSize = new System.Drawing.Size(103, 24);
			this.smsCheckItem.Name = "lq";
			this.smsCheckItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			this.smsCheckItem.Size = new System.Drawing.Size(103, 24);
			this.smsCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.smsCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.smsCheckItem.TextVisible = false;
			// 
			// smsNumbersItem
			// 
			this.smsNumbersItem.Control = this.smsNumbersEdit;
			this.smsNumbersItem.CustomizationFormText = "SMS Numbers";
			this.smsNumbersItem.Enabled = false;
			this.smsNumbersItem.Location = new System.Drawing.Point(103, 48);
			this.smsNumbersItem.Name = "lr";
			this.smsNumbersItem.Size = new System.Drawing.Size(306, 24);
			this.smsNumbersItem.TextSize = new System.Drawing.Size(0, 0);
			this.smsNumbersItem.TextVisible = false;
			// 
			// skypeCheckItem
			// 
			this.skypeCheckItem.Control = this.skypeCheck;
			this.skypeCheckItem.Location = new System.Drawing.Point(0, 72);
			this.skypeCheckItem.MaxSize = new System.Drawing.Size(103, 24);
			this.skypeCheckItem.MinSize = new System.Drawing.Size(103, 24);
			this.skypeCheckItem.Name = "layoutControlItem5";
			this.skypeCheckItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			this.skypeCheckItem.Size = new System.Drawing.Size(103, 24);
			this.skypeCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.skypeCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.skypeCheckItem.TextVisible = false;
			// 
			// skypeItem
			// 
			this.skypeItem.Control = this.skypeEdit;
			this.skypeItem.Enabled = false;
			this.skypeItem.Location = new System.Drawing.Point(103, 72);
			this.skypeItem.Name = "sds";
			this.skypeItem.Size = new System.Drawing.Size(306, 24);
			this.skypeItem.TextSize = new System.Drawing.Size(0, 0);
			this.skypeItem.TextVisible = false;
			// 
			// telegramCheckItem
			// 
			this.telegramCheckItem.Control = this.telegramCheck;
			this.telegramCheckItem.Location = new System.Drawing.Point(0, 96);
			this.telegramCheckItem.MaxSize = new System.Drawing.Size(103, 24);
			this.telegramCheckItem.MinSize = new System.Drawing.Size(103, 24);
			this.telegramCheckItem.Name = "layoutControlItem7";
			this.telegramCheckItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			this.telegramCheckItem.Size = new System.Drawing.Size(103, 24);
			this.telegramCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.telegramCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.telegramCheckItem.TextVisible = false;
			// 
			// telegramItem
			// 
			this.telegramItem.Control = this.telegramEdit;
			this.telegramItem.Enabled = false;
			this.telegramItem.Location = new System.Drawing.Point(103, 96);
			this.telegramItem.Name = "as";
			this.telegramItem.Size = new System.Drawing.Size(306, 24);
			this.telegramItem.TextSize = new System.Drawing.Size(0, 0);
			this.telegramItem.TextVisible = false;
			// 
			// emailCheckItem
			// 
			this.emailCheckItem.Control = this.emailCheck;
			this.emailCheckItem.CustomizationFormText = "layoutControlItem1";
			this.emailCheckItem.Location = new System.Drawing.Point(0, 0);
			this.emailCheckItem.MaxSize = new System.Drawing.Size(103, 0);
			this.emailCheckItem.MinSize = new System.Drawing.Size(103, 24);
			this.emailCheckItem.Name = "layoutControlItem1";
			this.emailCheckItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			this.emailCheckItem.Size = new System.Drawing.Size(103, 24);
			this.emailCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emailCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.emailCheckItem.TextVisible = false;
			// 
			// emailItem
			// 
			this.emailItem.Control = this.emailEdit;
			this.emailItem.CustomizationFormText = "R‑Mail";
			this.emailItem.Enabled = false;
			this.emailItem.Location = new System.Drawing.Point(103, 0);
			this.emailItem.Name = "dfg";
			this.emailItem.Size = new System.Drawing.Size(306, 24);
			this.emailItem.TextSize = new System.Drawing.Size(0, 0);
			this.emailItem.TextVisible = false;
			// 
			// viberCheckItem
			// 
			this.viberCheckItem.Control = this.viberCheck;
			this.viberCheckItem.Location = new System.Drawing.Point(0, 120);
			this.viberCheckItem.MaxSize = new System.Drawing.Size(103, 23);
			this.viberCheckItem.MinSize = new System.Drawing.Size(103, 23);
			this.viberCheckItem.Name = "layoutControlItem11";
			this.viberCheckItem.Size = new System.Drawing.Size(103, 24);
			this.viberCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.viberCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.viberCheckItem.TextVisible = false;
			// 
			// viberItem
			// 
			this.viberItem.Control = this.viberEdit;
			this.viberItem.Enabled = false;
			this.viberItem.Location = new System.Drawing.Point(103, 120);
			this.viberItem.Name = "qwe";
			this.viberItem.Size = new System.Drawing.Size(306, 24);
			this.viberItem.TextSize = new System.Drawing.Size(0, 0);
			this.viberItem.TextVisible = false;
			// 
			// fileItem
			// 
			this.fileItem.Control = this.fileEdit;
			this.fileItem.Enabled = false;
			this.fileItem.Location = new System.Drawing.Point(103, 168);
			this.fileItem.Name = "ecs";
			this.fileItem.Size = new System.Drawing.Size(306, 24);
			this.fileItem.TextSize = new System.Drawing.Size(0, 0);
			this.fileItem.TextVisible = false;
			// 
			// fileCheckItem
			// 
			this.fileCheckItem.Control = this.fileCheck;
			this.fileCheckItem.Location = new System.Drawing.Point(0, 168);
			this.fileCheckItem.MaxSize = new System.Drawing.Size(103, 23);
			this.fileCheckItem.MinSize = new System.Drawing.Size(103, 23);
			this.fileCheckItem.Name = "cmd";
			this.fileCheckItem.Size = new System.Drawing.Size(103, 24);
			this.fileCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.fileCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.fileCheckItem.TextVisible = false;
			// 
			// pathCheckItem
			// 
			this.pathCheckItem.Control = this.pathCheck;
			this.pathCheckItem.Location = new System.Drawing.Point(0, 144);
			this.pathCheckItem.MaxSize = new System.Drawing.Size(103, 23);
			this.pathCheckItem.MinSize = new System.Drawing.Size(103, 23);
			this.pathCheckItem.Name = "ipf";
			this.pathCheckItem.Size = new System.Drawing.Size(103, 24);
			this.pathCheckItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.pathCheckItem.TextSize = new System.Drawing.Size(0, 0);
			this.pathCheckItem.TextVisible = false;
			// 
			// pathItem
			// 
			this.pathItem.Control = this.pathEdit;
			this.pathItem.Location = new System.Drawing.Point(103, 144);
			this.pathItem.Name = "gfx";
			this.pathItem.Size = new System.Drawing.Size(306, 24);
			this.pathItem.TextSize = new System.Drawing.Size(0, 0);
			this.pathItem.TextVisible = false;
			// 
			// monitoringGroup
			// 
			this.monitoringGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.recipientPhonesItem,
            this.includeCommentItem,
            this.smsPatternItem,
            this.defaultPatternItem,
            this.ignorePeriodItem,
            this.ignorePeriodSpace});
			this.monitoringGroup.Location = new System.Drawing.Point(0, 192);
			this.monitoringGroup.Name = "fzr";
			this.monitoringGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.monitoringGroup.Size = new System.Drawing.Size(409, 145);
			this.monitoringGroup.Text = "Monitoring";
			// 
			// recipientPhonesItem
			// 
			this.recipientPhonesItem.Control = this.recipientPhonesLookUp;
			this.recipientPhonesItem.Enabled = false;
			this.recipientPhonesItem.Location = new System.Drawing.Point(316, 23);
			this.recipientPhonesItem.MaxSize = new System.Drawing.Size(87, 24);
			this.recipientPhonesItem.MinSize = new System.Drawing.Size(87, 24);
			this.recipientPhonesItem.Name = "izi";
			this.recipientPhonesItem.Size = new System.Drawing.Size(87, 24);
			this.recipientPhonesItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.recipientPhonesItem.Text = "Recipients:";
			this.recipientPhonesItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.recipientPhonesItem.TextSize = new System.Drawing.Size(10, 13);
			this.recipientPhonesItem.TextToControlDistance = 5;
			// 
			// includeCommentItem
			// 
			this.includeCommentItem.Control = this.includeCommentCheck;
			this.includeCommentItem.Location = new System.Drawing.Point(0, 0);
			this.includeCommentItem.Name = "fxy";
			this.includeCommentItem.Size = new System.Drawing.Size(403, 23);
			this.includeCommentItem.TextSize = new System.Drawing.Size(0, 0);
			this.includeCommentItem.TextVisible = false;
			// 
			// smsPatternItem
			// 
			this.smsPatternItem.Control = this.smsPatternLookUp;
			this.smsPatternItem.Enabled = false;
			this.smsPatternItem.Location = new System.Drawing.Point(0, 23);
			this.smsPatternItem.Name = "ywe";
			this.smsPatternItem.Size = new System.Drawing.Size(316, 24);
			this.smsPatternItem.TextSize = new System.Drawing.Size(0, 0);
			this.smsPatternItem.TextVisible = false;
			// 
			// defaultPatternItem
			// 
			this.defaultPatternItem.Control = this.defaultPatternLabel;
			this.defaultPatternItem.Enabled = false;
			this.defaultPatternItem.Location = new System.Drawing.Point(0, 71);
			this.defaultPatternItem.Name = "edi";
			this.defaultPatternItem.Size = new System.Drawing.Size(403, 50);
			this.defaultPatternItem.TextSize = new System.Drawing.Size(0, 0);
			this.defaultPatternItem.TextVisible = false;
			// 
			// ignorePeriodItem
			// 
			this.ignorePeriodItem.Control = this.ignorePeriodEdit;
			this.ignorePeriodItem.Location = new System.Drawing.Point(0, 47);
			this.ignorePeriodItem.MaxSize = new System.Drawing.Size(332, 24);
			this.ignorePeriodItem.MinSize = new System.Drawing.Size(332, 24);
			this.ignorePeriodItem.Name = "fus";
			this.ignorePeriodItem.Size = new System.Drawing.Size(332, 24);
			this.ignorePeriodItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.ignorePeriodItem.Text = "Recipient ignore period:";
			this.ignorePeriodItem.TextSize = new System.Drawing.Size(275, 13);
			// 
			// ignorePeriodSpace
			// 
			this.ignorePeriodSpace.AllowHotTrack = false;
			this.ignorePeriodSpace.Location = new System.Drawing.Point(332, 47);
			this.ignorePeriodSpace.MaxSize = new System.Drawing.Size(67, 0);
			this.ignorePeriodSpace.MinSize = new System.Drawing.Size(67, 10);
			this.ignorePeriodSpace.Name = "drk";
			this.ignorePeriodSpace.Size = new System.Drawing.Size(71, 24);
			this.ignorePeriodSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.ignorePeriodSpace.Text = "Tooltip";
			this.ignorePeriodSpace.TextSize = new System.Drawing.Size(275, 0);
			this.ignorePeriodSpace.TextVisible = true;
			// 
			// optionsGroup
			// 
			this.optionsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.telegramPatternItem,
            this.popupPatternItem,
            this.tagListItem});
			this.optionsGroup.Location = new System.Drawing.Point(0, 0);
			this.optionsGroup.Name = "jsu";
			this.optionsGroup.Size = new System.Drawing.Size(409, 337);
			this.optionsGroup.Text = "Options";
			// 
			// telegramPatternItem
			// 
			this.telegramPatternItem.Control = this.telegramPatternEdit;
			this.telegramPatternItem.Location = new System.Drawing.Point(0, 0);
			this.telegramPatternItem.Name = "quh";
			this.telegramPatternItem.Size = new System.Drawing.Size(409, 24);
			this.telegramPatternItem.Text = "Telegram Pattern";
			this.telegramPatternItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.telegramPatternItem.TextSize = new System.Drawing.Size(50, 20);
			this.telegramPatternItem.TextToControlDistance = 5;
			// 
			// popupPatternItem
			// 
			this.popupPatternItem.Control = this.popupPatternEdit;
			this.popupPatternItem.CustomizationFormText = "layoutControlItem2";
			this.popupPatternItem.Location = new System.Drawing.Point(0, 24);
			this.popupPatternItem.Name = "wgt";
			this.popupPatternItem.Size = new System.Drawing.Size(409, 124);
			this.popupPatternItem.TextSize = new System.Drawing.Size(0, 0);
			this.popupPatternItem.TextVisible = false;
			// 
			// tagListItem
			// 
			this.tagListItem.Control = this.tagList;
			this.tagListItem.Location = new System.Drawing.Point(0, 148);
			this.tagListItem.Name = "dsy";
			this.tagListItem.Size = new System.Drawing.Size(409, 189);
			this.tagListItem.TextSize = new System.Drawing.Size(0, 0);
			this.tagListItem.TextVisible = false;
			// 
			// contextMenu
			// 
			this.contextMenu.Name = "contextMenuStrip2";
			this.contextMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// validationProvider
			// 
			this.validationProvider.ValidateHiddenControls = false;
			this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = h.dz(6773);
			this.openFileDialog.Filter = h.dz(6780);
			// 
			// ActionEditorControl
			// 
			this.Controls.Add(this.layoutControl);
			this.Name = "ActionEditorControl";
			this.Size = new System.Drawing.Size(421, 423);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.recipientPhonesLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeCommentCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smsPatternLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pathCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viberEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viberCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ignorePeriodEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramPatternEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smsNumbersEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupPatternEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smsCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppIdEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showAlertCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showPopupCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupVariantGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showPopupItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupVariantItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showAlertItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionTabs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.messageGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xmppIdItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smsCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smsNumbersItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skypeItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viberCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viberItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pathCheckItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pathItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.monitoringGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recipientPhonesItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeCommentItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smsPatternItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultPatternItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ignorePeriodItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ignorePeriodSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.telegramPatternItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupPatternItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagListItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
			this.ResumeLayout(false);
		}
		internal BindingSource actionBindingSource;
		private LayoutControl layoutControl; LayoutControlGroup rootGroup; LayoutControlItem showPopupItem, popupVariantItem, showAlertItem;
		private MemoEdit popupPatternEdit; CheckEdit smsCheck; TextEdit xmppIdEdit, smsNumbersEdit; CheckEdit xmppCheck;
		private CheckEdit emailCheck, showAlertCheck, showPopupCheck; RadioGroup popupVariantGroup; TextEdit emailEdit;
		private TextEdit telegramPatternEdit, telegramEdit, skypeEdit, viberEdit;
		private CheckEdit telegramCheck, skypeCheck, viberCheck, fileCheck;
		SpinEdit ignorePeriodEdit;
		private ContextMenuStrip contextMenu; LayoutControlItem defaultPatternItem, popupPatternItem;
		TabbedControlGroup actionTabs; LayoutControlGroup messageGroup, optionsGroup, monitoringGroup;
		LayoutControlItem xmppCheckItem, xmppIdItem, smsCheckItem, smsNumbersItem, skypeCheckItem, skypeItem, telegramCheckItem, telegramItem, emailCheckItem, emailItem, viberCheckItem, viberItem, fileItem, fileCheckItem, pathCheckItem, pathItem, recipientPhonesItem, includeCommentItem, smsPatternItem, tagListItem, ignorePeriodItem, telegramPatternItem;
		private ColumnHeader tagColumn, valueColumn;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
		private DevExpress.XtraEditors.LabelControl defaultPatternLabel;
		private DevExpress.Utils.ToolTipController toolTipController;
		private ListView tagList;
		private LookUpEdit recipientPhonesLookUp, smsPatternLookUp;
		private DevExpress.XtraEditors.CheckEdit pathCheck;
		private DevExpress.XtraEditors.TextEdit pathEdit;
		private DevExpress.XtraEditors.CheckEdit includeCommentCheck;
		EmptySpaceItem ignorePeriodSpace;
		private OpenFileDialog openFileDialog;
		private DevExpress.XtraEditors.ComboBoxEdit fileEdit;
	}
}
