/*
 * Plain field holders for map data: MEvent is an event built by GetMapEvents with ordered outline
 * points, and MRouteStop is a stop with points.
 */
using Oracle.ManagedDataAccess.Client;
using Dapper;

namespace DBHandler
{
	public class MRouteStop
	{
		public int ID;
		public int RouteID;
		public int EventID;
		public string Name;
		public int Order;
		public MStopPoint[] Points;
	}

	public class MEvent
	{
		public int ID;
		public string Name;
		public int AreaID;
		public string AreaName;
		public int IDGroupOwner;
		public MStopPoint[] Points;
	}

	public class MStopPoint
	{
		public double X;
		public double Y;
	}
}
