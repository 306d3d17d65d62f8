/*
 * Stores and loads program data on the local file system. Objects go through SharpSerializer in
 * XML or binary form, element stores are handed to the storage helper, and KML documents are
 * written either as plain XML or as a one-entry zip. When a KML file is saved to a path, its NTFS
 * alternate data streams are read before the write and put back on the written file afterwards.
 * The remaining members list schema files under the configured directory and collect source and
 * route files from subfolders named by seven-digit header ids, and record reads are limited to
 * those subfolders.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.IZennoDor;
using FileExtenders = GarraTix.FileExtenders;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.Storage;
using BINParser;
using Ionic.Zip;
using KML;
using Newtonsoft.Json;
using NLog;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Trinet.Core.IO.Ntfs;

namespace ZennoDor.UI.Storage
{
   public partial class LocalDiskStorage : IStorage
   {
      private readonly ILogger logger;
      private readonly StorageHelper storageHelper;
      /// <summary>
      /// Used when useText is true, and always by the stream-based Save, which has no format
      /// choice.
      /// </summary>
      private readonly SharpSerializerXmlSettings xmlSettings;
      private readonly SharpSerializerBinarySettings binarySettings;
      /// <summary>
      /// Passed to every KMLFile that the two KMLLoad overloads build.
      /// </summary>
      private readonly Int32 kmlDefaultPointRadius;
      /// <summary>
      /// Root scanned by EnumSchemes; files here and one level down are listed.
      /// </summary>
      private readonly String schemaDirectory;
      /// <summary>
      /// Picks XML or binary settings from useText. A result that is not a T, including null, gives
      /// default(T) instead of a cast exception. path only appears in the log message.
      /// </summary>
      T IStorage.Load<T>(String path, Stream inputStream, Boolean useText)
      {
         logger.Debug("Load data" + path);
         Object obj = (useText ? new SharpSerializer(xmlSettings) : new SharpSerializer(binarySettings)).Deserialize(inputStream);
         if (!(obj is T))
            return default;
         return (T)obj;
      }

      /// <summary>
      /// Works like the stream overload, but deserializes from a string.
      /// </summary>
      T IStorage.Load<T>(String path, String data, Boolean useText)
      {
         logger.Debug("Load data from  name \"" + path + "\"" + data);
         Object obj = (useText ? new SharpSerializer(xmlSettings) : new SharpSerializer(binarySettings)).Deserialize(data);
         if (!(obj is T))
            return default;
         return (T)obj;
      }

      /// <summary>
      /// The helper's result is cast to T through Object, so the cast succeeds only when T matches
      /// the type the helper returns. cancelled is passed on by reference, so the helper can set
      /// it.
      /// </summary>
      T IStorage.AGDLoad<T>(String path, Stream s, IProgressStatus progress, ref Boolean cancelled, List<String> dataFilter=null)
      {
         return (T)(Object)storageHelper.ToElementsStore(s, progress, ref cancelled, dataFilter);
      }

      KMLFile IStorage.KMLLoad(String kmlName, String path)
      {
         // The file is read from path with the configured default point radius.
         return new KMLFile(path, kmlDefaultPointRadius);
      }

      KMLFile IStorage.KMLLoad(Stream kmlData)
      {
         return new KMLFile(kmlData, kmlDefaultPointRadius);
      }

      /// <summary>
      /// Reads every alternate data stream of an existing file into a dictionary keyed by stream
      /// name. A missing file, or any error, gives an empty dictionary and the error is logged at
      /// debug level, so callers can always pass the result on.
      /// </summary>
      private Dictionary<String, Byte[]> LoadAlternateStreams(String path)
      {
         if (File.Exists(path))
         {
            try
            {
               IList<AlternateDataStreamInfo> stream = FileSystem.ListAlternateDataStreams(new FileInfo(path));

               return stream.ToDictionary(e => e.Name, e =>
               {
                  // The buffer is sized from the size reported for the stream.
                  Byte[] data = new Byte[e.Size];

                  using (FileStream fs = e.OpenRead())
                  {
                     fs.Read(data, 0, data.Length);
                     fs.Close();
                  }
                  return data;
               });
            }
            catch (Exception ex)
            {
               logger.Debug("Error on loading file additional NTFS streams:" + ex.Message);
            }
         }
         return new Dictionary<String, Byte[]>();
      }

      /// <summary>
      /// Does nothing for null or empty input. Otherwise it first deletes every alternate stream
      /// already on the file, so only the given set remains. It then writes each entry whose value
      /// is not null; null entries are dropped. Errors are logged at debug level and not rethrown.
      /// </summary>
      private void SaveAlternateStreams(String path, Dictionary<String, Byte[]> files)
      {
         if ((files != null) && files.Any())
         {
            try
            {
               FileInfo info = new FileInfo(path);
               AlternateDataStreamInfo[] streamInfoArray = FileSystem.ListAlternateDataStreams(info).ToArray();
               for (Int32 i = 0; i < streamInfoArray.Length; i++)
                  streamInfoArray[i].Delete();
               foreach (KeyValuePair<String, Byte[]> pair in files.Where(e => e.Value != null))
               {
                  using (FileStream fs = FileSystem.GetAlternateDataStream(info, pair.Key, FileMode.Create).OpenWrite())
                  {
                     fs.Write(pair.Value, 0, pair.Value.Length);
                     fs.Close();
                  }
               }
            }
            catch (Exception ex)
            {
               logger.Debug("Error on saving file additional NTFS streams:" + ex.Message);
            }
         }
      }

      /// <summary>
      /// Serializes fully into memory before anything touches the target file. The overwrite flag
      /// is passed on as the tryUAC argument of the Write extension.
      /// </summary>
      void IStorage.Save(String name, Object data, Boolean useText, Boolean overwrite)
      {
         logger.Debug("Save data to \"" + name + "\"");
         MemoryStream output = new MemoryStream();
         (useText ? new SharpSerializer(xmlSettings) : new SharpSerializer(binarySettings)).Serialize(data, output);
         Byte[] buffer = output.ToArray();
         output.SetLength(0L);
         output.Close();
         buffer.Write(name, tryUAC: overwrite);
      }

      void IStorage.Save(Stream outputStream, Object data)
      {
         // The stream is neither rewound nor closed here; that is left to the caller.
         new SharpSerializer(xmlSettings).Serialize(data, outputStream);
      }

      void IStorage.AGDSave(GroupOrElementInfo[] data, Stream outputStream, IProgressStatus progress)
      {
         storageHelper.ToStream(data, outputStream, progress);
      }

      /// <summary>
      /// The streams must be captured before the new content is written. The callback that
      /// FileExtenders.Write receives gets the written file's info and restores them onto it.
      /// </summary>
      void IStorage.KMLSave(String kmlName, String path, KMLFile data, Boolean compress, Boolean overwrite)
      {
         Dictionary<String, Byte[]> streams = LoadAlternateStreams(path);
         MemoryStream stream = new MemoryStream();
         ((IStorage)this).KMLSave(stream, data, compress);
         Byte[] buffer = stream.ToArray();
         stream.SetLength(0L);
         stream.Close();
         FileExtenders.Write(buffer, path, info => SaveAlternateStreams(info.FullName, streams), overwrite);
      }

      /// <summary>
      /// With compress, the XML becomes the single entry doc.kml at best compression. Otherwise the
      /// XML is written straight to outputStream.
      /// </summary>
      void IStorage.KMLSave(Stream outputStream, KMLFile data, Boolean compress)
      {
         if (compress)
         {
            using (ZipFile file = new ZipFile(Encoding.GetEncoding(866)))
            {
               using (MemoryStream stream = new MemoryStream())
               {
                  file.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                  data.ToXDocument().Save(stream);
                  // Rewind so the entry reads the XML from the start. The zip reads the entry
                  // stream when file.Save runs, so the memory stream must stay open until then.
                  stream.Position = 0L;
                  file.AddEntry(@"doc.kml", stream);
                  file.Save(outputStream);
               }
               return;
            }
         }
         data.ToXDocument().Save(outputStream);
      }

      void IStorage.Delete(String path, Boolean overwrite)
      {
         // Only with overwrite is an access-denied failure retried through UACOperations. Without
         // it, every exception from the delete propagates.
         if (overwrite)
         {
            try
            {
               System.IO.File.Delete(path);
            }
            catch (UnauthorizedAccessException)
            {
               UACOperations.Delete(new String[] { path });
            }
         }
         else
            System.IO.File.Delete(path);
      }

      void IStorage.Move(String source, String target, Boolean overwrite)
      {
         // Same pattern as Delete: the UACOperations fallback is used only for
         // UnauthorizedAccessException when overwrite is set.
         if (overwrite)
         {
            try
            {
               System.IO.File.Move(source, target);
            }
            catch (UnauthorizedAccessException)
            {
               UACOperations.Move(source, target);
            }
         }
         else
            System.IO.File.Move(source, target);
      }

      /// <summary>
      /// A missing directory gives an empty sequence and a warning, not an exception.
      /// </summary>
      IEnumerable<String> IStorage.EnumSchemes()
      {
         if (!Directory.Exists(schemaDirectory))
         {
            logger.Warn("Directory \"{0}\" not found", schemaDirectory);
            return new String[0];
         }
         List<String> result = new List<String>();
         DirectoryInfo info = new DirectoryInfo(schemaDirectory);
         // Names ending in .srmd.srm are skipped, ignoring case, so both a.srmd.srm and A.SRMD.SRM
         // are left out.
         result.AddRange(info.GetFiles("*.srm", SearchOption.TopDirectoryOnly).Where(e => !e.Name.EndsWith(".srmd.srm", true, CultureInfo.InvariantCulture)).Select(e => e.FullName));
         DirectoryInfo[] infoArray = info.GetDirectories("*", SearchOption.TopDirectoryOnly);
         for (Int32 i = 0; i < infoArray.Length; i++)
         {
            DirectoryInfo info3 = infoArray[i];
            // Only direct subdirectories are searched. Here full paths containing decrypted.srm
            // are also dropped, and that test is ordinal and case-sensitive.
            result.AddRange(info3.GetFiles("*.srm", SearchOption.TopDirectoryOnly).Where(e => !e.Name.EndsWith(".srmd.srm", true, CultureInfo.InvariantCulture)).Select(e => e.FullName).Where(e => !e.Contains("decrypted.srm")));
         }
         return result;
      }

      public LocalDiskStorage(ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings xmlSettings, SharpSerializerBinarySettings binarySettings, Int32 kmlDefaultPointRadius, String schemaDirectory)
      {
         this.logger = logger;
         this.storageHelper = storageHelper;
         this.xmlSettings = xmlSettings;
         this.binarySettings = binarySettings;
         this.kmlDefaultPointRadius = kmlDefaultPointRadius;
         this.schemaDirectory = schemaDirectory;
      }

      /// <summary>
      /// For each header id, looks in a folder named by the id padded to seven digits, so 42 gives
      /// 0000042. Ids without a folder get no key in the result. addSource decides what goes into
      /// each list.
      /// </summary>
      Dictionary<Int32, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor shellProvider, Int32[] headerPelriMex, String path, AddSourceInfoDelegate addSource)
      {
         Dictionary<Int32, SourceInfo[]> result = new Dictionary<Int32, SourceInfo[]>();
         try
         {
            // A duplicate id makes Dictionary.Add throw. The outer catch logs it and returns only
            // the ids finished before that point.
            Int32[] numArray = headerPelriMex;
            for (Int32 i = 0; i < numArray.Length; i++)
            {
               Int32 h = numArray[i];
               DirectoryInfo info = new DirectoryInfo(Path.Combine(path, h.ToString("D7")));
               if (!info.Exists)
                  continue;
               List<SourceInfo> sources = new List<SourceInfo>();
               // Each file type is listed in its own try, so a failure on one type keeps the
               // others. The mapping is .tkds to TKDS raw, .bin to TKSERV_1x raw, and .tstr to
               // TKSERV_NT XML.
               try
               {
                  FileInfo[] infoArray = info.GetFiles("*.tkds");
                  Int32 num2 = 0;
                  if (num2 < infoArray.Length)
                  {
                     do
                     {
                        FileInfo info2 = infoArray[num2];
                        addSource(sources, info2.FullName, info2.Length, info2.LastWriteTimeUtc, h, BinFormatType.TKDS, SourceType.Raw, shellProvider);
                        num2++;
                     }
                     while (num2 < infoArray.Length);
                  }
               }
               catch (Exception exc)
               {
                  shellProvider.Logger.LogError("Source items gathering error", exc, Array.Empty<Object>());
               }
               try
               {
                  FileInfo[] infoArray = info.GetFiles("*.bin");
                  Int32 j = 0;
                  if (j < infoArray.Length)
                  {
                     do
                     {
                        FileInfo info3 = infoArray[j];
                        addSource(sources, info3.FullName, info3.Length, info3.LastWriteTimeUtc, h, BinFormatType.TKSERV_1x, SourceType.Raw, shellProvider);
                        j++;
                     }
                     while (j < infoArray.Length);
                  }
               }
               catch (Exception exc2)
               {
                  shellProvider.Logger.LogError("Source items gathering error", exc2, Array.Empty<Object>());
               }
               try
               {
                  FileInfo[] infoArray = info.GetFiles("*.tstr");
                  Int32 k = 0;
                  if (k < infoArray.Length)
                  {
                     do
                     {
                        FileInfo info4 = infoArray[k];
                        addSource(sources, info4.FullName, info4.Length, info4.LastWriteTimeUtc, h, BinFormatType.TKSERV_NT, SourceType.XML, shellProvider);
                        k++;
                     }
                     while (k < infoArray.Length);
                  }
               }
               catch (Exception exc3)
               {
                  shellProvider.Logger.LogError("Source items gathering error", exc3, Array.Empty<Object>());
               }
               // The id is added even when no files were found, with an empty array.
               result.Add(h, sources.ToArray());
            }
         }
         catch (Exception exc4)
         {
            shellProvider.Logger.LogError("Source items gathering error", exc4, Array.Empty<Object>());
         }
         return result;
      }

      /// <summary>
      /// Collects .tarc files as TKDS archive sources. Unlike GetSourcesInfo, one try covers the
      /// whole scan, so an error in any folder ends it and returns the folders completed so far.
      /// </summary>
      Dictionary<Int32, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor shellProvider, Int32[] headerPelriMex, String path, AddSourceInfoDelegate addSource)
      {
         Dictionary<Int32, SourceInfo[]> result = new Dictionary<Int32, SourceInfo[]>();
         try
         {
            Int32[] numArray = headerPelriMex;
            for (Int32 i = 0; i < numArray.Length; i++)
            {
               Int32 h = numArray[i];
               DirectoryInfo info = new DirectoryInfo(Path.Combine(path, h.ToString("D7")));
               if (!info.Exists)
                  continue;
               List<SourceInfo> sources = new List<SourceInfo>();
               FileInfo[] infoArray = info.GetFiles("*.tarc");
               Int32 j = 0;
               if (j < infoArray.Length)
               {
                  do
                  {
                     FileInfo info2 = infoArray[j];
                     addSource(sources, info2.FullName, info2.Length, info2.LastWriteTimeUtc, h, BinFormatType.TKDS, SourceType.Arc, shellProvider);
                     j++;
                  }
                  while (j < infoArray.Length);
               }
               // Folders that exist but hold no .tarc files still get an entry with an empty
               // array.
               result.Add(h, sources.ToArray());
            }
         }
         catch (Exception exc2)
         {
            shellProvider.Logger.LogError("Source items gathering error", exc2, Array.Empty<Object>());
         }
         return result;
      }

      /// <summary>
      /// Returns null when the requested name resolves outside the serial's folder or the file does
      /// not exist. Otherwise it reads entriesToRead entries starting at entriesOffset.
      /// </summary>
      public DraftItems GetDraftItems(IZennoDor shellProvider, ReadRecordRequest request, String dataFolder)
      {
         String path = GetFilePath(dataFolder, request.serialNo, request.fileName);
         if(path == null || !File.Exists(path))
            return null;
         return AbstractLoader.GetDraftItems(path, request.entriesOffset, request.entriesToRead, false);
      }

      /// <summary>
      /// Both paths are made absolute before they are compared. For example, with a base of
      /// C:\d\0000005 and fileName ..\x.bin, the full path is C:\d\x.bin, which lacks the base
      /// prefix, so the method returns null.
      /// </summary>
      private String GetFilePath(String path, Int32 headerId, String fileName)
      {
         String baseDir = Path.GetFullPath(Path.Combine(path, headerId.ToString("D7")));
         String fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
         // Trailing separators are trimmed and exactly one is appended, so a base of 0000005
         // cannot match a sibling such as 00000050.
         String prefix = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
         // The comparison ignores case, so a path that differs only in letter case still counts as
         // inside the base folder.
         if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            return null;
         return fullPath;
      }
   }
}
