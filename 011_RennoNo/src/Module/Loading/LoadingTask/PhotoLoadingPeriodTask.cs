/*
 * Loads photos from the GPS module of every listed device for one fixed time window given at
 * construction. It also supplies its own directory-locking call and reports no snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

namespace RennoNo.Module.Loading.LoadingTask
{
   public class PhotoLoadingPeriodTask : PhotoLoadingTaskBase
    {
       private readonly DateTime fromTime;
       private readonly DateTime toTime;

       public PhotoLoadingPeriodTask(IPhotoLoader photoLoader, IPhotoProvider photoProvider, IPhotoDirectoryLocker directoryLocker,
          IEnumerable<Int32> devices, DateTime fromDateTime, DateTime toDateTime, LoadingMode loadingMode)
         : base(photoLoader, photoProvider, directoryLocker, devices, loadingMode)
      {
         this.fromTime = fromDateTime;
         this.toTime = toDateTime;
      }

      protected override IEnumerable<PhotoInfo> PreparePhotoInfos()
      {
         // Each device gets one request with the same source and the same window; ResetEvent is
         // handed to the loader with them.
         return PhotoLoader.GetPhotoList(Devices.Select(d => new PhotoRequest(d, PhotoSource.GpsModule, fromTime, toTime)), ResetEvent);
      }

       protected override object LockDeviceDirectory(Int32 serialNumber)
      {
         // Directory locking is overridden here with fixed 120 ms and 30 minute spans;
         // PhotoLoadingToEndTask keeps the inherited locking.
         return DirectoryLocker.LockDeviceDirectory(serialNumber, TimeSpan.FromMilliseconds(120), TimeSpan.FromMinutes(30), ResetEvent);
      }

      protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
      {
         // This task keeps no snapshot, so null is returned.
         return null;
      }
   }
}
