/*
 * Holds one scheme element for server sync and reads or writes its gzip-compressed binary form.
 * The layout is a 4-byte group flag, then a length-prefixed UTF-16 name, GUID and parent GUID.
 * Non-group items follow with two length-prefixed XML blocks for the KML object and style. Every
 * item ends with a settings count, an array of 8-byte lengths and the settings blobs.
 * ParseFromStream reads these parts in that fixed order through ReadHeaders and ReadKmlSettings,
 * and FilterSettingsCollection writes them in the same order. MergeSettingsCollection combines
 * server, sync-info and local settings by Id, and SyncType derives its flags from which of the
 * three linked items are set.
 */
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.SchemesSynchronization;
using ZennoDor.SchemeStorage;
using KML;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace ZennoDor.UI.SchemesSynchronization
{
	public class ElementsStoreSync : ElementStore, IServerSyncItem
	{
		/// <summary>
		/// Raw bytes as received or supplied; _hash follows them only when they are assigned
		/// through Content.
		/// </summary>
		private byte[] _content;
		private bool _isGroup;
		private readonly SectionType _sectionType;
		private string _hash;
		private SyncResult _syncResult;
		private IServerSyncBasic _serverItem;
		private IServerSyncBasic _serverSyncItem;
		private IServerSyncBasic _localItem;

		private SchemeItemsRights _rights;

		public Guid Guid
		{
			get => GUID;
			set => GUID = value;
		}

		public Guid ParentGuid
		{
			get => ParentGUID;
			set => ParentGUID = value;
		}

		public bool IsGroup
		{
			get => _isGroup;
			set => _isGroup = value;
		}

		public byte[] Content
		{
			get => _content;
			set
			{
				_content = value;
				// Hash is recomputed on every assignment, so it matches the latest bytes set
				// through this property.
				Hash = value.GetSha1Hash();
			}
		}

		/// <summary>
		/// Groups use their Name; other items use the GUID plus a section extension, e.g. a Schemes
		/// item becomes "&lt;guid&gt;.ags".
		/// </summary>
		public string FileName => IsGroup ? Name : $"{GUID.ToString()}.{fileExt}";

		public SectionType SectionType => _sectionType;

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

		public SyncType SyncType
		{
			get
			{
				// Flags are set independently from zero, e.g. no server item and no local item
				// gives Upload | Delete, while all three items present gives Download only.
				SyncType t = 0;

				if (ServerItem == null)
				{
					t |= SyncType.Upload;
				}

				if (ServerSyncItem != null)
				{
					t |= SyncType.Download;
				}

				if (LocalItem == null)
				{
					t |= SyncType.Delete;
				}

				return t;
			}
		}

		public IServerSyncBasic ServerItem
		{
			get => _serverItem;
			set => _serverItem = value;
		}

		public IServerSyncBasic ServerSyncItem
		{
			get => _serverSyncItem;
			set => _serverSyncItem = value;
		}

		public IServerSyncBasic LocalItem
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
		/// Any other section throws, so FileName throws for a non-group item in such a section.
		/// </summary>
		private string fileExt => SectionType switch
		{
			SectionType.KmlFolders => "kmlf",
			SectionType.KmlGroupSubSchemes => "kmls",
			SectionType.Groups => "agshg",
			SectionType.Schemes => "ags",
			SectionType.Schedules => "age",
			_ => throw new ArgumentOutOfRangeException()
		};

		/// <summary>
		/// Settings blobs in stream order; a full parse clears and refills this list, a header-only
		/// parse leaves it as it was.
		/// </summary>
		internal List<SettingsSync> settingsItems = new List<SettingsSync>();

		/// <summary>
		/// Reading Length and resetting Position require a seekable stream. The reset is needed
		/// because reading the bytes into Content leaves the stream at its end, and parsing must
		/// start from the beginning.
		/// </summary>
		public ElementsStoreSync(Stream stream, SectionType sectionType, bool onlyHeader = false)
		{
			byte[] data = null;
			_sectionType = sectionType;
			data = new byte[stream.Length];
			stream.Read(data, 0, (int)stream.Length);
			Content = data;
			stream.Position = 0;

			ParseFromStream(stream, onlyHeader);
		}

		/// <summary>
		/// Copies identity from the group store, and the KML object and style only when it is also
		/// an ElementStore; section type is left for the calling constructor to set.
		/// </summary>
		protected ElementsStoreSync(GroupStore groupStore)
		{
			this.Name = groupStore.Name;
			ParentGUID = groupStore.ParentGUID;
			IsGroup = groupStore.IsGroup();
			GUID = groupStore.GUID;
			var store = groupStore as ElementStore;
			if (store != null)
			{
				kmlObject = store.GetKmlBaseObject();
				kmlStyle = store.GetKmlStyle();
			}
		}

		public ElementsStoreSync(GroupStore groupStore, SectionType sectionType, byte[] content) : this(groupStore)
		{
			_sectionType = sectionType;
			Content = content;
		}

		/// <summary>
		/// Builds identity and section only; Content, Hash and settings stay unset.
		/// </summary>
		public ElementsStoreSync(IServerSyncBasic item)
		{
			Guid = item.Guid;
			_sectionType = item.SectionType;
			ParentGuid = item.ParentGuid;
			IsGroup = item.IsGroup;
		}

		public void ParseFromData(byte[] buff, bool onlyHeader = false)
		{
			using (var stream = new MemoryStream(buff))
			{
				ParseFromStream(stream, onlyHeader);
			}
		}

		public void ParseFromStream(Stream stream, bool onlyHeader = false)
		{
			// leaveOpen is true so the caller's stream survives disposal. The whole payload is
			// decompressed into memory first so that each later length can be checked against the
			// remaining bytes.
			using (GZipStream gz = new GZipStream(stream, CompressionMode.Decompress, true))
			using (MemoryStream ms = new MemoryStream())
			{
				byte[] buff = new byte[4096];

				int readed = 0;

				while ((readed = gz.Read(buff, 0, buff.Length)) > 0)
					ms.Write(buff, 0, readed);

				ms.Position = 0;

				byte[] objSizeBytes = new byte[4]; // 4 byte max
				ms.Read(objSizeBytes, 0, objSizeBytes.Length);

				// The writer stores 0 for a group and 1 otherwise, so only a zero marks a group.
				IsGroup = objSizeBytes.GetIntsFromBytes()[0] == 0;
				// Headers are read even when onlyHeader is set, so Name and both GUIDs are always
				// refreshed.
				ReadHeaders(ms);

				if (!onlyHeader)
				{
					// Groups carry no KML blocks, matching the writer.
					if (!IsGroup)
					{
						ReadKmlSettings(ms);
					}

					var intCountSettingsBytes = new byte[4]; // 4 byte max
					if (ms.Read(intCountSettingsBytes, 0, intCountSettingsBytes.Length) < intCountSettingsBytes.Length)
					{
						throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
					}

					var count = intCountSettingsBytes.GetIntsFromBytes()[0];
					// A negative count, or one whose count * 8 bytes exceed what remains, throws
					// before allocation; the long cast keeps that product from overflowing.
					EnsureLengthAvailable(ms, (long)count * sizeof(long));

					var longCountSettingsBytes = new byte[count * sizeof(long)]; // settings length array

					if (ms.Read(longCountSettingsBytes, 0, longCountSettingsBytes.Length) < longCountSettingsBytes.Length)
					{
						throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
					}

					var sizes = longCountSettingsBytes.GetLongsFromBytes();

					settingsItems.Clear();
					var content = new byte[count][];
					for (var i = 0; i < count; i++)
					{
						// Each blob length is checked the same way, so a corrupt size fails
						// instead of allocating a huge array.
						EnsureLengthAvailable(ms, sizes[i]);
						content[i] = new byte[sizes[i]];
						if (ms.Read(content[i], 0, content[i].Length) < content[i].Length)
						{
							throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
						}

						// The first four bytes of each blob hold its SettingsType; the blob is
						// stored whole, those bytes included.
						var byteType = new byte[4];

						for (var j = 0; j < byteType.Length; j++)
						{
							byteType[j] = content[i][j];
						}

						var settingsType = (SettingsType)BitConverter.ToInt32(byteType, 0);

						settingsItems.Add(new SettingsSync(content[i], settingsType));
					}
				}
			}
		}

		/// <summary>
		/// Reads name, GUID and parent GUID as length-prefixed fields. The properties are assigned
		/// only after every read succeeds, so corrupt data leaves the old identity untouched.
		/// </summary>
		protected void ReadHeaders(MemoryStream stream)
		{
			var byteCount = new byte[4];
			if (stream.Read(byteCount, 0, byteCount.Length) < byteCount.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			var count = byteCount.GetIntsFromBytes()[0];
			EnsureLengthAvailable(stream, count);

			var nameBytes = new byte[count];

			if (stream.Read(nameBytes, 0, nameBytes.Length) < nameBytes.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			var intByteLength = new byte[4]; // 4 байта для int

			if (stream.Read(intByteLength, 0, intByteLength.Length) < intByteLength.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			var guidLength = intByteLength.GetIntsFromBytes()[0];
			EnsureLengthAvailable(stream, guidLength);

			var guidBytes = new byte[guidLength];

			if (stream.Read(guidBytes, 0, guidBytes.Length) < guidBytes.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			intByteLength = new byte[4]; // 4 байта для int

			if (stream.Read(intByteLength, 0, intByteLength.Length) < intByteLength.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}
			var parentGuidLength = intByteLength.GetIntsFromBytes()[0];
			EnsureLengthAvailable(stream, parentGuidLength);

			var ParentGuidBytes = new byte[parentGuidLength];
			if (stream.Read(ParentGuidBytes, 0, ParentGuidBytes.Length) < ParentGuidBytes.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			// Encoding.Unicode is UTF-16 little-endian, the same encoding the writer uses.
			Name = Encoding.Unicode.GetString(nameBytes);
			ParentGUID = new Guid(ParentGuidBytes);
			GUID = new Guid(guidBytes);
		}
		/// <summary>
		/// Reads two length-prefixed UTF-16 XML blocks, the KML object and then the style. A root
		/// element with the resource placeholder name means absent and is read back as null,
		/// mirroring how the writer encodes null.
		/// </summary>
		protected void ReadKmlSettings(Stream stream)
		{
			byte[] intByteLength = new byte[4]; // 4 байта для int
			if (stream.Read(intByteLength, 0, intByteLength.Length) < intByteLength.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}
			var kmlObjectLength = intByteLength.GetIntsFromBytes()[0];
			EnsureLengthAvailable(stream, kmlObjectLength);

			var kmlBytes = new byte[kmlObjectLength];

			if (stream.Read(kmlBytes, 0, kmlBytes.Length) < kmlBytes.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			var xmlObjectString = Encoding.Unicode.GetString(kmlBytes);
			var xml = XElement.Parse(xmlObjectString);

			kmlObject = (xml.Name.LocalName == CorpGeneration.Properties.Resources.UIScheme_ReadKmlSettings_KML) ? null : KMLBaseObject.Parse(xml);

			intByteLength = new byte[4]; // 4 байта для int

			if (stream.Read(intByteLength, 0, intByteLength.Length) < intByteLength.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}

			var kmlStyleLength = intByteLength.GetIntsFromBytes()[0];
			EnsureLengthAvailable(stream, kmlStyleLength);
			kmlBytes = new byte[kmlStyleLength];
			if (stream.Read(kmlBytes, 0, kmlBytes.Length) < kmlBytes.Length)
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}
			xmlObjectString = Encoding.Unicode.GetString(kmlBytes);
			xml = XElement.Parse(xmlObjectString);

			kmlStyle = (xml.Name.LocalName == CorpGeneration.Properties.Resources.UIScheme_ReadKmlSettings_KML) ? null : new KML.KMLStyle(xml);
		}
		/// <summary>
		/// Builds the compressed payload in exactly the order ParseFromStream consumes it.
		/// </summary>
		private byte[] FilterSettingsCollection()
		{
			using (var stream = new MemoryStream())
			{
				using (GZipStream gz = new GZipStream(stream, CompressionMode.Compress))
				{
					try
					{
						// Inverse of the read check: 0 marks a group, 1 any other item.
						byte[] buff = BitConverter.GetBytes(IsGroup ? 0 : 1);

						gz.Write(buff, 0, buff.Length);

						byte[] nameBytes = Encoding.Unicode.GetBytes(Name);

						byte[] filenameArg = BitConverter.GetBytes(nameBytes.Length);

						gz.Write(filenameArg, 0, filenameArg.Length);

						gz.Write(nameBytes, 0, nameBytes.Length);

						var guid = GUID;

						byte[] guidBytes = guid.ToByteArray();

						byte[] guidLengthArg = BitConverter.GetBytes(guidBytes.Length);

						gz.Write(guidLengthArg, 0, guidLengthArg.Length);

						gz.Write(guidBytes, 0, guidBytes.Length);

						guidBytes = ParentGUID.ToByteArray();

						byte[] guidArg = BitConverter.GetBytes(guidBytes.Length);

						gz.Write(guidArg, 0, guidArg.Length);

						gz.Write(guidBytes, 0, guidBytes.Length);

						if (!IsGroup)
						{
							// A null object is written as an empty placeholder element so the
							// reader always finds a block to parse.
							XElement xml = (kmlObject != null) ? kmlObject.ToXElement() : new XElement(CorpGeneration.Properties.Resources.UIScheme_ReadKmlSettings_KML);
							byte[] kmlBuff = Encoding.Unicode.GetBytes(xml.ToString(SaveOptions.DisableFormatting));

							byte[] kmlArg = BitConverter.GetBytes(kmlBuff.Length);

							gz.Write(kmlArg, 0, kmlArg.Length);
							gz.Write(kmlBuff, 0, kmlBuff.Length);

							xml = (kmlStyle != null) ? kmlStyle.ToXElement() : new XElement(CorpGeneration.Properties.Resources.UIScheme_ReadKmlSettings_KML);
							byte[] styleBuff = Encoding.Unicode.GetBytes(xml.ToString(SaveOptions.DisableFormatting));

							byte[] styleArg = BitConverter.GetBytes(styleBuff.Length);

							gz.Write(styleArg, 0, styleArg.Length);
							gz.Write(styleBuff, 0, styleBuff.Length);
						}

						// Количество настроек
						var count = settingsItems.Count;

						byte[] arg = BitConverter.GetBytes(count);

						gz.Write(arg, 0, arg.Length);

						// Lengths go out as 8-byte longs to match GetLongsFromBytes on the read
						// side.
						var sizes = new long[count];

						for (var i = 0; i < count; i++)
						{
							sizes[i] = settingsItems[i].Content.Length;
						}

						byte[] sizeBuff = sizes.GetBytesFromLongs();

						gz.Write(sizeBuff, 0, sizeBuff.Length);

						foreach (SettingsSync settings in settingsItems)
						{
							gz.Write(settings.Content, 0, settings.Content.Length);
						}
					}
					finally
					{
						// Closing the gzip stream writes its final compressed block, which must
						// happen before the bytes are taken below.
						gz.Close();
					}
				}
				return stream.ToArrayWithoutTime();
			}
		}

		/// <summary>
		/// Builds one entry per Id. Server settings come first, then sync-info and local settings
		/// either attach to the first entry with the same Id or add a new one. Lookups are linear,
		/// and duplicate Ids within the server list stay separate entries.
		/// </summary>
		private List<SettingsSync> MergeSettingsCollection(List<SettingsSync> fromServer, List<SettingsSync> fromSyncInfo, List<SettingsSync> local, IElementSettingsSerializer settingsSerializer)
		{
			List<SettingsSync> result = new List<SettingsSync>();

			List<SettingsSyncExt> syncExts = new List<SettingsSyncExt>();

			foreach (var settings in fromServer)
			{
				syncExts.Add(new SettingsSyncExt(settings.Name, settings.SettingsType)
				{
					ServersSettings = settings
				});
			}

			if (fromSyncInfo != null)
			{
				foreach (var settings in fromSyncInfo)
				{
					SettingsSyncExt findSettings = syncExts.FirstOrDefault(e => e.Id == settings.Id);
					if (findSettings != null)
					{
						findSettings.SyncSettings = settings;
						continue;
					}

					syncExts.Add(new SettingsSyncExt(settings.Name, settings.SettingsType)
					{
						SyncSettings = settings
					});
				}
			}

			foreach (var settings in local)
			{
				SettingsSyncExt findSettings = syncExts.FirstOrDefault(e => e.Id == settings.Id);
				if (findSettings != null)
				{
					findSettings.LocalSettings = settings;
					continue;
				}

				syncExts.Add(new SettingsSyncExt(settings.Name, settings.SettingsType)
				{
					LocalSettings = settings
				});
			}

			foreach (var setting in syncExts)
			{
				// Если настройки с сервера и локальные одинаковые - берем просто локальные
				if (SettingsDataEqual(setting.ServersSettings?.Content, setting.LocalSettings?.Content))
				{
					setting.Content = setting.LocalSettings?.Content;
					result.Add(setting);
					continue;
				}

				// Differing content is resolved by the entry's own Merge using the given
				// serializer.
				setting.Merge(settingsSerializer);
				result.Add(setting);
			}

			// Entries that end with no content are removed, so settings absent after merging
			// disappear from the result.
			result = result.Where(e => e.Content != null).ToList();

			// Ordered by the numeric settings type, then by name, which gives a stable order for
			// writing.
			return result.OrderBy(e => (int)e.SettingsType).ThenBy(e => e.Name).ToList();
		}

		/// <summary>
		/// Negative lengths always fail. The remaining-bytes check applies only to seekable
		/// streams, e.g. at position 10 of 20, a request for 12 bytes throws.
		/// </summary>
		private static void EnsureLengthAvailable(Stream stream, long length)
		{
			if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
			{
				throw new Exception(CorpGeneration.Properties.Resources.ElementsStoreSync_ParseFromStream_DataCorrupt);
			}
		}

		private static bool SettingsDataEqual(byte[] a1, byte[] a2)
		{
			// Reference equality first, which also covers both arrays being null.
			if (a1 == a2) return true;
			if (a1 == null || a2 == null) return false;
			if (a1.Length != a2.Length) return false;
			for (int i = 0; i < a1.Length; i++)
			{
				if (a1[i] != a2[i]) return false;
			}
			return true;
		}

		/// <summary>
		/// SyncType is recomputed on each call, so the text reflects the current linked items.
		/// </summary>
		public override string ToString()
		{
			return $"|{Guid}|{Name}|{Hash}|{ParentGuid}|{SyncResult}|{SectionType}|{SyncType}|";
		}
	}
}
