/*
 * Loads a stored camera photo from disk. It builds a folder path from the configured photo folder,
 * the serial number and the photo's month, then looks for a file whose name comes from the photo
 * time and camera number. It returns the file's bytes, or null when no folder is set, the folder
 * or file is missing, or an error occurs and is logged.
 */
using System;
using System.IO;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.UI.Classes
{
    public class PhotoStorage : ZennoDor.Classes.PhotoStorage
    {
        #region Constructors

        public PhotoStorage(GlobalSettings globalSettings) : base(globalSettings) {}

        #endregion

        #region Overrides of PhotoStorage

        public override byte[] GetPhoto(int serialNo, DateTime photoUDT, int cameraNum)
        {
            string photoFolder = getPhotoFolder;
            if (!string.IsNullOrWhiteSpace(photoFolder))
            {
                try
                {
                    // The serial number is zero-padded to five digits, for example 42 becomes
                    // 00042, and a yyyy-MM month subfolder is appended.
                    string folderPath = string.Format(@"{0}\{1:d5}\{2:yyyy-MM}", photoFolder, serialNo, photoUDT);

                    if (Directory.Exists(folderPath))
                    {
                        // The \T in the format is a literal T. The pattern has no wildcards, so it
                        // matches only the exact name, built down to the second, plus the camera
                        // number.
                        FileInfo info = new DirectoryInfo(folderPath)
                            .GetFiles(string.Format(@"{0:yyMMdd\THHmmss}_{1}.jpg", photoUDT, cameraNum), SearchOption.TopDirectoryOnly).FirstOrDefault();
                        if (info != null)
                        {
                            return File.ReadAllBytes(info.FullName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, and execution falls through to return null.
                    GlobalSettings.LogError(ex.Message);
                }
            }

            return null;
        }

        #endregion
    }
}
