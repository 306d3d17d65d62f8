/*
 * Holds one phone book entry made of a description, a number and a flag, and treats two entries as
 * the same when their numbers match, whatever their other fields hold.
 */
using System;

namespace TaskInfo
{
    [Serializable]
    public class ItemPhoneBook
    {
        #region Constructor

        public ItemPhoneBook()
        {
            Desc = Number = string.Empty;
            AutoOnCall = false;
        }

        public ItemPhoneBook(string Desc, string Number, bool AutoOnCall)
        {
            this.Desc = Desc;
            this.Number = Number;
            this.AutoOnCall = AutoOnCall;
        }

        #endregion Constructor

        #region Property

        public string Desc { get; set; }

        public string Number { get; set; }

        public bool AutoOnCall { get; set; }

        #endregion Property

        #region Object

        /// <summary>
        /// Desc and AutoOnCall are ignored, so entries ("A", "123") and ("B", "123") compare equal;
        /// a null argument or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ItemPhoneBook t = obj as ItemPhoneBook;
            return (t != null && t.Number == this.Number);
        }

        /// <summary>
        /// Hashes only Number to agree with Equals, so equal entries share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Number.GetHashCode();
        }

        #endregion
    }
}
