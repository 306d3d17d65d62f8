/*
 * Loads the time-span caches kept next to data files as the file's full name plus ".cache",
 * deserializing each with SharpSerializer and the global XML settings. The result has one slot per
 * input, in the same order; a missing cache file, or content that is not a FileTimeSpanCache,
 * leaves that slot null. Any deserialization error is logged and makes the whole call return null,
 * dropping caches already loaded.
 */
using GarraTix;
using GarraTix.Classes;
using System;
using System.IO;

namespace ZennoDor.Classes.Storage
{
    public sealed class FileTimeSpanLoader : IFileTimeSpanLoader
    {
        private const string cacheFileExtension = ".cache";

        FileTimeSpanCache[] IFileTimeSpanLoader.Load(SearchSourceInfo[] searchSourceInfo)
        {
            // A null searchSourceInfo throws here; an empty one gives an empty array.
            var ftsCacheArray = new FileTimeSpanCache[searchSourceInfo.Length];
            for (int i = 0; i < searchSourceInfo.Length; i++)
            {
                var cacheFilePath = searchSourceInfo[i].fullFileName + cacheFileExtension;
                if (File.Exists(cacheFilePath))
                {
                    try
                    {
                        var sharpSerializer = new Polenter.Serialization.SharpSerializer(GlobalSettings.getSerializerXmlSettings());
                        ftsCacheArray[i] = sharpSerializer.Deserialize(cacheFilePath) as FileTimeSpanCache;
                    }
                    catch (Exception exception)
                    {
                        GlobalSettings.LogDebug("Cache load error: ", exception);
                        System.Diagnostics.Trace.WriteLine("Cache load error: " + exception.Message);
                        // Returning null rather than a partial array tells the caller no cache can
                        // be used.
                        return null;
                    }
                }
            }
            return ftsCacheArray;
        }
    }
}
