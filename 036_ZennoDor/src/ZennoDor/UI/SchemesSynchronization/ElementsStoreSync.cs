/*
 * Wraps one scheme element or folder as a gzip-compressed binary record and decides how to
 * reconcile its server, last-synced and local copies. ParseFromStream and GetGroupBytes read and
 * write the same layout: a kind flag, then a length-prefixed UTF-16 name, GUID and parent GUID,
 * then for elements two length-prefixed KML XML strings, then a settings count, a table of 64-bit
 * block sizes and the raw blocks. The caller fills ServerItem, ServerSyncItem, LocalItem and
 * Rights, then calls Synchronize, which reads SyncType from which of the three are present and
 * sets Content and SyncResult. The Content setter recomputes Hash. When both sides changed, the
 * three copies are reparsed, their settings are merged by Id, and Content is rebuilt from the
 * merged state.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.SchemesSynchronization;
using ZennoDor.SchemeStorage;
using KML;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// Объект с настройками элемента и типа синхронизации с сервером
    /// </summary>
    public class ElementsStoreSync : ElementStore, IServerSyncItem, IServerSyncBasic
    {
        /// <summary>
        /// Holds the compressed record bytes exactly as stored. In this class it is assigned only
        /// by the Content setter, which keeps Hash derived from it.
        /// </summary>
        private byte[] _content;
        /// <summary>
        /// Явлется ли группой
        /// </summary>
        private bool _isGroup;
        /// <summary>
        /// Тип раздела к которому относятся настройки.
        /// </summary>
        private readonly SectionType _sectionType;
        /// <summary>
        /// Synchronize compares this value across ServerItem, ServerSyncItem and LocalItem to tell
        /// which copy changed. The public setter can also change it directly without touching
        /// Content.
        /// </summary>
        private string _hash;
        /// <summary>
        /// Outcome flags set by Synchronize that tell the caller where to save or delete this
        /// element. They keep their previous value when Synchronize returns early for lack of write
        /// right.
        /// </summary>
        private SyncResult _syncResult;
        /// <summary>
        /// Settings blocks in file order. ParseFromStream fills this list, Synchronize replaces it
        /// with the merged list, and GetGroupBytes writes it out in this same order.
        /// </summary>
        internal List<SettingsSync> settings = new List<SettingsSync>();
        /// <summary>
        /// Геометрия и стиль элемента (KML), как они хранятся в файле элемента
        /// </summary>
        protected KMLBaseObject kmlObject;
        /// <summary>
        /// A null style is written as a "_nullXmlTree" element and read back as null, the same as
        /// for kmlObject.
        /// </summary>
        protected KMLStyle kmlStyle;

        /// <summary>
        /// Hides the base member of the same name and forwards to the base GUID, so both names read
        /// and write one value.
        /// </summary>
        public new System.Guid Guid
        {
            get => base.GUID;
            set => base.GUID = value;
        }

        /// <summary>
        /// Forwards to the base ParentGUID in the same way.
        /// </summary>
        public new System.Guid ParentGuid
        {
            get => base.ParentGUID;
            set => base.ParentGUID = value;
        }

        /// <summary>
        /// Является ли папкой
        /// </summary>
        public new bool IsGroup
        {
            // Stored in this class's own field and hides the base member named IsGroup, so code
            // holding this object through a base-class reference does not see this flag.
            get => _isGroup; 
            set => _isGroup = value;
        }
        /// <summary>
        /// Содержимое файла элемента
        /// </summary>
        public byte[] Content
        {
            get => _content;
            // Every assignment also derives Hash from the new bytes with GetSha1Hash. As a result,
            // two items holding identical bytes compare as equal in Synchronize.
            set
            {
                _content = value;
                Hash = value.GetSha1Hash();
            }
        }
        /// <summary>
        /// Имя файла элемента
        /// </summary>
        public new string FileName =>
            IsGroup
                ? Name
                : Guid + _schemeItemTypeFileExtensionsMap;

        /// <summary>
        /// Maps the section to the element file extension used by FileName. Korona and
        /// SchemeTemplates both give ".korona", and any other section throws
        /// ArgumentOutOfRangeException. Reading FileName therefore fails for an element in such a
        /// section, but not for a group, which uses Name instead.
        /// </summary>
        private string _schemeItemTypeFileExtensionsMap =>
            SectionType switch
            {
                SectionType.Detela => ".detela",
                SectionType.Grafomat => ".autograph",
                SectionType.Graflab => ".graflab",
                SectionType.Korona => ".korona",
                SectionType.SchemeTemplates => ".korona",
                _ => throw new System.ArgumentOutOfRangeException(),
            };

        /// <summary>
        /// Раздел к которому относятся настройки.
        /// </summary>
        public SectionType SectionType => _sectionType;
        /// <summary>
        /// Хэш значение настроек(для определения их целостности)
        /// </summary>
        public string Hash
        {
            get => _hash;
            set => _hash = value;
        }
        public SyncResult SyncResult
        {
            get => _syncResult; 
            set => _syncResult = value;
        }

        /// <summary>
        /// Тип синхронизации
        /// </summary>
        public SyncType SyncType
        { 
            get
            {
                // Each copy that is present adds its flag. For example, a server copy and a local
                // copy with no synced copy give Server | Local, which Synchronize handles together
                // with the three-way case.
                var s = SyncType.None;
                if (ServerItem != null) s = s | SyncType.Server;
                if (ServerSyncItem != null) s |= SyncType.Sync;
                if (LocalItem != null) s |= SyncType.Local;
                return s;
            }
        }
        /// <summary>
        /// The three copies that Synchronize compares: the current server version, the version
        /// recorded at the last sync, and the local version. Any of them may be null, and SyncType
        /// reports which ones are set.
        /// </summary>
        private IServerSyncBasic _serverItem;
        private IServerSyncBasic _serverSyncItem;
        private IServerSyncBasic _localItem;
        /// <summary>
        /// Synchronize checks this for the CanWrite bit. Without it, no branch sets SaveToServer or
        /// DeleteFromServer.
        /// </summary>
        private SchemeItemsRights _rights;
        /// <summary>
        /// Hides the base member of the same name with its own field, as ServerSyncItem and
        /// LocalItem below do too.
        /// </summary>
        public new IServerSyncBasic ServerItem
        {
            get => _serverItem;
            set => _serverItem = value;
        }

        public new IServerSyncBasic ServerSyncItem
        {
            get => _serverSyncItem; 
            set => _serverSyncItem = value;
        }

        public new IServerSyncBasic LocalItem
        {
            get => _localItem;
            set => _localItem = value;
        }
        public SchemeItemsRights Rights
        {
            get => _rights; 
            set => _rights = value;
        }

        /// <summary>
        /// Parses the header, and the body unless onlyHeader is set, then keeps the whole raw
        /// stream as Content. The stream must therefore be seekable, with the record starting at
        /// position 0.
        /// </summary>
        public ElementsStoreSync(System.IO.Stream stream, SectionType sectionType, bool onlyHeader = false)
        {
            _sectionType = sectionType;
            ParseFromStream(stream, onlyHeader);
            // Decompression has consumed the stream, so it is rewound. ParseFromStream leaves it
            // open because its GZipStream uses leaveOpen. The compressed bytes, not the
            // decompressed ones, become Content and Hash, even when onlyHeader skipped the body.
            stream.Position = 0;
            byte[] content = new byte[stream.Length];
            stream.Read(content, 0, (int)stream.Length);
            Content = content;
        }
        /// <summary>
        /// Элементы для загрузки на сервер
        /// </summary>
        /// <param name="groupStore"></param>
        protected ElementsStoreSync(GroupStore groupStore)
        {
            // Copies identity and, for element stores, their KML geometry and style. For a plain
            // group store, kmlObject and kmlStyle stay null. Content and Hash stay unset until the
            // public overload assigns Content.
            Name = groupStore.Name;
            if(groupStore is ElementStore el)
            {
                kmlObject = el.GetKmlBaseObject();
                kmlStyle = el.GetKmlStyle();
            }
            ParentGuid = groupStore.ParentGUID;
            Guid = groupStore.GUID;
            // Calls the GroupStore method on the source object, not this class's property.
            IsGroup = groupStore.IsGroup();
        }
        /// <summary>
        /// Элементы для загрузки на сервер
        /// </summary>
        /// <param name="groupStore"></param>
        ///   <param name="sectionType">Тип раздела</param>
        ///   <param name="content">Файл</param>
        public ElementsStoreSync(GroupStore groupStore, SectionType sectionType, byte[] content) : this(groupStore)
        {
            // GroupStore does not carry the section, so the caller supplies it. The content
            // arrives already encoded, and assigning it also sets Hash.
            _sectionType = sectionType;
            Content = content;
        }

        /// <summary>
        /// Copies only identity and section from another sync item. Content, Hash, Name and
        /// settings stay empty until they are set later.
        /// </summary>
        public ElementsStoreSync(IServerSyncBasic item)
        {
            _sectionType = item.SectionType;
            Guid = item.Guid;
            IsGroup = item.IsGroup;
            ParentGuid = item.ParentGuid;
        }

        public void ParseFromData(byte[] buff, bool onlyHeader = false)
        {
            // Wrapping the buffer in a MemoryStream gives ParseFromStream a source whose length is
            // known.
            using (var stream = new System.IO.MemoryStream(buff))
            {
                ParseFromStream(stream, onlyHeader);
            }
        }

        public void ParseFromStream(System.IO.Stream stream, bool onlyHeader = false)
        {
            // leaveOpen keeps the caller's stream usable after the gzip reader is disposed. The
            // whole payload is inflated into memory first, so CheckLength can compare each length
            // prefix against the bytes that remain.
            using (var zip = new GZipStream(stream, CompressionMode.Decompress, true))
            using (var compress = new System.IO.MemoryStream())
            {
                // Copies in 4096-byte chunks until GZipStream reports the end of data.
                var buff = new byte[4096];
                int n;
                while ((n = zip.Read(buff, 0, buff.Length)) > 0)
                {
                    compress.Write(buff, 0, n);
                }

                compress.Position = 0;

                // The leading 4-byte int is the kind flag. The value 0 means group and any other
                // value means element; GetGroupBytes writes 0 for groups and 1 for elements.
                byte[] buf = new byte[4];
                compress.Read(buf, 0, buf.Length);
                IsGroup = buf.GetIntsFromBytes()[0] == 0;

                ReadHeaders(compress);

                // With onlyHeader, the settings list keeps its earlier contents instead of being
                // cleared.
                if (onlyHeader) return;

                // Only elements carry the KML pair, so a group goes straight to the settings
                // count.
                if (!IsGroup)
                {
                    ReadKmlSettings(compress);
                }

                // Сколько блоков настроек
                byte[] countBytes = new byte[4];
                // Even an empty settings section is encoded as a count of 0, so a short read here
                // throws DataIsCorrupted.
                if (compress.Read(countBytes, 0, countBytes.Length) < countBytes.Length)
                    throw new System.Exception(ExceptionsMessages.DataIsCorrupted);

                int count = countBytes.GetIntsFromBytes()[0];
                // The count is widened to long before multiplying, so the check sees the true
                // table size. For example, a count of 3 needs 24 bytes of sizes.
                CheckLength(compress, (long)count * sizeof(long));

                // Последовательность размеров в байтах
                byte[] sizesBytes = new byte[count * sizeof(long)];
                if (compress.Read(sizesBytes, 0, sizesBytes.Length) < sizesBytes.Length)
                    throw new System.Exception(ExceptionsMessages.DataIsCorrupted);

                long[] sizes = sizesBytes.GetLongsFromBytes(); // длины каждого блока

                // Clearing happens only after the count and size table have been read. A failure
                // before this point leaves the previous list intact, while a failure inside the
                // block loop leaves a partial list.
                settings.Clear();
                byte[][] blocks = new byte[count][];
                // Считываем последовательно count блоков
                for (int i = 0; i < count; i++)
                {
                    // 1) Читаем весь блок
                    CheckLength(compress, sizes[i]);
                    // Each size has already been checked against the remaining bytes, so a corrupt
                    // size throws DataIsCorrupted instead of allocating a huge array.
                    blocks[i] = new byte[sizes[i]];
                    if (compress.Read(blocks[i], 0, blocks[i].Length) < blocks[i].Length)
                        throw new System.Exception(ExceptionsMessages.DataIsCorrupted);

                    // The first 4 bytes of every block hold its SettingsType. The whole block,
                    // prefix included, is passed to SettingsSync.
                    byte[] tmp4 = new byte[4];
                    for (int j = 0; j < tmp4.Length; j++)
                        tmp4[j] = blocks[i][j];
                    // 2) Первые 4 байта – это тип настроек (Int32)
                    var settingsType = (SettingsType)System.BitConverter.ToInt32(tmp4, 0);

                    settings.Add(new SettingsSync(blocks[i], settingsType));
                }
            }
        }
        /// <summary>
        /// Reads three length-prefixed fields in order: the UTF-16 name (so "Map" has length 6),
        /// the GUID bytes and the parent GUID bytes. Each length is checked against the remaining
        /// bytes before its buffer is allocated, and any short read throws DataIsCorrupted.
        /// </summary>
        protected void ReadHeaders(System.IO.MemoryStream stream)
        {
            // 1) Длина name
            var prevNameBytes = new byte[4];
            var nameLenBytes = prevNameBytes;
            int readCount = stream.Read(nameLenBytes, 0, nameLenBytes.Length);
            if (readCount < nameLenBytes.Length) throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            int nameLength = nameLenBytes.GetIntsFromBytes()[0];
            CheckLength(stream, nameLength);

            // 2) Читаем name
            byte[] nameBytes = new byte[nameLength];
            if (stream.Read(nameBytes, 0, nameBytes.Length) < nameBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            Name = System.Text.Encoding.Unicode.GetString(nameBytes);

            // 3) Длина GUID
            byte[] prevGuidLen = new byte[4];
            var guidLenBytes = prevGuidLen;
            if (stream.Read(guidLenBytes, 0, guidLenBytes.Length) < guidLenBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            int guidLength = guidLenBytes.GetIntsFromBytes()[0];
            CheckLength(stream, guidLength);

            // 4) Читаем GUID
            byte[] guidBytes = new byte[guidLength];
            if (stream.Read(guidBytes, 0, guidBytes.Length) < guidBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            // The Guid constructor requires exactly 16 bytes, so a GUID length other than 16
            // throws from that constructor rather than as DataIsCorrupted.
            Guid = new System.Guid(guidBytes);

            // 5) Длина ParentGuid
            byte[] prevParGuidLen = new byte[4];
            var parentGuidLenBytes = prevParGuidLen;
            if (stream.Read(parentGuidLenBytes, 0, parentGuidLenBytes.Length) < parentGuidLenBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            int parentGuidLength = parentGuidLenBytes.GetIntsFromBytes()[0];
            CheckLength(stream, parentGuidLength);

            // 6) Читаем ParentGuid
            byte[] parentGuidBytes = new byte[parentGuidLength];
            if (stream.Read(parentGuidBytes, 0, parentGuidBytes.Length) < parentGuidBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            ParentGuid = new System.Guid(parentGuidBytes);
        }

        /// <summary>
        /// Reads geometry and then style, each as a length-prefixed UTF-16 XML string. A root
        /// element named "_nullXmlTree" is the marker that GetGroupBytes writes for a null object,
        /// and it is turned back into null.
        /// </summary>
        protected void ReadKmlSettings(System.IO.Stream stream)
        { 
            // 1) Длина kml
            byte[] prevKmlLen = new byte[4];
            var kmlLenBytes = prevKmlLen;
            var el = stream.Read(kmlLenBytes, 0, kmlLenBytes.Length);
            if (el < kmlLenBytes.Length) throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            int kmlLenght = kmlLenBytes.GetIntsFromBytes()[0];
            CheckLength(stream, kmlLenght);

            // 2) Читаем kml
            byte[] kmlBytes = new byte[kmlLenght];
            if (stream.Read(kmlBytes, 0, kmlBytes.Length) < kmlBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            // Malformed XML throws from XElement.Parse, not as DataIsCorrupted.
            XElement xKmlData = System.Xml.Linq.XElement.Parse(System.Text.Encoding.Unicode.GetString(kmlBytes));
            kmlObject = xKmlData.Name.LocalName == "_nullXmlTree" ? null : KMLBaseObject.Parse(xKmlData);

            // 3) Длина kmlStyle
            byte[] prevKmlStyleLen = new byte[4];
            var kmlStyleLenBytes = prevKmlStyleLen;
            if (stream.Read(kmlStyleLenBytes, 0, kmlStyleLenBytes.Length) < kmlStyleLenBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            int kmlStyleLenght = kmlStyleLenBytes.GetIntsFromBytes()[0];
            CheckLength(stream, kmlStyleLenght);

            // 4) Читаем kmlStyle
            byte[] kmlStyleBytes = new byte[kmlStyleLenght];
            if (stream.Read(kmlStyleBytes, 0, kmlStyleBytes.Length) < kmlStyleBytes.Length)
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
            XElement xKmlStyleData = System.Xml.Linq.XElement.Parse(System.Text.Encoding.Unicode.GetString(kmlStyleBytes));

            kmlStyle = xKmlStyleData.Name.LocalName == "_nullXmlTree" ? null : new KMLStyle(xKmlStyleData);
        }

        /// <summary>
        /// A negative length, or one larger than what remains after Position, counts as corrupt; a
        /// non-seekable stream gets only the sign check. Example: with Length 80 and Position 70, a
        /// length of 100 exceeds the remaining 10 bytes and throws.
        /// </summary>
        private static void CheckLength(System.IO.Stream stream, long length)
        {
            if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
                throw new System.Exception(ExceptionsMessages.DataIsCorrupted);
        }

        /// <summary>
        /// Builds the compressed record from the current Name, ids, KML and settings, in the exact
        /// layout that ParseFromStream reads. Synchronize uses it to regenerate Content after a
        /// merge.
        /// </summary>
        private byte[] GetGroupBytes()
        {
            using (var memory = new System.IO.MemoryStream())
            using (var stream = new System.IO.Compression.GZipStream(memory, System.IO.Compression.CompressionMode.Compress))
            {
                // Writes 1 for an element and 0 for a group, matching the reader's test for 0.
                byte[] isGroup = System.BitConverter.GetBytes(!IsGroup ? 1 : 0);

                byte[] nameBytes = System.Text.Encoding.Unicode.GetBytes(Name);
                byte[] lenName = System.BitConverter.GetBytes(nameBytes.Length);

                var guid = Guid;
                byte[] guidBytes = guid.ToByteArray();
                // A GUID is always 16 bytes, so its length prefix is always 16.
                byte[] lenGuid = System.BitConverter.GetBytes(guidBytes.Length);

                var parentGuid = ParentGuid;
                byte[] parentGuidBytes = parentGuid.ToByteArray();
                byte[] lenParentGuid = System.BitConverter.GetBytes(parentGuidBytes.Length);

                stream.Write(isGroup, 0, isGroup.Length);

                // Длина и само name
                stream.Write(lenName, 0, lenName.Length);
                stream.Write(nameBytes, 0, nameBytes.Length);

                // Длина и сам GUID
                stream.Write(lenGuid, 0, lenGuid.Length);
                stream.Write(guidBytes, 0, guidBytes.Length);

                // Длина и сам ParentGUID
                stream.Write(lenParentGuid, 0, lenParentGuid.Length);
                stream.Write(parentGuidBytes, 0, parentGuidBytes.Length);

                if (!this.IsGroup) //Заполнение файлов kml для элементов
                {
                    // Длина и сам kmlBytes
                    var kml = kmlObject is not null ? kmlObject.ToXElement() : new XElement("_nullXmlTree");
                    var kmlBytes = System.Text.Encoding.Unicode.GetBytes(kml.ToString(SaveOptions.DisableFormatting));
                    var lenKml = System.BitConverter.GetBytes(kmlBytes.Length);

                    // Длина и сам kmlStyleBytes
                    var kmlStyle = this.kmlStyle != null ? this.kmlStyle.ToXElement() : new XElement("_nullXmlTree");
                    var kmlStyleBytes = System.Text.Encoding.Unicode.GetBytes(kmlStyle.ToString(SaveOptions.DisableFormatting));
                    var lenKmlStyle = System.BitConverter.GetBytes(kmlStyleBytes.Length);

                    stream.Write(lenKml, 0, lenKml.Length);
                    stream.Write(kmlBytes, 0, kmlBytes.Length);

                    stream.Write(lenKmlStyle, 0, lenKmlStyle.Length);
                    stream.Write(kmlStyleBytes, 0, kmlStyleBytes.Length);
                }

                // количество Settings
                var countBytes = System.BitConverter.GetBytes(settings.Count);
                stream.Write(countBytes, 0, countBytes.Length);

                long[] sizes = new long[settings.Count]; // Считаем заранее размер каждого settingsBytes

                for (int i = 0; i < settings.Count; i++)
                {
                    sizes[i] = settings[i].Content.Length;
                }

                var sizesBytes = sizes.GetBytesFromLongs();
                stream.Write(sizesBytes, 0, sizesBytes.Length);

                // Записываем контент (без повторной длины)
                foreach (var set in settings)
                {
                    stream.Write(set.Content, 0, set.Content.Length);
                }
                // Closing the GZipStream flushes the remaining compressed data and the gzip
                // trailer into memory before its bytes are taken.
                stream.Close();
                return memory.ToArrayWithoutTime();
            }
        }

        /// <summary>
        /// Решает, что делать с элементом: серверная, синхронизированная и локальная копии сравниваются по хэшу;
        /// изменённая с одной стороны копия переносится на другую, изменённые с обеих сторон настройки объединяются
        /// </summary>
        public void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer = null)
        {
            bool hasWriteRight = (Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;
            switch (SyncType)
            {
                // Present only on the server: taken from there and saved locally and to the sync
                // record.
                case SyncType.Server:
                    Content = ServerItem.Content;
                    SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    return;
                // Present only locally: uploaded if the user may write; otherwise the method
                // leaves SyncResult untouched.
                case SyncType.Local:
                    if (!hasWriteRight) return;
                    Content = LocalItem.Content;
                    SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
                    return;
                // Only the sync record remains, meaning both real copies are gone, so the record
                // is dropped.
                case SyncType.Sync:
                    SyncResult = SyncResult.DeleteFromSync;
                    return;
                // Missing locally. If the server changed since the last sync, or the user cannot
                // write, the server copy is restored locally. Otherwise the local deletion is
                // carried to the server.
                case SyncType.Server | SyncType.Sync:
                    if (!hasWriteRight || ServerItem.Hash != ServerSyncItem.Hash)
                    {
                        Content = ServerItem.Content;
                        SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                        return;
                    }
                    SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromSync;
                    return;
                // Missing on the server. If the local copy changed since the last sync and the
                // user can write, it is uploaded again. Otherwise the server deletion wins and the
                // local copy is removed.
                case SyncType.Local | SyncType.Sync:
                    if (hasWriteRight && LocalItem.Hash != ServerSyncItem.Hash)
                    {
                        Content = LocalItem.Content;
                        SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
                        return;
                    }
                    SyncResult = SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync;
                    return;
                // Both copies exist, and the sync copy decides which side changed. With no sync
                // copy, the next two tests depend only on write right, so a writer whose two
                // copies differ always reaches the merge.
                case SyncType.Server | SyncType.Local:
                case SyncType.Server | SyncType.Local | SyncType.Sync:
                    if (ServerItem.Hash == LocalItem.Hash)
                    {
                        Content = ServerItem.Content;
                        // Both sides hold the same content, so only the sync record is refreshed,
                        // and only when it is missing or stale.
                        SyncResult = ServerSyncItem != null && ServerSyncItem.Hash == ServerItem.Hash ? SyncResult.None : SyncResult.SaveToSync;
                    }
                    else if (ServerSyncItem != null && ServerItem.Hash == ServerSyncItem.Hash)
                    {
                        // The server has not changed since the sync, so the local edit wins.
                        // Without write right the method returns and leaves SyncResult as it was.
                        if (!hasWriteRight) return;
                        Content = LocalItem.Content;
                        SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
                    }
                    else if ((ServerSyncItem != null && ServerSyncItem.Hash == LocalItem.Hash) || !hasWriteRight)
                    {
                        // The local copy has not changed since the sync, or the user cannot write,
                        // so the server version wins.
                        Content = ServerItem.Content;
                        SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    }
                    else
                    {
                        // Both sides changed. All three copies are fully decoded, the header and
                        // KML are taken from the local copy, and settings are merged per block.
                        // Content is then rebuilt, so Hash reflects the merged record that is
                        // saved everywhere.
                        var server = Parse(ServerItem);
                        var local = Parse(LocalItem);
                        var sync = ServerSyncItem != null ? Parse(ServerSyncItem) : null;
                        Name = local.Name;
                        ParentGuid = local.ParentGuid;
                        IsGroup = local.IsGroup;
                        kmlObject = local.kmlObject;
                        kmlStyle = local.kmlStyle;
                        settings = MergeSettings(server.settings, sync?.settings, local.settings, serializer);
                        Content = GetGroupBytes();
                        SyncResult = SyncResult.SaveToServer | SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    }
                    return;
                default:
                    return;
            }
        }

        private static ElementsStoreSync Parse(IServerSyncBasic item)
        {
            // Decodes a full record from another copy's Content, using that copy's section type.
            using (var stream = new System.IO.MemoryStream(item.Content))
                return new ElementsStoreSync(stream, item.SectionType);
        }

        private List<SettingsSync> MergeSettings(List<SettingsSync> settings,
                           List<SettingsSync> settingsSync,
                           List<SettingsSync> localSettings,
                           IElementSettingsSerializer serializer)
        {
            // The parameter settings is the server list and shadows the field of the same name.
            // This builds one entry per Id across the server, synced and local lists, with later
            // lists filling their slot in an existing entry. Example: a block present only in the
            // synced list has null server and local content, so CompareArrays(null, null) is true,
            // its Content becomes null and it is dropped below.
            var set = new List<SettingsSync>();
            // Создаём список "расширенных" настроек на основе текущих
            var mergedList = new List<SettingsSyncExt>();

            // --- Шаг 1. Добавляем все settings (настройки "как в базе") ---
            foreach (var s in settings)
            {
                var ext = new SettingsSyncExt(s.Name, s.SettingsType)
                {
                    ServersSettings = s,
                };
                mergedList.Add(ext);
            }

            // --- Шаг 2. Добавляем SettingsSync (настройки с сервера) ---
            if(settingsSync != null)
            foreach (var s in settingsSync)
            {
                // Ищем уже имеющийся элемент с тем же Id
                var existing = mergedList.FirstOrDefault(e => e.Id == s.Id);

                // Если нашли существующий элемент, то обновляем его поле SyncSettings
                if (existing != null)
                {
                    existing.SyncSettings = s;
                }
                else
                {
                    // Если элемента с таким Id ещё нет, то создаём и добавляем
                    var ext = new SettingsSyncExt(s.Name, s.SettingsType)
                    {
                        SyncSettings = s,
                    };
                    mergedList.Add(ext);
                }
            }

            // --- Шаг 3. Добавляем локальные настройки ---
            foreach (var s in localSettings)
            {
                // Ищем уже имеющийся элемент с тем же Id
                var existing = mergedList.FirstOrDefault(e => e.Id == s.Id);

                // Если нашли существующий элемент, то обновляем его поле LocalSettings
                if (existing != null)
                {
                    existing.LocalSettings = s;
                }
                else
                {
                    // Если элемента с таким Id ещё нет, то создаём и добавляем
                    var ext = new SettingsSyncExt(s.Name, s.SettingsType)
                    {
                        LocalSettings = s,
                    };
                    mergedList.Add(ext);
                }
            }

            foreach (var i in mergedList)
            {
                // When server and local bytes are equal, including both null, no merge is needed
                // and the local content is taken; any difference goes to SettingsSyncExt.Merge.
                if(!CompareArrays(i.ServersSettings?.Content, i.LocalSettings?.Content))
                {
                    i.Merge(serializer);
                }
                else
                {
                    i.Content = i.LocalSettings?.Content;
                }
                set.Add(i);
            }

            // Drops entries that end with no content, such as a block absent from both server and
            // local.
            set = set.Where(e => e.Content != null).ToList();

            // Orders blocks by numeric settings type, then by name, so the rebuilt record lists
            // them in a fixed order whichever list they came from.
            return set.OrderBy(e => (int)e.SettingsType).ThenBy(e => e.Name).ToList();
        }

        /// <summary>
        /// Treats the same reference or two nulls as equal and exactly one null as unequal, then
        /// compares lengths and every byte.
        /// </summary>
        private static bool CompareArrays(byte[] a, byte[] b)
        {
            if (a == b)
                return true;

            if (a == null || b == null)
                return false;

            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        public override string ToString()
        {
            // The labels for Hash and SyncResult come from nameof of the backing fields, so they
            // print as "_hash" and "_syncResult".
            return $"{nameof(Name)}: {Name}, {nameof(Guid)}: {Guid}, {nameof(ParentGuid)}: {ParentGuid}, {nameof(SectionType)}: {SectionType}, {nameof(_hash)}: {Hash}, {nameof(SyncType)}: {SyncType}, {nameof(_syncResult)}: {SyncResult}";
        }
    }
}
