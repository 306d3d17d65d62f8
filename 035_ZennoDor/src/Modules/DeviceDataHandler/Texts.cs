namespace ZennoDor.Modules.DeviceDataHandler
{
    // Stand-in for the texts of the parameter computations' messages, whose table is not in the code: each returns
    // a placeholder made from its name, never the text itself.
    internal static class Texts
    {
        internal static string FromBase64StringExceptionMsg => nameof(FromBase64StringExceptionMsg);
    }
}
