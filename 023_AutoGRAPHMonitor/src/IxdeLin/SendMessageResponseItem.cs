/*
 * Holds the outcome of sending a message to one target. It is either a success with an ID and a
 * price, or a failure with an error text. The constructor that is called decides which. No
 * constructor sets IsCompleted, so it stays false until something assigns it.
 */
using System;

namespace IxdeLin
{
    public sealed class SendMessageResponseItem
    {
        private string id;
        private string error;
        private string target;
        private double price;
        private bool isCompleted;
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        public string Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }
        public double Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        public bool IsCompleted
        {
            get
            {
                return isCompleted;
            }
            set
            {
                isCompleted = value;
            }
        }
        /// <summary>
        /// Passing true makes any direct call to this constructor a compile error. Code that builds
        /// objects through reflection, such as a deserializer, can still use it.
        /// </summary>
        [Obsolete("Only for deserialization", true)]
        public SendMessageResponseItem()
        {
        }

        public SendMessageResponseItem(string target, Guid id, double messagePrice)
        {
            // The Guid is turned into text in its default hyphenated form, and Error stays null.
            ID = id.ToString();
            Target = target;
            Price = messagePrice;
        }

        public SendMessageResponseItem(string target, string msg)
        {
            // In this failure case ID stays null and Price stays 0.
            Target = target;
            Error = msg;
        }
    }
}
