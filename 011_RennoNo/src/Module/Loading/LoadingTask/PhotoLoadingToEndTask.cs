/*
 * Loads GPS-module photos for each device, from a start a whole number of weeks back up to the
 * current UTC time. It always runs in Delta mode and reports no snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

namespace RennoNo.Module.Loading.LoadingTask
{
   public class PhotoLoadingToEndTask : PhotoLoadingTaskBase
   {
      private readonly bool _disallowDownloadOldData;
      private readonly int _ageOfOldData;

      public PhotoLoadingToEndTask(IPhotoLoader photoLoader, IPhotoProvider photoProvider, IPhotoDirectoryLocker directoryLocker,
         IEnumerable<Int32> devices, Boolean disallowDownloadOldData, int ageOfOldData)
         : base(photoLoader, photoProvider, directoryLocker, devices, LoadingMode.Delta)
      {
         _disallowDownloadOldData = disallowDownloadOldData;
         _ageOfOldData = ageOfOldData;
      }

      protected override IEnumerable<PhotoInfo> PreparePhotoInfos()
      {
         // The start is counted back from today's UTC midnight, then toTime moves on to now. With
         // old data disallowed and ageOfOldData 3, the window starts 21 days before midnight;
         // otherwise it starts 14 days before.
         DateTime toTime = DateTime.UtcNow.Date;
         DateTime fromTime = toTime.AddDays(-7*(_disallowDownloadOldData ? _ageOfOldData : 2));
         toTime = DateTime.UtcNow;

         return PhotoLoader.GetPhotoList(Devices.Select(d => new PhotoRequest(d, PhotoSource.GpsModule, fromTime, toTime)), ResetEvent);
      }

      protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
      {
         return null;
      }
   }
}
