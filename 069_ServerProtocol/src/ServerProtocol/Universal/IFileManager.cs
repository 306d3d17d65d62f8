namespace ServerProtocol.Universal
{
    /// <summary>
    /// Класс для работы с файловой структурой.
    /// </summary>
    public interface IFileManager
    {
        /// <summary>
        /// Класс для загрузки данных с сервера.
        /// </summary>
        IDataLoader DataLoader { get; }

        /// <summary>
        /// Размер разбиения файла при загрузке на сервер (т.е. размер блока, который грузится за раз, в байтах).
        /// </summary>
        int UploadPortionSize { get; set; }


        /// <summary>
        /// Получает список общих для пользователя файлов.
        /// </summary>
        System.Collections.Generic.IEnumerable<ICommonFile> GetUserFileList();
        /// <summary>
        /// Получает список общих для пользователя файлов.
        /// </summary>
        System.Collections.Generic.IEnumerable<ICommonFile> GetUserFileList(ServerProtocol.Structure.IMivotixObject obj);
        /// <summary>
        /// Получает общие для пользователя файлы.
        /// </summary>
        System.Collections.Generic.IEnumerable<ICommonFile> GetUserFiles(System.Collections.Generic.IEnumerable<string> filenames);
        /// <summary>
        /// Получает общие для пользователя файлы.
        /// </summary>
        System.Collections.Generic.IEnumerable<ICommonFile> GetUserFiles(ServerProtocol.Structure.IMivotixObject obj, System.Collections.Generic.IEnumerable<string> filenames);

        /// <summary>
        /// Adds or replaces files in the user's common file area. The overload with an object acts
        /// on that object's area instead of the current user's.
        /// </summary>
        void AddUserFiles(System.Collections.Generic.IEnumerable<CommonFile> files);
        void AddUserFiles(ServerProtocol.Structure.IMivotixObject obj, System.Collections.Generic.IEnumerable<CommonFile> files);
        /// <summary>
        /// Deletes by file name only, so the names must match those returned by GetUserFileList.
        /// </summary>
        void DeleteUserFiles(System.Collections.Generic.IEnumerable<string> files);
        void DeleteUserFiles(ServerProtocol.Structure.IMivotixObject obj, System.Collections.Generic.IEnumerable<string> files);

        /// <summary>
        /// Lists device files of one type. Each entry carries name, size, date and hash, and
        /// content is expected only from GetDeviceFiles.
        /// </summary>
        System.Collections.Generic.IEnumerable<ICommonFile> GetDeviceFileList(int deviceSerialNumber, CommonFileType fileType);
        /// <summary>
        /// Returns the named files of one device and type with their content. The file type selects
        /// which of the device's file sets is searched.
        /// </summary>
        System.Collections.Generic.IEnumerable<ICommonFile> GetDeviceFiles(int deviceSerialNumber, CommonFileType fileType, System.Collections.Generic.IEnumerable<string> filenames);
        /// <summary>
        /// Stores the files into the given device's file set of the given type. Large content is
        /// sent in portions of UploadPortionSize bytes.
        /// </summary>
        void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType, System.Collections.Generic.IEnumerable<CommonFile> files);
        /// <summary>
        /// Removes the named files from one device's file set of the given type.
        /// </summary>
        void DeleteDeviceFiles(int deviceSerialNumber, CommonFileType fileType, System.Collections.Generic.IEnumerable<string> files);
    }
}
