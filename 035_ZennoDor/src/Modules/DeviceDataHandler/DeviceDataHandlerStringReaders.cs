// Stand-in for the string readers that DeviceDataHandler's files call and whose tables are not in the code:
// each returns a placeholder made from the string's number, never the text itself.
internal static class EncodedStrings
{
    public static string Get(string encoded, int id)
    {
        return "s" + id;
    }

    public static string Decode(string encoded, int id)
    {
        return "s" + id;
    }
}

// the reader DeviceDataHandler.Charts calls
internal static class StringDecoder
{
    public static string Decode(string encoded, int id)
    {
        return "s" + id;
    }
}

namespace ZennoDor.Modules.DeviceDataHandler
{
    // the reader CalcPrmsSettings.CompileParams takes in with "using static"
    internal static class UsingInCalcPrms
    {
        public static string ImplantString(string encoded, int id)
        {
            return "s" + id;
        }
    }

    // the reader of TasksSettingsValidator's encoded strings: the placeholder is made from the encoded string
    public sealed partial class TasksSettingsValidator
    {
        private static string mh(string encoded)
        {
            return "s" + encoded;
        }
    }
}
