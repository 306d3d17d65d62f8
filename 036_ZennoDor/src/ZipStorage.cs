/*
 * Reads and writes a program's stored objects, KML files and trip listings inside a single zip
 * archive that the constructor opens, and falls back to plain files on disk when a path maps to no
 * archive folder. Known folder roots in a disk path are rewritten to folder names inside the
 * archive. Entries are read by extracting into a memory stream, rewinding it, and handing it to
 * SharpSerializer, the KML reader or the draft-item loader. Every write replaces one entry and
 * saves the whole archive straight away.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.IZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.Storage;
using BINParser;
using Ionic.Zip;
using KML;
using NLog;
using Polenter.Serialization;

internal partial class ZipStorage
	: IStorage
{
	private readonly ILogger logger;
	private readonly StorageHelper storageHelper;
	private readonly SharpSerializerXmlSettings serializerSettings;
	private readonly int kmlParameter;
	/// <summary>
	/// Opened once in the constructor and shared by every load, save and listing method.
	/// </summary>
	private readonly ZipFile archive;


	#region Load

	T IStorage.Load<T>(string key, Stream stream, bool option)
	{
		return default;
	}

	T IStorage.Load<T>(string key, string path, bool option)
	{
		object result;
		// Relative paths name archive entries directly, while rooted paths are read from disk.
		if (!Path.IsPathRooted(path))
		{
			using (var stream = new MemoryStream())
			{
				var entry = archive[path];

				if (entry == null)
					return default;

				entry.Extract(stream);
				// Extract leaves the stream at its end, so it must be rewound before
				// deserializing.
				stream.Position = 0;

				result = new SharpSerializer(serializerSettings).Deserialize(stream);
			}

		}
		else
		{
			result = new SharpSerializer(serializerSettings).Deserialize(path);
		}

		// Returns default when the deserialized object is not a T, instead of throwing a cast
		// error.
		return (T)(result is T ? result : default(T));
	}

	T IStorage.AGDLoad<T>(string key, Stream stream, IProgressStatus progress, ref bool cancel, List<string> messages)
	{
		return (T)(object)storageHelper.ToElementsStore(stream, progress, ref cancel, messages);		
	}

	KMLFile IStorage.KMLLoad(string key, string path)
	{
		// Only the file name is kept, so the path's folders are ignored when finding the entry.
		var fileName = Path.GetFileName(path);

		// Paths holding the KML root marker are looked up under that folder, so "x\<marker>\a.kml"
		// becomes the entry "<root folder>\a.kml".
		if (path.Contains(KmlFoldersManager.KmlFoldersRootGuid))
			fileName = $@"{KmlFoldersManager.KmlFoldersRootFolder}\{fileName}";

		var entry = archive[fileName];

		if (entry == null) 
			return null;

		using (var stream = new MemoryStream())
		{
			entry.Extract(stream);
			stream.Position = 0;

			// Built while the stream is still open, because the using block disposes it on return.
			return new KMLFile(stream, kmlParameter);
		}
	}

	#endregion

	#region Save

	void IStorage.Save(string path, object value, bool firstFlag, bool secondFlag)
	{
		var entryName = "";
		// Only the first matching prefix is used, and the rest of the path is appended to the
		// matching archive folder.
		if (path.StartsWith(GlobalSettings.schemesFolder)) 
			entryName = Path.Combine(StorageHelper.oldSchemesFolder, path.Substring(GlobalSettings.schemesFolder.Length));
		else if (path.StartsWith(GlobalSettings.olddevicesFolder)) 
			entryName = Path.Combine(StorageHelper.olddevicesFolder, path.Substring(GlobalSettings.olddevicesFolder.Length));
		else if (path.StartsWith(GlobalSettings.oldgeoFencesFolder)) 
			entryName = Path.Combine(StorageHelper.oldgeoFencesFolder, path.Substring(GlobalSettings.oldgeoFencesFolder.Length));
		else if (path.StartsWith(GlobalSettings.olddriversFolder)) 
			entryName = Path.Combine(StorageHelper.olddriversFolder, path.Substring(GlobalSettings.olddriversFolder.Length));
		else if (path.StartsWith(GlobalSettings.oldimplementsFolder)) 
			entryName = Path.Combine(StorageHelper.oldimplementsFolder, path.Substring(GlobalSettings.oldimplementsFolder.Length));
		else if (path.StartsWith(GlobalSettings.oldtasksFolder)) 
			entryName = Path.Combine(StorageHelper.oldtasksFolder, path.Substring(GlobalSettings.oldtasksFolder.Length));

		// An empty name means no known root matched, so the value goes to the disk path instead.
		if (!string.IsNullOrEmpty(entryName))
		{
			using (var stream = new MemoryStream())
			{
				new SharpSerializer(serializerSettings).Serialize(value, stream);

				archive.UpdateEntry(entryName, stream.ToArray());
				// Saves the whole archive after each update, so each call persists its entry at
				// once.
				archive.Save();
			}

		}
		else
		{
			new SharpSerializer(serializerSettings).Serialize(value, path);
		}
	}

	void IStorage.Move(string source, string destination, bool option)
	{
		throw new NotSupportedException();
	}

	void IStorage.Delete(string path, bool option)
	{
	}

	void IStorage.Save(Stream stream, object value)
	{
		throw new NotSupportedException();
	}

	void IStorage.AGDSave(GroupOrElementInfo[] items, Stream stream, IProgressStatus progress)
	{
		throw new NotSupportedException();
	}

	void IStorage.KMLSave(string key, string path, KMLFile file, bool firstFlag, bool secondFlag)
	{
		var entryName = "";
		// Only the geofence root maps into the archive, and any other path is written to disk.
		if (path.StartsWith(GlobalSettings.oldgeoFencesFolder)) 
			entryName = Path.Combine(StorageHelper.oldgeoFencesFolder, path.Substring(GlobalSettings.oldgeoFencesFolder.Length));

		if (!string.IsNullOrEmpty(entryName))
		{
			using (var stream = new MemoryStream())
			{
				file.ToXDocument().Save(stream);
				archive.UpdateEntry(entryName, stream.ToArray());
				archive.Save();
			}

		}
		else
		{
			file.ToXDocument().Save(path);
		}
	}

	void IStorage.KMLSave(Stream stream, KMLFile file, bool flag)
	{
		throw new NotSupportedException();
	}

	KMLFile IStorage.KMLLoad(Stream stream)
	{
		throw new NotSupportedException();
	}

	IEnumerable<string> IStorage.EnumSchemes()
	{
		// Returns full entry names under the schemes folder, not bare file names.
		return archive.Where(x => x.FileName.StartsWith(StorageHelper.oldSchemesFolder)).Select(x => x.FileName);
	}

	#endregion

	#region Сonstructor

	internal ZipStorage(ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings settings, int kmlParameter, string archivePath)
	{
		this.logger = logger;
		this.storageHelper = storageHelper;
		serializerSettings = settings;
		this.kmlParameter = kmlParameter;
		// Entry names are decoded with code page 866, and every lookup by name depends on this.
		archive = ZipFile.Read(archivePath, new ReadOptions() { Encoding = Encoding.GetEncoding(866) });
	}
	#endregion

	#region Получаем информацию о поездках\

	Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor shell, int[] serialNumbers, string folder, AddSourceInfoDelegate addSourceInfo)
	{
		var result = new Dictionary<int, SourceInfo[]>();
		try
		{
			for (var index = 0; index < serialNumbers.Length; index++)
			{
				int serialNumber = serialNumbers[index];

				// Pads the serial to twelve digits, so 1234 becomes "000000001234" and picks
				// entries under the trips folder's "000000001234\" subfolder.
				var serial = new
				{
					snString = serialNumber.ToString("D12")
				};

				var entries = archive.Where(entry => entry.FileName.StartsWith($@"{StorageHelper.oldTripsFolder}\{serial.snString}\"))
					.ToArray();

				var sources = new List<SourceInfo>();

				try
				{
					// The extension check ignores case, and each file kind has its own try block,
					// so a failure in one kind keeps the entries already added and still lets the
					// next kinds be scanned.
					foreach (var entry in entries.Where(item => string.Compare(Path.GetExtension(item.FileName), GlobalSettings.agdFileExt, true) == 0))
					{
						// Times are passed as UTC, and the callback decides what to append to the
						// list.
						addSourceInfo(sources, entry.FileName, entry.UncompressedSize, entry.LastModified.ToUniversalTime(), serialNumber,
							BinFormatType.AutoDiscriminatable, SourceType.CloudSource, shell);
					}
				}
				catch (Exception ex)
				{
					shell.Logger.LogError("GetSourcesInfo AGD", ex);
				}

				try
				{
					foreach (var entry in entries.Where(item => string.Compare(Path.GetExtension(item.FileName), GlobalSettings.tripFileExt, true) == 0))
					{
						addSourceInfo(sources, entry.FileName, entry.UncompressedSize, entry.LastModified.ToUniversalTime(),
							serialNumber, BinFormatType.AgRetranslator, SourceType.CloudSource, shell);
					}
				}
				catch (Exception ex)
				{
					shell.Logger.LogError("GetSourcesInfo trip", ex);
				}


				try
				{
					foreach (var entry in entries.Where(item => string.Compare(Path.GetExtension(item.FileName), GlobalSettings.jsonFileExt, true) == 0))
					{
						addSourceInfo(sources, entry.FileName, entry.UncompressedSize, entry.LastModified.ToUniversalTime(), serialNumber,
							BinFormatType.Json, SourceType.CloudJson, shell);
					}
				}
				catch (Exception ex)
				{
					shell.Logger.LogError("GetSourcesInfo json", ex);
				}

				// Dictionary.Add throws on a serial repeated in the input, and the outer catch
				// then logs it and returns the serials gathered so far.
				result.Add(serialNumber, sources.ToArray());
			}
		}
		catch (Exception ex)
		{
			shell.Logger.LogError("Error", ex);
		}
		return result;
	}

	Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor shell, int[] serialNumbers, string folder, AddSourceInfoDelegate addSourceInfo)
	{
		var result = new Dictionary<int, SourceInfo[]>();
		try
		{
			// With no inner try, one failing entry ends the whole loop, and only earlier serials
			// are returned.
			for (int index = 0, serialNumber; index < serialNumbers.Length; index++)
			{
				serialNumber = serialNumbers[index];

				var serial = new
				{
					snString = serialNumber.ToString("D12")
				};

				var entries = archive.Where(entry => entry.FileName.StartsWith($@"{StorageHelper.oldTripsFolder}\{serial.snString}\")).ToArray();

				var sources = new List<SourceInfo>();

				// Only JSON entries are listed here, tagged as routes with an auto-detected
				// format.
				foreach (var entry in entries.Where(item => string.Compare(Path.GetExtension(item.FileName), GlobalSettings.jsonFileExt, true) == 0))
				{
					addSourceInfo(sources, entry.FileName, entry.UncompressedSize, entry.LastModified.ToUniversalTime(), serialNumber,
						BinFormatType.AutoDiscriminatable, SourceType.CloudRoute, shell);
				}
				result.Add(serialNumber, sources.ToArray());
			}
		}
		catch (Exception ex)
		{
			shell.Logger.LogError("Error", ex);
		}
		return result;
	}

	#endregion

	#region Получаем информацию об устройстве

	public DraftItems GetDraftItems(IZennoDor shell, ReadRecordRequest request, string folder)
	{
		var serial = new
		{
			snString = request.serialNo.ToString("d12")
		};

		// Takes the first entry under this device's folder whose file name matches the request
		// regardless of case, and returns null if none does.
		var entry = archive.FirstOrDefault(item => item.FileName.StartsWith($@"{StorageHelper.olddevicesFolder}\{serial.snString}\") && string.Compare(Path.GetFileName(item.FileName), request.fileName, StringComparison.InvariantCultureIgnoreCase) == 0);

		if (entry == null)
			return null;

		using (var stream = new MemoryStream())
		{
			entry.Extract(stream);
			// Rewound so the loader reads from the start of the extracted data.
			stream.Position = 0;
			return AbstractLoader.GetDraftItems(stream, request.fileName, false);
		}
	}
	#endregion
}
