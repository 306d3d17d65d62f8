using System.Collections.Generic;
using System.IO;
using System.Linq;
using BINParser;
using GarraTix;

namespace ZennoDor.UI.Storage
{
   public partial class LocalDiskStorage
   {
      /// <summary>
      /// The records each request asks for, from the device's file in the data folder (the folder and file names that
      /// 054's DataDiskWriter writes), every record in its place (the handler reads CRCValid); a file that is not there gives none.
      /// </summary>
      public Dictionary<ReadRecordRequest, List<DeviceRecord>> ReadRecords(GarraTix.IZennoDor shellProvider, ReadRecordRequest[] requests, string dataFolder)
      {
         return requests.ToDictionary(r => r, r =>
         {
            string path = Path.Combine(dataFolder, r.serialNo.ToString("D7"), r.fileName);
            return File.Exists(path) ? AbstractLoader.LoaderByFileName(path, r.entriesOffset, r.entriesToRead, false).Items : new List<DeviceRecord>();
         });
      }
   }
}
