/*
 * Regular-expression pattern strings for domains, ports and usernames; none of them is anchored.
 */
namespace ServerProtocol
{
    public static class PublicConstants
    {
        public const string DomainRegex = @"(\w|\d|\-)+([.](\w|\d|\-)+)*";

        /// <summary>
        /// The alternatives cover 1–9999, 10000–59999, 60000–64999 and then 65000–65535 in steps,
        /// so the whole pattern spans 1 to 65535.
        /// </summary>
        public const string PortRegex = "([1-9][0-9]{0,3})|([1-5][0-9]{4})|(6[0-4][0-9]{3})|(65[0-4][0-9]{2})|(655[0-2][0-9])|(6553[0-5])";

        public const string UsernameRegex = @"([^ \\@]([^\\@]*[^ \\@])?)(@([^ \\@]([^\\@]*[^ \\@])?))*";
    }
}
