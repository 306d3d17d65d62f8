/*
 * Serves as a shared base for file managers. Derived classes implement the user-file and
 * device-file operations that take an explicit owner, and the parameterless user overloads here
 * forward to them with a lazily built current-user object. It also holds the upload portion size,
 * which the constructor sets to the default and whose setter enforces a lower bound.
 */
using System.Collections.Generic;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ServerClient
{
    /// <summary>
    /// Представляет базовую реализацию <see cref="IFileManager"/>.
    /// </summary>
    internal abstract class FileManagerBase : IFileManager
    {
        /// <summary>
        /// Smallest portion size the setter accepts; 5120 is 5 * 1024.
        /// </summary>
        private const int MinUploadPortionSize = 5120;
        /// <summary>
        /// Starting portion size, 5242880 = 5 * 1024 * 1024, applied in the constructor through the
        /// clamping setter.
        /// </summary>
        private const int DefaultUploadPortionSize = 5242880;

        private readonly IDataLoader dataLoader;
        private int uploadPortionSize;
        /// <summary>
        /// Cached result of CurrentUser; it stays null until the first read.
        /// </summary>
        private IMivotixObject currentUser;

        public abstract IDataLoader DataLoader { get; }

        public abstract IEnumerable<ICommonFile> GetUserFileList(IMivotixObject obj);

        public abstract IEnumerable<ICommonFile> GetUserFiles(IMivotixObject obj, IEnumerable<string> filenames);

        public abstract void AddUserFiles(IMivotixObject obj, IEnumerable<CommonFile> files);

        public abstract void DeleteUserFiles(IMivotixObject obj, IEnumerable<string> files);

        public abstract IEnumerable<ICommonFile> GetDeviceFileList(int deviceSerialNumber, CommonFileType fileType);

        public abstract IEnumerable<ICommonFile> GetDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> filenames);

        public abstract void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<CommonFile> files);

        public abstract void DeleteDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> files);

        protected FileManagerBase(IDataLoader dataLoader)
        {
            UploadPortionSize = DefaultUploadPortionSize;
            this.dataLoader = dataLoader;
        }

        /// <summary>
        /// Текущий пользователь.
        /// </summary>
        protected IMivotixObject CurrentUser
        {
            get
            {
                // Builds the user object from the loader's Username on first access and reuses it
                // afterwards, so a later change of that username is not picked up.
                return currentUser ?? (currentUser = new MivotixObject(dataLoader.Username, ObjectType.User));
            }
        }

        /// <summary>
        /// Размер порции данных при выгрузке файлов.
        /// </summary>
        public int UploadPortionSize
        {
            get { return uploadPortionSize; }
            // Clamps to the minimum: 1000 or a negative value becomes 5120, while 5120 or 10000 is
            // kept as given.
            set { uploadPortionSize = value >= MinUploadPortionSize ? value : MinUploadPortionSize; }
        }

        /// <summary>
        /// Each of these overloads passes the cached CurrentUser as the owner to the matching
        /// abstract method, so derived classes handle a single code path for user files.
        /// </summary>
        public IEnumerable<ICommonFile> GetUserFileList()
        {
            return GetUserFileList(CurrentUser);
        }

        public IEnumerable<ICommonFile> GetUserFiles(IEnumerable<string> filenames)
        {
            return GetUserFiles(CurrentUser, filenames);
        }

        public void AddUserFiles(IEnumerable<CommonFile> files)
        {
            AddUserFiles(CurrentUser, files);
        }

        public void DeleteUserFiles(IEnumerable<string> files)
        {
            DeleteUserFiles(CurrentUser, files);
        }
    }
}
