using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI
{
	partial class ActionEditorControl
	{
		private System.ComponentModel.IContainer components;
		private LayoutControl layoutControl;
		private MemoEdit meMessage;
		private CheckEdit cbSMS;
		private TextEdit teJabber;
		private CheckEdit cbJabber;
		private TextEdit teMail;
		private CheckEdit cbMail;
		private CheckEdit cbOption;
		private CheckEdit cbPopup;
		private RadioGroup rgPopup;
		private LayoutControlGroup lcgRoot;
		private LayoutControlItem lciOption;
		private LayoutControlItem lciPopup;
		private LayoutControlItem lciPopupMode;
		internal BindingSource actionBindingSource;
		private TextEdit teSMS;
		private ContextMenuStrip contextMenuStrip;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxErrorProvider;
		private LabelControl lcNote;
		private DevExpress.Utils.ToolTipController toolTipController;
		private TextEdit teTitle;
		private LayoutControlItem lciMessage;
		private LayoutControlItem lciNote;
		private LayoutControlItem lciTitle;
		private SpinEdit spIgnorePeriod;
		private LayoutControlItem lciIgnorePeriod;
		private TextEdit teTelegram;
		private CheckEdit cbTelegram;
		private TextEdit teSkype;
		private CheckEdit cbSkype;
		private TextEdit teViber;
		private CheckEdit cbViber;
		private CheckEdit cbFile;
		private ComboBoxEdit cbeFile;
		private OpenFileDialog ofdSoundFile;
		private CheckEdit cbOther;
		private TextEdit teOther;
		private CheckEdit cbLink;
		private LookUpEdit lueLink;
		private LookUpEdit lueLinkState;
		private EmptySpaceItem emptySpaceItem;
		private TabbedControlGroup tabbedGroup;
		private LayoutControlGroup lcgChannels;
		private LayoutControlItem lciJabberCheck;
		private LayoutControlItem lciJabber;
		private LayoutControlItem lciSMSCheck;
		private LayoutControlItem lciSMS;
		private LayoutControlItem lciSkypeCheck;
		private LayoutControlItem lciSkype;
		private LayoutControlItem lciTelegramCheck;
		private LayoutControlItem lciTelegram;
		private LayoutControlItem lciMailCheck;
		private LayoutControlItem lciMail;
		private LayoutControlItem lciViberCheck;
		private LayoutControlItem lciViber;
		private LayoutControlItem lciFile;
		private LayoutControlItem lciFileCheck;
		private LayoutControlItem lciOtherCheck;
		private LayoutControlItem lciOther;
		private LayoutControlGroup lcgLink;
		private LayoutControlItem lciLinkState;
		private LayoutControlItem lciLinkCheck;
		private LayoutControlItem lciLink;
		private LayoutControlGroup lcgMessage;
		private ListView lueGlobalTable;
		private LayoutControlItem lciGlobalTable;
		private ColumnHeader colValue;
		private ColumnHeader colCaption;
		private CheckEdit cbViberBot;
		private TextEdit teViberBot;
		private LayoutControlItem lciViberBot;
		private LayoutControlItem lciViberBotCheck;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			layoutControl = new LayoutControl();
			cbViberBot = new CheckEdit();
			actionBindingSource = new BindingSource(components);
			teViberBot = new TextEdit();
			lueGlobalTable = new ListView();
			colValue = new ColumnHeader();
			colCaption = new ColumnHeader();
			lueLinkState = new LookUpEdit();
			cbLink = new CheckEdit();
			lueLink = new LookUpEdit();
			cbOther = new CheckEdit();
			teOther = new TextEdit();
			cbFile = new CheckEdit();
			cbeFile = new ComboBoxEdit();
			teViber = new TextEdit();
			cbViber = new CheckEdit();
			teTelegram = new TextEdit();
			cbTelegram = new CheckEdit();
			teSkype = new TextEdit();
			cbSkype = new CheckEdit();
			spIgnorePeriod = new SpinEdit();
			teTitle = new TextEdit();
			lcNote = new LabelControl();
			teSMS = new TextEdit();
			meMessage = new MemoEdit();
			cbSMS = new CheckEdit();
			teJabber = new TextEdit();
			cbJabber = new CheckEdit();
			teMail = new TextEdit();
			cbMail = new CheckEdit();
			cbOption = new CheckEdit();
			cbPopup = new CheckEdit();
			rgPopup = new RadioGroup();
			lcgRoot = new LayoutControlGroup();
			lciPopup = new LayoutControlItem();
			lciPopupMode = new LayoutControlItem();
			lciOption = new LayoutControlItem();
			tabbedGroup = new TabbedControlGroup();
			lcgChannels = new LayoutControlGroup();
			lciJabberCheck = new LayoutControlItem();
			lciJabber = new LayoutControlItem();
			lciSMSCheck = new LayoutControlItem();
			lciSMS = new LayoutControlItem();
			lciSkypeCheck = new LayoutControlItem();
			lciSkype = new LayoutControlItem();
			lciTelegramCheck = new LayoutControlItem();
			lciTelegram = new LayoutControlItem();
			lciMailCheck = new LayoutControlItem();
			lciMail = new LayoutControlItem();
			lciViberCheck = new LayoutControlItem();
			lciViber = new LayoutControlItem();
			lciFile = new LayoutControlItem();
			lciFileCheck = new LayoutControlItem();
			lciOther = new LayoutControlItem();
			lcgLink = new LayoutControlGroup();
			lciLinkState = new LayoutControlItem();
			lciLinkCheck = new LayoutControlItem();
			lciLink = new LayoutControlItem();
			lciNote = new LayoutControlItem();
			lciIgnorePeriod = new LayoutControlItem();
			emptySpaceItem = new EmptySpaceItem();
			lciViberBot = new LayoutControlItem();
			lciViberBotCheck = new LayoutControlItem();
			lciOtherCheck = new LayoutControlItem();
			lcgMessage = new LayoutControlGroup();
			lciTitle = new LayoutControlItem();
			lciMessage = new LayoutControlItem();
			lciGlobalTable = new LayoutControlItem();
			contextMenuStrip = new ContextMenuStrip(components);
			dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
			toolTipController = new DevExpress.Utils.ToolTipController(components);
			ofdSoundFile = new OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)cbViberBot.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)actionBindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)teViberBot.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lueLinkState.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbLink.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lueLink.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbOther.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teOther.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbFile.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbeFile.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teViber.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbViber.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teTelegram.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbTelegram.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teSkype.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbSkype.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)spIgnorePeriod.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teTitle.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teSMS.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)meMessage.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbSMS.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teJabber.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbJabber.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teMail.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbMail.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbOption.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbPopup.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)rgPopup.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcgRoot).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciPopup).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciPopupMode).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciOption).BeginInit();
			((System.ComponentModel.ISupportInitialize)tabbedGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcgChannels).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciJabberCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciJabber).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciSMSCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciSMS).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciSkypeCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciSkype).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciTelegramCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciTelegram).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciMailCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciMail).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciViberCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciViber).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciFile).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciFileCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciOther).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcgLink).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciLinkState).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciLinkCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciLink).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciNote).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciIgnorePeriod).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciViberBot).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciViberBotCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciOtherCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcgMessage).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciTitle).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciMessage).BeginInit();
			((System.ComponentModel.ISupportInitialize)lciGlobalTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)dxErrorProvider).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.Controls.Add(cbViberBot);
			layoutControl.Controls.Add(teViberBot);
			layoutControl.Controls.Add(lueGlobalTable);
			layoutControl.Controls.Add(lueLinkState);
			layoutControl.Controls.Add(cbLink);
			layoutControl.Controls.Add(lueLink);
			layoutControl.Controls.Add(cbOther);
			layoutControl.Controls.Add(teOther);
			layoutControl.Controls.Add(cbFile);
			layoutControl.Controls.Add(cbeFile);
			layoutControl.Controls.Add(teViber);
			layoutControl.Controls.Add(cbViber);
			layoutControl.Controls.Add(teTelegram);
			layoutControl.Controls.Add(cbTelegram);
			layoutControl.Controls.Add(teSkype);
			layoutControl.Controls.Add(cbSkype);
			layoutControl.Controls.Add(spIgnorePeriod);
			layoutControl.Controls.Add(teTitle);
			layoutControl.Controls.Add(lcNote);
			layoutControl.Controls.Add(teSMS);
			layoutControl.Controls.Add(meMessage);
			layoutControl.Controls.Add(cbSMS);
			layoutControl.Controls.Add(teJabber);
			layoutControl.Controls.Add(cbJabber);
			layoutControl.Controls.Add(teMail);
			layoutControl.Controls.Add(cbMail);
			layoutControl.Controls.Add(cbOption);
			layoutControl.Controls.Add(cbPopup);
			layoutControl.Controls.Add(rgPopup);
			layoutControl.Dock = DockStyle.Fill;
			layoutControl.Location = new Point(0, 0);
			layoutControl.Name = StringDecoder.Lookup(22792);
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(445, 272, 554, 610);
			layoutControl.Root = lcgRoot;
			layoutControl.Size = new Size(450, 503);
			layoutControl.TabIndex = 11;
			layoutControl.Text = StringDecoder.Lookup(22792);
			// 
			// cbViberBot
			// 
			cbViberBot.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22905), true));
			cbViberBot.Location = new Point(8, 226);
			cbViberBot.Name = StringDecoder.Lookup(22902);
			cbViberBot.Properties.Caption = StringDecoder.Lookup(22882);
			cbViberBot.Size = new Size(99, 19);
			cbViberBot.StyleController = layoutControl;
			cbViberBot.TabIndex = 15;
			cbViberBot.EditValueChanging += new ChangingEventHandler(cbViberBot_EditValueChanging);
			// 
			// actionBindingSource
			// 
			actionBindingSource.DataSourceChanged += new System.EventHandler(ActionEditorControl_DataSourceChanged);
			// 
			// teViberBot
			// 
			teViberBot.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22878), true));
			teViberBot.Enabled = false;
			teViberBot.Location = new Point(111, 226);
			teViberBot.Name = StringDecoder.Lookup(22869);
			teViberBot.Size = new Size(331, 20);
			teViberBot.StyleController = layoutControl;
			teViberBot.TabIndex = 16;
			// 
			// lueGlobalTable
			// 
			lueGlobalTable.BorderStyle = BorderStyle.None;
			lueGlobalTable.Columns.AddRange(new ColumnHeader[] { colValue, colCaption });
			lueGlobalTable.FullRowSelect = true;
			lueGlobalTable.HideSelection = false;
			lueGlobalTable.Location = new Point(8, 262);
			lueGlobalTable.Name = StringDecoder.Lookup(23972);
			lueGlobalTable.Size = new Size(434, 233);
			lueGlobalTable.TabIndex = 31;
			lueGlobalTable.UseCompatibleStateImageBehavior = false;
			lueGlobalTable.View = View.Details;
			lueGlobalTable.SizeChanged += new System.EventHandler(lueGlobalTable_SizeChanged);
			lueGlobalTable.DoubleClick += new System.EventHandler(lueGlobalTable_DoubleClick);
			// 
			// colValue
			// 
			colValue.Text = StringDecoder.Lookup(23955);
			colValue.Width = 180;
			// 
			// colCaption
			// 
			colCaption.Text = StringDecoder.Lookup(23958);
			colCaption.Width = 198;
			// 
			// lueLinkState
			// 
			lueLinkState.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(24056), true));
			lueLinkState.Enabled = false;
			lueLinkState.Location = new Point(371, 342);
			lueLinkState.Name = StringDecoder.Lookup(24040);
			lueLinkState.Properties.Appearance.Options.UseTextOptions = true;
			lueLinkState.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			lueLinkState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			lueLinkState.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.Lookup(23955), StringDecoder.Lookup(24029)) });
			lueLinkState.Properties.DisplayMember = StringDecoder.Lookup(23955);
			lueLinkState.Properties.ShowFooter = false;
			lueLinkState.Properties.ShowHeader = false;
			lueLinkState.Properties.ShowLines = false;
			lueLinkState.Properties.ValueMember = StringDecoder.Lookup(24023);
			lueLinkState.Size = new Size(68, 20);
			lueLinkState.StyleController = layoutControl;
			lueLinkState.TabIndex = 23;
			// 
			// cbLink
			// 
			cbLink.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23221), true));
			cbLink.Location = new Point(11, 319);
			cbLink.Name = StringDecoder.Lookup(22810);
			cbLink.Properties.Caption = StringDecoder.Lookup(22844);
			cbLink.Size = new Size(428, 19);
			cbLink.StyleController = layoutControl;
			cbLink.TabIndex = 21;
			cbLink.EditValueChanging += new ChangingEventHandler(cbLink_EditValueChanging);
			// 
			// lueLink
			// 
			lueLink.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22829), true));
			lueLink.Enabled = false;
			lueLink.Location = new Point(11, 342);
			lueLink.Name = StringDecoder.Lookup(23197);
			lueLink.Properties.Appearance.Options.UseTextOptions = true;
			lueLink.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			lueLink.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			lueLink.Properties.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo(StringDecoder.Lookup(23176), StringDecoder.Lookup(23173), 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
				new LookUpColumnInfo(StringDecoder.Lookup(23286), StringDecoder.Lookup(23269)),
				new LookUpColumnInfo(StringDecoder.Lookup(23250), StringDecoder.Lookup(23250)) });
			lueLink.Properties.DisplayMember = StringDecoder.Lookup(23240);
			lueLink.Properties.ValueMember = StringDecoder.Lookup(24023);
			lueLink.Size = new Size(341, 20);
			lueLink.StyleController = layoutControl;
			lueLink.TabIndex = 22;
			// 
			// cbOther
			// 
			cbOther.Location = new Point(8, 250);
			cbOther.Name = StringDecoder.Lookup(22803);
			cbOther.Properties.Caption = StringDecoder.Lookup(23206);
			cbOther.Size = new Size(99, 19);
			cbOther.StyleController = layoutControl;
			cbOther.TabIndex = 17;
			// 
			// teOther
			// 
			teOther.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23206), true));
			teOther.Location = new Point(111, 250);
			teOther.Name = StringDecoder.Lookup(23239);
			teOther.Size = new Size(331, 20);
			teOther.StyleController = layoutControl;
			teOther.TabIndex = 18;
			// 
			// cbFile
			// 
			cbFile.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22697), true));
			cbFile.Location = new Point(8, 274);
			cbFile.Name = StringDecoder.Lookup(22690);
			cbFile.Properties.Caption = StringDecoder.Lookup(22683);
			cbFile.Size = new Size(99, 19);
			cbFile.StyleController = layoutControl;
			cbFile.TabIndex = 19;
			cbFile.EditValueChanging += new ChangingEventHandler(cbFile_EditValueChanging);
			// 
			// cbeFile
			// 
			cbeFile.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22678), true));
			cbeFile.Enabled = false;
			cbeFile.Location = new Point(111, 274);
			cbeFile.Name = StringDecoder.Lookup(22669);
			cbeFile.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			cbeFile.Size = new Size(331, 20);
			cbeFile.StyleController = layoutControl;
			cbeFile.TabIndex = 20;
			cbeFile.ButtonClick += new ButtonPressedEventHandler(cbeFile_ButtonClick);
			// 
			// teViber
			// 
			teViber.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22661), true));
			teViber.Enabled = false;
			teViber.Location = new Point(111, 202);
			teViber.Name = StringDecoder.Lookup(22783);
			teViber.Size = new Size(331, 20);
			teViber.StyleController = layoutControl;
			teViber.TabIndex = 14;
			// 
			// cbViber
			// 
			cbViber.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22775), true));
			cbViber.Location = new Point(8, 202);
			cbViber.Name = StringDecoder.Lookup(22767);
			cbViber.Properties.Caption = StringDecoder.Lookup(22759);
			cbViber.Size = new Size(99, 19);
			cbViber.StyleController = layoutControl;
			cbViber.TabIndex = 13;
			cbViber.EditValueChanging += new ChangingEventHandler(cbViber_EditValueChanging);
			// 
			// teTelegram
			// 
			teTelegram.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23011), true));
			teTelegram.Enabled = false;
			teTelegram.Location = new Point(111, 178);
			teTelegram.Name = StringDecoder.Lookup(23002);
			teTelegram.Size = new Size(331, 20);
			teTelegram.StyleController = layoutControl;
			teTelegram.TabIndex = 12;
			// 
			// cbTelegram
			// 
			cbTelegram.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22999), true));
			cbTelegram.Location = new Point(8, 178);
			cbTelegram.Name = StringDecoder.Lookup(22988);
			cbTelegram.Properties.Caption = StringDecoder.Lookup(23011);
			cbTelegram.Size = new Size(99, 19);
			cbTelegram.StyleController = layoutControl;
			cbTelegram.TabIndex = 11;
			cbTelegram.EditValueChanging += new ChangingEventHandler(cbTelegram_EditValueChanging);
			// 
			// teSkype
			// 
			teSkype.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22585), true));
			teSkype.Enabled = false;
			teSkype.Location = new Point(111, 154);
			teSkype.Name = StringDecoder.Lookup(22579);
			teSkype.Size = new Size(331, 20);
			teSkype.StyleController = layoutControl;
			teSkype.TabIndex = 10;
			// 
			// cbSkype
			// 
			cbSkype.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22571), true));
			cbSkype.Location = new Point(8, 154);
			cbSkype.Name = StringDecoder.Lookup(22563);
			cbSkype.Properties.Caption = StringDecoder.Lookup(22585);
			cbSkype.Size = new Size(99, 19);
			cbSkype.StyleController = layoutControl;
			cbSkype.TabIndex = 9;
			cbSkype.EditValueChanging += new ChangingEventHandler(cbSkype_EditValueChanging);
			// 
			// spIgnorePeriod
			// 
			spIgnorePeriod.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			spIgnorePeriod.Location = new Point(289, 366);
			spIgnorePeriod.Name = StringDecoder.Lookup(24020);
			spIgnorePeriod.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			spIgnorePeriod.Properties.IsFloatValue = false;
			spIgnorePeriod.Properties.Mask.EditMask = StringDecoder.Lookup(24003);
			spIgnorePeriod.Properties.MaxValue = new decimal(new int[] { 3600, 0, 0, 0 });
			spIgnorePeriod.Size = new Size(50, 20);
			spIgnorePeriod.StyleController = layoutControl;
			spIgnorePeriod.TabIndex = 24;
			spIgnorePeriod.ToolTip = StringDecoder.Lookup(24007);
			spIgnorePeriod.EditValueChanging += new ChangingEventHandler(spIgnorePeriod_EditValueChanging);
			// 
			// teTitle
			// 
			teTitle.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23615), true));
			teTitle.Location = new Point(63, 82);
			teTitle.Name = StringDecoder.Lookup(23599);
			teTitle.Size = new Size(379, 20);
			teTitle.StyleController = layoutControl;
			teTitle.TabIndex = 18;
			teTitle.Visible = false;
			// 
			// lcNote
			// 
			lcNote.Appearance.ForeColor = Color.Gray;
			lcNote.Appearance.Options.UseForeColor = true;
			lcNote.Enabled = false;
			lcNote.Location = new Point(11, 390);
			lcNote.Name = StringDecoder.Lookup(23577);
			lcNote.Size = new Size(256, 26);
			lcNote.StyleController = layoutControl;
			lcNote.TabIndex = 25;
			lcNote.Text = StringDecoder.Lookup(23569);
			// 
			// teSMS
			// 
			teSMS.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23740), true));
			teSMS.Enabled = false;
			teSMS.Location = new Point(111, 130);
			teSMS.Name = StringDecoder.Lookup(23728);
			teSMS.Size = new Size(331, 20);
			teSMS.StyleController = layoutControl;
			teSMS.TabIndex = 8;
			// 
			// meMessage
			// 
			meMessage.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23162), true));
			meMessage.Location = new Point(8, 106);
			meMessage.Name = StringDecoder.Lookup(23146);
			meMessage.Size = new Size(434, 152);
			meMessage.StyleController = layoutControl;
			meMessage.TabIndex = 20;
			meMessage.Visible = false;
			// 
			// cbSMS
			// 
			cbSMS.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23131), true));
			cbSMS.Location = new Point(8, 130);
			cbSMS.Name = StringDecoder.Lookup(23133);
			cbSMS.Properties.Caption = StringDecoder.Lookup(23740);
			cbSMS.Size = new Size(99, 19);
			cbSMS.StyleController = layoutControl;
			cbSMS.TabIndex = 7;
			cbSMS.EditValueChanging += new ChangingEventHandler(cbSMS_EditValueChanging);
			// 
			// teJabber
			// 
			teJabber.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23127), true));
			teJabber.Enabled = false;
			teJabber.Location = new Point(111, 106);
			teJabber.Name = StringDecoder.Lookup(23112);
			teJabber.Size = new Size(331, 20);
			teJabber.StyleController = layoutControl;
			teJabber.TabIndex = 6;
			// 
			// cbJabber
			// 
			cbJabber.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23111), true));
			cbJabber.Location = new Point(8, 106);
			cbJabber.Name = StringDecoder.Lookup(23230);
			cbJabber.Properties.AutoHeight = false;
			cbJabber.Properties.Caption = StringDecoder.Lookup(23127);
			cbJabber.Size = new Size(99, 19);
			cbJabber.StyleController = layoutControl;
			cbJabber.TabIndex = 5;
			cbJabber.EditValueChanging += new ChangingEventHandler(cbJabber_EditValueChanging);
			// 
			// teMail
			// 
			teMail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			teMail.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23360), true));
			teMail.Enabled = false;
			teMail.Location = new Point(111, 82);
			teMail.Name = StringDecoder.Lookup(23483);
			teMail.Size = new Size(331, 20);
			teMail.StyleController = layoutControl;
			teMail.TabIndex = 4;
			// 
			// cbMail
			// 
			cbMail.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23484), true));
			cbMail.Location = new Point(8, 82);
			cbMail.Name = StringDecoder.Lookup(23477);
			cbMail.Properties.AutoHeight = false;
			cbMail.Properties.AutoWidth = true;
			cbMail.Properties.Caption = StringDecoder.Lookup(23360);
			cbMail.Size = new Size(40, 19);
			cbMail.StyleController = layoutControl;
			cbMail.TabIndex = 3;
			cbMail.EditValueChanging += new ChangingEventHandler(cbMail_EditValueChanging);
			// 
			// cbOption
			// 
			cbOption.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23470), true));
			cbOption.Location = new Point(5, 34);
			cbOption.Name = StringDecoder.Lookup(23460);
			cbOption.Properties.AutoWidth = true;
			cbOption.Properties.Caption = StringDecoder.Lookup(23442);
			cbOption.Size = new Size(129, 19);
			cbOption.StyleController = layoutControl;
			cbOption.TabIndex = 1;
			// 
			// cbPopup
			// 
			cbPopup.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(23546), true));
			cbPopup.Location = new Point(327, 34);
			cbPopup.Name = StringDecoder.Lookup(23538);
			cbPopup.Properties.AutoWidth = true;
			cbPopup.Properties.Caption = StringDecoder.Lookup(23530);
			cbPopup.Size = new Size(81, 19);
			cbPopup.StyleController = layoutControl;
			cbPopup.TabIndex = 2;
			cbPopup.EditValueChanging += new ChangingEventHandler(cbPopup_EditValueChanging);
			// 
			// rgPopup
			// 
			rgPopup.DataBindings.Add(new Binding(StringDecoder.Lookup(23938), actionBindingSource, StringDecoder.Lookup(22849), true));
			rgPopup.Enabled = false;
			rgPopup.Location = new Point(45, 5);
			rgPopup.Name = StringDecoder.Lookup(22963);
			rgPopup.Properties.Columns = 3;
			rgPopup.Properties.Items.AddRange(new RadioGroupItem[] {
				new RadioGroupItem(0, StringDecoder.Lookup(22952)),
				new RadioGroupItem(1, StringDecoder.Lookup(22945)),
				new RadioGroupItem(2, StringDecoder.Lookup(22937)) });
			rgPopup.Size = new Size(400, 25);
			rgPopup.StyleController = layoutControl;
			rgPopup.TabIndex = 0;
			// 
			// lcgRoot
			// 
			lcgRoot.CustomizationFormText = StringDecoder.Lookup(22931);
			lcgRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			lcgRoot.GroupBordersVisible = false;
			lcgRoot.Items.AddRange(new BaseLayoutItem[] { lciPopup, lciPopupMode, lciOption, tabbedGroup });
			lcgRoot.Name = StringDecoder.Lookup(22919);
			lcgRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			lcgRoot.Size = new Size(450, 503);
			lcgRoot.TextVisible = false;
			// 
			// lciPopup
			// 
			lciPopup.Control = cbPopup;
			lciPopup.CustomizationFormText = StringDecoder.Lookup(23034);
			lciPopup.Location = new Point(322, 29);
			lciPopup.Name = StringDecoder.Lookup(23034);
			lciPopup.Size = new Size(122, 23);
			lciPopup.TextSize = new Size(0, 0);
			lciPopup.TextVisible = false;
			// 
			// lciPopupMode
			// 
			lciPopupMode.Control = rgPopup;
			lciPopupMode.CustomizationFormText = StringDecoder.Lookup(23025);
			lciPopupMode.Enabled = false;
			lciPopupMode.Location = new Point(0, 0);
			lciPopupMode.MaxSize = new Size(0, 29);
			lciPopupMode.MinSize = new Size(94, 29);
			lciPopupMode.Name = StringDecoder.Lookup(22502);
			lciPopupMode.Size = new Size(444, 29);
			lciPopupMode.SizeConstraintsType = SizeConstraintsType.Custom;
			lciPopupMode.Text = StringDecoder.Lookup(22470);
			lciPopupMode.TextAlignMode = TextAlignModeItem.AutoSize;
			lciPopupMode.TextSize = new Size(40, 13);
			lciPopupMode.TextToControlDistance = 0;
			// 
			// lciOption
			// 
			lciOption.Control = cbOption;
			lciOption.CustomizationFormText = StringDecoder.Lookup(22421);
			lciOption.Location = new Point(0, 29);
			lciOption.Name = StringDecoder.Lookup(22421);
			lciOption.Size = new Size(322, 23);
			lciOption.TextSize = new Size(0, 0);
			lciOption.TextVisible = false;
			// 
			// tabbedGroup
			// 
			tabbedGroup.Location = new Point(0, 52);
			tabbedGroup.Name = StringDecoder.Lookup(22482);
			tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			tabbedGroup.SelectedTabPage = lcgChannels;
			tabbedGroup.SelectedTabPageIndex = 0;
			tabbedGroup.Size = new Size(444, 445);
			tabbedGroup.TabPages.AddRange(new BaseLayoutItem[] { lcgChannels, lcgMessage });
			// 
			// lcgChannels
			// 
			lcgChannels.Items.AddRange(new BaseLayoutItem[] {
				lciJabberCheck, lciJabber, lciSMSCheck, lciSMS, lciSkypeCheck, lciSkype, lciTelegramCheck, lciTelegram, lciMailCheck, lciMail,
				lciViberCheck, lciViber, lciFile, lciFileCheck, lciOther, lcgLink, lciViberBot, lciViberBotCheck, lciOtherCheck });
			lcgChannels.Location = new Point(0, 0);
			lcgChannels.Name = StringDecoder.Lookup(22402);
			lcgChannels.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			lcgChannels.Size = new Size(438, 417);
			lcgChannels.Text = StringDecoder.Lookup(22518);
			// 
			// lciJabberCheck
			// 
			lciJabberCheck.Control = cbJabber;
			lciJabberCheck.CustomizationFormText = StringDecoder.Lookup(22363);
			lciJabberCheck.Location = new Point(0, 24);
			lciJabberCheck.MaxSize = new Size(103, 0);
			lciJabberCheck.MinSize = new Size(103, 24);
			lciJabberCheck.Name = StringDecoder.Lookup(22363);
			lciJabberCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			lciJabberCheck.Size = new Size(103, 24);
			lciJabberCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciJabberCheck.TextSize = new Size(0, 0);
			lciJabberCheck.TextVisible = false;
			// 
			// lciJabber
			// 
			lciJabber.Control = teJabber;
			lciJabber.CustomizationFormText = StringDecoder.Lookup(22344);
			lciJabber.Enabled = false;
			lciJabber.Location = new Point(103, 24);
			lciJabber.Name = StringDecoder.Lookup(22344);
			lciJabber.Size = new Size(335, 24);
			lciJabber.TextSize = new Size(0, 0);
			lciJabber.TextVisible = false;
			// 
			// lciSMSCheck
			// 
			lciSMSCheck.Control = cbSMS;
			lciSMSCheck.CustomizationFormText = StringDecoder.Lookup(22460);
			lciSMSCheck.Location = new Point(0, 48);
			lciSMSCheck.MaxSize = new Size(103, 24);
			lciSMSCheck.MinSize = new Size(103, 24);
			lciSMSCheck.Name = StringDecoder.Lookup(22460);
			lciSMSCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			lciSMSCheck.Size = new Size(103, 24);
			lciSMSCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciSMSCheck.TextSize = new Size(0, 0);
			lciSMSCheck.TextVisible = false;
			// 
			// lciSMS
			// 
			lciSMS.Control = teSMS;
			lciSMS.CustomizationFormText = StringDecoder.Lookup(22432);
			lciSMS.Enabled = false;
			lciSMS.Location = new Point(103, 48);
			lciSMS.Name = StringDecoder.Lookup(22432);
			lciSMS.Size = new Size(335, 24);
			lciSMS.TextSize = new Size(0, 0);
			lciSMS.TextVisible = false;
			// 
			// lciSkypeCheck
			// 
			lciSkypeCheck.Control = cbSkype;
			lciSkypeCheck.Location = new Point(0, 72);
			lciSkypeCheck.MaxSize = new Size(103, 24);
			lciSkypeCheck.MinSize = new Size(103, 24);
			lciSkypeCheck.Name = StringDecoder.Lookup(23418);
			lciSkypeCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			lciSkypeCheck.Size = new Size(103, 24);
			lciSkypeCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciSkypeCheck.TextSize = new Size(0, 0);
			lciSkypeCheck.TextVisible = false;
			// 
			// lciSkype
			// 
			lciSkype.Control = teSkype;
			lciSkype.Enabled = false;
			lciSkype.Location = new Point(103, 72);
			lciSkype.Name = StringDecoder.Lookup(23407);
			lciSkype.Size = new Size(335, 24);
			lciSkype.TextSize = new Size(0, 0);
			lciSkype.TextVisible = false;
			// 
			// lciTelegramCheck
			// 
			lciTelegramCheck.Control = cbTelegram;
			lciTelegramCheck.Location = new Point(0, 96);
			lciTelegramCheck.MaxSize = new Size(103, 24);
			lciTelegramCheck.MinSize = new Size(103, 24);
			lciTelegramCheck.Name = StringDecoder.Lookup(23388);
			lciTelegramCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			lciTelegramCheck.Size = new Size(103, 24);
			lciTelegramCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciTelegramCheck.TextSize = new Size(0, 0);
			lciTelegramCheck.TextVisible = false;
			// 
			// lciTelegram
			// 
			lciTelegram.Control = teTelegram;
			lciTelegram.Enabled = false;
			lciTelegram.Location = new Point(103, 96);
			lciTelegram.Name = StringDecoder.Lookup(23914);
			lciTelegram.Size = new Size(335, 24);
			lciTelegram.TextSize = new Size(0, 0);
			lciTelegram.TextVisible = false;
			// 
			// lciMailCheck
			// 
			lciMailCheck.Control = cbMail;
			lciMailCheck.CustomizationFormText = StringDecoder.Lookup(23902);
			lciMailCheck.Location = new Point(0, 0);
			lciMailCheck.MaxSize = new Size(103, 0);
			lciMailCheck.MinSize = new Size(103, 24);
			lciMailCheck.Name = StringDecoder.Lookup(23902);
			lciMailCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
			lciMailCheck.Size = new Size(103, 24);
			lciMailCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciMailCheck.TextSize = new Size(0, 0);
			lciMailCheck.TextVisible = false;
			// 
			// lciMail
			// 
			lciMail.Control = teMail;
			lciMail.CustomizationFormText = StringDecoder.Lookup(23875);
			lciMail.Enabled = false;
			lciMail.Location = new Point(103, 0);
			lciMail.Name = StringDecoder.Lookup(23875);
			lciMail.Size = new Size(335, 24);
			lciMail.TextSize = new Size(0, 0);
			lciMail.TextVisible = false;
			// 
			// lciViberCheck
			// 
			lciViberCheck.Control = cbViber;
			lciViberCheck.Location = new Point(0, 120);
			lciViberCheck.MaxSize = new Size(103, 23);
			lciViberCheck.MinSize = new Size(103, 23);
			lciViberCheck.Name = StringDecoder.Lookup(23984);
			lciViberCheck.Size = new Size(103, 24);
			lciViberCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciViberCheck.TextSize = new Size(0, 0);
			lciViberCheck.TextVisible = false;
			// 
			// lciViber
			// 
			lciViber.Control = teViber;
			lciViber.Enabled = false;
			lciViber.Location = new Point(103, 120);
			lciViber.Name = StringDecoder.Lookup(22077);
			lciViber.Size = new Size(335, 24);
			lciViber.TextSize = new Size(0, 0);
			lciViber.TextVisible = false;
			// 
			// lciFile
			// 
			lciFile.Control = cbeFile;
			lciFile.Enabled = false;
			lciFile.Location = new Point(103, 192);
			lciFile.Name = StringDecoder.Lookup(22049);
			lciFile.Size = new Size(335, 24);
			lciFile.TextSize = new Size(0, 0);
			lciFile.TextVisible = false;
			// 
			// lciFileCheck
			// 
			lciFileCheck.Control = cbFile;
			lciFileCheck.Location = new Point(0, 192);
			lciFileCheck.MaxSize = new Size(103, 23);
			lciFileCheck.MinSize = new Size(103, 23);
			lciFileCheck.Name = StringDecoder.Lookup(22037);
			lciFileCheck.Size = new Size(103, 24);
			lciFileCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciFileCheck.TextSize = new Size(0, 0);
			lciFileCheck.TextVisible = false;
			// 
			// lciOther
			// 
			lciOther.Control = teOther;
			lciOther.Location = new Point(103, 168);
			lciOther.Name = StringDecoder.Lookup(22137);
			lciOther.Size = new Size(335, 24);
			lciOther.TextSize = new Size(0, 0);
			lciOther.TextVisible = false;
			// 
			// lcgLink
			// 
			lcgLink.Items.AddRange(new BaseLayoutItem[] { lciLinkState, lciLinkCheck, lciLink, lciNote, lciIgnorePeriod, emptySpaceItem });
			lcgLink.Location = new Point(0, 216);
			lcgLink.Name = StringDecoder.Lookup(23527);
			lcgLink.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lcgLink.Size = new Size(438, 201);
			lcgLink.Text = StringDecoder.Lookup(23499);
			// 
			// lciLinkState
			// 
			lciLinkState.Control = lueLinkState;
			lciLinkState.Enabled = false;
			lciLinkState.Location = new Point(345, 23);
			lciLinkState.MaxSize = new Size(87, 24);
			lciLinkState.MinSize = new Size(87, 24);
			lciLinkState.Name = StringDecoder.Lookup(23097);
			lciLinkState.Size = new Size(87, 24);
			lciLinkState.SizeConstraintsType = SizeConstraintsType.Custom;
			lciLinkState.Text = StringDecoder.Lookup(23085);
			lciLinkState.TextAlignMode = TextAlignModeItem.AutoSize;
			lciLinkState.TextSize = new Size(10, 13);
			lciLinkState.TextToControlDistance = 5;
			// 
			// lciLinkCheck
			// 
			lciLinkCheck.Control = cbLink;
			lciLinkCheck.Location = new Point(0, 0);
			lciLinkCheck.Name = StringDecoder.Lookup(23074);
			lciLinkCheck.Size = new Size(432, 23);
			lciLinkCheck.TextSize = new Size(0, 0);
			lciLinkCheck.TextVisible = false;
			// 
			// lciLink
			// 
			lciLink.Control = lueLink;
			lciLink.Enabled = false;
			lciLink.Location = new Point(0, 23);
			lciLink.Name = StringDecoder.Lookup(23062);
			lciLink.Size = new Size(345, 24);
			lciLink.TextSize = new Size(0, 0);
			lciLink.TextVisible = false;
			// 
			// lciNote
			// 
			lciNote.Control = lcNote;
			lciNote.Enabled = false;
			lciNote.Location = new Point(0, 71);
			lciNote.Name = StringDecoder.Lookup(22555);
			lciNote.Size = new Size(432, 106);
			lciNote.TextSize = new Size(0, 0);
			lciNote.TextVisible = false;
			// 
			// lciIgnorePeriod
			// 
			lciIgnorePeriod.Control = spIgnorePeriod;
			lciIgnorePeriod.Location = new Point(0, 47);
			lciIgnorePeriod.MaxSize = new Size(332, 24);
			lciIgnorePeriod.MinSize = new Size(332, 24);
			lciIgnorePeriod.Name = StringDecoder.Lookup(22544);
			lciIgnorePeriod.Size = new Size(332, 24);
			lciIgnorePeriod.SizeConstraintsType = SizeConstraintsType.Custom;
			lciIgnorePeriod.Text = StringDecoder.Lookup(22529);
			lciIgnorePeriod.TextSize = new Size(275, 13);
			// 
			// emptySpaceItem
			// 
			emptySpaceItem.AllowHotTrack = false;
			emptySpaceItem.Location = new Point(332, 47);
			emptySpaceItem.MaxSize = new Size(67, 0);
			emptySpaceItem.MinSize = new Size(67, 10);
			emptySpaceItem.Name = StringDecoder.Lookup(22607);
			emptySpaceItem.Size = new Size(100, 24);
			emptySpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
			emptySpaceItem.Text = StringDecoder.Lookup(24007);
			emptySpaceItem.TextSize = new Size(275, 0);
			emptySpaceItem.TextVisible = true;
			// 
			// lciViberBot
			// 
			lciViberBot.Control = teViberBot;
			lciViberBot.Location = new Point(103, 144);
			lciViberBot.Name = StringDecoder.Lookup(22596);
			lciViberBot.Size = new Size(335, 24);
			lciViberBot.TextSize = new Size(0, 0);
			lciViberBot.TextVisible = false;
			// 
			// lciViberBotCheck
			// 
			lciViberBotCheck.Control = cbViberBot;
			lciViberBotCheck.Location = new Point(0, 144);
			lciViberBotCheck.MaxSize = new Size(0, 23);
			lciViberBotCheck.MinSize = new Size(103, 23);
			lciViberBotCheck.Name = StringDecoder.Lookup(22737);
			lciViberBotCheck.Size = new Size(103, 24);
			lciViberBotCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciViberBotCheck.TextSize = new Size(0, 0);
			lciViberBotCheck.TextVisible = false;
			// 
			// lciOtherCheck
			// 
			lciOtherCheck.Control = cbOther;
			lciOtherCheck.Location = new Point(0, 168);
			lciOtherCheck.MaxSize = new Size(103, 23);
			lciOtherCheck.MinSize = new Size(103, 23);
			lciOtherCheck.Name = StringDecoder.Lookup(22726);
			lciOtherCheck.Size = new Size(103, 24);
			lciOtherCheck.SizeConstraintsType = SizeConstraintsType.Custom;
			lciOtherCheck.TextSize = new Size(0, 0);
			lciOtherCheck.TextVisible = false;
			// 
			// lcgMessage
			// 
			lcgMessage.Items.AddRange(new BaseLayoutItem[] { lciTitle, lciMessage, lciGlobalTable });
			lcgMessage.Location = new Point(0, 0);
			lcgMessage.Name = StringDecoder.Lookup(22314);
			lcgMessage.Size = new Size(438, 417);
			lcgMessage.Text = StringDecoder.Lookup(22302);
			// 
			// lciTitle
			// 
			lciTitle.Control = teTitle;
			lciTitle.Location = new Point(0, 0);
			lciTitle.Name = StringDecoder.Lookup(22274);
			lciTitle.Size = new Size(438, 24);
			lciTitle.Text = StringDecoder.Lookup(22399);
			lciTitle.TextAlignMode = TextAlignModeItem.CustomSize;
			lciTitle.TextSize = new Size(50, 20);
			lciTitle.TextToControlDistance = 5;
			// 
			// lciMessage
			// 
			lciMessage.Control = meMessage;
			lciMessage.CustomizationFormText = StringDecoder.Lookup(22391);
			lciMessage.Location = new Point(0, 24);
			lciMessage.Name = StringDecoder.Lookup(22391);
			lciMessage.Size = new Size(438, 156);
			lciMessage.TextSize = new Size(0, 0);
			lciMessage.TextVisible = false;
			// 
			// lciGlobalTable
			// 
			lciGlobalTable.Control = lueGlobalTable;
			lciGlobalTable.Location = new Point(0, 180);
			lciGlobalTable.Name = StringDecoder.Lookup(23722);
			lciGlobalTable.Size = new Size(438, 237);
			lciGlobalTable.TextSize = new Size(0, 0);
			lciGlobalTable.TextVisible = false;
			// 
			// contextMenuStrip
			// 
			contextMenuStrip.Name = StringDecoder.Lookup(23711);
			contextMenuStrip.Size = new Size(61, 4);
			// 
			// dxErrorProvider
			// 
			dxErrorProvider.ValidateHiddenControls = false;
			dxErrorProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
			// 
			// ofdSoundFile
			// 
			ofdSoundFile.DefaultExt = StringDecoder.Lookup(23693);
			ofdSoundFile.Filter = StringDecoder.Lookup(23681);
			// 
			// ActionEditorControl
			// 
			Controls.Add(layoutControl);
			Name = StringDecoder.Lookup(23318);
			Size = new Size(450, 503);
			((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)cbViberBot.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)actionBindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)teViberBot.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lueLinkState.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbLink.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lueLink.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbOther.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teOther.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbFile.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbeFile.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teViber.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbViber.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teTelegram.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbTelegram.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teSkype.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbSkype.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spIgnorePeriod.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teTitle.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teSMS.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)meMessage.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbSMS.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teJabber.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbJabber.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teMail.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbMail.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbOption.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbPopup.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)rgPopup.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lcgRoot).EndInit();
			((System.ComponentModel.ISupportInitialize)lciPopup).EndInit();
			((System.ComponentModel.ISupportInitialize)lciPopupMode).EndInit();
			((System.ComponentModel.ISupportInitialize)lciOption).EndInit();
			((System.ComponentModel.ISupportInitialize)tabbedGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)lcgChannels).EndInit();
			((System.ComponentModel.ISupportInitialize)lciJabberCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciJabber).EndInit();
			((System.ComponentModel.ISupportInitialize)lciSMSCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciSMS).EndInit();
			((System.ComponentModel.ISupportInitialize)lciSkypeCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciSkype).EndInit();
			((System.ComponentModel.ISupportInitialize)lciTelegramCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciTelegram).EndInit();
			((System.ComponentModel.ISupportInitialize)lciMailCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciMail).EndInit();
			((System.ComponentModel.ISupportInitialize)lciViberCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciViber).EndInit();
			((System.ComponentModel.ISupportInitialize)lciFile).EndInit();
			((System.ComponentModel.ISupportInitialize)lciFileCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciOther).EndInit();
			((System.ComponentModel.ISupportInitialize)lcgLink).EndInit();
			((System.ComponentModel.ISupportInitialize)lciLinkState).EndInit();
			((System.ComponentModel.ISupportInitialize)lciLinkCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciLink).EndInit();
			((System.ComponentModel.ISupportInitialize)lciNote).EndInit();
			((System.ComponentModel.ISupportInitialize)lciIgnorePeriod).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem).EndInit();
			((System.ComponentModel.ISupportInitialize)lciViberBot).EndInit();
			((System.ComponentModel.ISupportInitialize)lciViberBotCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lciOtherCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lcgMessage).EndInit();
			((System.ComponentModel.ISupportInitialize)lciTitle).EndInit();
			((System.ComponentModel.ISupportInitialize)lciMessage).EndInit();
			((System.ComponentModel.ISupportInitialize)lciGlobalTable).EndInit();
			((System.ComponentModel.ISupportInitialize)dxErrorProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
