/*
 * Shows a message's RTF text in one shared dialog, with a caption countdown that closes the dialog
 * when time runs out. GetInstance returns a single static form and swaps in the new message.
 * ShowPreview copies the message settings onto the form, starts the one-second timer, blocks in
 * ShowDialog and stops the timer afterwards. Each timer tick updates the caption and counts the
 * remaining duration down.
 */
using System;
using System.Collections.Concurrent;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using GarraTix;
using GarraTix.Classes;
#nullable disable
namespace AutoGRAPHMsgManager.UI
{
    public sealed partial class MsgBoxPreview : XtraForm
    {
        public SimpleButton okButton;
        public RichEditControl msgRrichEditControl;
        public AlertControl msgAlertControl;
        [TranslatableAttribute]
        public string MessageName = "MsgPreview";

        private readonly TimeSpan _interval = new TimeSpan(0, 0, 0, 1);
        private Msg _msg;
        private TimeSpan _duration;

        private static MsgBoxPreview _formInstance;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer myTimer;

        [Obsolete("Use constructor with parameters", true)]
        public MsgBoxPreview()
        {
            InitializeComponent();
        }

        private MsgBoxPreview(Msg msg)
        {
            this.MessageName = "MsgPreview";
            this._interval = new TimeSpan(0, 0, 0, 1);
            this.InitializeComponent();

            _msg = msg;
        }

        /// <summary>
        /// A later call only replaces _msg; its settings take effect at the next ShowPreview.
        /// </summary>
        public static MsgBoxPreview GetInstance(Msg msg)
        {
            if (_formInstance == null)
                _formInstance = new MsgBoxPreview(msg);
            else
                _formInstance._msg = msg;

            return _formInstance;
        }

        private void okButton_Click(object sender, EventArgs e) => Close();

        public void ShowPreview()
        {
            this.Icon = _msg.Important == true ? System.Drawing.SystemIcons.Warning : System.Drawing.SystemIcons.Information;
            // Modal messages hide the Ok button, so the countdown closes the dialog.
            this.okButton.Visible = !_msg.Modal;
            this.msgRrichEditControl.RtfText = _msg.Text;
            _duration = _msg.Duration;
            myTimer.Start();
            this.ShowDialog();
            myTimer.Stop();
        }

        /// <summary>
        /// The caption shows the value before it is decremented. With a 3-second duration, ticks
        /// show 00:00:03, 00:00:02, 00:00:01 and 00:00:00, and the fourth tick closes the dialog
        /// once the value reaches minus one second.
        /// </summary>
        private void TimerEventProcessor(object sender, EventArgs e)
        {
            this.Text = string.Format(MessageName + " - Springt automatisch in {0} sek.", _duration);
            _duration = _duration.Subtract(_interval);
            if (_duration.TotalSeconds < 0.0D) {
                this.Close();
            }
        }

        /// <summary>
        /// Emptying the menu items leaves the read-only editor with no usable right-click menu.
        /// </summary>
        private void SimpleButton_Click(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
        {
            ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Clear();
        }
    }
}
