/*
 * Event arguments carrying an error message string that is set in the constructor and read-only
 * afterwards.
 */
using System;

namespace ZennoDor.UI.Controls
{
    public class ErrorEventArgs : EventArgs
    {
        private readonly string message;

        public string Message => message;

        public ErrorEventArgs(string message)
        {
            this.message = message;
        }
    }
}
