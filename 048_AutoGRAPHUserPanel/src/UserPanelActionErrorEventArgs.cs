using System;

namespace AutoGRAPHUserPanel
{
    /// <summary>
    /// Event data for a failed user panel action; the message is fixed at construction and cannot
    /// be changed by listeners.
    /// </summary>
    public class UserPanelActionErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">The error message</param>
        public UserPanelActionErrorEventArgs(string message)
        {
            // Stored as given, so a null message stays null.
            Message = message;
        }

        /// <summary>
        /// The error message
        /// </summary>
        public string Message { get; private set; }
    }
}
