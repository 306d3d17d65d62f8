/*
 * Shows a centred PIN dialog. The caller fills the read-only owner, email, make and year fields,
 * and the user types a masked PIN and may tick Remember Me. OK or Cancel, also bound to Enter and
 * Esc, close it with the matching DialogResult.
 */
using TeltaTix.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
namespace TeltaTix;

public class EnterPinCode :  XtraForm
{
	private IContainer components;

	private LayoutControl layoutControl1;

	public CheckEdit ceSAVEME;

	public TextEdit txOWNER;

	public TextEdit txPIN;

	public TextEdit txCARDID;

	private SimpleButton bOK;

	private SimpleButton bCANCEL;

	private LayoutControlGroup Root;

	private LayoutControlItem layoutControlItem1;

	private LayoutControlItem layoutControlItem2;

	private LayoutControlItem layoutControlItem3;

	private EmptySpaceItem layoutControlItem5;

	private LayoutControlItem layoutControlItem4;

	private LayoutControlItem layoutControlItem6;

	private LayoutControlItem layoutControlItem7;

	private LayoutControlItem layoutControlItem8;

	private LayoutControlItem layoutControlItem9;

	private EmptySpaceItem emptySpaceItem2;

	internal TextEdit textYEAR;

	internal TextEdit textMAKE;


	public EnterPinCode()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The PIN box gets focus because every other text field is read-only and has tab stops off.
	/// </summary>
	private void EnterPinCode_Load( object sender, EventArgs e)
	{
		this.txPIN.Focus();
	}

	protected override void Dispose( bool disposing )
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The BeginInit/EndInit pairs and SuspendLayout/ResumeLayout wrap all setup, so layout is
	/// applied once, after every property is set.
	/// </summary>
	private void InitializeComponent()
	{
		int i = 8;
		int num = 8;
		int i2 = 8;
		int i3 = 8;
		Size size = new Size(68, 0);
		Size size2 = new Size(68, 10);
		Size size3 = new Size(74, 0);
		Size size4 = new Size(74, 13);
		Size size5 = new Size(82, 26);
		Size size6 = new Size(82, 26);
		Size size7 = new Size(0, 0);
		Size size8 = new Size(87, 26);
		Size size9 = new Size(87, 26);
		Size size10 = new Size(0, 0);
		Size size11 = new Size(74, 13);
		Size size13 = new Size(74, 13);
		Size size15 = new Size(74, 13);
		Size size16 = new Size(74, 13);
		this.layoutControl1 = new LayoutControl();
		this.textYEAR = new TextEdit();
		this.textMAKE = new TextEdit();
		this.bCANCEL = new SimpleButton();
		this.bOK = new SimpleButton();
		this.ceSAVEME = new CheckEdit();
		this.txOWNER = new TextEdit();
		this.txPIN = new TextEdit();
		this.txCARDID = new TextEdit();
		this.Root = new LayoutControlGroup();
		this.layoutControlItem1 = new LayoutControlItem();
		this.layoutControlItem2 = new LayoutControlItem();
		this.layoutControlItem3 = new LayoutControlItem();
		this.layoutControlItem5 = new EmptySpaceItem();
		this.layoutControlItem4 = new LayoutControlItem();
		this.layoutControlItem6 = new LayoutControlItem();
		this.layoutControlItem7 = new LayoutControlItem();
		this.layoutControlItem8 = new LayoutControlItem();
		this.layoutControlItem9 = new LayoutControlItem();
		this.emptySpaceItem2 = new EmptySpaceItem();
		((System.ComponentModel.ISupportInitialize) this.layoutControl1).BeginInit();
		this.layoutControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize) this.textYEAR.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.textMAKE.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.ceSAVEME.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.txOWNER.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.txPIN.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.txCARDID.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.Root).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem1).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem2).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem3).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem5).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem4).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem6).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem7).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem8).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem9).BeginInit();
		((System.ComponentModel.ISupportInitialize) this.emptySpaceItem2).BeginInit();
		base.SuspendLayout();
		this.layoutControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.layoutControl1.Controls.Add(this.textYEAR);
		this.layoutControl1.Controls.Add(this.textMAKE);
		this.layoutControl1.Controls.Add(this.bCANCEL);
		this.layoutControl1.Controls.Add(this.bOK);
		this.layoutControl1.Controls.Add(this.ceSAVEME);
		this.layoutControl1.Controls.Add(this.txOWNER);
		this.layoutControl1.Controls.Add(this.txPIN);
		this.layoutControl1.Controls.Add(this.txCARDID);
		this.layoutControl1.Location = new Point(0, 0);
		this.layoutControl1.Name = "layoutControl1";
		this.layoutControl1.Root = Root;
		this.layoutControl1.Size = new Size(329, 177);
		this.layoutControl1.TabIndex = 2;
		this.textYEAR.Location = new Point(155, 82);
		this.textYEAR.Name = "textYEAR";
		this.textYEAR.Properties.ReadOnly = true;
		this.textYEAR.Size = new Size(164, 20);
		this.textYEAR.StyleController = this.layoutControl1;
		this.textYEAR.TabIndex = 5;
		this.textYEAR.TabStop = false;
		this.textMAKE.Location = new Point(155, 58);
		this.textMAKE.Name = "textMAKE";
		this.textMAKE.Properties.ReadOnly = true;
		this.textMAKE.Size = new Size(164, 20);
		this.textMAKE.StyleController = this.layoutControl1;
		this.textMAKE.TabIndex = 4;
		this.textMAKE.TabStop = false;
		this.bCANCEL.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.bCANCEL.DialogResult = DialogResult.Cancel;
		this.bCANCEL.Location = new Point(236, 142);
		this.bCANCEL.Name = "bCANCEL";
		this.bCANCEL.Size = new Size(83, 22);
		this.bCANCEL.StyleController = this.layoutControl1;
		this.bCANCEL.TabIndex = 1;
		this.bCANCEL.Text = "Cancel";
		this.bOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.bOK.DialogResult = DialogResult.OK;
		this.bOK.Location = new Point(154, 142);
		this.bOK.Name = "bOK";
		this.bOK.Size = new Size(78, 22);
		this.bOK.StyleController = this.layoutControl1;
		this.bOK.TabIndex = 0;
		this.bOK.Text = "OK";
		this.ceSAVEME.Location = new Point(10, 142);
		this.ceSAVEME.Name = "ceSAVEME";
		this.ceSAVEME.Properties.Caption = "Remember Me";
		this.ceSAVEME.Size = new Size(140, 19);
		this.ceSAVEME.StyleController = this.layoutControl1;
		this.ceSAVEME.TabIndex = 3;
		this.txOWNER.Location = new Point(155, 10);
		this.txOWNER.Name = "txOWNER";
		this.txOWNER.Properties.ReadOnly = true;
		this.txOWNER.Size = new Size(164, 20);
		this.txOWNER.StyleController = this.layoutControl1;
		this.txOWNER.TabIndex = 0;
		this.txOWNER.TabStop = false;
		this.txPIN.EditValue = "";
		this.txPIN.Location = new Point(155, 106);
		this.txPIN.Name = "txPIN";
		this.txPIN.Properties.Appearance.Font = new Font("Tahoma", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
		this.txPIN.Properties.Appearance.Options.UseFont = true;
		txPIN.Properties.MaxLength = 80;
		this.txPIN.Properties.PasswordChar = '*';
		this.txPIN.Size = new Size(60, 32);
		this.txPIN.StyleController = this.layoutControl1;
		this.txPIN.TabIndex = 2;
		this.txCARDID.Location = new Point(155, 34);
		this.txCARDID.Name = "txCARDID";
		txCARDID.Properties.MaxLength = 80;
		this.txCARDID.Properties.ReadOnly = true;
		this.txCARDID.Size = new Size(164, 20);
		this.txCARDID.StyleController = this.layoutControl1;
		this.txCARDID.TabIndex = 1;
		this.txCARDID.TabStop = false;
		this.Root.CustomizationFormText = "Root";
		this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		this.Root.GroupBordersVisible = false;
		this.Root.Items.AddRange(new BaseLayoutItem[10]
		{
			this.layoutControlItem1,
			this.layoutControlItem2,
			this.layoutControlItem3,
			this.layoutControlItem5,
			this.layoutControlItem4,
			this.layoutControlItem6,
			this.layoutControlItem7,
			this.layoutControlItem8,
			this.layoutControlItem9,
			this.emptySpaceItem2
		});
		this.Root.Location = new Point(0, 0);
		this.Root.Name = "Root";
		this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(num, i, i2, i3);
		this.Root.Size = new Size(329, 177);
		this.Root.TextVisible = false;
		this.layoutControlItem1.Control = this.txCARDID;
		this.layoutControlItem1.CustomizationFormText = "UserID/Email";
		this.layoutControlItem1.Location = new Point(68, 24);
		this.layoutControlItem1.Name = "layoutControlItem1";
		this.layoutControlItem1.Size = new Size(245, 24);
		this.layoutControlItem1.Text = "Email";
		this.layoutControlItem1.TextSize = size11;
		this.layoutControlItem2.Control = this.txPIN;
		this.layoutControlItem2.CustomizationFormText = "Pin Code";
		this.layoutControlItem2.Location = new Point(68, 96);
		this.layoutControlItem2.Name = "layoutControlItem2";
		this.layoutControlItem2.Size = new Size(141, 36);
		this.layoutControlItem2.Text = "PIN Code";
		this.layoutControlItem2.TextSize = size13;
		this.layoutControlItem3.Control = this.txOWNER;
		this.layoutControlItem3.CustomizationFormText = "Account Number";
		this.layoutControlItem3.Location = new Point(68, 0);
		this.layoutControlItem3.Name = "layoutControlItem3";
		this.layoutControlItem3.Size = new Size(245, 24);
		this.layoutControlItem3.Text = "Owner";
		this.layoutControlItem3.TextSize = size15;
		this.layoutControlItem5.AllowHotTrack = false;
		this.layoutControlItem5.CustomizationFormText = "layoutControlItem3";
		this.layoutControlItem5.Image = DSConfigCommon.simcard;
		this.layoutControlItem5.ImageAlignment = ContentAlignment.MiddleCenter;
		this.layoutControlItem5.Location = new Point(0, 0);
		this.layoutControlItem5.MaxSize = size;
		this.layoutControlItem5.MinSize = size2;
		this.layoutControlItem5.Name = "layoutControlItem3";
		this.layoutControlItem5.Size = new Size(68, 132);
		this.layoutControlItem5.SizeConstraintsType = SizeConstraintsType.Custom;
		this.layoutControlItem5.Text = "applogo                                                                                       (SIMCE:254709-5833637)    ";
		this.layoutControlItem5.TextSize = size3;
		this.layoutControlItem5.TextVisible = true;
		this.layoutControlItem4.Control = this.bOK;
		this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
		this.layoutControlItem4.Location = new Point(144, 132);
		this.layoutControlItem4.MaxSize = size5;
		this.layoutControlItem4.MinSize = size6;
		this.layoutControlItem4.Name = "layoutControlItem4";
		this.layoutControlItem4.Size = new Size(82, 29);
		this.layoutControlItem4.SizeConstraintsType = SizeConstraintsType.Custom;
		this.layoutControlItem4.TextSize = size7;
		this.layoutControlItem4.TextVisible = false;
		this.layoutControlItem6.Control = this.bCANCEL;
		this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
		this.layoutControlItem6.Location = new Point(226, 132);
		this.layoutControlItem6.MaxSize = size8;
		this.layoutControlItem6.MinSize = size9;
		this.layoutControlItem6.Name = "layoutControlItem6";
		this.layoutControlItem6.Size = new Size(87, 29);
		this.layoutControlItem6.SizeConstraintsType = SizeConstraintsType.Custom;
		this.layoutControlItem6.TextSize = size10;
		this.layoutControlItem6.TextVisible = false;
		this.layoutControlItem7.Control = this.ceSAVEME;
		this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
		this.layoutControlItem7.Location = new Point(0, 132);
		this.layoutControlItem7.Name = "layoutControlItem7";
		this.layoutControlItem7.Size = new Size(144, 29);
		this.layoutControlItem7.TextSize = new Size(0, 0);
		this.layoutControlItem7.TextVisible = false;
		this.layoutControlItem8.Control = this.textMAKE;
		this.layoutControlItem8.Location = new Point(68, 48);
		this.layoutControlItem8.Name = "layoutControlItem8";
		this.layoutControlItem8.Size = new Size(245, 24);
		this.layoutControlItem8.Text = "Make";
		this.layoutControlItem8.TextSize = size16;
		this.layoutControlItem9.Control = this.textYEAR;
		this.layoutControlItem9.Location = new Point(68, 72);
		this.layoutControlItem9.Name = "layoutControlItem9";
		this.layoutControlItem9.Size = new Size(245, 24);
		this.layoutControlItem9.Text = "Year";
		this.layoutControlItem9.TextSize = size4;
		this.emptySpaceItem2.AllowHotTrack = false;
		this.emptySpaceItem2.Location = new Point(209, 96);
		this.emptySpaceItem2.Name = "emptySpaceItem2";
		this.emptySpaceItem2.Size = new Size(104, 36);
		this.emptySpaceItem2.TextSize = new Size(0, 0);
		base.AcceptButton = this.bOK;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = this.bCANCEL;
		base.ClientSize = new Size(327, 175);
		base.ControlBox = false;
		base.Controls.Add(this.layoutControl1);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "EnterPinCode";
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "PIN Code Required";
		base.Load += new System.EventHandler(this.EnterPinCode_Load);
		((System.ComponentModel.ISupportInitialize) this.layoutControl1).EndInit();
		this.layoutControl1.ResumeLayout( false );
		((System.ComponentModel.ISupportInitialize) this.textYEAR.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize) this.textMAKE.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize) this.ceSAVEME.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize) this.txOWNER.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize) this.txPIN.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize) this.txCARDID.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize) this.Root).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem1).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem2).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem3).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem5).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem4).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem6).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem7).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem8).EndInit();
		((System.ComponentModel.ISupportInitialize) this.layoutControlItem9).EndInit();
		((System.ComponentModel.ISupportInitialize) this.emptySpaceItem2).EndInit();
		base.ResumeLayout( false );
	}
}
