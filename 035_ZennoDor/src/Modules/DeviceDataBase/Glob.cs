using System;
using System.Diagnostics;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataBase
{
    /// <summary>
    /// Path and name helpers of the module's option sheet (written from its calls).
    /// </summary>
    internal static class Glob
    {
        /// <summary>
        /// The folder of a module setting as an absolute path: a relative one is taken from the user's data folder, as
        /// the module itself reads its data folder.
        /// </summary>
        internal static string PathRelativeToModule(IZennoDor shell, string moduleName, string path, bool ask)
        {
            return shell.GetAbsoluteFileName(shell.UserDataFolder, path, true);
        }

        internal static int CompareCaseInsensitive(string a, string b)
        {
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The caption of the sheet's message boxes.
        /// </summary>
        internal static string GetCurrentProcessName()
        {
            return Process.GetCurrentProcess().ProcessName;
        }
    }

    internal static class ShellGlob
    {
        /// <summary>
        /// The name of the data base module (its <see cref="ModuleInfoAttribute"/>).
        /// </summary>
        internal static string GetCurrentModuleName(IZennoDor shell)
        {
            return ((ModuleInfoAttribute)Attribute.GetCustomAttribute(typeof(DeviceDataBase), typeof(ModuleInfoAttribute)))?.ModuleName;
        }
    }
}
