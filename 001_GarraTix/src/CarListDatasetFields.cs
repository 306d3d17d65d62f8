using System;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A row of the device list a report shows: the device, where it is and when it sent data last.
	/// </summary>
	public class CarListDatasetFields
	{
		public string GROUP_NAME { get; set; }
		public int SERNUM { get; set; }
		public string MODEL { get; set; }
		public string NUMBER { get; set; }
		public string TELNUM { get; set; }
		public string PARKING { get; set; }
		public string ADDRESS { get; set; }
		public double LATITUDE { get; set; }
		public double LONGITUDE { get; set; }
		public double COURSE { get; set; }
		public double SPEED { get; set; }
		public string PARKING_TIME { get; set; }
		public string DATA_TIME { get; set; }
		public string COORDS_TIME { get; set; }
		public DateTime PARKING_DT { get; set; }
		public DateTime DATA_DT { get; set; }
		public DateTime COORDS_DT { get; set; }
		public Image IMAGE { get; set; }

		public CarListDatasetFields(string groupName, int serialNumber, string model, string number, string telNum, string parking, string address,
			double latitude, double longitude, double course, double speed, string parkingTime, string dataTime, string coordsTime,
			DateTime parkingDT, DateTime dataDT, DateTime coordsDT, Image image)
		{
			GROUP_NAME = groupName;
			SERNUM = serialNumber;
			MODEL = model;
			NUMBER = number;
			TELNUM = telNum;
			PARKING = parking;
			ADDRESS = address;
			LATITUDE = latitude;
			LONGITUDE = longitude;
			COURSE = course;
			SPEED = speed;
			PARKING_TIME = parkingTime;
			DATA_TIME = dataTime;
			COORDS_TIME = coordsTime;
			PARKING_DT = parkingDT;
			DATA_DT = dataDT;
			COORDS_DT = coordsDT;
			IMAGE = image;
		}
	}
}
