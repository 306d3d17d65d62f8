/*
 * Carries one or more progress messages and an optional highlight colour.
 */
using System.Drawing;

namespace SelriMex {
    internal class SyncProgressInfo {
        
        public string[] messages;
        public Color color;

        /// <summary>
        /// The default empty Color means no highlight; the panel then leaves the time cell
        /// unpainted.
        /// </summary>
        public SyncProgressInfo(string message, Color color = new Color()) {
            this.messages = new[] { message };
            this.color = color;
        }

        public SyncProgressInfo(string[] messages, Color color = new Color()) {
            this.messages = messages;
            this.color = color;
        }
    }
}
