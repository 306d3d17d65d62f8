/*
 * Loads and saves serialized objects, element stores and map files on local disk, and lists
 * scheme, source and route files from folder trees. The SharpSerializer calls pick the XML or
 * binary settings by the is64bit flag. Element stores go through StorageHelper. Map saves keep the
 * NTFS alternate data streams of the target file: the streams are read before the write and
 * written back afterwards. The listing methods turn each numbered subfolder into an entry of a
 * dictionary keyed by that number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.Storage;
using BINParser;
using Ionic.Zip;
using Ionic.Zlib;
using KML;
using NLog;
using Polenter.Serialization;
using Trinet.Core.IO.Ntfs;

namespace ZennoDor.UI.Storage
{
	public class LocalDiskStorage : IStorage
	{
		T IStorage.Load<T>(string path, Stream stream, bool is64bit)
		{
			this.logger.Debug("Загружается файл '" + path);
			SharpSerializer sharpSerializer = is64bit ? new SharpSerializer(this.xmlSettings) : new SharpSerializer(this.binarySettings);
			object result = sharpSerializer.Deserialize(stream);
			// A null result or one of another type gives default(T) instead of an exception. The
			// path is used only in the log message.
			if (!(result is T))
			{
				return default(T);
			}
			return (T)result;
		}

		T IStorage.Load<T>(string path, string fileName, bool is64bit)
		{
			this.logger.Debug("Загружается файл '" + path + "' '" + fileName);
			SharpSerializer sharpSerializer = is64bit ? new SharpSerializer(this.xmlSettings) : new SharpSerializer(this.binarySettings);
			// The file is read from fileName; path only appears in the log.
			object result = sharpSerializer.Deserialize(fileName);
			if (!(result is T))
			{
				return default(T);
			}
			return (T)result;
		}

		T IStorage.AGDLoad<T>(string fileName, Stream pStream, IProgressStatus pProgress, ref bool pSchemeBroken, List<string> pNotFoundMacrosDPFileNames)
		{
			// Unlike Load, a result that is not a T throws InvalidCastException here.
			return (T)((object)this.storageHelper.ToElementsStore(pStream, pProgress, ref pSchemeBroken, pNotFoundMacrosDPFileNames));
		}

		KMLFile IStorage.KMLLoad(string path, string name)
		{
			// Only name is passed to KMLFile; path is not used.
			return new KMLFile(name, this.kmlDefaultPointRadius);
		}

		KMLFile IStorage.KMLLoad(Stream stream)
		{
			return new KMLFile(stream, this.kmlDefaultPointRadius);
		}

		/// <summary>
		/// Maps each alternate data stream name of the file to its bytes. A missing file gives an
		/// empty map. So does any exception while listing or reading, such as a duplicate key in
		/// ToDictionary, which is logged at debug level.
		/// </summary>
		private Dictionary<string, byte[]> ReadAlternateDataStreams(string fileName)
		{
			if (File.Exists(fileName))
			{
				try
				{
					return FileSystem.ListAlternateDataStreams(new FileInfo(fileName)).ToDictionary((AlternateDataStreamInfo e) => e.Name, delegate(AlternateDataStreamInfo e)
					{
						byte[] array = new byte[e.Size];
						FileStream fileStream = e.OpenRead();
						try
						{
							fileStream.Read(array, 0, array.Length);
							fileStream.Close();
						}
						finally
						{
							if (fileStream != null)
							{
								((IDisposable)fileStream).Dispose();
							}
						}
						return array;
					});
				}
				catch (Exception ex)
				{
					this.logger.Debug("Возникло исключение при чтении потоков данных из файла: " + ex.Message);
				}
			}
			return new Dictionary<string, byte[]>();
		}

		/// <summary>
		/// Replaces the file's alternate data streams with the given ones. A null or empty map
		/// leaves the existing streams untouched.
		/// </summary>
		private void WriteAlternateDataStreams(string fileName, Dictionary<string, byte[]> os)
		{
			if (os != null)
			{
				if (os.Any<KeyValuePair<string, byte[]>>())
				{
					try
					{
						FileInfo fileInfo = new FileInfo(fileName);
						// Every existing stream is deleted first, so the file ends up with only
						// the streams written below.
						AlternateDataStreamInfo[] array = fileInfo.ListAlternateDataStreams().ToArray<AlternateDataStreamInfo>();
						for (int i = 0; i < array.Length; i++)
						{
							array[i].Delete();
						}
						// Entries with null values are skipped, which means those names are
						// removed and not recreated.
						foreach (KeyValuePair<string, byte[]> keyValuePair in from e in os
						where e.Value != null
						select e)
						{
							FileStream fileStream = fileInfo.GetAlternateDataStream(keyValuePair.Key, FileMode.Create).OpenWrite();
							try
							{
								fileStream.Write(keyValuePair.Value, 0, keyValuePair.Value.Length);
								fileStream.Close();
							}
							finally
							{
								if (fileStream != null)
								{
									((IDisposable)fileStream).Dispose();
								}
							}
						}
					}
					catch (Exception ex)
					{
						// An exception stops the loop, so the file may be left with some streams
						// deleted and only part of the new ones written.
						this.logger.Debug("Возникло исключение при записи потоков данных в файл: " + ex.Message);
					}
				}
			}
		}

		void IStorage.Save(string path, object toSave, bool is64bit, bool rewriteIfExists)
		{
			this.logger.Debug("Вызван IStorage.Save('" + path);
			// Serializing into memory first means a serializer exception is thrown before the
			// target file is touched.
			MemoryStream memoryStream = new MemoryStream();
			SharpSerializer sharpSerializer = is64bit ? new SharpSerializer(this.xmlSettings) : new SharpSerializer(this.binarySettings);
			sharpSerializer.Serialize(toSave, memoryStream);
			byte[] array = memoryStream.ToArray();
			memoryStream.SetLength(0L);
			memoryStream.Close();
			array.Write(path, rewriteIfExists);
		}

		void IStorage.Save(Stream stream, object o)
		{
			// Always uses the XML settings, whatever format the path-based overloads would choose.
			new SharpSerializer(this.xmlSettings).Serialize(o, stream);
		}

		void IStorage.AGDSave(GroupOrElementInfo[] elementsToSave, Stream stream, IProgressStatus pProgress)
		{
			this.storageHelper.ToStream(elementsToSave, stream, pProgress);
		}

		void IStorage.KMLSave(string path, string name, KMLFile kf, bool compress, bool rewriteIfExists)
		{
			// The existing streams are read from name before it is overwritten, and the callback
			// puts them back onto the written file. path is not used.
			Dictionary<string, byte[]> streams = this.ReadAlternateDataStreams(name);
			MemoryStream memoryStream = new MemoryStream();
			((IStorage)this).KMLSave(memoryStream, kf, compress);
			byte[] array = memoryStream.ToArray();
			memoryStream.SetLength(0L);
			memoryStream.Close();
			array.WriteAsync(name, delegate(FileInfo f)
			{
				this.WriteAlternateDataStreams(f.FullName, streams);
			}, rewriteIfExists);
		}

		void IStorage.KMLSave(Stream stream, KMLFile kf, bool compress)
		{
			if (compress)
			{
				// Entry names in the archive are encoded with code page 866.
				using (ZipFile zipFile = new ZipFile(Encoding.GetEncoding(866)))
				{
					using (MemoryStream memoryStream = new MemoryStream())
					{
						zipFile.CompressionLevel = CompressionLevel.BestCompression;
						// The entry is bound to the stream before any XML is written. The stream
						// is read only when zipFile.Save runs, so the document must be saved into
						// it and rewound first. Without the reset to position 0, the entry would
						// be empty.
						zipFile.AddEntry(global::ResourceStrings.Decrypt("", 59364), memoryStream);
						kf.ToXDocument().Save(memoryStream);
						memoryStream.Position = 0L;
						zipFile.Save(stream);
					}
				}
				return;
			}
			kf.ToXDocument().Save(stream);
		}

		/// <summary>
		/// With useUAC, only UnauthorizedAccessException falls back to UACOperations; any other
		/// exception propagates. Without it, File.Delete exceptions reach the caller.
		/// </summary>
		void IStorage.Delete(string fileName, bool useUAC)
		{
			if (useUAC)
			{
				try
				{
					File.Delete(fileName);
					return;
				}
				catch (UnauthorizedAccessException)
				{
					UACOperations.Delete(new string[]
					{
						fileName
					});
					return;
				}
			}
			File.Delete(fileName);
		}

		/// <summary>
		/// Follows the same fallback rule as Delete: only an access-denied failure is retried
		/// through UACOperations.
		/// </summary>
		void IStorage.Move(string oldFileName, string newFileName, bool useUAC)
		{
			if (useUAC)
			{
				try
				{
					File.Move(oldFileName, newFileName);
					return;
				}
				catch (UnauthorizedAccessException)
				{
					UACOperations.Move(oldFileName, newFileName);
					return;
				}
			}
			File.Move(oldFileName, newFileName);
		}

		/// <summary>
		/// Gathers matching files from the schema directory's top level and from one level of
		/// matching subdirectories, each with its own name filter. Deeper folders are not searched.
		/// A missing directory logs a warning and gives an empty array.
		/// </summary>
		IEnumerable<string> IStorage.EnumSchemes()
		{
			if (Directory.Exists(this.schemaDirectory))
			{
				List<string> list = new List<string>();
				DirectoryInfo directoryInfo = new DirectoryInfo(this.schemaDirectory);
				list.AddRange(from e in directoryInfo.GetFiles(global::ResourceStrings.Decrypt("#:v:)", 57672), SearchOption.TopDirectoryOnly)
				where !e.Name.EndsWith(global::ResourceStrings.Decrypt("e9\"", 60921), true, CultureInfo.InvariantCulture)
				select e.FullName);
				DirectoryInfo[] directories = directoryInfo.GetDirectories(global::ResourceStrings.Decrypt("FI6", 62317), SearchOption.TopDirectoryOnly);
				for (int i = 0; i < directories.Length; i++)
				{
					DirectoryInfo directoryInfo2 = directories[i];
					IEnumerable<string> collection = from e in directoryInfo2.GetFiles(global::ResourceStrings.Decrypt("#:v:)", 57672), SearchOption.TopDirectoryOnly)
					where !e.Name.EndsWith(global::ResourceStrings.Decrypt("*f", 57975), true, CultureInfo.InvariantCulture)
					select e.FullName;
					list.AddRange(from e in collection
					where !e.Contains(global::ResourceStrings.Decrypt("ǉŦĄÓ\u01c2Ǒǅ", 58991))
					select e);
				}
				return list;
			}
			this.logger.Warn(global::ResourceStrings.Decrypt("5<2q/9qh*<2+,(++i8}y", 60343), this.schemaDirectory);
			return new string[0];
		}

		/// <summary>
		/// Stores the dependencies as given, with no null checks.
		/// </summary>
		public LocalDiskStorage(ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings xmlSettings, SharpSerializerBinarySettings binarySettings, int kmlDefaultPointRadius, string schemaDirectory)
		{
			this.logger = logger;
			this.storageHelper = storageHelper;
			this.xmlSettings = xmlSettings;
			this.binarySettings = binarySettings;
			this.schemaDirectory = schemaDirectory;
			this.kmlDefaultPointRadius = kmlDefaultPointRadius;
		}

		/// <summary>
		/// For each folder number, the subfolder named by the formatted number is scanned with
		/// three file patterns. The matches are tagged Bin/File, Extended/File and
		/// External/External. Folders that do not exist get no key.
		/// </summary>
		Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IZennoDor pShell, int[] folders, string baseFolder, AddSourceInfoDelegate addSourceInfo)
		{
			Dictionary<int, SourceInfo[]> dictionary = new Dictionary<int, SourceInfo[]>();
			try
			{
				int[] array = folders;
				int i = 0;
				while (i < array.Length)
				{
					int num = array[i];
					DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(baseFolder, num.ToString(global::ResourceStrings.Decrypt("m`F8", 57706))));
					if (directoryInfo.Exists)
					{
						List<SourceInfo> list = new List<SourceInfo>();
						FileInfo[] array2;
						// Each pattern has its own try block, so a failure in one pattern is
						// logged and the other patterns still run.
						try
						{
							array2 = directoryInfo.GetFiles(global::ResourceStrings.Decrypt("lsv 52`", 61961));
							for (int n3 = 0; n3 < array2.Length; n3++)
							{
								FileInfo f = array2[n3];
								addSourceInfo(list, f.FullName, f.Length, f.LastWriteTimeUtc, num, BinFormatType.Bin, SourceType.File, pShell);
							}
						}
						catch (Exception ex)
						{
							pShell.Logger.LogError(global::ResourceStrings.Decrypt("BC@o}~", 58325), ex);
						}
						try
						{
							array2 = directoryInfo.GetFiles(global::ResourceStrings.Decrypt("\u180b\u180fĉŏËŁƅěğ\u1c5d", 60761));
							for (int n4 = 0; n4 < array2.Length; n4++)
							{
								FileInfo f2 = array2[n4];
								addSourceInfo(list, f2.FullName, f2.Length, f2.LastWriteTimeUtc, num, BinFormatType.Extended, SourceType.File, pShell);
							}
						}
						catch (Exception ex2)
						{
							pShell.Logger.LogError(global::ResourceStrings.Decrypt("\u07cbߋ\u07cfߌՙ\u05e9ՄՃ\u058a։", 62042), ex2);
						}
						try
						{
							array2 = directoryInfo.GetFiles(global::ResourceStrings.Decrypt("\u202e\u202bɈ\u200cŇŚƊŜŕ\u200c", 62051));
							for (int n5 = 0; n5 < array2.Length; n5++)
							{
								FileInfo f3 = array2[n5];
								addSourceInfo(list, f3.FullName, f3.Length, f3.LastWriteTimeUtc, num, BinFormatType.External, SourceType.External, pShell);
							}
						}
						catch (Exception ex3)
						{
							pShell.Logger.LogError(global::ResourceStrings.Decrypt("ZYqxu|zR\u007fmRuitg^qb", 63115), ex3);
						}
						// A repeated folder number makes Add throw. The outer catch logs it and
						// ends the loop. For example, with folders {3, 3}, the result holds only
						// key 3 and the loop stops there.
						dictionary.Add(num, list.ToArray());
					}
					i++;
				}
			}
			catch (Exception ex4)
			{
				pShell.Logger.LogError(global::ResourceStrings.Decrypt("|z{}?3KBA6@>>B86C8BB90F\u0007", 58554), ex4);
			}
			return dictionary;
		}

		/// <summary>
		/// Works like GetSourcesInfo but uses a single pattern tagged Bin/Route. With no inner try
		/// block, a failing GetFiles ends the whole loop, and the dictionary built so far is
		/// returned.
		/// </summary>
		Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IZennoDor pShell, int[] folders, string baseFolder, AddSourceInfoDelegate addSourceInfo)
		{
			Dictionary<int, SourceInfo[]> dictionary = new Dictionary<int, SourceInfo[]>();
			try
			{
				int[] array = folders;
				int i = 0;
				while (i < array.Length)
				{
					int num = array[i];
					DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(baseFolder, num.ToString(global::ResourceStrings.Decrypt("/./;", 62528))));
					if (directoryInfo.Exists)
					{
						List<SourceInfo> list = new List<SourceInfo>();
						FileInfo[] array2 = directoryInfo.GetFiles(global::ResourceStrings.Decrypt("Kmn{hn", 62608));
						for (int n = 0; n < array2.Length; n++)
						{
							FileInfo f = array2[n];
							addSourceInfo(list, f.FullName, f.Length, f.LastWriteTimeUtc, num, BinFormatType.Bin, SourceType.Route, pShell);
						}
						dictionary.Add(num, list.ToArray());
					}
					i++;
				}
			}
			catch (Exception ex2)
			{
				pShell.Logger.LogError(global::ResourceStrings.Decrypt("%:|}-p(>*8)!b~q,,( -,k", 62356), ex2);
			}
			return dictionary;
		}

		/// <summary>
		/// Returns null when the data file is missing. Otherwise it reads entriesToRead entries
		/// starting at entriesOffset.
		/// </summary>
		public DraftItems GetDraftItems(IZennoDor shellProvider, ReadRecordRequest request, string dataFolder)
		{
			string file2 = this.GetDataFileName(dataFolder, request.serialNo, request.fileName);
			string text = file2;
			if (!File.Exists(text))
			{
				return null;
			}
			return AbstractLoader.GetDraftItems(text, request.entriesOffset, request.entriesToRead, false);
		}

		/// <summary>
		/// Builds the path folder, then the formatted serial number as a subfolder, then fileName.
		/// </summary>
		private string GetDataFileName(string folder, int serialNo, string fileName)
		{
			return Path.Combine(folder, serialNo.ToString(global::ResourceStrings.Decrypt("\u001b\u0017P\u000b\n", 60700)), fileName);
		}

		private readonly ILogger logger;

		private readonly StorageHelper storageHelper;

		/// <summary>
		/// Used when the is64bit flag is true, and always by Save(Stream, object).
		/// </summary>
		private readonly SharpSerializerXmlSettings xmlSettings;

		/// <summary>
		/// Used when the is64bit flag is false.
		/// </summary>
		private readonly SharpSerializerBinarySettings binarySettings;

		/// <summary>
		/// Passed to every KMLFile this class creates.
		/// </summary>
		private readonly int kmlDefaultPointRadius;

		/// <summary>
		/// Root directory for EnumSchemes.
		/// </summary>
		private readonly string schemaDirectory;
	}
}
