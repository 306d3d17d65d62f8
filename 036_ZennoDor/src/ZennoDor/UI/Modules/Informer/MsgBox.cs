/*
 * Shows one Msg as read-only rich text in a top-most dialog that closes itself once the message's
 * duration runs out, counted on a one-second timer, or when OK is pressed. A single shared form is
 * reused: GetInstance swaps in the new message and re-arms the close guard, then ShowMessage fills
 * the controls and blocks in ShowDialog. FormClosing cancels any close not allowed by the button
 * or the timer.
 */
using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace ZennoDor.UI.Modules.Informer
{
  public sealed partial class MsgBox : XtraForm
  {
    [Translatable]
    public string MessageName = ResourceStrings.DecryptString("", 62931);
    private Msg message;
    /// <summary>
    /// Close guard, set only by the OK button or timer expiry and reset by GetInstance.
    /// </summary>
    private bool canClose = false;
    private static MsgBox instance;
    private readonly TimeSpan timerStep = new TimeSpan(0, 0, 0, 1);
    private TimeSpan remainingTime;
    private IContainer components;
    public SimpleButton okButton;
    public RichEditControl msgRrichEditControl;
    private Timer closeTimer;

    [Obsolete("Use constructor with parameters", true)]
    public MsgBox() => this.InitializeComponent();

    private MsgBox(Msg msg)
    {
      this.MessageName = ResourceStrings.DecryptString("", 60810);
      this.timerStep = new TimeSpan(0, 0, 0, 1);
      this.InitializeComponent();
      this.message = msg;
    }

    internal static MsgBox GetInstance(Msg msg)
    {
      // Resetting canClose keeps the previous show's true value from letting this one close early.
      if (MsgBox.instance != null)
      {
        MsgBox.instance.message = msg;
        MsgBox.instance.canClose = false;
      }
      else
        MsgBox.instance = new MsgBox(msg);
      return MsgBox.instance;
    }

    internal void ShowMessage()
    {
      this.Icon = this.message.Important ? SystemIcons.Warning : SystemIcons.Information;
      // Modal messages hide OK, leaving the timer as the only way to close.
      this.okButton.Visible = !this.message.Modal;
      if (this.okButton.Visible)
        this.okButton.Focus();
      this.msgRrichEditControl.RtfText = this.message.Text;
      this.remainingTime = this.message.Duration;
      // Started before ShowDialog, which blocks until close, and stopped afterwards so later ticks
      // don't count against the next message.
      this.closeTimer.Start();
      this.ShowDialog();
      this.closeTimer.Stop();
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      this.canClose = true;
      this.Close();
    }

    private void closeTimer_Tick(object sender, EventArgs e)
    {
      // Example: a 3 s duration leaves 2, 1, then 0 s and closes on the third tick; a zero or
      // negative duration closes on the first tick.
      this.remainingTime -= this.timerStep;
      if (this.remainingTime > TimeSpan.Zero)
        return;
      this.canClose = true;
      this.Close();
    }

    private void MsgBox_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!this.canClose)
        e.Cancel = true;
    }

    /// <summary>
    /// Any move snaps the window back to the center of its parent.
    /// </summary>
    private void MsgBox_Move(object sender, EventArgs e) => this.CenterToParent();

    /// <summary>
    /// Emptying the items leaves the right-click menu with nothing in it.
    /// </summary>
    private void msgRrichEditControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) => e.Menu.Items.Clear();

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (MsgBox));
      this.okButton = new SimpleButton();
      this.msgRrichEditControl = new RichEditControl();
      this.closeTimer = new Timer(this.components);
      this.SuspendLayout();
      this.okButton.DialogResult = DialogResult.Cancel;
      componentResourceManager.ApplyResources(this.okButton, ResourceStrings.DecryptString("", 58716));
      this.okButton.Name = ResourceStrings.DecryptString("", 58716);
      this.okButton.Click += new EventHandler(this.okButton_Click);
      this.msgRrichEditControl.ActiveViewType = RichEditViewType.Simple;
      this.msgRrichEditControl.AllowDrop = false;
      componentResourceManager.ApplyResources(this.msgRrichEditControl, ResourceStrings.DecryptString("", 60791));
      this.msgRrichEditControl.Appearance.Text.BackColor = (Color) componentResourceManager.GetObject(ResourceStrings.DecryptString("", 59545));
      this.msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
      this.msgRrichEditControl.BorderStyle = BorderStyles.NoBorder;
      this.msgRrichEditControl.LayoutUnit = DocumentLayoutUnit.Pixel;
      this.msgRrichEditControl.Name = ResourceStrings.DecryptString("", 60791);
      this.msgRrichEditControl.Options.Behavior.Zooming = DocumentCapability.Disabled;
      this.msgRrichEditControl.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
      this.msgRrichEditControl.Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
      this.msgRrichEditControl.Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
      this.msgRrichEditControl.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
      this.msgRrichEditControl.ReadOnly = true;
      this.msgRrichEditControl.ShowCaretInReadOnly = false;
      this.msgRrichEditControl.PopupMenuShowing += new PopupMenuShowingEventHandler(this.msgRrichEditControl_PopupMenuShowing);
      this.closeTimer.Interval = 1000;
      this.closeTimer.Tick += new EventHandler(this.closeTimer_Tick);
      this.AcceptButton = this.okButton;
      this.Appearance.BackColor = (Color) componentResourceManager.GetObject(ResourceStrings.DecryptString("", 57378));
      this.Appearance.Options.UseBackColor = true;
      componentResourceManager.ApplyResources(this, ResourceStrings.DecryptString("", 60784));
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add(this.msgRrichEditControl);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = ResourceStrings.DecryptString("", 60321);
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.FormClosing += new FormClosingEventHandler(this.MsgBox_FormClosing);
      this.Move += new EventHandler(this.MsgBox_Move);
      this.ResumeLayout(false);
    }
  }
}
