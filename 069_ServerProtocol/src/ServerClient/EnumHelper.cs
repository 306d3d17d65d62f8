using System;

namespace ServerClient
{
    /// <summary>
    /// Checks a value read from a packet against its enum, as ResponseHeader and PacketReader do.
    /// </summary>
    internal static class EnumHelper
    {
        public static bool IsDefined(Type enumType, object value) => Enum.IsDefined(enumType, value);
    }
}
