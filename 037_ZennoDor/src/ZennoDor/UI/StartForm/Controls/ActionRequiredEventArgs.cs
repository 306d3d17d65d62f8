/*
 * Carries a single action string, set once in the constructor and read-only afterwards, as event
 * data.
 */
using System;

namespace ZennoDor.UI.StartForm.Controls
{
    public class ActionRequiredEventArgs : EventArgs
    {
        public string Action { get; }

        public ActionRequiredEventArgs(string action)
        {
            this.Action = action;
        }
    }
}
