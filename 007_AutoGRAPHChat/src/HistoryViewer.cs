/*
 * Shows a device's chat history as a read-only rich-text log and lets the user wipe it. The caller
 * sets DeviceID and calls SetLoader, which hands SetHistory to the loader as a callback.
 * SetHistory keeps the history and writes each message or file entry into the editor through
 * FormatRtf, then scrolls to the end. The clear button asks for confirmation, passes the kept
 * history back to the same loader, raises ClearHistory and closes the form. Clicking a link to a
 * rooted local path opens Explorer with that file selected.
 */
using System;
using System.Diagnostics;
using System.IO;
using GarraTix;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using AutoGRAPHChat.UI;

namespace AutoGRAPHChat
{
    public partial class HistoryViewer : XtraForm
    {
        /// <summary>
        /// Dialog texts and the read-mark label are public fields, so the caller can replace them
        /// after construction.
        /// </summary>
        [Translatable]
        public string ClearHistoryDialogCaption = "Удалить историю?";
        [Translatable]
        public string ClearHistoryDialogText = "История сообщений с СД" + Environment.NewLine + "будет удалена безвозвратно. Продолжить?";
        [Translatable]
        public string Readed = "Прочитано:";

        private DataLoader dataLoader;
        private ChatHistory chatHistory;

        internal void SetLoader(DataLoader loader)
        {
            dataLoader = loader;
            // SetHistory runs only when the loader invokes this callback, so chatHistory stays
            // null until then.
            loader.LoadHistoryAsync(SetHistory);
        }

        private void SetHistory(ChatHistory history)
        {
            // The history is stored before the DeviceID check, so clearing still works when
            // DeviceID is 0 and nothing is drawn.
            chatHistory = history;

            if (DeviceID == 0)
            {
                return;
            }

            Text += " с УД " + DeviceID;

            var doc = richEdit.Document;

            var userLogin = history.User.Login;
            var deviceSerial = history.Device.Serial;
            // Entries of any type not matched below are skipped silently.
            foreach (var msg in history.Messages)
            {
                switch (msg)
                {
                    case SentMessage message:
                        FormatRtf.AddMessage(doc, userLogin, message.Date, message.Text, true, message.Id);
                        // Only read messages get the read mark, which is placed by message Id
                        // after the message has been added.
                        if (!message.IsReaded)
                        {
                            break;
                        }

                        FormatRtf.SetReadedImage(richEdit, message.Id, message.ReadingTime, Readed);
                        break;
                    case ReceivedMessage message:
                        FormatRtf.AddMessage(doc, deviceSerial.ToString(), message.Date, message.Text, false, message.Id);
                        break;
                    case SentFile sentFile:
                        FormatRtf.AddLinks(doc, userLogin, sentFile.Date, sentFile.Text, true);
                        break;
                    case ReceivedFile receivedFile:
                        FormatRtf.AddLinks(doc, deviceSerial.ToString(), receivedFile.Date, receivedFile.Text, false);
                        break;
                }
            }
            ScrollToEnd();
        }

        public HistoryViewer()
        {
            InitializeComponent();
        }
        private void richEdit_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // With Ctrl held the click is ignored here.
            if (e.Control)
            {
                return;
            }

            var filePath = e.Hyperlink.NavigateUri;
            if (!IsLocalFilePath(filePath))
            {
                return;
            }

            // The quotes around the path keep spaces from splitting the argument, which is why
            // IsLocalFilePath rejects paths that contain a quote.
            var path = @"/select,""" + filePath + @"""";
            Process.Start("explorer.exe", path);
        }

        private static bool IsLocalFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || filePath.IndexOf('"') >= 0 || filePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }

            if (Uri.TryCreate(filePath, UriKind.Absolute, out var uri) && !uri.IsFile)
            {
                return false;
            }

            // A relative path such as "a\b.txt" is not a URI and is not rooted, so it is rejected.
            return Path.IsPathRooted(filePath);
        }

        private void buttonClearHistory_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(ClearHistoryDialogText, ClearHistoryDialogCaption, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // chatHistory is null if the loader has not delivered yet; the view is still cleared
            // and the event still raised.
            if (chatHistory != null)
            {
                dataLoader.ClearHistory(chatHistory);
            }
            richEdit.Text = null;
            ClearHistory?.Invoke(this, new EventArgs());

            Close();
        }

        public int DeviceID;
        public event EventHandler ClearHistory;

        private void richEdit_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var subMenu = (DXSubMenuItem) e.Menu;
            // Removing every item leaves the editor with no context menu entries.
            subMenu.Items.Clear();
        }

        private void ScrollToEnd()
        {
            // The view scrolls to the start first and then to the end, so it finishes on the last
            // message.
            richEdit.Document.CaretPosition = richEdit.Document.Range.Start;
            richEdit.ScrollToCaret();
            richEdit.Document.CaretPosition = richEdit.Document.Range.End;
            richEdit.ScrollToCaret();
        }

        private void HistoryViewer_Resize(object sender, EventArgs e)
        {
            ScrollToEnd();
        }
    }
}
