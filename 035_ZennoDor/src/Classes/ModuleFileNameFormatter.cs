/*
 * Maps a module file name to its absolute path through a replaceable delegate, defaulting to
 * WithUI; WithoutUI is the alternative for running without the shell.
 */
using System.IO;
using ZennoDor.Extenders;

namespace ZennoDor.Classes;

public static class ModuleFileNameFormatter
{
    public static ModuleFileNameFormatterDelegate GetAbsoluteModulePath =
        new ModuleFileNameFormatterDelegate(ModuleFileNameFormatter.WithUI);
    
    public static string WithUI(string relativeFileName)
    {
        var shellPath = GlobalSettings.shellFolder;

        return Path.ChangeExtension(relativeFileName, ".auc").getAbsoluteFileName(shellPath, true);
    }

    public static string WithoutUI(string relativeFileName)
    {
        var modulesPath = GlobalSettings.modulesFolder;
        // The directory part is dropped: "sub/Geo.dll" becomes Geo.aucf inside modulesFolder.
        return Path.Combine(modulesPath, Path.ChangeExtension(Path.GetFileName(relativeFileName), ".aucf"));
    }
}
