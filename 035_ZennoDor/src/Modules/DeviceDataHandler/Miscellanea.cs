using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Pieces of the expressions the designer builds.
    /// </summary>
    internal static class Miscellanea
    {
        /// <summary>
        /// The literal of a base parameter's argument that is not set: the default value of the argument's type.
        /// </summary>
        public static string GetExpression(ReturnType type)
        {
            switch (type)
            {
                case ReturnType.NumberBool:
                    return "false";
                case ReturnType.NumberString:
                    return "\"\"";
                case ReturnType.NumberDouble:
                case ReturnType.NumberDecimal:
                    return "0.0";
                default:
                    return "0";
            }
        }
    }
}
