/*
 * Holds the name, size and last-modified time of one file on a device as plain mutable properties
 * with no checks. FileMileage keeps three such records for the files before, within and after an
 * analysis period.
 */
using System;

namespace ZennoDor.Modules.TechControl
{
    public class DeviceFileInfo
    {
        #region Свойства

        private string fileName;
        /// <summary>
        /// Имя файла на устройстве.
        /// </summary>
        public string FileName
        {
            get => fileName;
            set => fileName = value;
        }

        private long fileSize;
        /// <summary>
        /// Размер файла на устройстве.
        /// </summary>
        public long FileSize
        {
            get => fileSize;
            set => fileSize = value;
        }

        private DateTime fileLastModifiedTime;
        /// <summary>
        /// Время последней модификации файла на устройстве.
        /// </summary>
        public DateTime FileLastModifiedTime
        {
            get => fileLastModifiedTime;
            set => fileLastModifiedTime = value;
        }
        #endregion

        /// <summary>
        /// Leaves FileName null, FileSize 0 and FileLastModifiedTime at DateTime.MinValue until the
        /// properties are set.
        /// </summary>
        public DeviceFileInfo()
        {
        }

        public DeviceFileInfo(string fileName, long fileSize, DateTime fileLastModifiedTime)
        {
            FileName = fileName;
            FileSize = fileSize;
            FileLastModifiedTime = fileLastModifiedTime;
        }
    }
}
