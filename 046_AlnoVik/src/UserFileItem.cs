/*
 * Holds one user file entry: its identity, optional parent, type, name, raw bytes, size,
 * timestamps, flags, and an optional response item from which the sending user is read.
 */
using System;
using DataLoader;

namespace AlnoVik
{
    public sealed partial class UserFileItem
    {
        public Guid ID { get; set; }
        public Guid? ParentID { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
        public byte[] Data;
        public bool IsChecked { get; set; }
        public int? Length { get; set; }
        public DateTime? Modified { get; set; }
        public bool IsNew { get; set; }
        public ResponseFileItem Item = null;
        public string FromUser
        {
            get
            {
                // Returns an empty string when no response item is attached.
                if (this.Item != null)
                    return this.Item.User;
                return "";
            }
        }

        /// <summary>
        /// Is it my file?
        /// </summary>
        private bool isMyFile = false;
        /// <summary>
        /// Is it my file?
        /// </summary>
        public bool IsMyFile { get => isMyFile; set => isMyFile = value; }
    }
}
