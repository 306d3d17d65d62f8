/*
 * Builds an ElementsStore from serialized element data taken from one of three sources: a byte
 * array, the files in a directory, or zip entries. The byte-array path first tries the storage's
 * AGDLoad and, if that throws, deserializes the same bytes with SharpSerializer instead. The
 * directory and zip paths deserialize each item in parallel with one resolved IElementSerializer.
 * Items that fail are logged and dropped. The results are then split into ElementStore instances
 * and the remaining GroupStore items.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using DryIoc;
using Ionic.Zip;
using NLog;
using Polenter.Serialization;
using Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ImportExport.ElementLoader {
    public class ElementLoaderMsgPack : IElementLoader {
        private readonly IStorage storage;
        private readonly ILogger logger;
        private const string LOG_CANT_DESERIALIZE = "Can't deserialize: {0} due: {1}";

        public ElementLoaderMsgPack(IStorage storage, ILogger logger) {
            this.storage = storage;
            this.logger = logger;
        }

        /// <summary>
        /// The ref flag, progress stub and empty list are only there to satisfy AGDLoad, and their
        /// results are thrown away. If the fallback also throws, that exception reaches the caller.
        /// </summary>
        public ElementsStore Load(byte[] from) {
            bool notUsed = false;
            try {
                using (MemoryStream stm = new MemoryStream(from))
                    return storage.AGDLoad<ElementsStore>("", stm, new ProgressStatusStub(), ref notUsed, new List<string>());
            }
            catch (Exception ex) {
                logger.Warn("loadElementsStore: {0}", ex.Message);
                logger.Debug("loadElementsStore: {0}", ex.StackTrace);
                // A fresh stream is needed because the first one was disposed when the using block
                // was left through the exception.
                using (MemoryStream stm = new MemoryStream(from))
                    return (ElementsStore)new SharpSerializer(GlobalSettings.getSerializerXmlSettings()).Deserialize(stm);
            }
        }

        public ElementsStore Load(string quantumDevicesDirectory, string suffix) {
            // This one serializer instance is shared by every parallel worker below.
            IElementSerializer serializer = GlobalSettings.Container.Resolve<IElementSerializer>();
            // The suffix match ignores case under the invariant culture, so "A.BIN" matches
            // ".bin", and an empty suffix matches every file. Without AsOrdered, the results may
            // come back in any order.
            GroupStore[] allItems = Directory.EnumerateFiles(quantumDevicesDirectory, "*.*", SearchOption.TopDirectoryOnly)
                            .Where(p => p.EndsWith(suffix, true, CultureInfo.InvariantCulture)).AsParallel()
                            .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                            .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                            .WithDegreeOfParallelism(MaxDegreeOfParallelism.StorageHelpers)
                            .Select(p => {
                                try {
                                    using (MemoryStream stm = new MemoryStream(File.ReadAllBytes(p)))
                                        return serializer.Deserialize(stm);
                                }
                                catch (Exception ex) {
                                    logger.Warn(LOG_CANT_DESERIALIZE, p, ex.Message);
                                    // A null marks a failed file, and the Where that follows
                                    // removes it.
                                    return null;
                                }
                            })
                            .Where(p => p != null).ToArray();
            ElementStore[] elements = allItems.OfType<ElementStore>().ToArray();
            // Except also removes duplicates, so equal non-element items collapse into one.
            return new ElementsStore(allItems.Except(elements).ToArray(), elements);
        }

        public ElementsStore Load(ZipEntry[] quantumItems) {
            // A null array would throw here instead of returning an empty store.
            if (quantumItems.Length == 0)
                return new ElementsStore(new ElementNode[0]);
            else {
                // Every entry is extracted into memory first, on the calling thread, so the
                // parallel stage only works on MemoryStreams.
                var extractedItems = quantumItems
                    .Select(p => {
                        MemoryStream outStm = new MemoryStream();
                        p.Extract(outStm);
                        // The stream is rewound so that deserialization starts from its first
                        // byte.
                        outStm.Position = 0;
                        return new { name = p.FileName, stream = outStm };
                    }).ToArray();
                IElementSerializer serializer = GlobalSettings.Container.Resolve<IElementSerializer>();
                // The index range is cut into chunks of at most 100. For 250 entries that gives
                // [0,100), [100,200) and [200,250), and each chunk is one unit of parallel work.
                GroupStore[] allItems = Partitioner.Create(0, extractedItems.Length, 100).AsParallel()
                    .WithDegreeOfParallelism(MaxDegreeOfParallelism.StorageHelpers)
                    .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                    .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                    .Select(p => {
                        List<GroupStore> resultItems = new List<GroupStore>(p.Item2 - p.Item1);
                        for (int j = p.Item1; j < p.Item2; j++) {
                            var item = extractedItems[j];
                            // Add only runs after Deserialize returns, so an entry that fails adds
                            // nothing. The warning names the entry that failed.
                            Processors.Exec(item.stream, stm => resultItems.Add(serializer.Deserialize(stm)), e => logger.Warn(LOG_CANT_DESERIALIZE, item.name, e.Message));
                            // Each stream is closed once its entry has been handled, whether or
                            // not deserialization succeeded.
                            item.stream.Close();
                        }
                        return resultItems;
                    })
                    .SelectMany(p => p).ToArray();
                ElementStore[] elements = allItems.OfType<ElementStore>().ToArray();
                return new ElementsStore(allItems.Except(elements).ToArray(), elements);
            }
        }
    }
}
