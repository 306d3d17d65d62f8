/*
 * Appends chunks of downloaded device data to files under a root data directory and returns the
 * request that continues the download. Write builds the target path with getFileName and creates
 * its folder. It then appends the bytes with up to five attempts and records the new file length
 * in fileSizes. Next it logs the chunk, with an MD5 of the whole file when rehashing is on, and
 * raises WriteCompleted. Rename uses the same path rule to change a file's extension, and the
 * fileSizes map and hasher are shared by all calls on one instance.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using NLog;

namespace DataLoader
{
    public sealed class DataDiskWriter : IDataWriter
    {
        private const string LOG_CANT_RENAME = "Can't rename file {0} to {1}: {2}";
        private const string LOG_CANT_CREATE_DIR = "Can't create directory {0}: {1}";
        private const string LOG_FILE_SOMEBODY_CHANGED = "{0}\t{1}\tSomebody change file (old length={2}, new length={3}, diff={4})";
        private const string LOG_CANT_WRITE_TRY = "{0}\tCan't write to {1} ({2}), trying again after 100 ms";
        private const string LOG_CANT_WRITE_DATA = "{0}\tCan't write data to {1}";

        public OnWriteCompleted WriteCompleted { get; set; }
        private readonly string DataDirectory;
        private readonly HashAlgorithm hasher = MD5.Create();
        /// <summary>
        /// Last known length of each file this instance wrote, keyed by full path; a different
        /// length found on the next write means the file changed in between.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> fileSizes = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Takes the first six digits of a file name as three pairs, which getFileName writes back
        /// in reverse order.
        /// </summary>
        private static readonly Regex rxFILENAME = new Regex(@"(\d{2})(\d{2})(\d{2})", RegexOptions.None);
        private readonly bool IsRehashFiles;
        private readonly NLog.ILogger logger;

        public DataDiskWriter(string DataDirectory, bool rehashFiles, ILogger logger)
        {
            this.DataDirectory = DataDirectory;
            IsRehashFiles = rehashFiles;
            this.logger = logger;

            // A failure to create the root only logs a warning; the instance is still built, and
            // Write tries again for each device folder.
            if (!Directory.Exists(DataDirectory))
            {
                try
                {
                    Directory.CreateDirectory(DataDirectory);
                }
                catch (Exception e1)
                {
                    logger.Warn(LOG_CANT_CREATE_DIR, DataDirectory, e1.Message);
                }
            }
        }

        /// <summary>
        /// Builds the full path for a chunk. Example: ID 28888, FileName "040517", xBIN without
        /// IsSBIN and an empty subdir give DataDirectory\0028888\0028888-170504.bin. A relative
        /// subdir becomes a folder after the device folder. A rooted subdir replaces DataDirectory,
        /// giving subdir\0028888\0028888-170504.bin. Any file type other than xBIN and ROUTE yields
        /// null.
        /// </summary>
        private string getFileName(ResponseData data, string subdir, RequestedFileType fileType)
        {
            string _deviceId = data.ID.ToString("D7");
            var _m_filename = rxFILENAME.Match(data.FileName);
            string _filename = _m_filename.Groups[3].Value + _m_filename.Groups[2].Value + _m_filename.Groups[1].Value;

            string extension = "";
            switch (fileType)
            {
                case RequestedFileType.xBIN:
                    extension = data.Flags.HasFlag(ServerFlags.IsSBIN) ? "sbin" : "bin";
                    break;
                case RequestedFileType.ROUTE:
                    extension = "route";
                    break;
                default:
                    return null;
            }


            if (string.IsNullOrEmpty(subdir) || !Path.IsPathRooted(subdir))
            {
                string _dir = Path.Combine(DataDirectory, _deviceId);
                // Format slots: {0} is the device folder, {5} a separator, {4} the subdir plus a
                // separator or nothing, then the ID, the reordered date and the extension.
                return string.Format("{0}{5}{4}{1}-{2}.{3}", _dir, _deviceId, _filename, extension, string.IsNullOrEmpty(subdir) ? "" : subdir + Path.DirectorySeparatorChar, Path.DirectorySeparatorChar);
            }
            else
            {
                return Path.Combine(subdir, _deviceId, string.Format("{0}-{1}.{2}", _deviceId, _filename, extension));
            }
        }

        /// <summary>
        /// Returns true when the file does not exist, since there is nothing to rename, and returns
        /// false only when the delete or move throws.
        /// </summary>
        bool IDataWriter.Rename(ResponseData data, string subdir, RequestedFileType requestedFileType, string newExtension)
        {
            string _fullFilePath = getFileName(data, subdir, requestedFileType);
            if (File.Exists(_fullFilePath))
            {
                var _newFilePath = Path.ChangeExtension(_fullFilePath, newExtension);
                try
                {
                    // A file that already holds the new name is removed first, because File.Move
                    // fails when the destination exists.
                    if (File.Exists(_newFilePath)) File.Delete(_newFilePath);
                    File.Move(_fullFilePath, _newFilePath);
                    return true;
                }
                catch (Exception e)
                {
                    logger.Warn(LOG_CANT_RENAME, _fullFilePath, _newFilePath, e.Message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the continuation request when the chunk was appended, or null when the folder
        /// can't be created or all five attempts fail.
        /// </summary>
        RequestData IDataWriter.Write(ResponseData data, string subdir, RequestedFileType requestedFileType)
        {
            string _fullFilePath = getFileName(data, subdir, requestedFileType);
            string _dir = Path.GetDirectoryName(_fullFilePath);

            if (!Directory.Exists(_dir))
            {
                try
                {
                    Directory.CreateDirectory(_dir);
                }
                catch (Exception e1)
                {
                    logger.Warn(LOG_CANT_CREATE_DIR, _dir, e1.Message);
                    return null;
                }
            }

            RequestData _=data.Continue();
            // attempt-- > 0 runs the loop body at most five times (5 down to 1); each failed
            // attempt waits 300 ms before the next.
            int attempt = 5;
            bool success = false;
            while (attempt-- > 0)
            {
                try
                {
                    int length = 0;
                    // Append mode puts the stream at the end, so each call adds the chunk after
                    // what is already there; FileShare.Read lets other readers open the file
                    // meanwhile.
                    using (FileStream file = new FileStream(_fullFilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                    {
                        int oldLength;
                        if (fileSizes.TryGetValue(_fullFilePath, out oldLength))
                        {
                            var newLength = new FileInfo(_fullFilePath).Length;
                            // Only differing, non-zero lengths are reported. Example: recorded
                            // 4096 but now 4000 logs a diff of -96.
                            if (oldLength != newLength && newLength > 0)
                                logger.Warn(LOG_FILE_SOMEBODY_CHANGED, data.ID, Path.GetFileName(_fullFilePath), oldLength, newLength, newLength - oldLength);
                        }

                        length = data.Data.Length;
                        file.Write(data.Data, 0, length);
                        // Flush(true) pushes the buffers through to disk before the length is read
                        // back below.
                        file.Flush(true);
                        file.Close();
                    }
                    // The chunk is in the file now, so a failure below must not append it again.
                    success = true;

                    // The length is read back from disk, not summed, so fileSizes matches what the
                    // next call will see.
                    int newLen = (int)new FileInfo(_fullFilePath).Length;
                    fileSizes.AddOrUpdate(_fullFilePath, f => newLen, (f, o) => newLen);

                    if (IsRehashFiles)
                    {
                        string hash;
                        // The shared MD5 instance is locked so that concurrent writes don't use it
                        // at once; the hash covers the whole file and is written as lowercase hex.
                        lock (hasher)
                            hash = hasher.ComputeHash(File.ReadAllBytes(_fullFilePath)).Select(p => p.ToString("x2")).Aggregate((acc, sel) => acc + sel);
                        logger.Trace("{0}\t{1}\t+{2}\t{3}", data.ID, Path.GetFileName(_fullFilePath), length, hash);
                    }
                    else
                    {
                        logger.Trace("{0}\t{1}\t+{2}", data.ID, Path.GetFileName(_fullFilePath), length);
                    }

                    // The handler gets the device folder built with an empty subdir, so it points
                    // under the root even when the chunk went to another subdir; it also gets the
                    // real path and the bytes.
                    WriteCompleted?.Invoke(data.ID, Path.GetDirectoryName(getFileName(data, "", requestedFileType)), _fullFilePath, data.Data);
                    data.Data = null;
                }
                catch (Exception e)
                {
                    // Once the append is done, only the later steps can have thrown, so the loop
                    // ends instead of retrying and the write still counts as a success.
                    if (success)
                    {
                        data.Data = null;
                        break;
                    }
                    logger.Warn(LOG_CANT_WRITE_TRY, data.ID, _fullFilePath, e.Message);
                    Thread.Sleep(300);
                    continue;
                }

                break;
            }

            if (success)
                return _;

            logger.Warn(LOG_CANT_WRITE_DATA, data.ID, _fullFilePath);
            return null;
        }

        /// <summary>
        /// Identifies the writer by its root directory.
        /// </summary>
        public override string ToString()
        {
            return DataDirectory;
        }

    }
}
