/*
 * Carries the text of an action error to OnError subscribers, fixed at construction.
 */
using System;

namespace AutoGRAPHUserPanel.UI
{
    public class UserPanelActionErrorEventArgs : EventArgs
    {
        private string message;

        public string Message { get => message; private set => message = value; }
        public UserPanelActionErrorEventArgs(string message)
        {
            var _message = message;
            // A null message throws, but an empty string is accepted.
            if (message == null)
                throw new ArgumentNullException(StringResources.LookupString(33866));
            Message = _message;
        }
    }
}
