using System;

namespace Map.Extensions.Models
{
    /// <summary>
    /// A moment as the user sees it: the stored (UTC) time shifted by the user's offset.
    /// </summary>
    public sealed class JDateTime
    {
        public DateTime DT { get; }

        public JDateTime(DateTime dt)
        {
            DT = dt;
        }

        public JDateTime(DateTime utc, TimeSpan UTCOffset) : this(utc.Add(UTCOffset))
        {
        }
    }
}
