using GarraTix;

namespace AutoGRAPHFieldsProcessing
{
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            // Single description entry whose parts are separated by '|'.
            get { return new string[] { $"Folder settings|Fields export folder|folder directory" }; }
        }

        /// <summary>
        /// Директория для файлов .trailers. Зарезервировано
        /// </summary>
        [System.Obsolete( "Not using", true )]
        public string TrailersFolderPath { get; set; }

        /// <summary>
        /// Директория для изображений поля и пути комбайна по полю
        /// </summary>
        public string ImagesFolderPath { get; set; }

        /// <summary>
        /// Сохранять ли изображение с информацией о поле
        /// </summary>
        public bool SaveImages { get; set; }

        /// <summary>
        /// Сохранять ли изображений карты с путём комбайна по полю
        /// </summary>
        public bool SaveMaps { get; set; }

        public int SqFilterIndex { get; set; }

        public ModIndSettings()
        {
            // Relative path, so it resolves against the process working directory.
            ImagesFolderPath = @".\Fields";
            SaveImages = false;
            // By default only the map with the path is saved, not the field info image.
            SaveMaps = true;
            SqFilterIndex = 1;
        }
    }
}
