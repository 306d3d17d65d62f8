/*
 * Declares an attribute class whose constructor takes a string and keeps nothing, and a set of row
 * classes whose property names match column names or aliases in the repository's SQL, so Dapper
 * can fill them by name. DBVehicle, DBArea, DBRoute, DBRouteTableItem, DBRoutePoint,
 * DBAreaIntersect and DBMapEventStop are the types the repository queries. Nullable members take
 * database NULLs, such as left-join columns with no match or area visits that are still open.
 */
using System;

namespace A
{
	class AssemblyInfoAttribute : Attribute
	{

		public AssemblyInfoAttribute(string str)
		{
		}
	}
}

namespace DBHandler
{
	public class DBVehicle
	{
		public int ID { get; set; }
		public int OBJID { get; set; }
		public string Name { get; set; }
		public int Garage_ID { get; set; }
		public string Comment_A { get; set; }
		public string Token { get; set; }
		public string SIM_Number { get; set; }
		public int? SERN_PE { get; set; }
		public int? SERN_TER { get; set; }
	}

	public class DBAreaIntersect
	{
		public string Bort_ID { get; set; }
		public int Area_ID { get; set; }
		/// <summary>
		/// Together with Bort_ID and Area_ID, this identifies the row that PutIntersects updates.
		/// GetLastIntersectArea treats DateTime.MinValue here as no row.
		/// </summary>
		public DateTime Begin_Date { get; set; }
		/// <summary>
		/// NULL marks a visit that is still open. PutIntersects inserts NULL for the newest current
		/// item and later sets the end through its update path.
		/// </summary>
		public DateTime? End_Date { get; set; }
		public DateTime? Begin_Create_Date { get; set; }
		public DateTime? End_Create_Date { get; set; }
		public DateTime? Create_Date { get; set; }
	}

	public class DBRoute
	{
		public int ID { get; set; }
		public string Name { get; set; }
	}
	
	public class DBRouteStop
	{
		public int Route_ID { get; set; }
		public string Route_Name { get; set; }
		public string Route_Group { get; set; }
		public int Event_ID { get; set; }
		public int Stop_ID { get; set; }
		public int Stop_Order { get; set; }
		public string Stop_Name { get; set; }
		public int Pnt_Order { get; set; }
		public double X { get; set; }
		public double Y { get; set; }
	}

	public class DBMapEventStop
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string AreaName { get; set; }
		public int AreaID { get; set; }
		public int IDGroupOwner { get; set; }
		/// <summary>
		/// Vertex order within an event's outline; GetMapEvents sorts points by it.
		/// </summary>
		public int POrder { get; set; }
		public double X { get; set; }
		public double Y { get; set; }
	}
	
	public class DBArea
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
		public string OutKey { get; set; }
		public string Out_ID { get; set; }
		public string Owner { get; set; }
		public int Group_Owner { get; set; }
		public int Vehicle_ID { get; set; }
		public int Weekday { get; set; }
		public string S_Token { get; set; }
		public int Icon_ID { get; set; }
	}

	public class DBRouteTableItem
	{
		public int VehicleID { get; set; }
		public string VehicleOUTKEY { get; set; }
		public string VehicleName { get; set; }
		/// <summary>
		/// Nullable because GetRoutesTable left-joins the route-list table, so a vehicle with no
		/// entry gets NULL in these columns.
		/// </summary>
		public int? RouteListID { get; set; }
		public string Grafik { get; set; }
		public string Smena { get; set; }
		public string RouteListName { get; set; }
		/// <summary>
		/// Read as local time and converted to UTC by GetRoutesTable.
		/// </summary>
		public DateTime? DTBegin { get; set; }
		public DateTime? DTEnd { get; set; }
	}

	public class DBRoutePoint
	{
		public int ID { get; set; }
		public int Direction { get; set; }
		/// <summary>
		/// GetRoutePoints sorts rows by Direction, then this index, then RSP_Index.
		/// </summary>
		public int RPS_Index { get; set; }
		public int RPS_ID { get; set; }
		public int Route_Segment_ID { get; set; }
		public int Max_Speed { get; set; }
		public int RSP_Index { get; set; }
		public string Name { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public int Type { get; set; }
	}

	public class DBPoint
	{
		public double Lat;
		public double Lng;
		public DateTime DT;
		public double Speed;
		public int Course;
	}
}
