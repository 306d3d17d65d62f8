/*
 * Storage for the web side: objects are read from streams as XML through SharpSerializer, falling
 * back to MsgPack, and are saved as MsgPack, while KML and AGD data go through their own helpers.
 * Device data lookups walk the configured data directories in order, choose a reader for each
 * directory by its schema prefix, and combine the results per serial or request. Source and route
 * lookups either stop at the first directory that answers each serial or, when CheckAllDirs is
 * set, merge every directory's answers. A directory that throws is logged and skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GarraTix;
using GarraTix.Logger;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using BINParser;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using KML;
using MsgPack.Serialization;
using NLog;
using Polenter.Serialization;

namespace AutoGRAPH.Extensions.Storage
{
    partial class WebStorage : IStorage
    {
        /// <summary>
        /// Maps each schema prefix to a reader, case-insensitively, and is filled once by the
        /// constructor; getReader falls back to dataReaderStub for any prefix not found here.
        /// </summary>
        private readonly Dictionary<string, IDataReader> dataReaders = new Dictionary<string, IDataReader>(StringComparer.InvariantCultureIgnoreCase);
        private readonly IDataReader dataReaderStub = new DataReaderStub();
        private readonly ILogger logger;
        private readonly ISystemParams systemParams;

        private const string SCHEMA_SEPARATOR = "://";
        private readonly StorageHelper storageHelper = new StorageHelper();

        /// <summary>
        /// Maps an XPath to a replacement type string: replaceXmlNodes rewrites the type attribute
        /// of each matching Complex element before SharpSerializer reads the XML, so documents
        /// naming the UI assembly's task list type deserialize into the type given as the value.
        /// </summary>
        private static readonly Dictionary<string, string> replaceNodes = new Dictionary<string, string>
                                                                              {
                                                                                  {
                                                                                      "//Complex[@type='AutoGraphReports.UI.SheduledTasksList, AutoGraphReports.UI']",
                                                                                      "AutoGraphReports.SheduledTasksList, AutoGraphReports"
                                                                                  }
                                                                              };

        /// <summary>
        /// When two readers support the same schema, the one enumerated first keeps it and later
        /// ones are skipped without error; log lines get the "Storage" prefix.
        /// </summary>
        public WebStorage(IEnumerable<IDataReader> availableDataReaders, ILogger logger, ISystemParams systemParams)
        {
            this.systemParams = systemParams;
            this.logger = new ConstPrefixLogger(logger, "Storage");

            foreach (var dataReader in availableDataReaders)
            {
                foreach (var schema in dataReader.SupportSchemas)
                {
                    if (!dataReaders.ContainsKey(schema)) dataReaders.Add(schema, dataReader);
                }
            }
        }

        /// <summary>
        /// Resolved from the global container on every access rather than cached; both Load and
        /// Save get their MsgPack serializers through it.
        /// </summary>
        private MsgPack.Serialization.SerializationContext serializationContext
        {
            get
            {
                return GlobalSettings.Container.Resolve<MsgPack.Serialization.SerializationContext>();
            }
        }

        /// <summary>
        /// Reads the whole input as XML with external resource resolution off, applies every
        /// replaceNodes mapping, and returns a new MemoryStream rewound to 0 that holds the saved
        /// document. It throws on input that is not well-formed XML, which is what lets Load fall
        /// back to MsgPack.
        /// </summary>
        private static System.IO.Stream replaceXmlNodes(System.IO.Stream streamIn)
        {
            var doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(streamIn);

            foreach (var rn in replaceNodes)
            {
                var nl = doc.SelectNodes(rn.Key);
                if (nl == null || nl.Count == 0) continue;
                foreach (var e in nl.OfType<System.Xml.XmlNode>())
                {
                    var typeNode = e.Attributes?.GetNamedItem("type");
                    if (typeNode != null) typeNode.Value = rn.Value;
                }
            }

            streamIn = new MemoryStream();
            doc.Save(streamIn);
            streamIn.Position = 0;

            return streamIn;
        }

        T IStorage.Load<T>(string schemaName, Stream from, bool isXmlContent)
        {
            // The stream must be seekable, because its starting position is saved so that the
            // MsgPack attempt can reread from the same place.
            long pos = from.Position;
            try
            {
                from = replaceXmlNodes(from);
                return (T)new SharpSerializer(GlobalSettings.getSerializerXmlSettings()).Deserialize(@from);
            }
            catch (Exception ex)
            {
                logger.Warn("Can't Load<{0}>: {1}. Trying MsgPack", typeof(T).FullName, ex.Message);
                logger.Debug("Can't Load<{0}>: {1}. Trying MsgPack", typeof(T).FullName, (ex.InnerException ?? ex).StackTrace);
                // On non-XML input replaceXmlNodes throws before from is reassigned, so this
                // rewinds the caller's own stream to where reading began.
                from.Position = pos;
                var Serializer = serializationContext.GetSerializer<T>();
                return Serializer.Unpack(from);
            }
        }

        T IStorage.Load<T>(string schemaName, string fileName, bool isXmlContent)
        {
            return default(T);
        }

        KMLFile IStorage.KMLLoad(string schemaName, string fileName)
        {
            return null;
        }

        T IStorage.AGDLoad<T>(string schemaName, Stream stm, IProgressStatus progress, ref bool recompiling, List<string> recompLog)
        {
            // The double cast through object compiles for any T but succeeds at run time only when
            // T is compatible with what ToElementsStore returns; otherwise an InvalidCastException
            // is thrown.
            return (T)(object)storageHelper.ToElementsStore(stm, progress, ref recompiling, recompLog);
        }

        void IStorage.Save(Stream stm, object obj)
        {
            // A null object writes nothing; the serializer is chosen by the object's run-time
            // type, not the declared parameter type.
            if (obj == null) return;

            serializationContext.GetSerializer(obj.GetType()).Pack(stm, obj);
        }

        void IStorage.Save(string fileName, object obj, bool isXmlContent, bool tryUAC)
        {
        }

        void IStorage.AGDSave(GroupOrElementInfo[] elementNodes, Stream fs, IProgressStatus progress)
        {
            storageHelper.ToStream(elementNodes, fs, progress);
        }

        KMLFile IStorage.KMLLoad(Stream stm)
        {
            return new KMLFile(stm, 50, false);
        }

        void IStorage.KMLSave(Stream stm, KMLFile file, bool toKMZ)
        {
            file.ToXDocument().Save(stm);
        }

        void IStorage.KMLSave(string schemaName, string fileName, KMLFile file, bool toKMZ, bool tryUAC)
        {
        }

        void IStorage.Move(string fileFrom, string fileTo, bool tryUAC)
        {
        }

        void IStorage.Delete(string fileName, bool tryUAC)
        {
        }

        IEnumerable<string> IStorage.EnumSchemes()
        {
            return new string[0];
        }

        private IDataReader getReader(string dir)
        {
            int index = dir.IndexOf(SCHEMA_SEPARATOR, StringComparison.InvariantCultureIgnoreCase);

            string dirType = (index < 0) ? "file://" : dir.Substring(0, index + SCHEMA_SEPARATOR.Length);

            return dataReaders.TryGetValue(dirType, out var dataReader)
                       ? dataReader
                       : dataReaderStub;
        }

        /// <summary>
        /// Shape shared by the GetSourcesInfo and GetRoutesInfo lambdas, so that getSourceRouteInfo
        /// can run either one against each directory.
        /// </summary>
        delegate Dictionary<int, SourceInfo[]> GetPartialResultDelegate(string dir, int[] serials);

        Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor shellProvider, int[] serials,
                                                              string dataFolder, AddSourceInfoDelegate addSourceInfo)
        {
            // The reader is picked per directory inside the lambda, so directories with different
            // schemas can be searched in one call.
            return getSourceRouteInfo("GetSourcesInfo", serials, dataFolder,
                                      (dir, _serials) => getReader(dir).GetSourcesInfo(shellProvider, dir, _serials.ToArray(), addSourceInfo));
        }

        Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor shellProvider, int[] serials,
                                                             string dataFolder, AddSourceInfoDelegate addSourceInfo)
        {
            return getSourceRouteInfo("GetRoutesInfo", serials, dataFolder,
                                      (dir, _serials) => getReader(dir).GetRoutesInfo(shellProvider, dir, _serials.ToArray(), addSourceInfo));
        }

        private Dictionary<int, SourceInfo[]> getSourceRouteInfo(string dataType, int[] serials,
                                                                 string dataFolder, GetPartialResultDelegate getPartialResult)
        {
            // Empty input returns an empty map without querying any directory.
            if (serials.Length == 0) return new Dictionary<int, SourceInfo[]>();

            // Maps serial → (bare file name → SourceInfo); keying by name keeps one entry per file
            // name for each serial.
            var routeFileMap = new Dictionary<int, Dictionary<string, SourceInfo>>();
            // Duplicate serials collapse here. Only the first-wins branch removes from this set,
            // so with CheckAllDirs every directory is asked for all serials.
            var serialsToFind = new HashSet<int>(serials);

            logger.Debug("{3}[N={0}]: {1} ({2})", serials.Length, string.Join(",", systemParams.Directories.Data), string.Join(",", serials), dataType);

            // Holds the directory being queried, so that the catch can name it in the warning.
            string dir = "?";
            foreach (string _dir in systemParams.Directories.Data)
            {
                try
                {
                    dir = _dir;
                    var serialsFile = getPartialResult(_dir, serialsToFind.ToArray());

                    if (serialsFile.Any())
                        logger.Debug("{3}[{0}]: {1} ({2} items) ({4})", serials.Length == 1 ? serials[0].ToString() : "N=" + serials.Length, dir, serialsFile.Count, dataType, string.Join(",", serialsFile.Keys));

                    // First-wins mode: a serial found in an earlier directory is never replaced by
                    // a later one, and later directories are asked only for the serials still
                    // missing. Example: for serials {5,7}, if the first directory returns only 5,
                    // the second is queried for {7} alone, and the loop ends once 7 is found.
                    if (!systemParams.Directories.CheckAllDirs)
                    {
                        foreach (var p in serialsFile)
                        {
                            if (!routeFileMap.ContainsKey(p.Key))
                            {
                                // Groups files by bare name, ignoring case, and keeps the first of
                                // each group, e.g. "a/x.bin" and "b/X.BIN" collapse into one
                                // "x.bin" entry.
                                routeFileMap.Add(p.Key, p.Value.GroupBy(x => Path.GetFileName(x.fileName), StringComparer.InvariantCultureIgnoreCase).ToDictionary(p2 => p2.Key, p2 => p2.First(), StringComparer.InvariantCultureIgnoreCase));
                                serialsToFind.Remove(p.Key);
                            }
                        }

                        if (!serialsToFind.Any()) break;
                    }
                    else
                    {
                        // CheckAllDirs
                        foreach (var p in serialsFile)
                        {
                            // All-directories mode: every directory is queried, and a serial
                            // already seen has this directory's name-keyed files folded into its
                            // existing map through Merge.
                            if (!routeFileMap.TryGetValue(p.Key, out var serialR))
                            {
                                routeFileMap.Add(p.Key, p.Value.GroupBy(x => Path.GetFileName(x.fileName), StringComparer.InvariantCultureIgnoreCase).ToDictionary(p2 => p2.Key, p2 => p2.First(), StringComparer.InvariantCultureIgnoreCase));
                            }
                            else
                            {
                                // merge values
                                serialR.Merge(p.Value.GroupBy(x => Path.GetFileName(x.fileName), StringComparer.InvariantCultureIgnoreCase).ToDictionary(p2 => p2.Key, p2 => p2.First(), StringComparer.InvariantCultureIgnoreCase));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message is taken from the inner exception's inner exception when there
                    // is one, otherwise from the inner exception, otherwise from the exception
                    // itself. The loop then goes on to the next directory.
                    Exception ex2 = ex.InnerException?.InnerException;
                    if (ex2 == null)
                        ex2 = ex.InnerException ?? ex;

                    ex = ex2;
                    logger.Warn("{3}[{0}]: {1}, {2}", serials.Length == 1 ? serials[0].ToString() : "N=" + serials.Length, dir, ex.Message, dataType);
                }
            }

            // Flattens each serial's map into an array sorted by full fileName using the default
            // string comparer. Serials that no directory returned are absent from the result
            // rather than mapped to empty arrays.
            return routeFileMap.ToDictionary(p => p.Key, p => p.Value.OrderBy(v => v.Value.fileName).Select(v => v.Value).ToArray());
        }

        Dictionary<ReadRecordRequest, List<DeviceRecord>> IStorage.ReadRecords(IZennoDor shellProvider, ReadRecordRequest[] requests, string dataFolder)
        {
            var result = new Dictionary<ReadRecordRequest, List<DeviceRecord>>();

            if (requests.Length == 0)
                return result;

            logger.Trace("ReadRecords[{0}]: {1}", requests.Length == 1 ? requests[0].serialNo.ToString() : "N=" + requests.Length, dataFolder);

            string dir = "?";

            // Requests are matched through ReadRecordRequest's own equality, both in this set and
            // as result keys.
            var toFindRequests = new HashSet<ReadRecordRequest>(requests);

            foreach (string _dir in systemParams.Directories.Data)
            {
                try
                {
                    dir = _dir;
                    // Every directory receives the full request array, not only the requests still
                    // unanswered.
                    var records = getReader(_dir).ReadRecords(shellProvider, _dir, requests);

                    foreach (var rr in records)
                    {
                        if (!result.ContainsKey(rr.Key))
                        {
                            // A null answer is skipped without marking the request as found, so a
                            // later directory can still supply it; for a request already answered,
                            // later directories never replace the answer.
                            if (rr.Value?.Items == null) continue;

                            result.Add(rr.Key, rr.Value.Items);
                            toFindRequests.Remove(rr.Key);
                        }
                    }

                    // Stops as soon as every request has a record list, so the remaining
                    // directories are not read.
                    if (!toFindRequests.Any()) break;
                }
                catch (Exception ex)
                {
                    // Unwraps only one level of InnerException; the failing directory is logged
                    // and the search continues with the next one.
                    ex = ex.InnerException ?? ex;
                    logger.Warn("ReadRecords[{0}]: {1}, {2}", requests.Length == 1 ? requests[0].ToString() : "N=" + requests.Length, dir, ex.Message);
                }
            }

            // Requests that no directory answered are simply missing from the returned dictionary.
            return result;
        }
    }
}
