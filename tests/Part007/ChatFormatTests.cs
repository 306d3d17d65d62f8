using System;
using System.Linq;
using AutoGRAPHChat;
using DevExpress.XtraRichEdit;
using Xunit;

namespace Tests.Part007
{
    public class ChatFormatTests
    {
        [Fact]
        public void Marking_a_message_read_swaps_its_balloon_and_adds_the_note_only_for_its_own_id()
        {
            using (var edit = new RichEditControl())
            {
                var doc = edit.Document;
                var id = Guid.NewGuid();
                var sent = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);
                FormatRtf.AddMessage(doc, "disp", sent, "hello", true, id);
                string before = doc.GetText(doc.Range);

                FormatRtf.SetReadedImage(edit, Guid.NewGuid(), sent, "Read:");
                Assert.Equal(before, doc.GetText(doc.Range));

                FormatRtf.SetReadedImage(edit, id, sent.AddMinutes(5), "Read:");
                Assert.Null(Assert.Single(doc.Images.Get(doc.Range)).Uri);
                Assert.Contains("[ Read: " + sent.AddMinutes(5).ToLocalTime() + " ]", doc.GetText(doc.Range));
            }
        }
    }
}
