/*
 * Flag bits for sections to show; Settings 0x0080 is followed by UIControl 0x0200, decimal 512,
 * which leaves 0x0100 free.
 */
namespace Map.Extensions
{
    using System;

    [Flags]
    public enum ShowFlags
    {
        Reports = 0x0001,

        MRules = 0x0002,

        Orgs = 0x0004,

        Roles = 0x0008,

        GeoObjects = 0x0010,

        Users = 0x0020,

        Messages = 0x0040,

        Settings = 0x0080,

        UIControl = 0x0200,
    }
}
