using ZennoDor.UI.Classes;

internal static partial class AppBootstrap
{
    /// <summary>The program's settings as the properties registry module names them: the modules installed in the scheme.</summary>
    internal static GlobalSettings ModuleRegistry => AppSettings;
}
