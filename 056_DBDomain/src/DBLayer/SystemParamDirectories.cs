using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Data folders of the server. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamDirectories
    {
        public string[] Data { get; }
        public string[] DDDFiles { get; }
        public string[] Photo { get; }
        public string[] ExternalSources { get; }
        public bool CheckAllDirs { get; }

        public SystemParamDirectories(Dictionary<SysParamType, string> o)
        {
            Data = list(o, SysParamType.DataDirectories);
            DDDFiles = list(o, SysParamType.DDDFilesDirectory);
            Photo = list(o, SysParamType.PhotosFileDirectory);
            ExternalSources = list(o, SysParamType.DataSourceDirectory);
            CheckAllDirs = number(o, SysParamType.DataDirectoriesAll) > 0;
        }

        /// <summary>
        /// The value as a number; 0 when missing or not a number.
        /// </summary>
        /// <summary>
        /// The folders of a value, separated by ';' (as the settings container joins them); none when missing.
        /// </summary>
        private static string[] list(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) ? s.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries) : new string[0];

        private static int number(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) && int.TryParse(s, out var n) ? n : 0;
    }
}
