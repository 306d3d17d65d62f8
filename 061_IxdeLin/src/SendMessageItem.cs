/*
 * Data contracts for gateway sends: the message item with channel, target, text, files and extra
 * headers, header name constants, an error-carrying result base with per-target send results, and
 * enums for channels, send outcomes and operations. Newtonsoft writes enums as integers by
 * default, so their numeric values are what goes over the wire.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdeLin
{
    public partial class SendMessageItem : IMessageGateServiceRequest
    {
        public ChannelType Channel { get; set; }
        public string Target { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Defaults to an empty array, which Connector's settings still serialize as [], while
        /// AdditionalHeaders defaults to null and is left out.
        /// </summary>
        public SendMessageFile[] Files { get; set; } = new SendMessageFile[0];
        public bool AttachAsLink { get; set; }
        public SendMessageHeader[] AdditionalHeaders { get; set; }
        public bool Wait { get; set; }

        public string ID { get; set; }
        public string From { get; set; }

        /// <summary>
        /// Lets deserialization and object initializers create an item with only Files preset.
        /// </summary>
        public SendMessageItem()
        {

        }

        public SendMessageItem(string clientID, ChannelType channelType, string target, string message)
        {
            ID = clientID;
            Channel = channelType;
            Target = target;
            Message = message;
        }
    }

    public class SendMessageHeader
    {
        public const string HDR_ORG_UID = "X-Schema-ID";
        public const string HDR_SW = "X-Software";
        public const string HDR_SW_VERSION = "X-Software-Version";
        public const string HDR_ORG_ID = "X-Schema-Org-ID";
        public const string HDR_ORG_NAME = "X-Schema-Org-Name";
        public const string HDR_SYSTEM_ID = "X-System-ID";
        // the names 023's senders give the scheme, product and version headers
        public const string SchemeID = HDR_ORG_UID;
        public const string SchemeProduct = HDR_SW;
        public const string SchemeProductVersion = HDR_SW_VERSION;

        public string Name { get; set; }
        public string Value { get; set; }

        public SendMessageHeader()
        {
        }

        public SendMessageHeader(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public partial class SendMessageFile
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public string MimeType { get; set; }
    }

    public class CommandExecuteResult
    {
        public string Error { get; set; }

        public CommandExecuteResult()
        {
        }

        public CommandExecuteResult(string error)
        {
            Error = error;
        }
    }

    public class SendResponse : CommandExecuteResult
    {
        public SendResponse()
        {
        }

        /// <summary>
        /// Error stays null here; a null items argument makes ToArray throw ArgumentNullException,
        /// and a null balance is omitted from Connector JSON.
        /// </summary>
        public SendResponse(IEnumerable<SendResponseItem> items, double? balance)
        {
            Items = items.ToArray();
            Balance = balance;
        }

        /// <summary>
        /// Leaves Items and Balance null.
        /// </summary>
        public SendResponse(string msg) : base(msg)
        {
            
        }

        public SendResponseItem[] Items { get; set; }

        public double? Balance { get; set; }
    }

    public class SendResponseItem
    {
        public string ID { get; set; }
        public string Error { get; set; }
        public string Target { get; set; }

        public double Price { get; set; }

        public bool IsCompleted { get; set; }

        public SendResponseItem()
        {

        }

        /// <summary>
        /// The Guid is stored in its default 36-character hyphenated form; Error stays null and
        /// IsCompleted false.
        /// </summary>
        public SendResponseItem(string target, Guid id, double messagePrice)
        {
            ID = id.ToString();
            Target = target;
            Price = messagePrice;
        }

        public SendResponseItem(string target, string msg)
        {
            Target = target;
            Error = msg;
        }
    }

    /// <summary>
    /// Numbers are explicit, so adding or reordering members keeps existing values; Obsolete
    /// members keep their numbers 4 and 6.
    /// </summary>
    public enum ChannelType
    {
        Test = 0,
        Telegram = 1,
        SMTP = 2,
        SMS = 3,
        [Obsolete]
        ICQ = 4,
        Skype = 5,
        [Obsolete]
        Facebook = 6,
        WebChat = 7,
        Jabber = 8,
        Viber = 9,
        Whatsapp = 10,
        TextToSpeech = 11,
        ViberBot = 12,   
        // the gateway channels 066's mail sender names: push, grouped (support) mail, VK, Google Chat, Microsoft mail
        Push = 13,
        GroupedEmail = 14,
        Vk = 15,
        GoogleChat = 16,
        MSEmail = 17,
    }

    public enum SendResult
    {
        /// <summary>
        /// New is 0, so an unassigned SendResult reads as New.
        /// </summary>
        New = 0,
        OK = 100,
        UnknownTarget = 101,
        CantConnect = 102,
        OverlimitDropped = 103,
        AccessDenied = 104,
    }

    /// <summary>
    /// Implicit values: Send is 0 and GetLimits is 1.
    /// </summary>
    public enum Operations
    {
        Send,
        GetLimits,
    }
}
