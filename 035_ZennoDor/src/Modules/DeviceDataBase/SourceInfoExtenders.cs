using System;
using System.Collections.Generic;
using System.IO;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataBase
{
    /// <summary>
    /// What the data base module hands the storage to describe the sources it finds (written from its calls).
    /// </summary>
    public static class SourceInfoExtenders
    {
        /// <summary>
        /// An <see cref="AddSourceInfoDelegate"/>: adds to the list the description of one file of a device's data or routes.
        /// The storages pass the file's name or its full path, and its time, by which the readers order a device's sources.
        /// </summary>
        public static void AddSourceInfo(List<SourceInfo> sources, string fileName, long size, DateTime date, int serialNumber,
            BinFormatType format, SourceType sourceType, IZennoDor shell)
        {
            sources.Add(new SourceInfo(sourceType)
            {
                filesCount = 1,
                fileName = Path.GetFileName(fileName),
                fullFileName = fileName,
                fileLength = size,
                fileWriteDateTime = date,
                dateTime = date,
                binFormatType = format
            });
        }
    }
}
