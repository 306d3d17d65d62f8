/*
 * Holds one timestamped, colored text entry, with time and message stored behind properties and
 * color kept as a public field.
 */
using System;
using System.Drawing;

namespace SelriMex.UI
{
    public class SyncMessage
    {

        private DateTime m_time;
        private string m_message;

        public System.Drawing.Color color;

        public DateTime time
        {
            get
            {
                return m_time;
            }

            set
            {
                m_time = value;
            }
        }

        public string message
        {
            get
            {
                return m_message;
            }

            set
            {
                m_message = value;
            }
        }

        public SyncMessage(System.DateTime time, string message, System.Drawing.Color color)
        {
            // Assigns through the setters, which store values into the backing fields unchecked,
            // so a null message is kept as given.
            this.time = time;
            this.message = message;
            this.color = color;
        }
    }
}
