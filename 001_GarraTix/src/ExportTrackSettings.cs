using System;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// How a report draws the track picture of a trip: the map, the picture sizes and the map level
	/// of the status pictures.
	/// </summary>
	public class ExportTrackSettings
	{
		/// <summary>
		/// Metres shown by 100 pixels at map levels 1 to 20 (the Web Mercator scale at the equator).
		/// </summary>
		public static readonly double[] levels = Enumerable.Range(1, 20).Select(level => Math.Round(100 * 156543.03392 / Math.Pow(2, level), 2)).ToArray();

		public bool NeedMaps { get; set; }
		public string MapFileName { get; set; }
		public bool DrawGeoFences { get; set; }
		public bool ShowDirectionTrack { get; set; }
		public int TrackPictureWidth { get; set; }
		public int TrackPictureHeight { get; set; }
		public int StatusPictureWidth { get; set; }
		public int StatusPictureHeight { get; set; }
		public int StatusLevelNum { get; set; } = 14;

		/// <summary>
		/// The width in metres that a status picture shows at its map level.
		/// </summary>
		public double StatusWidthMeter
		{
			get { return StatusPictureWidth * levels[Math.Max(0, Math.Min(StatusLevelNum, levels.Length - 1))] / 100.0; }
		}
	}
}
