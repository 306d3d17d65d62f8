using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The Users section of the web texts (LocalizerContainer): the English defaults, which a
    /// translation replaces.
    /// </summary>
    [Translatable]
    public class Users
    {
        public static readonly Users Default = new Users();
        [Translatable]
        public string CantDeleteLastGA = "The last global administrator cannot be deleted";
        [Translatable]
        public string NoUserDevicesFound = "No devices of the user found";
        [Translatable]
        public string CantSendCode = "Cannot send the code: {0}";
    }
}
