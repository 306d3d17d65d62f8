/*
 * Event data holding one start element, which is set once at construction and not checked for
 * null.
 */
using System;

namespace ZennoDor.UI.StartForm;

public class StartElementEventArgs : EventArgs
{
    readonly StartElementBase startElement;

    public StartElementEventArgs(StartElementBase startElement)
    {
        this.startElement = startElement;
    }

    public StartElementBase StartElement
    {
        get { return startElement; }
    }
}
