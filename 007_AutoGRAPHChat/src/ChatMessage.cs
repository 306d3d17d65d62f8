using System;

namespace AutoGRAPHChat
{
    /// <summary>
    /// Base type for all chat messages; the subclasses differ only by the stored discriminator
    /// value.
    /// </summary>
    public class ChatMessage
    {
        private Guid _id;
        private DateTime _date;
        private string _text;
        private ChatHistory _chat;

        public ChatMessage() { }

        /// <summary>
        /// Unique identifier
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            // The setter is public because pelrimex are assigned by the caller, not generated.
            set { _id = value; }
        }

        /// <summary>
        /// Date message was received
        /// </summary>
        public virtual DateTime Date
        {
            // Indexed in the mapping, so queries by date range can use the index.
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Text of message
        /// </summary>
        public virtual string Text
        {
            // Holds the message text, or for file messages the file value.
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Chat that owns the message
        /// </summary>
        public virtual ChatHistory Chat
        {
            // This is the side that writes the chat link; adding a message to Messages alone does
            // not set it.
            get { return _chat; }
            set { _chat = value; }
        }
    }
}
