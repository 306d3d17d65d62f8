using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdeLin
{
    // The members 023's copies of these classes hold besides 061's (its MessageGateConnector.cs copies stay out
    // of the build): a message to several targets with its headers and files, a file from its bytes.
    public partial class SendMessageItem
    {
        public SendMessageItem(ChannelType channelType, string[] targets, string message)
        {
            Channel = channelType;

            if (targets == null)
                throw new ArgumentNullException(nameof(targets));
            if (targets.Length == 0)
                throw new ArgumentException("Targets can't be empty.", nameof(targets));

            // Several recipients travel as one string, so ["a","b"] becomes "a,b".
            Target = String.Join(",", targets);
            Message = message ?? throw new ArgumentNullException(nameof(message));
        }

        public SendMessageItem(ChannelType channelType, string[] targets, string subject, string message) : this(channelType, targets, message)
        {
            Subject = subject;
        }

        public SendMessageItem WithHeaders(Dictionary<string, string> additionalHeaders)
        {
            if (additionalHeaders == null)
                throw new ArgumentNullException(nameof(additionalHeaders));

            AdditionalHeaders = additionalHeaders.Select(kvp => new SendMessageHeader(kvp.Key, kvp.Value)).ToArray();
            return this;
        }

        public SendMessageItem WithFiles(params SendMessageFile[] files)
        {
            if (files == null || files.Any(f => f == null))
                throw new ArgumentNullException(nameof(files));

            Files = files;
            return this;
        }
    }

    public partial class SendMessageFile
    {
        public SendMessageFile()
        {
        }

        public SendMessageFile(string name, byte[] data, string mimeType)
        {
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException(nameof(name));
            if (name.Contains('/') || name.Contains('\\') || name.Contains(':'))
                throw new ArgumentException("File name can't contain path directives.", nameof(name));
            if (name.Length > 256)
                throw new ArgumentException("File name can't longer than 256 chars.", nameof(name));

            Name = name;
            Content = data != null ? Convert.ToBase64String(data) : throw new ArgumentNullException(nameof(data));
            MimeType = mimeType ?? "application/octet-stream";
        }
    }
}
