/*
 * Implements the storage interface on the local file system. Objects are serialized with
 * SharpSerializer in XML or binary form, using the settings passed to the constructor. KML
 * documents are read and written as plain KML or as a zipped KMZ, and device data is found in
 * per-serial folders under a data folder. File overloads build the content in memory and write it
 * in one step, while stream overloads work directly on the caller's stream, which the caller keeps
 * and disposes. The schema directory is read only by EnumSchemes, and the point radius is handed
 * to every KMLFile that is loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes.Storage;
using ZennoDor.Helpers;
using Ionic.Zip;
using KML;
using NLog;
using Polenter.Serialization;

namespace AutoGRAPH.Extensions
{
    public class LocalDiskStorage : IStorage
    {
        private readonly ILogger logger;
        private readonly SharpSerializerXmlSettings xmlSettings;
        private readonly SharpSerializerBinarySettings binarySettings;
        private readonly string schemaDirectory;
        private readonly int kmlDefaultPointRadius;
        /// <summary>
        /// Holds the element-store conversion used by both AGDLoad and AGDSave.
        /// </summary>
        private readonly StorageHelper storageHelpers = new StorageHelper();

        public LocalDiskStorage(ILogger logger, SharpSerializerXmlSettings xmlSettings, SharpSerializerBinarySettings binarySettings, int kmlDefaultPointRadius, string schemaDirectory)
        {
            this.logger = logger;
            this.xmlSettings = xmlSettings;
            this.binarySettings = binarySettings;
            this.kmlDefaultPointRadius = kmlDefaultPointRadius;
            this.schemaDirectory = schemaDirectory;
        }

        T IStorage.Load<T>(string schemaName, Stream stm, bool isXmlContent)
        {
            logger.Debug("xmlLoad: " + schemaName);
            SharpSerializer ser = isXmlContent ? new SharpSerializer(xmlSettings) : new SharpSerializer(binarySettings);
            // A result of another type, or a null result, yields default(T) (null for reference
            // types) instead of throwing; the schema name is only logged.
            return ser.Deserialize(stm) is T result ? result : default(T);
        }

        T IStorage.Load<T>(string schemaName, string fileName, bool isXmlContent)
        {
            logger.Debug("xmlLoad: " + schemaName + ", " + fileName);
            SharpSerializer ser = isXmlContent ? new SharpSerializer(xmlSettings) : new SharpSerializer(binarySettings);
            // Works the same way as the stream overload, except that the serializer opens and
            // reads the named file itself.
            return ser.Deserialize(fileName) is T result ? result : default(T);
        }

        T IStorage.AGDLoad<T>(string schemaName, Stream stm, IProgressStatus progress, ref bool recompiling, System.Collections.Generic.List<string> recompLog)
        {
            // The cast through object compiles for any T but throws InvalidCastException at run
            // time if T is not the type ToElementsStore returns; recompiling is passed by
            // reference so the helper's change reaches the caller.
            return (T)(object)storageHelpers.ToElementsStore(stm, progress, ref recompiling, recompLog);
        }

        KMLFile IStorage.KMLLoad(string schemaName, string fileName)
        {
            // Every loaded KML gets the radius set at construction; the schema name is not used.
            return new KMLFile(fileName, kmlDefaultPointRadius);
        }

        KMLFile IStorage.KMLLoad(Stream stm)
        {
            return new KMLFile(stm, kmlDefaultPointRadius);
        }

        void IStorage.Save(string fileName, object obj, bool isXmlContent, bool tryUAC)
        {
            logger.Debug("xmlSave: " + fileName);
            // Serializing into memory first means the file is written only after serialization has
            // succeeded, so a failing serializer leaves an existing file unchanged.
            using (MemoryStream ms = new MemoryStream())
            {
                SharpSerializer ser = isXmlContent ? new SharpSerializer(xmlSettings) : new SharpSerializer(binarySettings);
                ser.Serialize(obj, ms);
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }

        void IStorage.Save(Stream stm, object obj)
        {
            // This overload always writes XML, whatever kind of content is involved.
            SharpSerializer ser = new SharpSerializer(xmlSettings);
            ser.Serialize(obj, stm);
        }

        void IStorage.AGDSave(GroupOrElementInfo[] elementNodes, Stream fs, IProgressStatus progress)
        {
            storageHelpers.ToStream(elementNodes, fs, progress);
        }

        void IStorage.KMLSave(string schemaName, string fileName, KMLFile kml, bool toKMZ, bool tryUAC)
        {
            // An explicit interface method can only be called through the interface, hence the
            // cast below; the stream overload fills the buffer, and the file is then written in
            // one step.
            using(MemoryStream ms = new MemoryStream())
            {
                ((IStorage)this).KMLSave(ms, kml, toKMZ);
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }

        void IStorage.KMLSave(Stream stm, KMLFile kml, bool toKMZ)
        {
            // When toKMZ is false, the XML is written straight to the caller's stream with no
            // compression.
            if (toKMZ)
            {
                // The archive and the buffer both stay open until zip.Save has run, because
                // AddEntry keeps the stream and reads it only when the archive is written.
                using (ZipFile zip = new ZipFile(System.Text.Encoding.GetEncoding(866)))
                using (MemoryStream ms = new MemoryStream())
                {
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    XDocument xd = kml.ToXDocument();
                    xd.Save(ms);
                    // Save leaves the position at the end, so without this rewind the entry would
                    // be read from the end and come out empty.
                    ms.Position = 0;
                    zip.AddEntry("doc.kml", ms);
                    zip.Save(stm);
                }
            }
            else
                kml.ToXDocument().Save(stm);
        }

        void IStorage.Delete(string fileName, bool tryUAC)
        {
            File.Delete(fileName);
        }

        void IStorage.Move(string fileFrom, string fileTo, bool tryUAC)
        {
            File.Move(fileFrom, fileTo);
        }
        
        System.Collections.Generic.IEnumerable<string> IStorage.EnumSchemes()
        {
            // A missing directory gives an empty list and a warning rather than an exception.
            if (!Directory.Exists(schemaDirectory))
            {
                logger.Warn("Directory {0} not exists", schemaDirectory);
                return new string[0];
            }
            string forlder;
            System.Collections.Generic.HashSet<string> hs = new System.Collections.Generic.HashSet<string>();
            // Only top-level folders whose names contain at least four hyphens are checked, each
            // for an info file named after the folder inside it; for example, folder a-b-c-d-e is
            // checked for a-b-c-d-e\a-b-c-d-e.info.
            var Folders = new DirectoryInfo(schemaDirectory)
                .GetDirectories("*-*-*-*-*", SearchOption.TopDirectoryOnly);
            foreach (var folder in Folders)
            {
                forlder = Path.Combine(folder.FullName, Path.GetFileName(folder.FullName)) + ".info";
                if (File.Exists(forlder))
                {
                    try
                    {
                        SchemeStoreInfo ssi;
                        // A null result skips the folder silently, and a read or parse exception
                        // is logged and also skips it; the HashSet keeps each GUID once, and later
                        // duplicates only produce a warning.
                        if ((ssi = SchemeStoreInfoHelper.CreateFrom(File.ReadAllBytes(forlder))) != null)
                        {
                            string GUID = ssi.GUID.ToString();
                            if (hs.Contains(GUID))
                            {
                                logger.Warn("GUID already added: {0}, fileName={1}", ssi.GUID, forlder);
                            }
                            else
                            {
                                hs.Add(GUID);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Warn("Can't parse {0}, skipped: {1}", forlder, e.Message);
                    }
                }
            }
            // The result is the unique GUID strings followed by the full paths of .xml files at
            // any depth, leaving out names ending in .security.xml (case-insensitive) and paths
            // containing Synchronization (case-sensitive); ToArray runs the file search once,
            // here.
            return hs.Concat(new DirectoryInfo(schemaDirectory)
            .GetFiles("*.xml", SearchOption.AllDirectories)
                .Where(p => !p.Name.EndsWith(".security.xml", true, System.Globalization.CultureInfo.InvariantCulture))
                .Select(p => p.FullName)
                .Where(p => !p.Contains("Synchronization"))
            ).ToArray();
        }

        System.Collections.Generic.Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor shellProvider, int[] serialNo, string dataFolder, AddSourceInfoDelegate addSourceInfo)
        {
            var res = new System.Collections.Generic.Dictionary<int, SourceInfo[]>();
            foreach(int d in serialNo)
            {
                try
                {
                    // Each serial names a folder padded to seven digits, so 42 becomes 0000042;
                    // serials without a folder get no key in the result.
                    DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(dataFolder, d.ToString("0000000")));
                    if (!dirInfo.Exists)
                        continue;
                    var lst = new System.Collections.Generic.List<SourceInfo>();
                    // The .bin and .sbin scans have separate try blocks, so a failure in one keeps
                    // whatever the other added, and items added before the failure stay in the
                    // list.
                    try
                    {
                        foreach (FileInfo fi in dirInfo.GetFiles("*.bin"))
                            addSourceInfo(
                                lst,
                                fi.FullName,
                                fi.Length,
                                fi.LastWriteTimeUtc,
                                serialNo: d,
                                formatType: BinFormatType.EG,
                                type: SourceType.Device,
                                shellProvider: shellProvider);
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "getSourcesInfo[bin]: ");
                    }
                    try
                    {
                        foreach (FileInfo fi in dirInfo.GetFiles("*.sbin"))
                            addSourceInfo(
                                lst,
                                fi.FullName,
                                fi.Length,
                                fi.LastWriteTimeUtc,
                                serialNo: d,
                                formatType: BinFormatType.E4,
                                type: SourceType.Device,
                                shellProvider: shellProvider);
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "getSourcesInfo[sbin]: ");
                    }
                    // A serial listed twice makes Add throw on its second pass; the outer catch
                    // logs this, and the first entry is kept.
                    res.Add(d, lst.ToArray());
                }
                catch (Exception e)
                {
                    logger.Error(e, "getSourcesInfo:");
                }
            }
            return res;
        }

        System.Collections.Generic.Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor shellProvider, int[] serialNo, string dataFolder, AddSourceInfoDelegate addSourceInfo)
        {
            var res = new System.Collections.Generic.Dictionary<int, SourceInfo[]>();
            foreach (int d in serialNo)
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(dataFolder, d.ToString("0000000")));
                    if (!dirInfo.Exists)
                        continue;
                    var lst = new System.Collections.Generic.List<SourceInfo>();
                    // Unlike GetSourcesInfo, a single try covers the whole scan, so any failure
                    // drops this serial from the result entirely.
                    foreach (FileInfo fi in dirInfo.GetFiles("*.route"))
                        addSourceInfo(
                            lst,
                            fi.FullName,
                            fi.Length,
                            fi.LastWriteTimeUtc,
                            serialNo: d,
                            formatType: BinFormatType.EG,
                            type: SourceType.Route,
                            shellProvider: shellProvider);
                    res.Add(d, lst.ToArray());
                }
                catch (Exception e)
                {
                    logger.Error(e, "GetRoutesInfo:");
                }
            }
            return res;
        }

        System.Collections.Generic.Dictionary<ReadRecordRequest, System.Collections.Generic.List<BINParser.DeviceRecord>> IStorage.ReadRecords(IZennoDor shellProvider, ReadRecordRequest[] requests, string dataFolder)
        {
            // Each request becomes its own key, so two equal requests make ToDictionary throw;
            // nothing is caught here, so one failing file ends the whole call.
            return requests.ToDictionary(
                p => p,
                r => BINParser.AbstractLoader.LoaderByFileName(
                    Path.Combine(dataFolder, r.serialNo.ToString("0000000"), r.fileName),
                    r.entriesOffset,
                    r.entriesToRead,
                    true).Items);
        }
        // the draft records of a device's data file, read as ReadRecords reads its records (the file in the device's folder)
        DraftItems IStorage.GetDraftItems(IZennoDor shell, ReadRecordRequest request, string folder)
        {
            // A missing file gives null instead of an exception, which differs from ReadRecords.
            string path = Path.Combine(folder, request.serialNo.ToString("0000000"), request.fileName);
            return File.Exists(path) ? BINParser.AbstractLoader.GetDraftItems(path, request.entriesOffset, request.entriesToRead, false) : null;
        }
    }
}
