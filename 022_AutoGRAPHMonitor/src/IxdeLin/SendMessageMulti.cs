/*
 * Pairs a string identifier with an array of message items, exposed through plain properties
 * without validation.
 */
namespace IxdeLin
{
    public class SendMessageMulti
    {
        private string id;
        private SendMessageItemBase[] items;

        public SendMessageMulti()
        {
        }

        public string ID
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Null until assigned; the setter keeps the caller's array reference, so outside changes
        /// to it show here.
        /// </summary>
        public SendMessageItemBase[] Items
        {
            get => items;
            set => items = value;
        }
    }
}
