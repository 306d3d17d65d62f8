using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using IZennoDor = GarraTix.IZennoDor;
using ZennoDor.UI.Classes.Storage;
using BINParser;

internal partial class ZipStorage
{
	/// <summary>
	/// The records each request asks for, from the device's file in the archive (found as GetDraftItems finds it), every
	/// record in its place (the handler reads CRCValid); a file the archive lacks gives none.
	/// </summary>
	public Dictionary<ReadRecordRequest, List<DeviceRecord>> ReadRecords(IZennoDor shell, ReadRecordRequest[] requests, string folder)
	{
		return requests.ToDictionary(r => r, r =>
		{
			string snString = r.serialNo.ToString("d12");
			var entry = archive.FirstOrDefault(item => item.FileName.StartsWith($@"{StorageHelper.olddevicesFolder}\{snString}\") && string.Compare(Path.GetFileName(item.FileName), r.fileName, StringComparison.InvariantCultureIgnoreCase) == 0);
			if (entry == null)
				return new List<DeviceRecord>();
			using (var stream = new MemoryStream())
			{
				entry.Extract(stream);
				stream.Position = 0;
				return new AGBINFile(stream, AbstractLoader.IsSBINFile(r.fileName), r.entriesOffset, r.entriesToRead, false).Items;
			}
		});
	}
}
