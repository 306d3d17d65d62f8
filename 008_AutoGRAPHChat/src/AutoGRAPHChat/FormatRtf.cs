/*
 * Builds a chat transcript in a DevExpress rich-text document. Each entry is an icon image, then a
 * bold coloured header with the sender and local time, then either the message text or a link
 * named after a file. A message icon can carry the message id in its image Uri. SetReadedImage
 * later looks up that id, swaps the icon for an arrow and inserts a grey italic read notice.
 */
using System;
using System.Linq;

using DevExpress.XtraRichEdit.API.Native;

using Color = System.Drawing.Color;
using System.Windows.Forms;
using AutoGRAPHChat.UI.Properties;
using Image = System.Drawing.Image;
using DevExpress.Utils.Commands;


namespace AutoGRAPHChat
{
	public static class FormatRtf
	{
		const float FONTSIZE = 9.75f;
		const string DATEFORMAT = " (HH:mm:ss dd/MM/yyyy)";

		public static void AddMessage(Document doc, string sender, DateTime time, string message, bool isSent, Guid id)
		{
			// An empty Guid stores an empty Uri, so SetReadedImage can never find that message.
			bool addGuid = id != Guid.Empty;
			var guidString = addGuid ? id.ToString() : string.Empty;

			DocumentRange header = AddMessageHeader(doc, sender, time, isSent, guidString);
			CharacterProperties cp = doc.BeginUpdateCharacters(header);
			cp.Bold = true;
			cp.ForeColor = isSent ? System.Drawing.Color.Blue : System.Drawing.Color.Red;
			cp.FontSize = FONTSIZE;
			doc.EndUpdateCharacters(cp);
			DocumentRange dr = doc.AppendText(message + Environment.NewLine);
			cp = doc.BeginUpdateCharacters(dr);
			cp.Bold = false;
			cp.ForeColor = Control.DefaultForeColor;
			doc.EndUpdateCharacters(cp);
		}

		public static void AddLinks(Document doc, string sender, DateTime time, string file, bool isSent)
		{
			DocumentRange header = AddMessageHeader(doc, sender, time, isSent, string.Empty);
			CharacterProperties cp = doc.BeginUpdateCharacters(header);
			cp.Bold = true;
			cp.ForeColor = isSent ? System.Drawing.Color.Blue : System.Drawing.Color.Red;
			cp.FontSize = FONTSIZE;
			doc.EndUpdateCharacters(cp);
			// Only the last path segment is shown, while the full path is the link target; for
			// example "dir/a.txt" shows "a.txt" where the separator is '/'.
			var name = file.Split(System.IO.Path.DirectorySeparatorChar).LastOrDefault();
			var hl = doc.AppendText(name);
			doc.Hyperlinks.Create(hl).NavigateUri = file;
			doc.AppendText(System.Environment.NewLine);
		}

		static DocumentRange AddMessageHeader(Document doc, string sender, DateTime time, bool isSent, string guid)
		{
			// The image Uri serves as a tag holding the message id.
			doc.Images.Insert(doc.Range.End, isSent ? Resources.message_sender : Resources.message_recipient).Uri = guid;
			return doc.AppendText(" " + sender + time.ToLocalTime().ToString(DATEFORMAT) + Environment.NewLine);
		}

		public static void SetReadedImage(DevExpress.XtraRichEdit.RichEditControl richEdit, Guid guid, DateTime time, string readedStr) {
			var doc = richEdit.Document;
			string text = readedStr + " " + time.ToLocalTime().ToString("(HH:mm:ss dd/MM/yyyy)");

			// An id with no matching icon returns without changing the document.
			DevExpress.XtraRichEdit.API.Native.DocumentImage image = doc.Images.Get(doc.Range).FirstOrDefault(e => e.Uri == guid.ToString());
			if (image == null) {
				return;
			}

			doc.BeginUpdate();

			doc.Delete(image.Range);
			// The arrow gets no Uri, so a second call for the same id finds nothing.
			doc.Images.Insert(image.Range.Start, Resources.message_arrow);
			doc.CaretPosition = image.Range.Start;

			DocumentPosition pos = doc.CaretPosition;
			var cmd = new DevExpress.XtraRichEdit.Commands.EndOfLineCommand(richEdit);
			DocumentRange dr;
			int i = 0;
			// The caret moves to the line end at most ten times, stopping once a newline precedes
			// it; the text goes at the last caret position either way.
			while (i < 10)
			{
				cmd.Execute();
				pos = doc.CaretPosition;
				dr = doc.CreateRange(pos.ToInt() - 1, 1);
				if (doc.GetText(dr) == "\n")
					break;
				i++;
			}

			dr = doc.InsertText(pos, text);
			var cp = doc.BeginUpdateCharacters(dr);
			cp.Italic = true;
			cp.ForeColor = Color.DarkGray;
			cp.FontSize = FONTSIZE;
			doc.EndUpdateCharacters(cp);
			doc.EndUpdate();

			richEdit.Refresh();
		}
	}
}
