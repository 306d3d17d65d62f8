/*
 * Base photo store whose retrieval methods all return null or an empty list; they are virtual so a
 * derived class can supply real lookups. getPhotoFolder finds the DeviceDataHandler module among
 * the installed modules in the global settings and returns the first photo folder name it reports.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZennoDor.Modules;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Classes
{
    public class PhotoStorage : IPhotoStorage
    {
        GlobalSettings hdm;

        protected string getPhotoFolder
        {
            get
            {
                var deviceDataHandler = hdm.installedModules.FirstOrDefault(a => a.Module is Modules.DeviceDataHandler.DeviceDataHandler);
                // Yields null when no installed module is a DeviceDataHandler, and again below
                // when it reports no folder list, so callers must handle a missing folder.
                if (deviceDataHandler == null) return null;
                var photoFolderNames = deviceDataHandler.ShellProvider.DeviceDataHandler.GetPhotoFolders();
                if (photoFolderNames == null) return null;

                return photoFolderNames.First();
            }
        }

        public PhotoStorage(GlobalSettings globalSettings) { hdm = globalSettings; }

        public virtual byte[] GetPhoto(bool isThumbnail, string fileName)
        {
            return null;
        }

        public virtual Task<byte[]> GetPhotoAsync(int serialNo, string fileName)
        {
            return Task.FromResult<byte[]>(null);
        }

        public virtual Task<byte[]> GetPhotoByRelativePathAsync(bool isThumbnail, string fileName)
        {
            return Task.FromResult<byte[]>(null);
        }

        public virtual List<PhotoInfo> EnumPhotoFiles(int serialNo, DateTime sdUTC, DateTime edUTC, string SerialNoFormat)
        {
            return new List<PhotoInfo>();
        }
        public virtual byte[] GetPhoto(int serialNo, DateTime photoUDT, int cameraNum)
        {
            return null;
        }

    }
}
