/*
 * Forwards an event raised by a FastReport dialog control to a script method of the report. Each
 * instance is bound to one report, one reflected event and one control. OnAction has the (sender,
 * T) shape of an event handler. On each call it looks up the script method name that the control
 * stores for that event and asks the report to invoke it, passing the original sender and event
 * arguments. If no name is found, nothing happens.
 */
using System;
using System.Reflection;
using FastReport;
using FastReport.Dialog;

namespace AutoGraphReports
{
    /// <summary>
    /// T is the event-argument type of the reflected event, so OnAction's parameters match that
    /// event's handler signature.
    /// </summary>
    public class EventExecutor<T> where T : EventArgs
    {
        private readonly Report report;
        private readonly EventInfo eventInfo;
        private readonly DialogControl dialogControl;

        public EventExecutor(Report report, EventInfo eventInfo, DialogControl dialogControl)
        {
            this.report = report;
            this.eventInfo = eventInfo;
            this.dialogControl = dialogControl;
        }

        public void OnAction(object sender, T e)
        {
            // The name is read again on every raise, so a change to the control's event property
            // after wiring still takes effect.
            string methodName = GetMethodName();
            // A null or empty name means no script handler is configured, and the event is
            // dropped.
            if (!string.IsNullOrEmpty(methodName))
                report.InvokeEvent(methodName, new[] { sender, e });
        }

        public string GetMethodName()
        {
            // Events common to all dialog controls are matched by event name alone. A match
            // returns immediately, even when the stored name is empty.
            switch (eventInfo.Name)
            {
                case "Click":
                    return dialogControl.ClickEvent;
                case "DoubleClick":
                    return dialogControl.DoubleClickEvent;
                case "Enter":
                    return dialogControl.EnterEvent;
                case "KeyDown":
                    return dialogControl.KeyDownEvent;
                case "KeyPress":
                    return dialogControl.KeyPressEvent;
                case "KeyUp":
                    return dialogControl.KeyUpEvent;
                case "Leave":
                    return dialogControl.LeaveEvent;
                case "MouseDown":
                    return dialogControl.MouseDownEvent;
                case "MouseEnter":
                    return dialogControl.MouseEnterEvent;
                case "MouseLeave":
                    return dialogControl.MouseLeaveEvent;
                case "MouseMove":
                    return dialogControl.MouseMoveEvent;
                case "MouseUp":
                    return dialogControl.MouseUpEvent;
                case "Paint":
                    return dialogControl.PaintEvent;
                case "Resize":
                    return dialogControl.ResizeEvent;
                case "TextChanged":
                    return dialogControl.TextChangedEvent;
            }

            // Control-specific events are matched on the runtime type's simple name, so a subclass
            // with a different name falls through. For example, a ComboBoxControl raising
            // SelectedIndexChanged returns its SelectedIndexChangedEvent, while ItemCheck on it
            // matches nothing.
            switch (dialogControl.GetType().Name)
            {
                case "CheckBoxControl":
                    if (eventInfo.Name == "CheckedChanged")
                        return (dialogControl as CheckBoxControl).CheckedChangedEvent;
                    break;
                case "RadioButtonControl":
                    if (eventInfo.Name == "CheckedChanged")
                        return (dialogControl as RadioButtonControl).CheckedChangedEvent;
                    break;
                case "CheckedListBoxControl":
                    if (eventInfo.Name == "ItemCheck")
                        return (dialogControl as CheckedListBoxControl).ItemCheckEvent;
                    if (eventInfo.Name == "SelectedIndexChanged")
                        return (dialogControl as ListBoxBaseControl).SelectedIndexChangedEvent;
                    break;
                case "ListBoxControl":
                    if (eventInfo.Name == "SelectedIndexChanged")
                        return (dialogControl as ListBoxBaseControl).SelectedIndexChangedEvent;
                    break;
                case "TreeViewControl":
                    if (eventInfo.Name == "AfterSelect")
                        return (dialogControl as TreeViewControl).AfterSelectEvent;
                    break;
                case "ComboBoxControl":
                    if (eventInfo.Name == "SelectedIndexChanged")
                        return (dialogControl as ComboBoxControl).SelectedIndexChangedEvent;
                    break;
                case "DateTimePickerControl":
                    if (eventInfo.Name == "ValueChanged")
                        return (dialogControl as DateTimePickerControl).ValueChangedEvent;
                    break;
            }

            // Any unmatched event and control pair ends here, and OnAction treats the empty result
            // as having no handler.
            return string.Empty;
        }
    }
}
