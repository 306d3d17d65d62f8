/*
 * Adds a timestamped line to the owner's log memo and scrolls to it; a null message adds nothing.
 */
using System;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC
    {
        private sealed partial class LogState
        {
            internal void AppendLog()
            {
                string message = Message;
                if (message == null)
                {
                    return;
                }
                MemoEdit memo = Owner.logMemo;
                // The whole text is rebuilt on each call, so every append copies the full log. The
                // separators and the timestamp format come from resource strings.
                memo.Text = memo.Text
                    + ResourceStrings.DecryptString("", 62600)
                    + DateTime.Now.ToString(ResourceStrings.DecryptString("", 63148))
                    + ResourceStrings.DecryptString("", 62048)
                    + Message
                    + Environment.NewLine;
                // Moving the caret to the end before ScrollToCaret keeps the newest line in view.
                memo.SelectionStart = memo.Text.Length;
                memo.ScrollToCaret();
            }
        }
    }
}
