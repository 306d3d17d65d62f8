using System;

namespace AutoGRAPHChat
{
    /// <summary>
    /// Factory for chat message
    /// </summary>
    public static class ChatMessageFactory
    {
        /// <summary>
        /// Create a sent chat message
        /// </summary>
        /// <param name="id">Chat message ID</param>
        /// <param name="date">Message Date</param>
        /// <param name="text">Message Text</param>
        /// <returns>New chat message</returns>
        public static ChatMessage CreateSentMessage(Guid id, DateTime date, string text)
        {
            // The id is given by the caller, because the message mapping uses assigned
            // identifiers.
            return new SentMessage {Id = id, Date = date, Text = text};
        }

        /// <summary>
        /// Create a received chat message
        /// </summary>
        /// <param name="id">Chat message ID</param>
        /// <param name="date">Message Date</param>
        /// <param name="text">Message Text</param>
        /// <returns>New chat message</returns>
        public static ChatMessage CreateReceivedMessage(Guid id, DateTime date, string text)
        {
            return new ReceivedMessage {Id = id, Date = date, Text = text};
        }

        /// <summary>
        /// Create a chat message
        /// </summary>
        /// <param name="id">Chat message ID</param>
        /// <param name="date">Message Date</param>
        /// <param name="text">Message Text</param>
        /// <param name="isSent">False for received, true for sent</param>
        /// <returns>New chat message</returns>
        public static ChatMessage CreateTextMessage(Guid id, DateTime date, string text, bool isSent)
        {
            // Picks the subclass by direction; the subclass decides the discriminator value that
            // is stored.
            return isSent ? CreateSentMessage(id, date, text) : CreateReceivedMessage(id, date, text);
        }

        /// <summary>
        /// Create a sent chat message
        /// </summary>
        /// <param name="id">Chat message ID</param>
        /// <param name="date">Message Date</param>
        /// <param name="file">Message File</param>
        /// <returns>New chat message</returns>
        public static ChatMessage CreateSentFile(Guid id, DateTime date, string file)
        {
            // File messages store the file value in Text; no separate file column is mapped.
            return new SentFile { Id = id, Date = date, Text = file };
        }

        /// <summary>
        /// Create a received chat message
        /// </summary>
        /// <param name="id">Chat message ID</param>
        /// <param name="date">Message Date</param>
        /// <param name="file">Message File</param>
        /// <returns>New chat message</returns>
        public static ChatMessage CreateReceivedFile(Guid id, DateTime date, string file)
        {
            // Same storage as the sent file: the file value goes in Text, and only the subclass
            // differs.
            return new ReceivedFile { Id = id, Date = date, Text = file };
        }

        /// <summary>
        /// Create a chat message
        /// </summary>
        /// <param name="id">Chat message ID</param>
        /// <param name="date">Message Date</param>
        /// <param name="file">Message File</param>
        /// <param name="isSent">False for received, true for sent</param>
        /// <returns>New chat message</returns>
        public static ChatMessage CreateFileMessage(Guid id, DateTime date, string file, bool isSent)
        {
            // Picks the subclass by direction, so direction is fixed at creation and cannot be
            // changed later.
            return isSent ? CreateSentFile(id, date, file) : CreateReceivedFile(id, date, file);
        }
    }
}
