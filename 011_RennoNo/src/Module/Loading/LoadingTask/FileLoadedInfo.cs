using System;
using ServerProtocol.Structure;

namespace RennoNo.Module.Loading.LoadingTask
{
   /// <summary>
   /// Describes one downloaded file. Its sizes are kept separately as the size on the client, the
   /// size on the server, and the bytes actually received.
   /// </summary>
   public class FileLoadedInfo
   {
      public FileLoadedInfo(Int32 deviceSerialNumber, DateTime date, String fileName, Int32 sizeOnClient, Int32 sizeOnServer, Int32 receivedBytes, LogFileType type)
      {
         DeviceSerialNumber = deviceSerialNumber;
         Date = date;
         Type = type;
         FileName = fileName;
         SizeOnClient = sizeOnClient;
         SizeOnServer = sizeOnServer;
         ReceivedBytes = receivedBytes;
      }

      /// <summary>
      /// A file with no binary data records zero received bytes rather than failing.
      /// </summary>
      public FileLoadedInfo(BinaryFile binaryFile, LogFileType type)
         : this(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Name, binaryFile.SizeOnClient, binaryFile.SizeOnServer, binaryFile.BinaryData?.Length ?? 0, type)
      {
      }

      /// <summary>
      /// A photo taken from the device (012's photo tasks report it so): its shot time, file name and size.
      /// </summary>
      public FileLoadedInfo(ServerProtocol.Universal.PhotoInfo photoInfo, LogFileType type)
         : this(photoInfo.DeviceSerial, photoInfo.ShotDateTime, photoInfo.GetFilename(), photoInfo.Size, photoInfo.Size, photoInfo.Data?.Length ?? 0, type)
      {
      }

      /// <summary>
      /// A device's log or tachograph file (012's additional loading tasks report it so): it names no device, so the
      /// serial number stays 0, as the loaded-file message of such a file keeps it.
      /// </summary>
      public FileLoadedInfo(ServerProtocol.Universal.ICommonFile commonFile, LogFileType type)
         : this(0, commonFile.ModificationDateTime, commonFile.Name, 0, commonFile.Size, commonFile.Content?.Length ?? 0, type)
      {
      }

      public Int32 DeviceSerialNumber { get; private set; }
      public DateTime Date { get; private set; }
      public LogFileType Type { get; private set; }
      public String FileName { get; private set; }
      public Int32 SizeOnClient { get; private set; }
      public Int32 SizeOnServer { get; private set; }
      public Int32 ReceivedBytes { get; private set; }
   }
}
