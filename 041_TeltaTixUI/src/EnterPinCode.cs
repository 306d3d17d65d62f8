/*
 * Modal dialog that shows read-only card fields and takes a masked pin plus a save checkbox. The
 * OK and Cancel buttons close it by setting DialogResult, and Enter and Escape map to them through
 * AcceptButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace TeltaTix.UI;

public class EnterPinCode : XtraForm
{
    private IContainer components;
    private LayoutControl layoutControl1;
    private SimpleButton btCancel;
    private SimpleButton btOk;
    private LayoutControlGroup Root;
    private LayoutControlItem layoutControlItem1;
    private LayoutControlItem layoutControlItem2;
    private LayoutControlItem layoutControlItem3;
    private LayoutControlItem layoutControlItem4;
    private EmptySpaceItem emptySpaceItem1;
    private LayoutControlItem layoutControlItem5;
    private LayoutControlItem layoutControlItem6;
    private LayoutControlItem layoutControlItem7;
    private LayoutControlItem layoutControlItem8;
    private EmptySpaceItem emptySpaceItem2;
    public CheckEdit ceSAVEME;
    public TextEdit txOWNER;
    public TextEdit txPIN;
    public TextEdit txCARDID;
    internal TextEdit serialEdit;
    internal TextEdit modelEdit;

    public EnterPinCode() => this.InitializeComponent();

    /// <summary>
    /// Focus goes to the pin box on load because the other text boxes are read-only and left out of
    /// the tab order.
    /// </summary>
    private void EnterPinCode_Load(object sender, EventArgs e) => this.txPIN.Focus();

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Properties are set between BeginInit/SuspendLayout and EndInit/ResumeLayout so the layout is
    /// computed once, after everything is configured.
    /// </summary>
    private void InitializeComponent()
    {
        this.layoutControl1 = new LayoutControl();
        this.btCancel = new SimpleButton();
        this.btOk = new SimpleButton();
        this.serialEdit = new TextEdit();
        this.modelEdit = new TextEdit();
        this.ceSAVEME = new CheckEdit();
        this.txOWNER = new TextEdit();
        this.txPIN = new TextEdit();
        this.txCARDID = new TextEdit();
        this.Root = new LayoutControlGroup();
        this.layoutControlItem1 = new LayoutControlItem();
        this.layoutControlItem2 = new LayoutControlItem();
        this.layoutControlItem4 = new LayoutControlItem();
        this.emptySpaceItem1 = new EmptySpaceItem();
        this.layoutControlItem5 = new LayoutControlItem();
        this.layoutControlItem7 = new LayoutControlItem();
        this.layoutControlItem6 = new LayoutControlItem();
        this.layoutControlItem8 = new LayoutControlItem();
        this.layoutControlItem3 = new LayoutControlItem();
        this.emptySpaceItem2 = new EmptySpaceItem();
        ((ISupportInitialize)this.layoutControl1).BeginInit();
        this.layoutControl1.SuspendLayout();
        ((ISupportInitialize)this.serialEdit.Properties).BeginInit();
        ((ISupportInitialize)this.modelEdit.Properties).BeginInit();
        ((ISupportInitialize)this.ceSAVEME.Properties).BeginInit();
        ((ISupportInitialize)this.txOWNER.Properties).BeginInit();
        ((ISupportInitialize)this.txPIN.Properties).BeginInit();
        ((ISupportInitialize)this.txCARDID.Properties).BeginInit();
        ((ISupportInitialize)this.Root).BeginInit();
        ((ISupportInitialize)this.layoutControlItem1).BeginInit();
        ((ISupportInitialize)this.layoutControlItem2).BeginInit();
        ((ISupportInitialize)this.layoutControlItem4).BeginInit();
        ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
        ((ISupportInitialize)this.layoutControlItem5).BeginInit();
        ((ISupportInitialize)this.layoutControlItem7).BeginInit();
        ((ISupportInitialize)this.layoutControlItem6).BeginInit();
        ((ISupportInitialize)this.layoutControlItem8).BeginInit();
        ((ISupportInitialize)this.layoutControlItem3).BeginInit();
        ((ISupportInitialize)this.emptySpaceItem2).BeginInit();
        this.SuspendLayout();
        this.layoutControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.layoutControl1.Controls.Add(this.serialEdit);
        this.layoutControl1.Controls.Add(this.modelEdit);
        this.layoutControl1.Controls.Add(this.txPIN);
        this.layoutControl1.Controls.Add(this.btCancel);
        this.layoutControl1.Controls.Add(this.txCARDID);
        this.layoutControl1.Controls.Add(this.ceSAVEME);
        this.layoutControl1.Controls.Add(this.txOWNER);
        this.layoutControl1.Controls.Add(this.btOk);
        this.layoutControl1.Location = new Point(0, 0);
        this.layoutControl1.Name = nameof (layoutControl1);
        this.layoutControl1.Root = this.Root;
        this.layoutControl1.Size = new Size(329, 177);
        this.layoutControl1.TabIndex = 2;
        this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btCancel.DialogResult = DialogResult.Cancel;
        this.btCancel.Location = new Point(236, 142);
        this.btCancel.Name = "btCancel";
        this.btCancel.Size = new Size(83, 22);
        this.btCancel.StyleController = this.layoutControl1;
        this.btCancel.TabIndex = 1;
        this.btCancel.Text = "Cancel";
        this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btOk.DialogResult = DialogResult.OK;
        this.btOk.Location = new Point(154, 142);
        this.btOk.Name = "btOk";
        this.btOk.Size = new Size(78, 22);
        this.btOk.StyleController = this.layoutControl1;
        this.btOk.TabIndex = 0;
        this.btOk.Text = "OK";
        this.serialEdit.Location = new Point(164, 82);
        this.serialEdit.Name = "txCARDNO";
        this.serialEdit.Properties.ReadOnly = true;
        this.serialEdit.Size = new Size(155, 20);
        this.serialEdit.StyleController = this.layoutControl1;
        this.serialEdit.TabIndex = 5;
        this.serialEdit.TabStop = false;
        this.modelEdit.Location = new Point(164, 58);
        this.modelEdit.Name = StringResources.GetString(31226);
        this.modelEdit.Properties.ReadOnly = true;
        this.modelEdit.Size = new Size(155, 20);
        this.modelEdit.StyleController = this.layoutControl1;
        this.modelEdit.TabIndex = 4;
        this.modelEdit.TabStop = false;
        this.ceSAVEME.Location = new Point(10, 142);
        this.ceSAVEME.Name = "ceSAVEME";
        this.ceSAVEME.Properties.Caption = "Save pin for driver";
        this.ceSAVEME.Size = new Size(140, 20);
        this.ceSAVEME.StyleController = this.layoutControl1;
        this.ceSAVEME.TabIndex = 3;
        this.txOWNER.Location = new Point(164, 10);
        this.txOWNER.Name = "txOWNER";
        this.txOWNER.Properties.ReadOnly = true;
        this.txOWNER.Size = new Size(155, 20);
        this.txOWNER.StyleController = this.layoutControl1;
        this.txOWNER.TabIndex = 0;
        this.txOWNER.TabStop = false;
        this.txPIN.EditValue = "";
        this.txPIN.Location = new Point(164, 106);
        this.txPIN.Name = nameof (txPIN);
        this.txPIN.Properties.Appearance.Font = new Font("Tahoma", 15.75f, FontStyle.Regular, GraphicsUnit.Point);
        this.txPIN.Properties.Appearance.Options.UseFont = true;
        this.txPIN.Properties.MaxLength = 80;
        this.txPIN.Properties.PasswordChar = '*';
        this.txPIN.Size = new Size(51, 32);
        this.txPIN.StyleController = this.layoutControl1;
        this.txPIN.TabIndex = 2;
        this.txCARDID.Location = new Point(164, 34);
        this.txCARDID.Name = "txCARDID";
        this.txCARDID.Properties.MaxLength = 80;
        this.txCARDID.Properties.ReadOnly = true;
        this.txCARDID.Size = new Size(155, 20);
        this.txCARDID.StyleController = this.layoutControl1;
        this.txCARDID.TabIndex = 1;
        this.txCARDID.TabStop = false;
        this.Root.CustomizationFormText = "Root";
        this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
        this.Root.GroupBordersVisible = false;
        this.Root.Items.AddRange(new BaseLayoutItem[]
        {
       this.layoutControlItem2,
       this.layoutControlItem4,
       this.layoutControlItem1,
       this.emptySpaceItem1,
       this.layoutControlItem5,
       this.layoutControlItem7,
       this.layoutControlItem6,
       this.layoutControlItem8,
       this.layoutControlItem3,
       this.emptySpaceItem2
        });
        this.Root.Name = "Root";
        this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
        this.Root.Size = new Size(329, 177);
        this.Root.TextVisible = false;
        this.layoutControlItem1.Control = this.txOWNER;
        this.layoutControlItem1.CustomizationFormText = "Owner:";
        this.layoutControlItem1.Location = new Point(68, 0);
        this.layoutControlItem1.Name = "layoutControlItem1";
        this.layoutControlItem1.Size = new Size(245, 24);
        this.layoutControlItem1.Text = "Owner:";
        this.layoutControlItem1.TextSize = new Size(74, 13);
        this.layoutControlItem2.Control = this.txCARDID;
        this.layoutControlItem2.CustomizationFormText = "Card ID:";
        this.layoutControlItem2.Location = new Point(68, 24);
        this.layoutControlItem2.Name = "layoutControlItem2";
        this.layoutControlItem2.Size = new Size(245, 24);
        this.layoutControlItem2.Text = "Card ID:";
        this.layoutControlItem2.TextSize = new Size(74, 13);
        this.layoutControlItem4.Control = this.txPIN;
        this.layoutControlItem4.CustomizationFormText = "Pin:";
        this.layoutControlItem4.Location = new Point(68, 96);
        this.layoutControlItem4.Name = "layoutControlItem4";
        this.layoutControlItem4.Size = new Size(141, 36);
        this.layoutControlItem4.Text = "Pin:";
        this.layoutControlItem4.TextSize = new Size(74, 13);
        this.emptySpaceItem1.AllowHotTrack = false;
        this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        this.emptySpaceItem1.Location = new Point(0, 0);
        this.emptySpaceItem1.MaxSize = new Size(68, 0);
        this.emptySpaceItem1.MinSize = new Size(68, 10);
        this.emptySpaceItem1.Name = "emptySpaceItem1";
        this.emptySpaceItem1.Size = new Size(68, 132);
        this.emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
        this.emptySpaceItem1.Text = "Locomotive Card Information";
        this.emptySpaceItem1.TextSize = new Size(74, 0);
        this.emptySpaceItem1.TextVisible = true;
        this.layoutControlItem5.Control = this.btOk;
        this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
        this.layoutControlItem5.Location = new Point(144, 132);
        this.layoutControlItem5.MaxSize = new Size(82, 26);
        this.layoutControlItem5.MinSize = new Size(82, 26);
        this.layoutControlItem5.Name = "layoutControlItem5";
        this.layoutControlItem5.Size = new Size(82, 29);
        this.layoutControlItem5.SizeConstraintsType = SizeConstraintsType.Custom;
        this.layoutControlItem5.TextSize = new Size(0, 0);
        this.layoutControlItem5.TextVisible = false;
        this.layoutControlItem7.Control = this.btCancel;
        this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
        this.layoutControlItem7.Location = new Point(226, 132);
        this.layoutControlItem7.MaxSize = new Size(87, 26);
        this.layoutControlItem7.MinSize = new Size(87, 26);
        this.layoutControlItem7.Name = "layoutControlItem7";
        this.layoutControlItem7.Size = new Size(87, 29);
        this.layoutControlItem7.SizeConstraintsType = SizeConstraintsType.Custom;
        this.layoutControlItem7.TextSize = new Size(0, 0);
        this.layoutControlItem7.TextVisible = false;
        this.layoutControlItem6.Control = this.ceSAVEME;
        this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
        this.layoutControlItem6.Location = new Point(0, 132);
        this.layoutControlItem6.Name = "layoutControlItem6";
        this.layoutControlItem6.Size = new Size(144, 29);
        this.layoutControlItem6.TextSize = new Size(0, 0);
        this.layoutControlItem6.TextVisible = false;
        this.layoutControlItem8.Control = this.modelEdit;
        this.layoutControlItem8.Location = new Point(68, 48);
        this.layoutControlItem8.Name = "layoutControlItem8";
        this.layoutControlItem8.Size = new Size(245, 24);
        this.layoutControlItem8.Text = "Card NO:";
        this.layoutControlItem8.TextSize = new Size(74, 13);
        this.layoutControlItem3.Control = this.serialEdit;
        this.layoutControlItem3.Location = new Point(68, 72);
        this.layoutControlItem3.Name = "layoutControlItem3";
        this.layoutControlItem3.Size = new Size(245, 24);
        this.layoutControlItem3.Text = "Pin:";
        this.layoutControlItem3.TextSize = new Size(74, 13);
        this.emptySpaceItem2.AllowHotTrack = false;
        this.emptySpaceItem2.Location = new Point(209, 96);
        this.emptySpaceItem2.Name = "emptySpaceItem2";
        this.emptySpaceItem2.Size = new Size(104, 36);
        this.emptySpaceItem2.TextSize = new Size(0, 0);
        this.AcceptButton = this.btOk;
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.CancelButton = this.btCancel;
        this.ClientSize = new Size(327, 175);
        this.ControlBox = false;
        this.Controls.Add(this.layoutControl1);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = nameof (EnterPinCode);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Audit key";
        this.Load += new EventHandler(this.EnterPinCode_Load);
        ((ISupportInitialize)this.layoutControl1).EndInit();
        this.layoutControl1.ResumeLayout(false);
        ((ISupportInitialize)this.serialEdit.Properties).EndInit();
        ((ISupportInitialize)this.modelEdit.Properties).EndInit();
        ((ISupportInitialize)this.ceSAVEME.Properties).EndInit();
        ((ISupportInitialize)this.txOWNER.Properties).EndInit();
        ((ISupportInitialize)this.txPIN.Properties).EndInit();
        ((ISupportInitialize)this.txCARDID.Properties).EndInit();
        ((ISupportInitialize)this.Root).EndInit();
        ((ISupportInitialize)this.layoutControlItem1).EndInit();
        ((ISupportInitialize)this.layoutControlItem2).EndInit();
        ((ISupportInitialize)this.layoutControlItem4).EndInit();
        ((ISupportInitialize)this.emptySpaceItem1).EndInit();
        ((ISupportInitialize)this.layoutControlItem5).EndInit();
        ((ISupportInitialize)this.layoutControlItem7).EndInit();
        ((ISupportInitialize)this.layoutControlItem6).EndInit();
        ((ISupportInitialize)this.layoutControlItem8).EndInit();
        ((ISupportInitialize)this.layoutControlItem3).EndInit();
        ((ISupportInitialize)this.emptySpaceItem2).EndInit();
        this.ResumeLayout(false);
    }
}
