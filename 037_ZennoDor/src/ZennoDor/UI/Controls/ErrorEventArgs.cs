/*
 * Carries an error message for an event raised by a control.
 */
using System;

namespace ZennoDor.UI.Controls;

public class ErrorEventArgs : EventArgs
{
    private readonly string _message;

    public string Message => _message;

    public ErrorEventArgs(string message)
    {
        _message = message;
    }
}
