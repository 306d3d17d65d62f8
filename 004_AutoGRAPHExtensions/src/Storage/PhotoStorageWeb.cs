/*
 * Lists JPEG photo files for a device serial over a UTC time range by walking per-day folders
 * under the configured photo roots. For each day it takes the first root where the folder
 * root/serial (7 digits)/Year_YYYY/Mon_MM/Date_DD exists, parses file names into PhotoInfo, then
 * keeps those inside the range, one per file name. Fetching a single photo's bytes always returns
 * null.
 */
using GarraTix;
using DBLayer;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutoGRAPH.Extensions.Storage
{
    internal class PhotoStorageWeb : IPhotoStorage
    {
        private readonly ISystemParams systemParams;
        private readonly ILogger logger;

        public PhotoStorageWeb(ISystemParams systemParams, ILogger logger)
        {
            this.systemParams = systemParams;
            this.logger = logger;
        }

        public List<PhotoInfo> EnumPhotoFiles(int serialNo, DateTime sdUTC, DateTime edUTC, string SerialNoFormat)
        {
            var files = new List<PhotoInfo>();
            if (systemParams.Directories.Photo.Length == 0)
            {
                logger.Debug("PhotoFileController.Load ({0},{1}): Directory not set or not exist", sdUTC, edUTC);
                return files;
            }
            // Days start at sdUTC's date; when edUTC has a time of day the loop also visits the
            // following date, whose files the range filter below then removes.
            for (var d = sdUTC.Date; d < edUTC.AddDays(1); d = d.AddDays(1))
                files.AddRange(enumFiles(serialNo, d.Date));
            // Files with the same name found on different days are reduced to the first one seen.
            return files.Where(p => sdUTC <= p.DT && p.DT <= edUTC).GroupBy(p => Path.GetFileName(p.FullFileName)).Select(p => p.First()).ToList();
        }

        private PhotoInfo[] enumFiles(int serial, DateTime dateUTC)
        {
            // Serial 42 becomes folder "0000042"; roots are tried in configured order and later
            // roots are ignored once one matches.
            var photoDir = systemParams.Directories.Photo
              .Select(dir => Path.Combine(dir, serial.ToString("D7"), "Year_" + dateUTC.Year, "Mon_" + dateUTC.Month.ToString("D2"), "Date_" + dateUTC.Day.ToString("D2")))
              .FirstOrDefault(Directory.Exists);
            if (photoDir == null)
                return new PhotoInfo[0];
            // The pattern matches both .jpg and .jpeg; names that ParsePhotoFileName rejects with
            // null are dropped.
            return Directory.EnumerateFiles(photoDir, "*.jp*g")
              .Select(fileName => PhotoInfo.ParsePhotoFileName(Path.GetFileName(fileName), fileName, serial))
              .Where(p => p != null)
              .ToArray();
        }

        public byte[] GetPhoto(int serialNo, DateTime photoUDT, int cameraNum) => null;
    }
}
