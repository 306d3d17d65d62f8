using ZennoDor.SchemeStorage;
using ZennoDor.UI.Classes;

internal static partial class AppBootstrap
{
    /// <summary>The program's settings under the name 037's files use (036's AppSettings).</summary>
    internal static GlobalSettings Settings => AppSettings;

    /// <summary>The scheme store under the name 037's files use (036's SchemeStorageService).</summary>
    public static ISchemeStorage SchemeStorage => SchemeStorageService;
}
