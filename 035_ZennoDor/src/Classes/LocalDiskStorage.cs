/*
 * Handles on-disk persistence behind IStorage: serializes objects with SharpSerializer, saves KML
 * either raw or zipped, and loads these back from files or streams. The file-based saves first
 * serialize into memory and then hand the bytes to WriteAllBytesSafe. Any NTFS alternate data
 * streams of the target are copied beforehand and written back through that call's callback.
 * Delete and Move can fall back to other handlers when access is denied. The class also lists
 * schema DLLs and per-number source and route files found under numbered subdirectories.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using ZennoDor.Classes.Storage;
using Ionic.Zip;
using Ionic.Zlib;
using KML;
using NLog;
using Polenter.Serialization;
using Trinet.Core.IO.Ntfs;

namespace ZennoDor.Classes
{
    public class LocalDiskStorage : IStorage
    {
        /// <summary>
        /// Receives load, save and warning messages; the enumeration methods log through
        /// shell.Logger instead.
        /// </summary>
        private readonly ILogger _logger;

        private readonly SharpSerializerXmlSettings _xmlSettings;
        private readonly SharpSerializerBinarySettings _binarySettings;
        /// <summary>
        /// Point radius handed to both KML load paths.
        /// </summary>
        private readonly int _kmlDefaultPointRadius;
        /// <summary>
        /// Directory scanned by EnumSchemes; its absence is only logged, not thrown.
        /// </summary>
        private readonly string _schemaDirectory;

        public LocalDiskStorage(ILogger logger, SharpSerializerXmlSettings xmlSettings, SharpSerializerBinarySettings binarySettings, int kmlDefaultPointRadius, string schemaDirectory)
        {
            _logger = logger;
            _xmlSettings = xmlSettings;
            _binarySettings = binarySettings;
            _kmlDefaultPointRadius = kmlDefaultPointRadius;
            _schemaDirectory = schemaDirectory;
        }

        /// <summary>
        /// Only the stream is deserialized, and filePath is used just for the log line. useBinaries
        /// selects between the XML and the binary settings as the conditional below shows. A result
        /// that is not a T, including null, comes back as default(T) rather than throwing.
        /// </summary>
        T IStorage.Load<T>(string filePath, Stream stream, bool useBinaries)
        {
            _logger.Info("Загружаем {0}", filePath);
            object obj = (useBinaries ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings)).Deserialize(stream);
            if (!(obj is T cast))
                return default(T);
            return cast;
        }

        /// <summary>
        /// Deserializes from filePath2; filePath appears only in the log message. The settings
        /// choice and the default(T) fallback work the same way as in the stream overload.
        /// </summary>
        T IStorage.Load<T>(string filePath, string filePath2, bool useBinaries)
        {
            _logger.Info("Загружаем {0}, {1}", filePath, filePath2);
            object obj = (useBinaries ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings)).Deserialize(filePath2);
            if (!(obj is T cast))
                return default(T);
            return cast;
        }

        /// <summary>
        /// The ElementsStore built by ToElementsStore is cast through object to T, so a T that
        /// ElementsStore cannot be cast to fails at this cast. The recompiling flag and recompLog
        /// are filled by that helper.
        /// </summary>
        T IStorage.AGDLoad<T>(string filePath, Stream stream, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog) => (T)(object)stream.ToElementsStore(progressStatus, ref recompiling, recompLog);

        /// <summary>
        /// The path overload reads filePath2 through the limited loader, while the stream overload
        /// uses the full loader with useDefaultTime off.
        /// </summary>
        KMLFile IStorage.KMLLoad(string filePath, string filePath2) => KMLHelpers.LoadFromKMZLimited(filePath2, _kmlDefaultPointRadius);

        KMLFile IStorage.KMLLoad(Stream stream) => KMLHelpers.LoadFromKMZ(stream, _kmlDefaultPointRadius, useDefaultTime: false);

        /// <summary>
        /// Returns a name-to-bytes map of the file's alternate streams. It is empty when the volume
        /// is not NTFS or when reading fails, and a failure is logged rather than thrown. Each
        /// stream is read with a single Read into a buffer of its reported size.
        /// </summary>
        private Dictionary<string, byte[]> BackupNTFSDataStreams(string file)
        {
            // делаем резервную копию альтернативных NTFS-файловых потоков, если они есть, используется в случае, если после записи не будет доступа к файлу на запись
            if (file.IsNTFS())
                try
                {
                    return file.FileInfoFromFullPath().AlternateDataStreams().ToDictionary(n => n.Name, n => { byte[] data = new byte[n.Size]; using (FileStream fs = n.OpenRead()) { _ = fs.Read(data, 0, data.Length); fs.Close(); } return data; });
                }
                catch (Exception ex)
                {
                    _logger.Info("Ошибка при создании резервной копии потоков NTFS: {0}", ex.StackTraceToString());
                }
            return new Dictionary<string, byte[]>();
        }

        private void RestoreNTFSDataStreams(string filePath, Dictionary<string, byte[]> dataStreams)
        {
            // Null or empty backups skip the work, so files without alternate streams are left
            // untouched.
            if (dataStreams?.Any() ?? false)
                try
                {
                    // Existing alternate streams are deleted first, so afterwards the file holds
                    // exactly the backed-up set and no stale extras.
                    FileInfo fileInfo = filePath.FileInfoFromFullPath(); // обнуляем все NTFS-потоки
                    foreach (AlternateDataStreamInfo alternateStream in fileInfo.AlternateDataStreams().ToArray())
                        alternateStream.Delete();
                    // Entries with null data are skipped; every other entry is recreated with
                    // FileMode.Create and its whole byte array is written.
                    foreach (KeyValuePair<string, byte[]> pair in dataStreams.Where(n => n.Value != null)) // записать NTFS-потоки (если возможно)
                        using (FileStream fs = fileInfo.GetAlternateDataStream(pair.Key, FileMode.Create).OpenWrite()) { fs.Write(pair.Value, 0, pair.Value.Length); fs.Close(); }
                }
                catch (Exception ex)
                {
                    // Any failure while deleting or rewriting is logged and swallowed, so the save
                    // that triggered the restore is not undone.
                    _logger.Info("Ошибка при блокировке файла атрибутом 1; {0}", ex.StackTraceToString());
                }
        }

        /// <summary>
        /// filePath2 is the file actually written; filePath is not used here.
        /// </summary>
        void IStorage.Save(string filePath, string filePath2, object obj, bool useBinaries, bool checkIfFileInUse)
        {
            _logger.Info("Выполняется запись в файл {0}", filePath2);
            // The backup must be taken before the write, because writing may replace the file and
            // drop its alternate streams.
            Dictionary<string, byte[]> dataStreams = BackupNTFSDataStreams(filePath2); // делаем резервную копию альтернативных NTFS-файловых потоков, если они есть, используется в случае, если после записи не будет доступа к файлу на запись
            // Serializing into memory first means a serializer exception leaves the existing file
            // on disk untouched.
            MemoryStream ms = new MemoryStream(); // записываем локально, а потом в
            (useBinaries ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings)).Serialize(obj, ms);
            byte[] data = ms.ToArray();
            ms.Position = 0;
            ms.Close();
            // The callback restores the saved streams onto whatever file WriteAllBytesSafe
            // reports, using its FullName. checkIfFileInUse is passed on as changeAttributes.
            data.WriteAllBytesSafe(filePath2, obj1 => RestoreNTFSDataStreams(obj1.FullName, dataStreams), changeAttributes: checkIfFileInUse);
        }

        /// <summary>
        /// This overload always uses the XML settings, whatever the flag choice is in the
        /// file-based overloads.
        /// </summary>
        void IStorage.Save(Stream stream, object obj) => new SharpSerializer(_xmlSettings).Serialize(obj, stream);

        /// <summary>
        /// filePath is ignored; the nodes are written by ToStream, which also closes the target
        /// stream.
        /// </summary>
        void IStorage.AGDSave(string filePath, GroupOrElementInfo[] elementNodes, Stream stream, IProgressStatus progressStatus) => elementNodes.ToStream(stream, progressStatus);

        /// <summary>
        /// Follows the same order as Save: render into memory, back up the alternate streams, then
        /// write safely and restore them in the callback.
        /// </summary>
        void IStorage.KMLSave(string filePath, string filePath2, KMLFile file, bool useCompression, bool checkIfFileInUse)
        {
            MemoryStream ms = new MemoryStream(); // записываем локально, а потом в
            ((IStorage)this).KMLSave(ms, file, useCompression);
            Dictionary<string, byte[]> dataStreams = BackupNTFSDataStreams(filePath2); // делаем резервную копию альтернативных NTFS-файловых потоков, если они есть, используется в случае, если после записи не будет доступа к файлу на запись
            byte[] data = ms.ToArray();
            ms.Position = 0;
            ms.Close();
            data.WriteAllBytesSafe(filePath2, obj => RestoreNTFSDataStreams(obj.FullName, dataStreams), changeAttributes: checkIfFileInUse); // запись в файл и сразу же поток закрывается
        }

        void IStorage.KMLSave(Stream stream, KMLFile file, bool useCompression)
        {
            // Compressed output is a zip archive holding one entry named doc.kml at the highest
            // compression level. Entry names are encoded with code page 866.
            if (useCompression)
                using (ZipFile zipFile = new ZipFile(Encoding.GetEncoding(866)))
                {
                    zipFile.CompressionLevel = CompressionLevel.Level9;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The KML is rendered into a separate buffer and rewound to position 0, so
                        // the zip entry reads it from the start. The buffer must stay open until
                        // zipFile.Save has run.
                        file.ToKMLSerializable().SerializeSecondsFullMilliseconds(ms);
                        ms.Position = 0;
                        _ = zipFile.AddEntry("doc.kml", ms);
                        zipFile.Save(stream);
                    }
                }
            else
                file.ToKMLSerializable().SerializeSecondsFullMilliseconds(stream);
        }

        /// <summary>
        /// With checkIfFileInUse, an access-denied error is handed to UACHandler instead of
        /// propagating, and this code then does not retry the delete. Without it, every exception
        /// reaches the caller.
        /// </summary>
        void IStorage.Delete(string filePath, bool checkIfFileInUse)
        {
            if (checkIfFileInUse)
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (UnauthorizedAccessException) { _ = UACHandler.CheckIfNeedToRunAs(new[] { filePath }); }
            }
            else
                File.Delete(filePath);
        }

        /// <summary>
        /// With checkIfFileInUse, an access-denied File.Move falls back to MoveReplaceBelow100MB
        /// from filePath to filePath2. Any other exception, or any failure when the flag is off,
        /// propagates.
        /// </summary>
        void IStorage.Move(string filePath, string filePath2, bool checkIfFileInUse)
        {
            if (checkIfFileInUse)
            {
                try
                {
                    File.Move(filePath, filePath2);
                }
                catch (UnauthorizedAccessException)
                { filePath.MoveReplaceBelow100MB(filePath2); }
            }
            else
                File.Move(filePath, filePath2);
        }

        /// <summary>
        /// Returns the short names of the .dll files in the schema directory, or an empty array
        /// when the directory is missing.
        /// </summary>
        IEnumerable<string> IStorage.EnumSchemes()
        {
            if (!_schemaDirectory.DirectoryExists())
            {
                _logger.Warn("{0} - не существует, пожалуйста, проверьте файл конфигурации", _schemaDirectory);
                return new string[] { };
            }
            // Names ending in 64.dll, matched case-insensitively, are excluded, so a pair such as
            // x.dll and x64.dll yields a single entry.
            return _schemaDirectory.DirectoryInfoFromFullPath().FilesByExtension(".dll").Where(n => !n.FullName.EndsWith("64.dll", true, CultureInfo.InvariantCulture)).Select(n => n.GetFileShortName()).ToArray(); // чтобы легче переходить между версиями trmd.dll (с 64 и без 64) можно было хранить те и те
        }

        /// <summary>
        /// For each number in cnExceptions, looks in the subdirectory of pathFrom named by that
        /// number and passes every .arec, .hst and .actr file to AddSourceInfo. Each extension gets
        /// its own format and source type.
        /// </summary>
        Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor shell, int[] cnExceptions, string pathFrom, AddSourceInfoDelegate AddSourceInfo)
        {
            Dictionary<int, SourceInfo[]> sourceInfos = new Dictionary<int, SourceInfo[]>();
            try
            {
                foreach (int cn in cnExceptions)
                {
                    // Each number maps to its own subdirectory, for example 12 maps to
                    // pathFrom/12. Missing subdirectories get no dictionary entry at all.
                    int _cn = cn;
                    DirectoryInfo directoryActive = pathFrom.CombinePaths($"{_cn}").DirectoryInfoFromFullPath();
                    if (directoryActive.DirectoryExists())
                    {
                        List<SourceInfo> sources = new List<SourceInfo>();
                        // Each extension is enumerated in its own try, so a failure listing one
                        // kind still lets the other two kinds be collected.
                        try
                        {
                            foreach (FileInfo file in directoryActive.EnumerateFiles("*.arec"))
                            {
                                AddSourceInfo(sources, file.GetFileShortName(), file.Length, file.CreationTimeUtc, _cn, BinFormatType.Unknown, SourceType.AutoGRAPHv2, shell);
                            }
                        }
                        catch (Exception ex2)
                        {
                            shell.Logger.Error(ex2, "Ошибка при получении списка пробных (arec) файлов", new object[0]);
                        }
                        try
                        {
                            foreach (FileInfo file2 in directoryActive.EnumerateFiles("*.hst"))
                            {
                                AddSourceInfo(sources, file2.GetFileShortName(), file2.Length, file2.CreationTimeUtc, _cn, BinFormatType.GL, SourceType.AutoGRAPHv2, shell);
                            }
                        }
                        catch (Exception ex3)
                        {
                            shell.Logger.Error(ex3, "Ошибка при получении списка файлов истории (hst1, hst2)", new object[0]);
                        }
                        try
                        {
                            foreach (FileInfo file3 in directoryActive.EnumerateFiles("*.actr"))
                            {
                                AddSourceInfo(sources, file3.GetFileShortName(), file3.Length, file3.CreationTimeUtc, _cn, BinFormatType.MX, SourceType.App, shell);
                            }
                        }
                        catch (Exception ex4)
                        {
                            shell.Logger.Error(ex4, "Ошибка при получении списка файлов маршрутов приложения", new object[0]);
                        }
                        // Add throws on a repeated number in cnExceptions. The outer catch then
                        // logs it and returns only the entries collected so far.
                        sourceInfos.Add(_cn, sources.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                shell.Logger.Error(ex, "Ошибка при получении списка записей", new object[0]);
            }
            return sourceInfos;
        }

        /// <summary>
        /// Works like GetSourcesInfo but collects only .rte files as ActiveRoute sources. There is
        /// no per-extension try, so a listing error stops the whole scan at the outer catch.
        /// </summary>
        Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor shell, int[] cnExceptions, string pathFrom, AddSourceInfoDelegate AddSourceInfo)
        {
            Dictionary<int, SourceInfo[]> sourceInfos = new Dictionary<int, SourceInfo[]>();
            try
            {
                foreach (int cn in cnExceptions)
                {
                    int _cn = cn;
                    DirectoryInfo directoryActive = pathFrom.CombinePaths($"{_cn}").DirectoryInfoFromFullPath();
                    if (directoryActive.DirectoryExists())
                    {
                        List<SourceInfo> sources = new List<SourceInfo>();
                        foreach (FileInfo file in directoryActive.EnumerateFiles("*.rte"))
                        {
                            AddSourceInfo(sources, file.GetFileShortName(), file.Length, file.CreationTimeUtc, _cn, BinFormatType.Unknown, SourceType.ActiveRoute, shell);
                        }
                        sourceInfos.Add(_cn, sources.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                shell.Logger.Error(ex, "Ошибка при получении списка записей", new object[0]);
            }
            return sourceInfos;
        }

        /// <summary>
        /// Opens binFilesPath/cn/filePath and returns the record list it reads. skipLast and count
        /// are passed through, and every record type is requested.
        /// </summary>
        List<BINParser.DeviceRecord> IStorage.ReadRecords(IZennoDor shell, int cn, string binFilesPath, string filePath, bool isDynamic, int skipLast, int count) => BINParser.AGBINFile.OpenRecords(Path.Combine(binFilesPath, $"{cn}", filePath), skipLast, count, GarraTix.RecordType.All).Items;
    }
}
