using System;
using DBLayer;

namespace Map.Extensions.Models
{
    /// <summary>
    /// A notice of the home page: a stored organisation message (its text, author, organisation and display window in the
    /// user's time) or a billing warning of the organisation.
    /// </summary>
    public class JMessageItem
    {
        public int ID { get; }
        public string Text { get; }
        public string Author { get; }
        public string Org { get; }
        public DateTime ValidFrom { get; }
        public DateTime ValidTo { get; }
        public bool IsImportant { get; }
        public bool IsModal { get; }
        public bool IsStored { get; }

        public JMessageItem(DBOrgMessage from, string author, TimeSpan UTCOffset, bool isStored, string org)
        {
            ID = from.ID;
            Text = from.Body ?? "";
            Author = author ?? "";
            Org = org ?? "";
            ValidFrom = from.ValidFrom.Add(UTCOffset);
            ValidTo = from.ValidTo.Add(UTCOffset);
            IsImportant = from.IsImportant;
            IsModal = from.IsModal;
            IsStored = isStored;
        }

        public JMessageItem(AllowedOrgItem org, string text, bool isImportant, TimeSpan UTCOffset)
        {
            Text = text;
            Author = "";
            Org = org.Name;
            ValidFrom = ValidTo = DateTime.UtcNow.Add(UTCOffset);
            IsImportant = isImportant;
        }
    }
}
