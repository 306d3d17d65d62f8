/*
 * Holds the application's directory layout. Reports, templates, languages and the address base are
 * fixed subfolders of the app-data directory, worked out once in the constructor. Content paths
 * are resolved on demand.
 */
using DBLayer.Interfaces;
using System.IO;
namespace DBLayer
{
    public class SystemPaths : ISystemPaths
    {
        public string Root { get; }
        public string Reports { get; }
        public string AppData { get; }
        public string Templates { get; }
        public string Langs { get; }
        public string AddressBase { get; }
        public string Content { get; }

        public SystemPaths(string binDirectory, string appDataDirectory, string contentDirectory)
        {
            Root = binDirectory;
            AppData = appDataDirectory;
            Content = contentDirectory;
            Reports = Path.Combine(appDataDirectory, "Reports");
            Templates = Path.Combine(appDataDirectory, "Templates");
            Langs = Path.Combine(appDataDirectory, "Languages");
            AddressBase = Path.Combine(appDataDirectory, "AddressBase");
        }

        /// <summary>
        /// Drops a leading "~/" so that "~/img/a.png" becomes Content/img/a.png; otherwise
        /// Path.Combine would keep "~" as a folder name. A rooted argument is returned unchanged by
        /// Path.Combine.
        /// </summary>
        public string GetContentPath(string relative)
        {
            if (relative.StartsWith("~/"))
                relative = relative.Substring(2);
            return Path.Combine(Content, relative);
        }
    }
}
