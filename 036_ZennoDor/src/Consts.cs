/// <summary>
/// The program's own settings keys in its configuration file (appSettings)
/// </summary>
internal static class Consts
{
    /// <summary>Whether the program asks before it restores a desktop or saves a scheme it has recompiled ("true"/"false"; no key: it does not ask)</summary>
    internal const string APP_ENABLE_POKAYOKE_GUI = "EnablePokaYokeGui";
}
