/*
 * Wait form whose progress panel shows the caption and description passed to SetCaption and
 * SetDescription. Each is handed to the base form before the panel is updated. Commands are passed
 * straight to the base.
 */
using System;
using DevExpress.XtraWaitForm;

namespace ZennoDor.SyncServer
{
    public partial class WaitForm1 : WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
            // AutoHeight lets the panel grow to fit longer caption or description text.
            progressPanel1.AutoHeight = true;
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel1.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel1.Description = description;
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
