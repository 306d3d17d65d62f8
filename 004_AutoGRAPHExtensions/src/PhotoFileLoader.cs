/*
 * Finds and reads photo files kept under one or more root folders from the system parameters, laid
 * out by device serial and capture day. GetFileNames walks each day of a UTC range. For each day
 * it takes the files from the first root that has that day's folder, then keeps those whose
 * Created time falls inside the range. GetFiles looks up the returned names across all roots and
 * gives either the raw bytes or a thumbnail 90 pixels wide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DBLayer;
using NLog;
using Shared;

namespace AutoGRAPH.Extensions
{
    class PhotoFileLoader: IPhotoFileLoader
    {
        private readonly ILogger logger;
        private readonly ISystemParams sysParams;

        private const int THUMB_WIDTH = 90;

        /// <summary>
        /// The roots are read from the system parameters on every access, so changes show up on the
        /// next call.
        /// </summary>
        private string[] photoDirs => sysParams.Directories.Photo;

        public PhotoFileLoader(ILogger logger, ISystemParams sysParams)
        {
            this.sysParams = sysParams;
            this.logger = logger;
        }

        private PhotoFileItem[] enumFiles(int serial, DateTime dateUTC)
        {
            foreach (string photoDir in photoDirs)
            {
                // For serial 42, month 3 and day 7 the folder is
                // <root>\0000042\Year_<year>\Mon_03\Date_07.
                var dir = Path.Combine(photoDir, serial.ToString("D7"),
                    "Year_" + dateUTC.Year.ToString(),
                    "Mon_" + dateUTC.Month.ToString("D2"),
                    "Date_" + dateUTC.Day.ToString("D2"));

                if (Directory.Exists(dir))
                {
                    // The first root with that day's folder wins, and later roots are not searched
                    // for that day; names are stored relative to the root, and empty files are
                    // dropped.
                    return Directory.EnumerateFiles(dir, "*.jp*g")
                        .Select(fileName => new PhotoFileItem(new FileInfo(fileName), fileName.Substring(photoDir.Length + 1)))
                        .Where(p => p.Length > 0)
                        .ToArray();
                }
            }
            return new PhotoFileItem[0];
        }

        public PhotoFileItem[] GetFileNames(int serial, DateTime sdUTC, DateTime edUTC)
        {
            if (photoDirs.Length == 0)
            {
                logger.Debug("PhotoFileLoader.Load ({0},{1}): Directory not set or not exist", sdUTC, edUTC);
                return new PhotoFileItem[0];
            }

            DateTime dt = sdUTC.Date;
            List<PhotoFileItem> items = new List<PhotoFileItem>();
            // Days are walked from the start date's midnight while before the end plus one day: a
            // start at 10:00 on day 1 and an end at 02:00 on day 3 visit days 1, 2 and 3, and the
            // exact times are applied below.
            while (dt < edUTC.AddDays(1))
            {
                items.AddRange(enumFiles(serial, dt.Date));
                dt = dt.AddDays(1);
            }

            // Both bounds are inclusive, and GroupBy keeps the first item for each file name.
            return items.Where(p => sdUTC <= p.Created && p.Created <= edUTC)
                .GroupBy(p => p.FileName)
                .Select(p => p.First())
                .ToArray();
        }

        public Dictionary<string, byte[]> GetFiles(bool isThumbnail, params string[] fileNames)
        {
            if (photoDirs.Length == 0)
            {
                throw new WebAccessException("Directory not set or not exist");
            }
            Dictionary<string, byte[]> res = new Dictionary<string, byte[]>();
            // Distinct prevents a duplicate-key exception on Add; names with wildcards are skipped
            // so that one request cannot match many files.
            foreach (string fn in fileNames.Distinct().ToArray())
            {
                if (fn != null && fn.IndexOfAny(new[] { '*', '?' }) >= 0)
                {
                    continue;
                }
                foreach (string photoDir in photoDirs)
                {
                    // Each root is searched at every depth, and isInsideDir keeps only hits that
                    // resolve under that root; the first root with a hit wins, and names with no
                    // hit are simply absent from the result.
                    string fileName = Directory.EnumerateFiles(photoDir, fn, SearchOption.AllDirectories)
                        .Where(p => isInsideDir(photoDir, p))
                        .FirstOrDefault();
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        res.Add(fn, isThumbnail ? prepareImage(fileName) : File.ReadAllBytes(fileName));
                        break;
                    }
                }
            }
            return res;
        }
        
        private static bool isInsideDir(string baseDir, string fileName)
        {
            // The trailing separator stops sibling folders from matching: root C:\Photos becomes
            // C:\Photos\, so C:\PhotosOld\a.jpg is rejected, and the comparison ignores case.
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fileName).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private byte[] prepareImage(string fileName)
        {
            using (Image img = Image.FromFile(fileName))
            {
                // Images no wider than the thumbnail are returned unchanged as the file's own
                // bytes.
                if (img.Width <= THUMB_WIDTH)
                {
                    return File.ReadAllBytes(fileName);
                }

                MemoryStream ms = new MemoryStream();
                // Height keeps the aspect ratio and is truncated: a 1920 by 1080 image gives 90 /
                // 1920 * 1080 = 50.625, so the thumbnail is 90 by 50.
                int height = (int)(90 / ((double)img.Width) * img.Height);
                using (Bitmap bmp = new Bitmap(THUMB_WIDTH, height))
                {
                    using (Graphics gr = Graphics.FromImage(bmp))
                    {
                        // Only drawing and encoding failures are caught, and they put a null value
                        // into GetFiles' result; an image that cannot be opened throws out of
                        // GetFiles.
                        try
                        {
                            gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            gr.DrawImage(img,
                                new Rectangle(0, 0, bmp.Width, bmp.Height),
                                new Rectangle(0, 0, img.Width, img.Height),
                                GraphicsUnit.Pixel);
                            bmp.Save(ms, ImageFormat.Jpeg);
                            ms.Position = 0;
                            return ms.ToArray();
                        }
                        catch (Exception e)
                        {
                            logger.Error("{0}\tPhotoFileLoader/getFile ({1}): {2}", "", fileName, e.Message);
                            logger.Warn("{0}\tPhotoFileLoader/getFile ({1}): {2}", "", fileName, e.StackTrace);
                            return null;
                        }
                    }
                }
            }
        }

    }
}
