/*
 * Holds the open Oracle connection that DBRepository methods share, and stores each vehicle's last
 * known position. The constructor opens the connection and Dispose closes it. PutLastPoint calls
 * GetLastPoint to choose between update and insert, and both work with time as seconds since 1970
 * UTC. DBMapEvent and DBMapEventRegion are row classes for map event queries.
 */
using System;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using Dapper;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AutoGRAPH_021_SelriMex")]

namespace DBHandler
{
	partial class DBRepository : IDisposable
	{
		private readonly OracleConnection c;
		/// <summary>
		/// Epoch that PTime values are counted from.
		/// </summary>
		private DateTime dtFROM = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// Number of rows per INSERT ALL statement in PutIntersects.
		/// </summary>
		private readonly int BATCH_SIZE = 140;

		internal DBRepository(string connectionString, string login, string password)
		{
            string cs = $"Data Source={connectionString};User Id={login};Password={password};";
            c = new OracleConnection(cs);
			c.Open();
        }

		void IDisposable.Dispose()
		{
			if (c == null)
			{
				return;
			}
			// Errors while closing are swallowed, so Dispose does not throw from Close.
			try
			{
				c.Close();
			}
			catch
			{
			}
		}

		internal string[] GetVersion()
		{
			return c.Query<string>("select * from v$version").ToArray();
		}

		internal void PutLastPoint(int vehicleID, GarraTix.Coordinates crd, DateTime udt, double speed, double course)
		{
			var x = GetLastPoint(vehicleID);

			c.Execute(
				x.HasValue
				? @"update trmaut.GeoPoints_Last set PTime=:PTime, Latitude=:Lat, Longitude=:Lng, Speed=:Speed, Azimuth=:Az, PDate=to_date(:PDate,'dd-mm-yyyy hh24:mi:ss') where Vehicle_ID=:ID"
				: @"insert into trmaut.GeoPoints_Last(Vehicle_ID,PTime,Latitude,Longitude,Speed,Azimuth,PDate) values (:ID, :PTime, :Lat, :Lng, :Speed, :Az, to_date(:PDate,'dd-mm-yyyy hh24:mi:ss'))",
				new
				{
					ID = vehicleID,
					PTime = (int)udt.Subtract(dtFROM).TotalSeconds,
					Lat = (int)(crd.latitude * 100000 * 6),
					Lng = (int)(crd.longitude * 100000 * 6),
					Speed = (int)speed,
					Az = course,
					PDate = udt.ToString("dd-MM-yyyy HH:mm:ss")
				});
		}

		internal DateTime? GetLastPoint(int vehicleID)
		{
			var res = (int)c.Query<decimal>(
				@"select PTime from (select * from trmaut.GeoPoints_Last where Vehicle_ID=:ID order by PTime desc)
where rownum=1
order by rownum", new
				{
					ID = vehicleID
				}).FirstOrDefault();
			// No row gives 0 from FirstOrDefault, which maps to null. A stored PTime of 0 reads
			// the same way.
			if (res == 0)
			{
				return null;
			}

			return dtFROM.AddSeconds(res);
		}
	}

    public class DBMapEvent
    {
        public int ID { get; set; }
        public int Area_ID { get; set; }
        public string Name { get; set; }
        public int List_ID { get; set; }
    }

    public class DBMapEventRegion
    {
        public int ID { get; set; }
        public int OrderID { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public int EventID { get; set; }
        public int List_ID { get; set; }
        public string AreaName { get; set; }
        public string ListName { get; set; }
        public string Name { get; set; }
    }
}
