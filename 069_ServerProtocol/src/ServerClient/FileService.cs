/*
 * Exposes user and device file operations by forwarding them to a CredentialServer. User-file
 * calls use serial number 0 with the FileInformation scope, while device calls first convert the
 * CommonFileType into a ConnectionOptions scope. Deletions are sent as additions of the named
 * files with empty or null content. Listings go through DeviceFileList, which sends a single
 * request to the server and parses the returned text one line per file.
 */
#region

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

#endregion

namespace ServerClient
{
    internal partial class FileService : FileManagerBase
    {
        /// <summary>
        /// The server given to the constructor: it serves as DataLoader, carries file requests and
        /// supplies the username for device listings.
        /// </summary>
        private readonly CredentialServer _parent_parent;

        public FileService(CredentialServer parent) : base(parent)
        {
            _parent_parent = parent;
        }

        public override IDataLoader DataLoader
        {
            get { return _parent_parent; }
        }

        public override IEnumerable<ICommonFile> GetUserFileList(IMivotixObject obj)
        {
            // Lists the object's files under serial number 0, using the object's name as the
            // owner.
            return DeviceFileList(obj.Name, 0, ConnectionOptions.FileInformation);
        }

        public override IEnumerable<ICommonFile> GetUserFiles(IMivotixObject obj, IEnumerable<string> filenames)
        {
            return DeviceFiles(obj.Name, 0, ConnectionOptions.FileInformation, filenames);
        }

        public override void AddUserFiles(IMivotixObject obj, IEnumerable<CommonFile> files)
        {
            // The obj argument is not passed on; the files go to serial number 0 under the
            // FileInformation scope.
            AddDeviceFiles(0, ConnectionOptions.FileInformation, files);
        }

        public override void DeleteUserFiles(IMivotixObject obj, IEnumerable<string> files)
        {
            // Deletion is sent as an upload of the same names with zero-length content, and one
            // shared empty array serves every entry.
            var content = new byte[0];
            AddUserFiles(obj, files.Select(e => new CommonFile(e, content)));
        }

        public override IEnumerable<ICommonFile> GetDeviceFileList(int deviceSerialNumber,
            CommonFileType fileType)
        {
            // Lists under the server's own Username, not under CurrentUser as GetDeviceFiles does.
            return DeviceFileList(_parent_parent.Username, deviceSerialNumber, ConvertCommonFileType(fileType));
        }

        public override IEnumerable<ICommonFile> GetDeviceFiles(int deviceSerialNumber,
            CommonFileType fileType, IEnumerable<string> filenames)
        {
            return DeviceFiles(CurrentUser.Name, deviceSerialNumber, ConvertCommonFileType(fileType), filenames);
        }

        public override void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType,
            IEnumerable<CommonFile> files)
        {
            AddDeviceFiles(deviceSerialNumber, ConvertCommonFileType(fileType), files);
        }

        public override void DeleteDeviceFiles(int deviceSerialNumber, CommonFileType fileType,
            IEnumerable<string> files)
        {
            // Uses null content rather than an empty array, and goes through the CommonFileType
            // overload so the type is converted there.
            AddDeviceFiles(deviceSerialNumber, fileType, files.Select(e => new CommonFile(e, (byte[]) null)));
        }

        /// <summary>
        /// Lazy iterator: nothing is requested until enumeration starts, and each new enumeration
        /// sends a new request.
        /// </summary>
        private IEnumerable<ICommonFile> DeviceFileList(string username, int serialNumber, ConnectionOptions fileScope)
        {
            var records = _parent_parent.RequestFiles(new[]
            {
                new TransferItem
                {
                    Id = serialNumber,
                    Name = username,
                    State = fileScope,
                    Path = Messages.GetString2(8190),
                    Size = 0,
                    Position = 0
                }
            }, null);
            // Only the first returned record is read; First throws InvalidOperationException if
            // the server returns none.
            var record = records.First();
            // Record data is UTF-16 text, and each line (ended by CR, LF or CRLF) becomes one
            // entry through ParseFileLine.
            using (var reader = new StringReader(Encoding.Unicode.GetString(record.Data)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    yield return ParseFileLine(line);
            }
        }
    }
}
