/*
 * Reads device data files and their listings from a protocol-5 server at localhost:2231, acting as
 * one of the IDataReader sources. ReadRecords turns each requested file name and entry range into
 * a byte-range file request, fetches the files and parses them into record containers.
 * GetSourcesInfo lists each device's files from a fixed start point and passes each one to the
 * caller's callback. Each call creates its own data loader.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using NLog;
using Shared;
using GarraTix;
using GarraTix.Logger;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using Microsoft.Extensions.DependencyInjection;
using BINParser;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using Socks;

namespace AutoGRAPH.Extensions.Storage
{
	class DataReaderAGServer : DataReaderBase, IDataReader
	{
		readonly HttpClient client;

		const string HDR_UA = "User-Agent";
		readonly ServerProtocol.Structure.IServer server;

		/// <summary>
		/// Matches a base name made of digits, a dash and three two-digit groups; groups 2 to 4
		/// become the year, month and day of the file request.
		/// </summary>
		static readonly Regex rxFILENAME = new Regex(@"(\d+)-(\d{2})(\d{2})(\d{2})");
		public string[] SupportSchemas => new string[] { "ag://" };

		/// <summary>
		/// Set once at construction to three months before that moment; the reader is registered as
		/// a singleton, so this start point stays fixed for its whole lifetime.
		/// </summary>
		readonly DateTime START_FROM = DateTime.UtcNow.AddMonths(-3);

		public DataReaderAGServer(ILogger logger, HttpClientWrapper clientWrapper, ICacheStore cacheStore, StorageOptions options) : base (new ConstPrefixLogger(logger, "Storage/HTTP"), cacheStore, options)
		{
			this.client = clientWrapper;
			this.client.Timeout = options.RemoteServerTimeout;
			this.client.DefaultRequestHeaders.Add(HDR_UA, "WebMap " + WebConsts.CurrentVersionText);

			this.server = new ServerProtocol.Structure.Version5.ServerV5()
			{
				Address = new ServerProtocol.Structure.NetServerAddress("localhost", 2231)
			};
		}

		public Dictionary<ReadRecordRequest, RecordContainer> ReadRecords(IZennoDor shellProvider, string dataFolder, ReadRecordRequest[] requests)
		{
			var loader = server.CreateDataLoader(null, new BasicUserCredentials("storage_reader", "", false), Array.Empty<ServerProtocol.Universal.Version3.IDevicePasswordProvider>());

			var fileRequests = requests.Select(p =>
			{
				var match_match = rxFILENAME.Match(Path.GetFileNameWithoutExtension(p.fileName));
				// Names that don't match are dropped, and if none remain the server is not called.
				if (!match_match.Success) return null;

				// Entry offsets become byte offsets at 12 bytes per entry for .bin files and 16
				// otherwise. Example: a .bin file with offset 10 and 5 entries gives bytes 120 to
				// 180.
				var bin_bin = Path.GetExtension(p.fileName).ToLower() == ".bin";

				var match = new FileRequest(new DateTime(
						int.Parse(match_match.Groups[2].Value),
						int.Parse(match_match.Groups[3].Value),
						int.Parse(match_match.Groups[4].Value), 0, 0, 0, 0),
						p.entriesOffset * (bin_bin ? 12 : 16), (p.entriesOffset + p.entriesToRead) * (bin_bin ? 12 : 16), bin_bin);

				return new DeviceFilesRequest(p.serialNo, new FileRequest[] { match });
			}).Where(p => p != null).ToArray();

			var result = new Dictionary<ReadRecordRequest, RecordContainer>();

			if (!fileRequests.Any()) return result;

			//must read all in asynchronous mode and wait for results
			var filesAll = loader.GetFiles(RequestType.History, RequestFileType.Data, fileRequests, new System.Threading.ManualResetEventSlim()).
				SelectMany(p => p).ToArray();

			for (int i = 0; i < filesAll.Length; i++)
			{
				var file = filesAll[i];

				// Pairs each file with the first request that has the same serial and a
				// case-insensitively equal name; First throws if no request matches.
				var request = requests.First(p => p.serialNo == file.DeviceSerialNumber && string.Compare(p.fileName, file.Name, true) == 0);

				// A repeated file for the same request is ignored, and the first one is kept.
				if (!result.ContainsKey(request))
				{
					using (var ms = new MemoryStream(file.BinaryData))
					{
						result.Add(request, new RecordContainer(AbstractLoader.LoaderByFileName(file.Name, ms, true).Items, file.SizeOnServer, file.Date));
					}
				}
			}

			return result;
		}

		public Dictionary<int, SourceInfo[]> GetSourcesInfo(IZennoDor shellProvider, string dataFolder, int[] serials, AddSourceInfoDelegate addSourceInfo)
		{
			var result = new Dictionary<int, SourceInfo[]>();

			var loader = server.CreateDataLoader(null, new BasicUserCredentials("storage_reader", "", false), Array.Empty<ServerProtocol.Universal.Version3.IDevicePasswordProvider>());

			// One request per distinct serial, starting from START_FROM at position 0.
			var filesToEnd = serials.Distinct().Select(p => new DeviceFilesToEndRequest(p, "", new LastFileState(START_FROM, 0))).ToArray();

			var all = loader.GetFilesToEnd(ServerProtocol.RequestType.History, ServerProtocol.RequestFileType.Data, filesToEnd, new System.Threading.ManualResetEventSlim()).
				SelectMany(p => p).ToArray();

			Dictionary<int, BinaryFile[]> allgrouped = all.GroupBy(p => p.DeviceSerialNumber).ToDictionary(p => p.Key, p => p.ToArray());
			// An exception while building listings is logged as a warning, and the devices already
			// added are still returned; serials with no files get no entry.
			try
			{
				foreach (var devices in allgrouped)
				{
					var sourceInfos = new List<SourceInfo>();

					// Files are reported in name order; the server's old format maps to
					// BinFormatType.Old and every other format to Binary.
					foreach (var file in devices.Value.OrderBy(p => p.Name))
					{
						addSourceInfo(sourceInfos, file.Name, file.SizeOnServer, file.Date, devices.Key,
							file.Type == ServerProtocol.Structure.FileType.OldFormat ?
							GarraTix.BinFormatType.Old :
							GarraTix.BinFormatType.Binary,
							SourceType.Remote, shellProvider);
					}

					result.Add(devices.Key, sourceInfos.ToArray());
				}
			}
			catch (Exception ex)
			{
				logger.Warn("GetSourcesInfo: {0}", ex.Message);
			}

			return result;
		}

		public Dictionary<int, SourceInfo[]> GetRoutesInfo(IZennoDor shellProvider, string dataFolder, int[] requests, AddSourceInfoDelegate addSourceInfo)
		{
			//Not supported
			return new Dictionary<int, SourceInfo[]>();
		}
	}
}
