using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
#nullable disable
namespace AutoGRAPHMsgManager.UI
{
    public partial class MsgBoxPreview
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.okButton = new SimpleButton(); this.msgRrichEditControl = new RichEditControl();
            this.msgAlertControl = new AlertControl(this.components);
            this.myTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(189, 243); this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // msgRichEditControl
            // 
            this.msgRrichEditControl.ActiveViewType = RichEditViewType.Simple;
            this.msgRrichEditControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.msgRrichEditControl.Appearance.Text.BackColor = System.Drawing.Color.White;
            this.msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
            this.msgRrichEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.msgRrichEditControl.LayoutUnit = DocumentLayoutUnit.Pixel;
            this.msgRrichEditControl.Location = new System.Drawing.Point(9, 9);
            this.msgRrichEditControl.Margin = new Padding(0);
            this.msgRrichEditControl.Name = "msgRichEditControl";
            this.msgRrichEditControl.Options.Behavior.MaxZoomFactor = 1f;
            this.msgRrichEditControl.Options.Behavior.MinZoomFactor = 1f;
            this.msgRrichEditControl.Options.Behavior.Zooming = DocumentCapability.Disabled;
            this.msgRrichEditControl.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            this.msgRrichEditControl.Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
            this.msgRrichEditControl.Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
            this.msgRrichEditControl.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
            this.msgRrichEditControl.ReadOnly = true; this.msgRrichEditControl.ShowCaretInReadOnly = false;
            this.msgRrichEditControl.Size = new System.Drawing.Size(437, 231);
            this.msgRrichEditControl.TabIndex = 1;
            this.msgRrichEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(this.SimpleButton_Click);
            // 
            // myTimer
            // 
            this.myTimer.Interval = 1000;
            this.myTimer.Tick += new System.EventHandler(this.TimerEventProcessor);
            // 
            // MsgBoxPreview
            // 
            this.AcceptButton = this.okButton;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(455, 278);
            this.Controls.Add(this.msgRrichEditControl);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog; this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgBoxPreview";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MsgPreview";
            this.ResumeLayout(false);
        }
    }
}
