/*
 * Maps user-file and device-file operations onto one data loader. Each call becomes requests keyed
 * by serial number, username, catalog type and filename. User files use serial number 0 with no
 * catalog type, while device files turn their file type into a catalog type. Listings read a
 * special "filelist" entry and parse it line by line, reads fetch whole files, and writes are cut
 * into chunks and sent in batches. Deletions go through the same write path with empty or null
 * content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;
using ServerClient;

namespace ServerProtocol.Universal.Version4
{
    class FileManagerV4 : FileManagerBase
    {
        /// <summary>
        /// Typed as DataLoaderV4 so the V4 request types and Username are reachable; the base class
        /// receives the same instance.
        /// </summary>
        private readonly DataLoaderV4 _dataLoader;

        public override IDataLoader DataLoader { get { return _dataLoader; } }

        public FileManagerV4(DataLoaderV4 dataLoader) : base(dataLoader)
        {
            _dataLoader = dataLoader;
        }

        public override IEnumerable<ICommonFile> GetUserFileList(IMivotixObject obj)
        {
            return GetFileList(obj.Name, 0, DownloadFilesV2CatalogType.None);
        }

        public override IEnumerable<ICommonFile> GetUserFiles(IMivotixObject obj, IEnumerable<string> filenames)
        {
            return GetFiles(obj.Name, 0, DownloadFilesV2CatalogType.None, filenames);
        }

        public override void AddUserFiles(IMivotixObject obj, IEnumerable<CommonFile> files)
        {
            PutFiles(0, DownloadFilesV2CatalogType.None, files, obj.Name);
        }

        public override void DeleteUserFiles(IMivotixObject obj, IEnumerable<string> files)
        {
            var contentEmpty = new byte[0];
            // Removal is expressed as an upload of each name with a zero-length byte array, all
            // sharing one empty array.
            AddUserFiles(obj, files.Select(file => new CommonFile
            {
                Name = file,
                Content = contentEmpty
            }));
        }

        public override IEnumerable<ICommonFile> GetDeviceFileList(int deviceSerialNumber, CommonFileType fileType)
        {
            return GetFileList(_dataLoader.Username, deviceSerialNumber, GetCatalogType(fileType));
        }

        public override IEnumerable<ICommonFile> GetDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> filenames)
        {
            return GetFiles(CurrentUser.Name, deviceSerialNumber, GetCatalogType(fileType), filenames);
        }

        public override void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<CommonFile> files)
        {
            PutFiles(deviceSerialNumber, GetCatalogType(fileType), files);
        }

        public override void DeleteDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> files)
        {
            // Same approach as for user files, but each entry is built with a null second
            // constructor argument.
            AddDeviceFiles(deviceSerialNumber, fileType, files.Select(file => new CommonFile(file, null)));
        }

        /// <summary>
        /// Being an iterator, nothing is requested until enumeration starts, and each new
        /// enumeration queries the loader again. Only the first response is read.
        /// </summary>
        private IEnumerable<ICommonFile> GetFileList(string username, int deviceSerialNumber, DownloadFilesV2CatalogType catalogType)
        {
            var filelist = _dataLoader.GetCommonFiles(new[]
            {
                new CommonFileRequestV4
                {
                    SerialNumber = deviceSerialNumber,
                    Username = username,
                    CatalogType = catalogType,
                    Filename = "filelist",
                    Offset = 0,
                    Length = 0
                }
            }, null).First();
            // The listing is decoded as UTF-16, and every line, including an empty one, becomes
            // one entry.
            using (var reader = new StringReader(Encoding.Unicode.GetString(filelist.Data)))
            {
                while (true)
                {
                    var line = reader.ReadLine();
                    if (line == null) break;
                    yield return CreateCommonFileFrom(line);
                }
            }
        }

        private IEnumerable<ICommonFile> GetFiles(string username, int deviceSerialNumber, DownloadFilesV2CatalogType catalogType, IEnumerable<string> filenames)
        {
            // One request per filename, each asking from offset 0 with length 0.
            var resp = _dataLoader.GetCommonFiles(filenames.Select(filename => new CommonFileRequestV4
            {
                SerialNumber = deviceSerialNumber,
                Username = username,
                CatalogType = catalogType,
                Filename = filename,
                Offset = 0,
                Length = 0
            }), null);
            // The mapping is lazy and runs only when the caller enumerates the result. A non-empty
            // Username in a response marks the file as owned by that user.
            return resp.Select(file =>
            {
                var commonFile = new CommonFile
                {
                    Name = file.Filename,
                    Size = file.Length,
                    Content = file.Data
                };
                if (!string.IsNullOrEmpty(file.Username))
                {
                    commonFile.ParentName = file.Username;
                    commonFile.ParentType = ObjectType.User;
                }
                return commonFile;
            });
        }

        /// <summary>
        /// Packs pieces of consecutive files into batches holding at most UploadPortionSize content
        /// bytes each. Example with UploadPortionSize 100, file A of 150 bytes and B of 30: A
        /// 0..100 fills a batch, which is sent at once. Then A 100..150 is marked Completed, B gets
        /// length min(100-50, 30)=30, and those two requests are sent together at the end.
        /// </summary>
        private void PutFiles(int deviceSerialNumber, DownloadFilesV2CatalogType catalogType, IEnumerable<CommonFile> files, string username = null)
        {
            if (files == null) return;
            var requests = new List<CommonFileRequestV4>();
            using (var e = files.GetEnumerator())
            {
                // An empty sequence sends nothing.
                if (!e.MoveNext()) return;
                var file = e.Current;
                var totalFilesize = 0;
                var offset = 0;
                while (true)
                {
                    // Room left in the current batch.
                    var chunk = UploadPortionSize - totalFilesize;
                    // The smaller of the room left and the file's unsent bytes. A zero-size file
                    // yields length 0, null content and Completed true.
                    var length = chunk < file.Size - offset ? chunk : file.Size - offset;
                    // Completed is set only on the request that carries the file's last bytes. An
                    // explicit username overrides each file's ParentName.
                    var request = new CommonFileRequestV4
                    {
                        SerialNumber = deviceSerialNumber,
                        Username = username ?? file.ParentName,
                        CatalogType = catalogType,
                        Filename = file.Name,
                        Offset = offset,
                        Length = length,
                        Content = (length <= 0 ? null : file.Content.Skip(offset).Take(length).ToArray()),
                        Completed = (offset + length == file.Size)
                    };

                    requests.Add(request);
                    offset += length;
                    totalFilesize += length;

                    if (totalFilesize >= UploadPortionSize)
                    {
                        // ToList enumerates the loader's result in full; its values are discarded.
                        _dataLoader.PutCommonFiles(requests, null).ToList();
                        totalFilesize = 0;
                        requests.Clear();
                    }
                    // Only a fully queued file lets the loop advance. Otherwise it continues with
                    // the same file in the fresh batch.
                    if (offset == file.Size)
                    {
                        if (!e.MoveNext())
                        {
                            // Sends the last, partly filled batch.
                            if (requests.Any())
                            {
                                _dataLoader.PutCommonFiles(requests, null).ToList();
                                requests.Clear();
                            }
                            break;
                        }
                        file = e.Current;
                        offset = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Expects colon-separated fields: name, a ddMMyyHHmmss timestamp, size, hash and owner.
        /// Fewer than five fields throws IndexOutOfRangeException, and a malformed date or size
        /// throws FormatException. A name containing ':' would shift the fields.
        /// </summary>
        private static CommonFile CreateCommonFileFrom(string line)
        {
            var vals = line.Split(':');
            var commonFile = new CommonFile
            {
                Name = vals[0],
                ModificationDateTime = DateTime.ParseExact(vals[1], "ddMMyyHHmmss", null),
                Size = int.Parse(vals[2]),
                Hash = vals[3]
            };
            if (!string.IsNullOrEmpty(vals[4]))
            {
                commonFile.ParentName = vals[4];
                commonFile.ParentType = ObjectType.User;
            }
            return commonFile;
        }

        /// <summary>
        /// Only the four device file types have a catalog. Any other value, including ones used for
        /// user files, throws ArgumentOutOfRangeException.
        /// </summary>
        private DownloadFilesV2CatalogType GetCatalogType(CommonFileType fileType)
        {
            switch (fileType)
            {
                case CommonFileType.DeviceIn: return DownloadFilesV2CatalogType.DevFiles;
                case CommonFileType.DeviceOut: return DownloadFilesV2CatalogType.FromDevFiles;
                case CommonFileType.DeviceConf: return DownloadFilesV2CatalogType.Conf;
                case CommonFileType.DeviceMessage: return DownloadFilesV2CatalogType.Messages;
                default:
                    throw new ArgumentOutOfRangeException("fileType", fileType, null);
            }
        }
    }
}
