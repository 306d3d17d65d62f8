using System.Collections.Generic;
using System.IO;
using BINParser;
using KML;

namespace GarraTix
{
	/// <summary>
	/// Where the program keeps its files (schemes, settings, KML): it loads and saves objects by
	/// name or through a stream, and moves and deletes them, elevated when the rights need it.
	/// </summary>
	public interface IStorage
	{
		T Load<T>(string schemaName, Stream stream, bool isXmlContent);
		T Load<T>(string schemaName, string fileName, bool isXmlContent);
		T AGDLoad<T>(string schemaName, Stream stream, IProgressStatus progress, ref bool recompiling, List<string> recompLog = null);
		KMLFile KMLLoad(string schemaName, string fileName);
		KMLFile KMLLoad(Stream stream);

		void Save(string fileName, object obj, bool isXmlContent, bool tryUAC);
		void Save(Stream stream, object obj);
		void AGDSave(GroupOrElementInfo[] elementNodes, Stream stream, IProgressStatus progress);
		void KMLSave(string schemaName, string fileName, KMLFile kml, bool toKMZ, bool tryUAC);
		void KMLSave(Stream stream, KMLFile kml, bool toKMZ);

		void Delete(string fileName, bool tryUAC);
		void Move(string fileFrom, string fileTo, bool tryUAC);
		IEnumerable<string> EnumSchemes();

		// the devices' data files in a folder: the sources and routes of each serial number, the records a request
		// asks for, and the headers of a request's records
		Dictionary<int, SourceInfo[]> GetSourcesInfo(IZennoDor shell, int[] serialNumbers, string folder, AddSourceInfoDelegate addSourceInfo);
		Dictionary<int, SourceInfo[]> GetRoutesInfo(IZennoDor shell, int[] serialNumbers, string folder, AddSourceInfoDelegate addSourceInfo);
		Dictionary<ReadRecordRequest, List<DeviceRecord>> ReadRecords(IZennoDor shell, ReadRecordRequest[] requests, string folder);
		DraftItems GetDraftItems(IZennoDor shell, ReadRecordRequest request, string folder);
	}
}
