/*
 * Stores serialized objects and KML files inside one zip archive opened at construction, and falls
 * back to plain files on disk for paths that do not map into it. Loads look up an entry by name,
 * extract it into a memory stream and pass it to SharpSerializer or KMLFile. Saves turn a known
 * folder prefix into an archive folder such as \Schemes\, replace that entry and write the whole
 * archive back. The log and route queries scan entry names under \Logs\ and \Regs\ and hand each
 * match to a caller-supplied delegate that fills the result lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.Storage;
using Ionic.Zip;
using KML;
using NLog;
using Polenter.Serialization;

class ZipStorage : IStorage
{
    private readonly ILogger logger;
    private readonly StorageHelper storageHelper;
    /// <summary>
    /// Shared by every load and save; a new SharpSerializer is built from these settings on each
    /// call.
    /// </summary>
    private readonly SharpSerializerXmlSettings sharpSerializerSettings;
    /// <summary>
    /// Passed to every KMLFile built by KMLLoad.
    /// </summary>
    private readonly int AGDFormatVersion;
    /// <summary>
    /// Opened once in the constructor and used by every method that reads or writes entries.
    /// </summary>
    private readonly ZipFile zipFile;

    T IStorage.Load<T>(string schemeName, Stream stream, bool resetRefsVersion)
    {
        return default;
    }

    /// <summary>
    /// A rooted path is deserialized straight from disk; any other path is treated as an archive
    /// entry name. A missing entry, or a result that is not a T, yields default(T).
    /// </summary>
    T IStorage.Load<T>(string schemeName, string filePath, bool resetRefsVersion)
    {
        object res = null;

        if (Path.IsPathRooted(filePath))
            res = new SharpSerializer(sharpSerializerSettings).Deserialize(filePath);
        else
        {
            var foundEntry = zipFile[filePath];

            if (foundEntry == null)
                return default;

            using var ms = new MemoryStream();

            foundEntry.Extract(ms);

            // Extract leaves the stream at its end, so it is rewound before the deserializer reads
            // it.
            ms.Position = 0;

            res = new SharpSerializer(sharpSerializerSettings).Deserialize(ms);
        }

        return res is T a ? a : default;
    }

    T IStorage.AGDLoad<T>(string schemeName, Stream stream, IProgressStatus progressStatus, ref bool resetRefsVersion, List<string> refPelrimex)
    {
        // The double cast throws InvalidCastException if the helper's result is not a T.
        return (T)(object)storageHelper.ToElementsStore(stream, progressStatus, ref resetRefsVersion, refPelrimex);
    }

    /// <summary>
    /// Only the file name is kept, and it gets a leading backslash when the input path has one. For
    /// example, C:\geo\a.kml looks up the entry \a.kml, so KML files are expected at the archive
    /// root.
    /// </summary>
    KMLFile IStorage.KMLLoad(string schemeName, string filePath)
    {
        var fileName = Path.GetFileName(filePath);

        if (filePath.Contains("\\"))
            fileName = @"\" + fileName;

        var foundEntry = zipFile[fileName];

        if (foundEntry == null)
            return null;
        using var ms = new MemoryStream();
        foundEntry.Extract(ms);
        ms.Position = 0;
        return new KMLFile(ms, AGDFormatVersion);
    }

    /// <summary>
    /// A scheme name under one of the known folders is saved into the matching archive folder. For
    /// example, schemesFolder plus a.xml becomes \Schemes\a.xml. Any other name is serialized to
    /// that path on disk instead.
    /// </summary>
    void IStorage.Save(string schemeName, object instance, bool resetRefsVersion, bool autoSave)
    {
        var fileName = "";

        if (schemeName.StartsWith(GlobalSettings.schemesFolder))
            fileName = Path.Combine(@"\Schemes\", schemeName.Substring(GlobalSettings.schemesFolder.Length));
        else if (schemeName.StartsWith(GlobalSettings.olddevicesFolder))
            fileName = Path.Combine(@"\Devices\", schemeName.Substring(GlobalSettings.olddevicesFolder.Length));
        else if (schemeName.StartsWith(GlobalSettings.oldgeoFencesFolder))
            fileName = Path.Combine(@"\Geofences\", schemeName.Substring(GlobalSettings.oldgeoFencesFolder.Length));
        else if (schemeName.StartsWith(GlobalSettings.olddriversFolder))
            fileName = Path.Combine(@"\Drivers\", schemeName.Substring(GlobalSettings.olddriversFolder.Length));
        else if (schemeName.StartsWith(GlobalSettings.oldimplementsFolder))
            fileName = Path.Combine(@"\Implements\", schemeName.Substring(GlobalSettings.oldimplementsFolder.Length));
        else if (schemeName.StartsWith(GlobalSettings.oldtasksFolder))
            fileName = Path.Combine(@"\Tasks\", schemeName.Substring(GlobalSettings.oldtasksFolder.Length));

        // Empty means no prefix matched, so the object goes to disk and the archive is not
        // touched.
        if (string.IsNullOrEmpty(fileName))
        {
            new SharpSerializer(sharpSerializerSettings).Serialize(instance, schemeName);
            return;
        }

        using var ms = new MemoryStream();

        new SharpSerializer(sharpSerializerSettings).Serialize(instance, ms);

        // UpdateEntry adds the entry or replaces one with the same name, and Save then rewrites
        // the archive file, so each call costs a full archive write.
        zipFile.UpdateEntry(fileName, ms.ToArray());

        zipFile.Save();
    }

    void IStorage.Delete(string schemeName, bool forceDelete)
    {

    }

    /// <summary>
    /// Only paths under the old geofences folder go into the archive as \Geofences\ entries; every
    /// other path is saved to disk as XML.
    /// </summary>
    void IStorage.KMLSave(string schemeName, string filePath, KMLFile kmlFile, bool createDir, bool resetRefsVersion)
    {
        var fileName = "";

        if (filePath.StartsWith(GlobalSettings.oldgeoFencesFolder))
            fileName = Path.Combine(@"\Geofences\", filePath.Substring(GlobalSettings.oldgeoFencesFolder.Length));

        if (string.IsNullOrEmpty(fileName))
        {
            kmlFile.ToXDocument().Save(filePath);
            return;
        }

        using var ms = new MemoryStream();

        kmlFile.ToXDocument().Save(ms);

        ms.Position = 0;

        zipFile.UpdateEntry(fileName, ms.ToArray());

        zipFile.Save();
    }

    IEnumerable<string> IStorage.EnumSchemes()
    {
        // Lazily filters the archive's entries and returns full entry names, including the
        // \Schemes\ prefix.
        return zipFile.Where(e => e.FileName.StartsWith(@"\Schemes\")).Select(e => e.FileName);
    }

    internal ZipStorage(ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings sharpSerializerSettings, int AGDFormatVersion, string zipFilePath)
    {
        this.logger = logger;
        this.storageHelper = storageHelper;
        this.sharpSerializerSettings = sharpSerializerSettings;
        this.AGDFormatVersion = AGDFormatVersion;

        // Entry names are decoded with code page 866, and lookups by name in the other methods
        // rely on that decoding.
        this.zipFile = ZipFile.Read(zipFilePath, new ReadOptions() { Encoding = System.Text.Encoding.GetEncoding(866) });
    }

    /// <summary>
    /// Each record number gets one list that collects its .xlg, .bin and .dixl entries, with the
    /// extension matched case-insensitively. Each extension has its own try block, so an error in
    /// one group is logged and the other groups are still added.
    /// </summary>
    Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor zennoDor, int[] recordNumbers, string fileName, AddSourceInfoDelegate addSourceInfo)
    {
        var res = new Dictionary<int, SourceInfo[]>();

        try
        {
            foreach (var recordNumber in recordNumbers)
            {
                var dirName = recordNumber.ToString(@"d\_\_\_\_\_\_");

                var files = zipFile.Where(e => e.FileName.StartsWith(@"\Logs\" + dirName + @"\")).ToArray();
                var xlg = new List<SourceInfo>();

                try
                {
                    foreach (var elem in files.Where(e => string.Compare(Path.GetExtension(e.FileName), ".xlg", true) == 0))
                        addSourceInfo(xlg, elem.FileName, elem.UncompressedSize, elem.LastModified.ToUniversalTime(), recordNumber, BinFormatType.XLG, SourceType.Filesystem, zennoDor);
                }
                catch (Exception ex) { zennoDor.Logger.LogError("Exception", ex); }

                try
                {
                    foreach (var elem in files.Where(e => string.Compare(Path.GetExtension(e.FileName), ".bin", true) == 0))
                        addSourceInfo(xlg, elem.FileName, elem.UncompressedSize, elem.LastModified.ToUniversalTime(), recordNumber, BinFormatType.XBN, SourceType.Filesystem, zennoDor);
                }
                catch (Exception ex) { zennoDor.Logger.LogError("Exception", ex); }

                try
                {
                    foreach (var elem in files.Where(e => string.Compare(Path.GetExtension(e.FileName), ".dixl", true) == 0))
                        addSourceInfo(xlg, elem.FileName, elem.UncompressedSize, elem.LastModified.ToUniversalTime(), recordNumber, BinFormatType.DIXL, SourceType.Interface | SourceType.Filesystem, zennoDor);
                }
                catch (Exception ex) { zennoDor.Logger.LogError("Exception", ex); }

                // A repeated record number makes Add throw. The outer catch logs it and returns
                // only the records processed before it.
                res.Add(recordNumber, xlg.ToArray());
            }
        }
        catch (Exception ex)
        {
            zennoDor.Logger.LogError("Exception", ex);
        }

        return res;
    }
    /// <summary>
    /// Unlike GetSourcesInfo, this has a single try around the whole loop, so any exception stops
    /// it and returns the routes gathered so far. Only .reg entries under \Regs\ are reported, each
    /// tagged XLG and RouteFile.
    /// </summary>
    Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor zennoDor, int[] routeNumbers, string filter, AddSourceInfoDelegate addSourceInfo)
    {
        var res = new Dictionary<int, SourceInfo[]>();

        try
        {
            foreach (var routeNum in routeNumbers)
            {
                var dirName = routeNum.ToString(@"d\_\_\_\_\_\_");

                var files = zipFile.Where(e => e.FileName.StartsWith(@"\Regs\" + dirName + @"\")).ToArray();
                var regFiles = new List<SourceInfo>();

                foreach (var elem in files.Where(e => string.Compare(Path.GetExtension(e.FileName), ".reg", true) == 0))
                    addSourceInfo(regFiles, elem.FileName, elem.UncompressedSize, elem.LastModified.ToUniversalTime(), routeNum, BinFormatType.XLG, SourceType.RouteFile, zennoDor);

                res.Add(routeNum, regFiles.ToArray());
            }
        }
        catch (Exception ex) { zennoDor.Logger.LogError("Exception", ex); }

        return res;
    }
}
