/*
 * Shared path constants for the file endpoints, joined by string concatenation at compile time,
 * plus a constructor that hands the data loader to FileManagerBase.
 */
using ServerProtocol.Universal;

namespace ServerClient
{
    abstract class FileEndpointBase : FileManagerBase
    {
        private const string FilesRoot = "/files/";
        private const string UserFileType = "userfile";

        /// <summary>
        /// Device file-type path segments, exposed to subclasses.
        /// </summary>
        protected const string DeviceInFileType = "devinfile";
        protected const string DeviceOutFileType = "devoutfile";
        protected const string DeviceConfFileType = "devconffile";
        protected const string DeviceMessageFileType = "devmessagefile";
        protected const string ListAction = "list";

        /// <summary>
        /// Yields "/files/get/"; the add and delete roots follow the same pattern.
        /// </summary>
        protected const string GetRoot = FilesRoot + "get/";
        protected const string GetUserFilePath = GetRoot + UserFileType;
        /// <summary>
        /// Joined with no separator: "/files/get/userfile" plus "list" gives
        /// "/files/get/userfilelist".
        /// </summary>
        protected const string GetUserFileListPath = GetUserFilePath + ListAction;

        protected const string AddRoot = FilesRoot + "add/";
        protected const string AddUserFilePath = AddRoot + UserFileType;

        protected const string DeleteRoot = FilesRoot + "delete/";
        protected const string DeleteUserFilePath = DeleteRoot + UserFileType;

        protected FileEndpointBase(IDataLoader dataLoader)
            : base(dataLoader)
        {
        }
    }
}
