/*
 * Builds the chat transcript in a DevExpress rich-edit Document by appending one entry per message
 * or file transfer, each made of a balloon image, a bold header with sender and local time, then
 * the body. Sent entries get a right balloon and a blue header, and received entries get a left
 * balloon and a red header. The balloon image's Uri carries the message id, which is how
 * SetReadedImage later finds a sent message's image. It swaps that image for a "read" balloon and
 * inserts an italic grey read notice into the text.
 */
namespace AutoGRAPHChat
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AutoGRAPHChat.Properties;
    using DevExpress.XtraRichEdit.API.Native;
    using DevExpress.Utils.Commands;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;

    public static class FormatRtf
    {
        /// <summary>
        /// Point size applied to headers and read notices; message bodies keep the document's own
        /// size.
        /// </summary>
        private const float FONT_TEXT_SIZE = 9.75f;

        /// <summary>
        /// Starts with a space so the header reads like "Bob (HH:mm:ss dd/MM/yyyy)".
        /// </summary>
        private const string DATE_STRING_FORMAT = " (HH:mm:ss dd/MM/yyyy)";

        public static void AddMessage(Document doc, string sender, DateTime time, string message, bool isSent, Guid id)
        {
            // An empty Guid becomes an empty image Uri, so SetReadedImage can never match that
            // message later.
            string guidStr = id != Guid.Empty ? id.ToString() : string.Empty;

            DocumentRange senderRange = AddSenderRange(doc, sender, time, isSent, guidStr);
            CharacterProperties senderCharProps = doc.BeginUpdateCharacters(senderRange);
            senderCharProps.Bold = true;
            senderCharProps.ForeColor = isSent ? Color.Blue : Color.Red;
            senderCharProps.FontSize = FONT_TEXT_SIZE;
            doc.EndUpdateCharacters(senderCharProps);

            DocumentRange messageRange = doc.AppendText(message + Environment.NewLine);
            CharacterProperties messageCharProps = doc.BeginUpdateCharacters(messageRange);
            messageCharProps.Bold = false;
            // Resets bold and colour so the body does not take on the header's formatting.
            messageCharProps.ForeColor = Control.DefaultForeColor;
            doc.EndUpdateCharacters(messageCharProps);
        }

        /// <summary>
        /// Adds an entry whose body is a clickable hyperlink showing only the file name and
        /// pointing at the full path; its balloon gets an empty Uri.
        /// </summary>
        public static void AddLinks(Document doc, string sender, DateTime time, string file, bool isSent)
        {
            DocumentRange senderRange = AddSenderRange(doc, sender, time, isSent);
            CharacterProperties senderCharProps = doc.BeginUpdateCharacters(senderRange);
            senderCharProps.Bold = true;
            senderCharProps.ForeColor = isSent ? Color.Blue : Color.Red;
            senderCharProps.FontSize = FONT_TEXT_SIZE;
            doc.EndUpdateCharacters(senderCharProps);

            // Keeps the last path segment, so "dir\sub\report.txt" gives "report.txt" on Windows;
            // a path with no separator is kept whole.
            string fileName = file.Split(Path.DirectorySeparatorChar).LastOrDefault();
            DocumentRange link = doc.AppendText(fileName);
            doc.Hyperlinks.Create(link).NavigateUri = file;
            doc.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Inserts the balloon image at the end of the document and returns only the appended
        /// header text, so callers format the header without touching the image.
        /// </summary>
        private static DocumentRange AddSenderRange(Document doc, string sender, DateTime time, bool isSent, string id = "")
        {
            if (isSent)
            {
                doc.Images.Insert(doc.Range.End, Resources.balloon_right).Uri = id;
            }
            else
            {
                doc.Images.Insert(doc.Range.End, Resources.balloon_left).Uri = id;
            }

            // The leading "\n" puts the header on its own line after the balloon image, and the
            // time is converted to local time before formatting.
            return doc.AppendText("\n" + sender + time.ToLocalTime().ToString(DATE_STRING_FORMAT) + Environment.NewLine);
        }

        /// <summary>
        /// Does nothing when no image carries the given id; otherwise the balloon swap and text
        /// insertion happen in one update batch, followed by a redraw.
        /// </summary>
        public static void SetReadedImage(RichEditControl richEdit, Guid guid, DateTime time, string readedStr)
        {
            Document doc = richEdit.Document;
            string readedText = $"\n[ {readedStr} {time.ToLocalTime()} ]\r\n";
            // Strips any "img" text from each Uri before parsing; a null or non-Guid Uri simply
            // fails TryParse and is skipped.
            DocumentImage img = doc.Images.Get(doc.Range).FirstOrDefault(x =>
            {
                Guid imgGuid;
                return Guid.TryParse(x.Uri?.Replace("img", string.Empty), out imgGuid) && imgGuid == guid;
            });
            if (img is null)
            {
                return;
            }

            doc.BeginUpdate();
            doc.Delete(img.Range);
            doc.Images.Insert(img.Range.Start, Resources.balloon_right_readed);
            // The caret is moved to the replaced image because EndOfLineCommand works from the
            // caret position.
            doc.CaretPosition = img.Range.Start;

            DocumentPosition pos = doc.CaretPosition;
            EndOfLineCommand cmd = new EndOfLineCommand(richEdit);
            // Presses End at most ten times and stops once the character just before the caret is
            // a space; if none is found, the read notice goes at the last caret position reached.
            for (int attempt = 0; attempt < 10; attempt++)
            {
                cmd.Execute();
                pos = doc.CaretPosition;
                DocumentRange checkRange = doc.CreateRange(pos.ToInt() - 1, 1);
                if (doc.GetText(checkRange) == " ")
                {
                    break;
                }
            }

            // The notice starts with "\n" and ends with "\r\n", so it sits on its own line.
            DocumentRange readedTextRange = doc.InsertText(pos, readedText);
            CharacterProperties readedCharProperties = doc.BeginUpdateCharacters(readedTextRange);
            readedCharProperties.Italic = true;
            readedCharProperties.ForeColor = Color.DarkGray;
            readedCharProperties.FontSize = FONT_TEXT_SIZE;
            doc.EndUpdateCharacters(readedCharProperties);
            doc.EndUpdate();

            // Redraws the control so the swapped image and the new text appear at once.
            richEdit.Refresh();
        }
    }
}
