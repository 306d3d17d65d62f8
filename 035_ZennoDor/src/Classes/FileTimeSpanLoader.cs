/*
 * Loads and saves cache objects kept in XML-serialized files beside each source, named by adding
 * ".cache" to the source's full path. Load returns an array matched index-for-index to its input,
 * with null where no cache file exists. If any single read fails, Load returns null for the whole
 * call. Save writes one cache per source and hides each file afterwards. A failure on one file is
 * logged and the loop moves on to the rest.
 */
using System;
using System.IO;
using GarraTix;
using Polenter.Serialization;
using ZennoDor.Classes.Storage;

namespace ZennoDor.Classes
{
    public sealed class FileTimeSpanLoader : IFileTimeSpanLoader
    {
        private const string cacheFileEXT = ".cache";

        public FileTimeSpanLoader() { }

        FileTimeSpanCache[] IFileTimeSpanLoader.Load(SearchSourceInfo[] files)
        {
            var rt = new FileTimeSpanCache[files.Length];

            for (int i = 0; i < files.Length; ++i)
            {
                // Each cache sits next to its source, e.g. "a.log" is cached in "a.log.cache".
                string fileName = files[i].fullFileName + cacheFileEXT;

                if (File.Exists(fileName))
                {
                    try
                    {
                        var serializer = new SharpSerializer(GlobalSettings.getSerializerXmlSettings());
                        // "as" yields null when the file holds some other type, so that slot stays
                        // null just like a missing cache.
                        rt[i] = serializer.Deserialize(fileName) as FileTimeSpanCache;
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogDebug("FileTimeSpanLoader::Load", ex);
                        // One unreadable cache discards every result read so far, so callers get
                        // null rather than a partial array.
                        return null;
                    }
                }
            }

            return rt;
        }

        void IFileTimeSpanLoader.Save(SearchSourceInfo[] files, ITimeFiltrationSettings load_time)
        {
            foreach (var t in files)
            {
                string fileName = t.fullFileName + cacheFileEXT;
                try
                {
                    bool cache_exists = File.Exists(fileName);

                    var curr_attr = FileAttributes.Hidden;
                    if (cache_exists)
                    {
                        curr_attr = File.GetAttributes(fileName);
                        // Hidden is cleared before the write so the attribute does not get in the
                        // way of overwriting, and it is restored below.
                        File.SetAttributes(fileName, curr_attr & ~FileAttributes.Hidden);
                    }

                    var serializer = new SharpSerializer(GlobalSettings.getSerializerXmlSettings());
                    var file_time = new FileTimeSpanCache(t, load_time);
                    serializer.Serialize(file_time, fileName);

                    // For a new file, the attributes it received on creation replace the Hidden
                    // placeholder, so Hidden is added on top of them rather than becoming the only
                    // attribute.
                    if (!cache_exists)
                        curr_attr = File.GetAttributes(fileName);
                    File.SetAttributes(fileName, curr_attr | FileAttributes.Hidden);
                }
                catch (Exception ex)
                {
                    // Errors are handled per file, so the remaining sources are still saved.
                    GlobalSettings.LogDebug("FileTimeSpanLoader::Save", ex);
                }
            }
        }
    }
}
