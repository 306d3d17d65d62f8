/*
 * Holds one mail attachment: its file name, raw bytes and MIME type, all fixed at construction.
 */
namespace DBLayer.Interfaces
{
    public class MailSenderAttach
    {
        public readonly string FileName;
        public readonly byte[] Content;
        public readonly string MimeType;

        public MailSenderAttach(string fileName, byte[] content, string mimeType)
        {
            FileName = fileName;
            Content = content;
            MimeType = mimeType;
        }
    }
}
