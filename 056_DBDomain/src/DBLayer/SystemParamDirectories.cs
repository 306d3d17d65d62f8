using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Data folders of the server. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamDirectories
    {
        public string Data { get; }
        public string DDDFiles { get; }
        public string Photo { get; }
        public string ExternalSources { get; }
        public bool CheckAllDirs { get; }

        public SystemParamDirectories(Dictionary<SysParamType, string> o)
        {
            Data = o.TryGetValue(SysParamType.DataDirectories, out var data) ? data : "";
            DDDFiles = o.TryGetValue(SysParamType.DDDFilesDirectory, out var dddfiles) ? dddfiles : "";
            Photo = o.TryGetValue(SysParamType.PhotosFileDirectory, out var photo) ? photo : "";
            ExternalSources = o.TryGetValue(SysParamType.DataSourceDirectory, out var externalsources) ? externalsources : "";
            CheckAllDirs = number(o, SysParamType.DataDirectoriesAll) > 0;
        }

        /// <summary>
        /// The value as a number; 0 when missing or not a number.
        /// </summary>
        private static int number(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) && int.TryParse(s, out var n) ? n : 0;
    }
}
