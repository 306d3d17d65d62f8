using GarraTix;

namespace ZennoDor.Modules.DeviceDataBase
{
    /// <summary>
    /// Independent settings.
    /// </summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get => new string[] 
            {
              "Folder settings|Folder for data|folder directory",
              "Folder settings|Folder for photos|folder directory",
              "Behavior|Moving and deleting data files|erase erasing remove removing older subfolders subdirectory subdirectories"
            };
        }

        /// <summary>
        /// The parent folder for data files.
        /// </summary>
        public string dataFolder { get; set; }
        /// <summary>
        /// The parent folder for subfolders with photo files.
        /// </summary>
        public string photoFolder { get; set; }
        /// <summary>
        /// Delete files in a folder that are sustained for a span.
        /// </summary>
        public bool deleteFiles { get; set; }
        /// <summary>
        /// Delete time in months.
        /// </summary>
        public int deleteFilesTime { get; set; }
        /// <summary>
        /// Move files in a folder that are sustained for a span.
        /// </summary>
        public bool moveFiles { get; set; }
        public ModIndSettings()
        {
            dataFolder = ".\\Data";
            photoFolder = ".\\Photo";
            deleteFilesTime = 1;
        }
    }
}
