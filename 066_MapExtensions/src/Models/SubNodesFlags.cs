/*
 * Holds a combinable flags enum with IncludeSerial 1 and NoLastPosition 2, and a plain
 * SubNodesMode enum numbered 0 to 2.
 */
namespace Map.Extensions.Models
{
    using System;

    [Flags]
    public enum SubNodesFlags
    {
        IncludeSerial = 1,

        NoLastPosition = 2
    }

    public enum SubNodesMode
    {
        Tree,
        Linear,
        StatusTree,
    }
}
