/*
 * Keeps a per-parameter list of recent connections in an encrypted binary file. Load reads and
 * decrypts the file and remembers its path in the storage object. GetValues, RemoveValues and
 * SetValues read and change the in-memory lists keyed by parameter name, and the last two write
 * the whole storage back through Save unless autoSave is false. Entries older than
 * RecentStorage.Month are dropped whenever a list is changed.
 */
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using System;
using System.IO;
using System.Linq;
using Polenter.Serialization;
using System.Diagnostics;
using NLog;
using DryIoc;
using GarraTix;
using System.Collections.Generic;

namespace ZennoDor.UI.Extenders

{
    public static class RecentStorageExtenders
    {
        public  static RecentStorage Load(string fileName)
        {

            // A missing file and a file that fails to decrypt or deserialize both lead to an empty
            // storage bound to the same file name, so the next save replaces the unreadable file.
            if (File.Exists(fileName))
            {
                try
                {
                    SharpSerializer serializer = serializerBinary;
                    using (var msIn = new MemoryStream(EncryptHandler.Decrypt(File.ReadAllBytes(fileName))))
                    {
                        var storage = (RecentStorage)serializer.Deserialize(msIn);
                        // Items may come back null from deserialization; replacing it keeps the
                        // dictionary lookups in the other methods from failing.
                        if (storage.Items == null) storage.Items = new Dictionary<string, List<RecentConnectionInfo>>();
                        // The path is stored on the object so that Save knows where to write it
                        // later.
                        storage._fileName = fileName;
                        return storage;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine($"Невозможно загрузить файл {fileName}: {ex.Message}");
                    GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILogger>().Warn("Невозможно загрузить файл {0} попыток повтора: {1}", fileName, ex.Message);
                }
            }
            return new RecentStorage(fileName);
        }



        static void Save(this RecentStorage e)
        {
            try
            {
                var cd = Path.GetDirectoryName(e._fileName);
                // A file name with no directory part, such as a bare name, gives an empty
                // directory, and then nothing is written.
                if (string.IsNullOrWhiteSpace(cd)) return;
                if (!Directory.Exists(cd)) Directory.CreateDirectory(cd);
                // The old file is deleted before the new bytes are produced, and any exception in
                // these steps is discarded, so callers are not told whether saving worked.
                if (File.Exists(e._fileName)) File.Delete(e._fileName);
                SharpSerializer serializer = serializerBinary;
                using (var msOut = new MemoryStream())
                {
                    serializer.Serialize(e, msOut);
                    File.WriteAllBytes(e._fileName, EncryptHandler.Encrypt(msOut.ToArray()));
                }
            }
            catch { }
        }


        /// <summary>
        /// Each access builds a new serializer from the global binary settings, so no serializer
        /// instance is shared between calls.
        /// </summary>
        static SharpSerializer serializerBinary => new SharpSerializer(GlobalSettings.serializerBinarySettings);


        public static IEnumerable<RecentConnectionInfo> GetValues(this RecentStorage recentStorage, String parmName)
        {

            // A missing key gets an empty list stored in the dictionary, and the list itself is
            // returned, so changes made to it by callers change the storage.
            if (!recentStorage.Items.ContainsKey(parmName))
            {
                recentStorage.Items.Add(parmName, new List<RecentConnectionInfo>());
            }
            if (recentStorage.Items.ContainsKey(parmName))
            {
                return recentStorage.Items[parmName];
            }
            else
            {
                return new List<RecentConnectionInfo>();
            }
        }


        public static void RemoveValues(this RecentStorage recentStorage, String parmName, RecentConnectionInfo item, Boolean autoSave = true)
        {
            if (recentStorage.Items.ContainsKey(parmName))
            {
                var recentsList = recentStorage.Items[parmName];

                // An entry counts as expired when more than RecentStorage.Month has passed since
                // its Created time in UTC.
                var expiredRCIs = recentsList.Where((e) => (DateTime.UtcNow - e.Created) > RecentStorage.Month).ToArray();
                for (var i = 0; i < expiredRCIs.Length; i++)
                {
                    if (recentsList.Remove(expiredRCIs[i])) continue;
                }
                // Every equal copy of the item is removed, with equality as defined by
                // RecentConnectionInfo.
                while (recentsList.Contains(item))
                {
                    recentsList.Remove(item);
                }
            }
            // The storage is saved even when the key was absent and nothing changed.
            if (autoSave)
            {
                Save(recentStorage);
            }
        }


        public static void SetValues(this RecentStorage recentStorage, String parmName, RecentConnectionInfo item, Boolean autoSave = true)
        {
            List<RecentConnectionInfo> recentsList;
            // A new list cannot hold expired entries or copies of the item, so pruning happens
            // only for an existing list.
            if (!recentStorage.Items.ContainsKey(parmName))
            {
                recentsList = new List<RecentConnectionInfo>();
                recentStorage.Items.Add(parmName, recentsList);
            }
            else
            {
                recentsList = recentStorage.Items[parmName];
                var expiredRCIs = recentsList.Where((e) => (DateTime.UtcNow - e.Created) > RecentStorage.Month).ToArray();
                for (var i = 0; i < expiredRCIs.Length; i++)
                {
                    if (recentsList.Remove(expiredRCIs[i])) continue;
                }
                while (recentsList.Contains(item))
                {
                    recentsList.Remove(item);
                }
            }
            // The newest item goes to the front and any older copy is removed first; e.g. with [X,
            // Y], setting Y gives [Y, X].
            recentsList.Insert(0, item);
            if (autoSave)
            {
                Save(recentStorage);
            }

        }

    }
}
