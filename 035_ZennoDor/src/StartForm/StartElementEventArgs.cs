namespace ZennoDor.StartForm;

using System;

/// <summary>
///     Provides data for events that refer to a start element.
/// </summary>
public class StartElementEventArgs : EventArgs
{
#region Fields

    /// <summary>
    /// The same element is returned for the whole lifetime of these event args.
    /// </summary>
    private readonly StartElementBase _startElement;

#endregion

    /// <summary>
    ///     Initializes a new instance of the <see cref="StartElementEventArgs" /> class.
    /// </summary>
    /// <param name="startElement">The start element.</param>
    public StartElementEventArgs(StartElementBase startElement)
    {
        _startElement = startElement;
    }

    /// <summary>
    ///     Gets the start element.
    /// </summary>
    /// <value>
    ///     The start element.
    /// </value>
    public StartElementBase StartElement
    {
        get
        {
            return _startElement;
        }
    }
}
