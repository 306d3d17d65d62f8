/*
 * Stores and reads XML-serialized objects in named NTFS alternate data streams attached to a file,
 * using the Trinet alternate data stream API. Set serializes to memory, then replaces the named
 * stream with those bytes. Get returns null when the stream is absent. Both methods catch every
 * exception and log it, so callers see a failed write only as a later missing value and a failed
 * read as null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NLog;
using Trinet.Core.IO.Ntfs;

namespace ZennoDor.SchemeStorage.ServerInfoProvider
{
    public class AlternateDataStreamProvider
    {
        protected readonly ILogger Logger;

        public AlternateDataStreamProvider(ILogger logger)
        {
            Logger = logger;
        }

        public void Set<T>(FileInfo fileInfo, string streamName, T obj) where T : class, new()
        {
            try
            {
                byte[] serializedObject = null;
                // Serializing to memory first means a serialization error is thrown before the
                // alternate stream is opened, so existing stream contents are left untouched.
                using (var stream = new MemoryStream())
                {
                    var serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(stream, obj);
                    serializedObject = stream.ToArray();
                }

                // FileMode.Create replaces any earlier contents of the named stream rather than
                // appending to them.
                var alternateStream = FileSystem.GetAlternateDataStream(fileInfo, streamName, FileMode.Create);

                using (var writer = alternateStream.OpenWrite())
                {
                    writer.Write(serializedObject, 0, serializedObject.Length);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "AlternateDataStreamProvider.Set");
            }
        }

        public T Get<T>(FileInfo fileInfo, string streamName) where T : class, new()
        {
            T result = default(T);
            try
            {
                var alternateStream = FileSystem.GetAlternateDataStream(fileInfo, streamName);
                // A missing stream returns null without logging, unlike a read that fails.
                if (alternateStream == null || !alternateStream.Exists)
                {
                    return default(T);
                }

                using (var reader = alternateStream.OpenRead())
                {
                    var serializer = new XmlSerializer(typeof(T));

                    // The as cast yields null if the XML deserializes to an object that is not a
                    // T.
                    result = serializer.Deserialize(reader) as T;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "AlternateDataStreamProvider.Get");
            }

            return result;
        }
    }
}
