using System;

namespace AutoGRAPHChat
{
    /// <summary>
    /// A text sent to the driver; only sent texts carry read status.
    /// </summary>
    public class SentMessage : ChatMessage
    {
        public virtual bool IsReaded { get; set; }

        public virtual DateTime ReadingTime { get; set; }
    }
}
