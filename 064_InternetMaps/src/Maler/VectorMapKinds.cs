// Stand-in for the vector map engine's kinds (not in the code), written from their callers in 019: the road graph a
// map is routed on, the objects a map gives out, the selection settings, the map's error and its external database.
using System;
using System.Collections.Generic;
using GeoClasses;

namespace Maler
{
	/// <summary>What a road graph's edges weigh: travel time or path length.</summary>
	public enum GetRoutingMode
	{
		PathByRoute,
		TimeByRoute
	}

	/// <summary>The road graph made from a vector map.</summary>
	public class Graph
	{
		public GetRoutingMode FlagTimePath;
	}

	/// <summary>An object taken out of a vector map: its name, its points and (for a polygon) its holes.</summary>
	public class ExtractGeoObject
	{
		public string name;
		public PointDouble[] points = new PointDouble[0];
		public List<PointDouble[]> internalGeoObject = new List<PointDouble[]>();
	}

	/// <summary>Which objects a click on the map selects.</summary>
	public class SettingsSelect
	{
	}

	/// <summary>Why a map file could not be opened.</summary>
	public enum OpenMapStatus
	{
		Ok,
		NotSupported,
		CoordinatesErr
	}

	/// <summary>A map file that could not be opened, with the reason.</summary>
	public class VectorMapException : Exception
	{
		public VectorMapException(string fileName, OpenMapStatus status)
			: base(fileName)
		{
			FileName = fileName;
			OpenMapStatus = status;
		}

		public string FileName { get; }
		public OpenMapStatus OpenMapStatus { get; }
	}
}

namespace Maler.SQLite
{
	/// <summary>The map's external database (labels, extra fields), kept beside the map by the engine.</summary>
	public class MapDb
	{
	}

	public static class LoaderSQLite
	{
		public static MapDb CreateDb()
		{
			return new MapDb();
		}
	}
}
