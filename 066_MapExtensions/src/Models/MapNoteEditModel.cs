/*
 * Prepares a map note for editing, showing its UTC start and end shifted by the offset as
 * yyyyMMdd-HHmmss text, with an empty end when there is none.
 */
using DBLayer;
using System;

namespace Map.Extensions.Models
{
	public class MapNoteEditModel
	{
		public DBMapNote Item { get; set; }
		public string SD { get; set; }
		public string ED { get; set; }

		public MapNoteEditModel(DBMapNote from, TimeSpan UTCOffset)
		{
			Item = from;
			SD = from.SD.Add(UTCOffset).ToString("yyyyMMdd-HHmmss");
			ED = from.ED?.Add(UTCOffset).ToString("yyyyMMdd-HHmmss") ?? "";
		}

		/// <summary>
		/// Starts a new public note at the given point, beginning now.
		/// </summary>
		public MapNoteEditModel(int idc, double lat, double lng, string addr, TimeSpan UTCOffset) :
			this(new DBMapNote
			{
				IDC = idc,
				SD = DateTime.UtcNow,
				Lat = lat,
				Lng = lng,
				IsPublic = true,
				Image = "",
				Comment = "",
				Address = addr
			}, UTCOffset)
		{ }
	}
}
