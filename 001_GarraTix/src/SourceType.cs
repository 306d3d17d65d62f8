using System;

namespace GarraTix
{
	public enum SourceType
	{
		None,
		DataFile3,
		DB,
		Default,
		Device,
		Logs,
		Operative,
		// 7 is left free (Original names the Raw files, below), so the numbers from here on stay fixed (Photo = 18)
		ST_Archive = Operative + 2,
		Track,
		Online,
		Archive,
		memory,
		hdd5,
		Srv,
		DataBase,
		NetDataBase,
		Photo = NetDataBase + 2,
		GPS,
		// 004's data readers: a data file, a route file, a file on the tracking server
		File,
		Route,
		Remote,
		// a source of records that are not kept (the report reads it again), and the XRF source the module settings skip
		TRANSIENTRECORD,
		XRF,
		// 014's fields processing: the data of the device's own sources, or of its own and the other sources
		Outside,
		InOut,
		// the sources 036's storages give those files: raw records, XML, an archive, and the cloud's records, JSON and routes
		Raw,
		XML,
		Arc,
		CloudSource,
		CloudJson,
		CloudRoute,
		// a source read from an outside testing run (the tech control's values skip it)
		TestingExternal,
		// the distance abscissa's source, as the charts viewer asks the selectors for its tree's group
		FDIST,
		// the same value as 053's cache processor names it (a source with a database guid)
		Database = DataBase,
		// the values indicator's "any type" choice: the settings' default, no type asked for
		Auto = None,
		// the current device's data, as the web service API names it
		CurrentDevice = Device,
		// the device's record files on the local disk (036's local storage gives them as Raw), whose mileages the tech control keeps
		LocalFile = Raw,
		// the device's own downloaded records, the data base's files as 017's KPI run asks for them
		Original = Raw,
		// the automatic kind (the newest source's, 035 GetOrderedSourcesAndRoutesInfo): the records list's first ("Auto") type item
		NotSet = None,
		// as 036's element selector names them
		Normal = Default, invalidated = None, BASIC = Default, Local = hdd5, LocalPath = File,
		// the data of one element (device) of the scheme, as 023's monitor and 071's rule checker load it: its data files
		Element = File,
		// a selection made on 019's map (none of the data sources)
		Map = 1000,
	}
}
