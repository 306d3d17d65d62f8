/*
 * Event data carrying one action string, set once at construction and read through Action.
 */
using System;

namespace ZennoDor.StartForm.Controls
{
    public class ActionRequiredEventArgs : EventArgs
    {
        private readonly string action;

        public ActionRequiredEventArgs(string action)
        {
            this.action = action;
        }

        public string Action
        {
            get { return action; }
        }
    }
}
