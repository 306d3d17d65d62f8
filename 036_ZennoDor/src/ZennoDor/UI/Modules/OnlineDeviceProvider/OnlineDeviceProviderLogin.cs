/*
 * A fixed-size modal dialog that asks for a login and password for a server shown in a read-only
 * field, with one checkbox. Callers fill and read the public editors directly, and Message shows
 * red text under the buttons. OK and Cancel close the form with the matching DialogResult and also
 * answer Enter and Escape. Focus moves to the login box once the form appears.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	public class OnlineDeviceProviderLogin : XtraForm
	{
		private System.ComponentModel.IContainer _components = null;

		private DevExpress.XtraEditors.SimpleButton _btnOK, _btnCancel;
		private DevExpress.XtraLayout.LayoutControl _layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem3;
		/// <summary>
		/// Read-only here, so the caller must set its text before showing the dialog.
		/// </summary>
		public DevExpress.XtraEditors.TextEdit txSERVER;
		/// <summary>
		/// Masked with '*' and capped at 80 characters.
		/// </summary>
		public DevExpress.XtraEditors.TextEdit txPASS;
		public DevExpress.XtraEditors.TextEdit txLOGIN;
		public DevExpress.XtraEditors.CheckEdit ceSAVEME;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem7;
		private DevExpress.XtraLayout.EmptySpaceItem _EmptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem8;
		private DevExpress.XtraEditors.LabelControl _stText;
		private DevExpress.XtraLayout.LayoutControlItem _LayoutControlItem11;

		[System.ComponentModel.Browsable(false)]
		internal string Message
		{
			get { return _stText.Text; }
			set { _stText.Text = value; }
		}

		public OnlineDeviceProviderLogin()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The read-only server box has tab index 0, so without this the cursor would start there
		/// instead of in the login box.
		/// </summary>
		private void OnlineDeviceProviderLogin_Shown(object sender, System.EventArgs e)
		{
			txLOGIN.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _components != null)
				_components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			_btnOK					= new DevExpress.XtraEditors.SimpleButton();
			_layoutControl1			= new DevExpress.XtraLayout.LayoutControl();
			_stText					= new DevExpress.XtraEditors.LabelControl();
			_btnCancel				= new DevExpress.XtraEditors.SimpleButton();
			ceSAVEME				= new DevExpress.XtraEditors.CheckEdit();
			txSERVER				= new DevExpress.XtraEditors.TextEdit();
			txPASS					= new DevExpress.XtraEditors.TextEdit();
			txLOGIN					= new DevExpress.XtraEditors.TextEdit();
			_layoutControlGroup1	= new DevExpress.XtraLayout.LayoutControlGroup();
			_LayoutControlItem1		= new DevExpress.XtraLayout.LayoutControlItem();
			_LayoutControlItem2		= new DevExpress.XtraLayout.LayoutControlItem();
			_LayoutControlItem3		= new DevExpress.XtraLayout.LayoutControlItem();
			_LayoutControlItem7		= new DevExpress.XtraLayout.LayoutControlItem();
			_EmptySpaceItem1		= new DevExpress.XtraLayout.EmptySpaceItem();
			_LayoutControlItem8		= new DevExpress.XtraLayout.LayoutControlItem();
			_LayoutControlItem5		= new DevExpress.XtraLayout.LayoutControlItem();
			_LayoutControlItem11	= new DevExpress.XtraLayout.LayoutControlItem();

			(_layoutControl1).BeginInit();
			_layoutControl1.SuspendLayout();
			(ceSAVEME.Properties).BeginInit();
			(txSERVER.Properties).BeginInit();
			(txPASS.Properties).BeginInit();
			(txLOGIN.Properties).BeginInit();
			(_layoutControlGroup1).BeginInit();
			(_LayoutControlItem1).BeginInit();
			(_LayoutControlItem2).BeginInit();
			(_LayoutControlItem3).BeginInit();
			(_LayoutControlItem7).BeginInit();
			(_EmptySpaceItem1).BeginInit();
			(_LayoutControlItem8).BeginInit();
			(_LayoutControlItem5).BeginInit();
			(_LayoutControlItem11).BeginInit();
			base.SuspendLayout();

			(_btnOK).Anchor						= System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			(_btnOK).DialogResult				= System.Windows.Forms.DialogResult.OK;
			(_btnOK).Location					= new System.Drawing.Point(133, 84);
			(_btnOK).Name						= ResourceStrings.DecryptString("", 61132);
			(_btnOK).Size						= new System.Drawing.Size(68, 22);
			(_btnOK).StyleController			= _layoutControl1;
			(_btnOK).TabIndex					= 0;
			(_btnOK).Text						= ResourceStrings.DecryptString("", 61068);

			_layoutControl1.Controls.Add(_stText);
			_layoutControl1.Controls.Add(_btnCancel);
			_layoutControl1.Controls.Add(_btnOK);
			_layoutControl1.Controls.Add(ceSAVEME);
			_layoutControl1.Controls.Add(txSERVER);
			_layoutControl1.Controls.Add(txPASS);
			_layoutControl1.Controls.Add(txLOGIN);
			(_layoutControl1).Dock				= System.Windows.Forms.DockStyle.Fill;
			(_layoutControl1).Location			= new System.Drawing.Point(0, 0);
			(_layoutControl1).Name				= ResourceStrings.DecryptString("", 60289);
			_layoutControl1.Root				= _layoutControlGroup1;
			(_layoutControl1).Size				= new System.Drawing.Size(285, 149);
			(_layoutControl1).TabIndex			= 0;

			(_stText.Appearance).ForeColor					= Color.FromArgb(192, 0, 0);
			(_stText.Appearance.Options).UseForeColor		= true;
			(_stText.Appearance.Options).UseTextOptions		= true;
			(_stText.Appearance).TextOptions.VAlignment		= VertAlignment.Top;
			_stText.AutoSizeMode							= LabelAutoSizeMode.Vertical;
			(_stText).Location								= new System.Drawing.Point(12, 110);
			(_stText).Name									= ResourceStrings.DecryptString("", 61149);
			(_stText).Size									= new System.Drawing.Size(261, 27);
			(_stText).StyleController						= _layoutControl1;
			(_stText).TabIndex								= 1;

			(_btnCancel).Anchor							= System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			(_btnCancel).DialogResult					= System.Windows.Forms.DialogResult.Cancel;
			(_btnCancel).Location						= new System.Drawing.Point(205, 84);
			(_btnCancel).Name							= ResourceStrings.DecryptString("", 62833);
			(_btnCancel).Size							= new System.Drawing.Size(68, 22);
			(_btnCancel).StyleController				= _layoutControl1;
			(_btnCancel).TabIndex						= 1;
			(_btnCancel).Text							= ResourceStrings.DecryptString("", 58579);

			(ceSAVEME).Location					= new System.Drawing.Point(12, 84);
			(ceSAVEME).Name						= ResourceStrings.DecryptString("", 58676);
			(ceSAVEME.Properties).Caption		= ResourceStrings.DecryptString("", 58741);
			(ceSAVEME).Size						= new System.Drawing.Size(117, 20);
			(ceSAVEME).StyleController			= _layoutControl1;
			(ceSAVEME).TabIndex					= 3;

			(txSERVER).Location					= new System.Drawing.Point(142, 12);
			(txSERVER).Name						= ResourceStrings.DecryptString("", 61229);
			(txSERVER.Properties).ReadOnly		= true;
			(txSERVER).Size						= new System.Drawing.Size(131, 20);
			(txSERVER).StyleController			= _layoutControl1;
			(txSERVER).TabIndex					= 0;

			(txPASS).Location					= new System.Drawing.Point(142, 60);
			(txPASS).Name						= ResourceStrings.DecryptString("", 58945);
			(txPASS.Properties).MaxLength		= 80;
			(txPASS.Properties).PasswordChar	= '*';
			(txPASS).Size						= new System.Drawing.Size(131, 20);
			(txPASS).StyleController			= _layoutControl1;
			(txPASS).TabIndex					= 2;

			(txLOGIN).Location					= new System.Drawing.Point(142, 36);
			(txLOGIN).Name						= ResourceStrings.DecryptString("", 63635);
			(txLOGIN.Properties).MaxLength		= 80;
			(txLOGIN).Size						= new System.Drawing.Size(131, 20);
			(txLOGIN).StyleController			= _layoutControl1;
			(txLOGIN).TabIndex					= 1;

			_layoutControlGroup1.CustomizationFormText				= ResourceStrings.DecryptString("", 59577);
			(_layoutControlGroup1).EnableIndentsWithoutBorders		= DevExpress.Utils.DefaultBoolean.True;
			(_layoutControlGroup1).GroupBordersVisible				= false;
			_layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				_LayoutControlItem1,
				_LayoutControlItem2,
				_LayoutControlItem3,
				_LayoutControlItem7,
				_EmptySpaceItem1,
				_LayoutControlItem8,
				_LayoutControlItem5,
				_LayoutControlItem11});
			_layoutControlGroup1.Name								= ResourceStrings.DecryptString("", 59577);
			(_layoutControlGroup1).Size								= new System.Drawing.Size(285, 149);
			(_layoutControlGroup1).TextVisible						= false;

			_LayoutControlItem1.Control							= txLOGIN;
			(_LayoutControlItem1).CustomizationFormText			= ResourceStrings.DecryptString("", 59456);
			(_LayoutControlItem1).Location						= new System.Drawing.Point(68, 24);
			(_LayoutControlItem1).Name							= ResourceStrings.DecryptString("", 57650);
			(_LayoutControlItem1).Size							= new System.Drawing.Size(197, 24);
			(_LayoutControlItem1).Text							= ResourceStrings.DecryptString("", 59514);
			(_LayoutControlItem1).TextSize						= new System.Drawing.Size(50, 13);

			_LayoutControlItem2.Control							= txPASS;
			(_LayoutControlItem2).CustomizationFormText			= ResourceStrings.DecryptString("", 60729);
			(_LayoutControlItem2).Location						= new System.Drawing.Point(68, 48);
			(_LayoutControlItem2).Name							= ResourceStrings.DecryptString("", 62227);
			(_LayoutControlItem2).Size							= new System.Drawing.Size(197, 24);
			(_LayoutControlItem2).Text							= ResourceStrings.DecryptString("", 59460);
			(_LayoutControlItem2).TextSize						= new System.Drawing.Size(50, 13);

			_LayoutControlItem3.Control							= txSERVER;
			(_LayoutControlItem3).CustomizationFormText			= ResourceStrings.DecryptString("", 58572);
			(_LayoutControlItem3).Location						= new System.Drawing.Point(68, 0);
			(_LayoutControlItem3).Name							= ResourceStrings.DecryptString("", 59091);
			(_LayoutControlItem3).Size							= new System.Drawing.Size(197, 24);
			(_LayoutControlItem3).Text							= ResourceStrings.DecryptString("", 59295);
			(_LayoutControlItem3).TextSize						= new System.Drawing.Size(50, 13);

			_LayoutControlItem7.Control							= ceSAVEME;
			(_LayoutControlItem7).CustomizationFormText			= ResourceStrings.DecryptString("", 58818);
			(_LayoutControlItem7).Location						= new System.Drawing.Point(0, 72);
			(_LayoutControlItem7).Name							= ResourceStrings.DecryptString("", 58818);
			(_LayoutControlItem7).Size							= new System.Drawing.Size(121, 26);
			(_LayoutControlItem7).TextSize						= new System.Drawing.Size(0, 0);
			(_LayoutControlItem7).TextVisible					= false;

			(_EmptySpaceItem1).AllowHotTrack					= false;
			(_EmptySpaceItem1).CustomizationFormText			= ResourceStrings.DecryptString("", 63547);
			(_EmptySpaceItem1).Location							= new System.Drawing.Point(0, 0);
			(_EmptySpaceItem1).MaxSize							= new System.Drawing.Size(68, 0);
			(_EmptySpaceItem1).MinSize							= new System.Drawing.Size(68, 10);
			(_EmptySpaceItem1).Name								= ResourceStrings.DecryptString("", 63547);
			(_EmptySpaceItem1).Size								= new System.Drawing.Size(68, 72);
			(_EmptySpaceItem1).SizeConstraintsType				= DevExpress.XtraLayout.SizeConstraintsType.Custom;
			(_EmptySpaceItem1).Text								= ResourceStrings.DecryptString("", 63439);
			(_EmptySpaceItem1).TextSize							= new System.Drawing.Size(50, 0);
			(_EmptySpaceItem1).TextVisible						= true;

			(_LayoutControlItem8).Control						= _btnOK;
			(_LayoutControlItem8).CustomizationFormText			= ResourceStrings.DecryptString("", 58389);
			(_LayoutControlItem8).Location						= new System.Drawing.Point(121, 72);
			(_LayoutControlItem8).Name							= ResourceStrings.DecryptString("", 58389);
			(_LayoutControlItem8).Size							= new System.Drawing.Size(72, 26);
			(_LayoutControlItem8).TextSize						= new System.Drawing.Size(0, 0);
			(_LayoutControlItem8).TextVisible					= false;

			_LayoutControlItem5.Control							= _btnCancel;
			(_LayoutControlItem5).CustomizationFormText			= ResourceStrings.DecryptString("", 62247);
			(_LayoutControlItem5).Location						= new System.Drawing.Point(193, 72);
			(_LayoutControlItem5).Name							= ResourceStrings.DecryptString("", 62247);
			(_LayoutControlItem5).Size							= new System.Drawing.Size(72, 26);
			(_LayoutControlItem5).TextSize						= new System.Drawing.Size(0, 0);
			(_LayoutControlItem5).TextVisible					= false;

			_LayoutControlItem11.Control						= _stText;
			(_LayoutControlItem11).Location						= new System.Drawing.Point(0, 98);
			(_LayoutControlItem11).MinSize						= new System.Drawing.Size(14, 17);
			(_LayoutControlItem11).Name							= ResourceStrings.DecryptString("", 63165);
			(_LayoutControlItem11).Size							= new System.Drawing.Size(265, 31);
			(_LayoutControlItem11).SizeConstraintsType			= DevExpress.XtraLayout.SizeConstraintsType.Custom;
			(_LayoutControlItem11).TextSize						= new System.Drawing.Size(0, 0);
			(_LayoutControlItem11).TextVisible					= false;

			base.AcceptButton					= _btnOK;
			base.AutoScaleDimensions			= new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode					= System.Windows.Forms.AutoScaleMode.Dpi;
			base.CancelButton					= _btnCancel;
			base.ClientSize						= new System.Drawing.Size(285, 149);
			base.ControlBox						= false;
			base.Controls.Add(_layoutControl1);
			base.FormBorderStyle				= System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.IconOptions.ShowIcon			= false;
			base.KeyPreview						= true;
			base.MaximizeBox					= false;
			base.MinimizeBox					= false;
			base.Name							= ResourceStrings.DecryptString("", 62341);
			base.ShowInTaskbar					= false;
			base.StartPosition					= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text							= ResourceStrings.DecryptString("", 62430);
			base.Shown							+= OnlineDeviceProviderLogin_Shown;

			(_layoutControl1).EndInit();
			_layoutControl1.ResumeLayout(false);
			(ceSAVEME.Properties).EndInit();
			(txSERVER.Properties).EndInit();
			(txPASS.Properties).EndInit();
			(txLOGIN.Properties).EndInit();
			(_layoutControlGroup1).EndInit();
			(_LayoutControlItem1).EndInit();
			(_LayoutControlItem2).EndInit();
			(_LayoutControlItem3).EndInit();
			(_LayoutControlItem7).EndInit();
			(_EmptySpaceItem1).EndInit();
			(_LayoutControlItem8).EndInit();
			(_LayoutControlItem5).EndInit();
			(_LayoutControlItem11).EndInit();
			base.ResumeLayout(false);
		}
	}
}
