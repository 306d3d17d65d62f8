using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using KML;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
	public abstract partial class ProcessedAreaCalculation
	{
		#region Строки файла привязки

		// The lines of the binding file of the processed-area image (an OziExplorer .map file: header, 30 calibration
		// points, the moving-map points in pixels and degrees, the image size), in the order GetStartProtocol writes them.
		private const string t_CalculatingStartFormed = "OziExplorer Map Data File Version 2.2";
		private const string t_StartScalePropProtocol = "1 ,Map Code,";
		private const string t_StartTerritoryPropProtocol = "WGS 84,WGS 84,   0.0000,   0.0000,WGS 84";
		private const string t_StartBuffersPropProtocol = "Reserved 1";
		private const string t_StartImplementPropProtocol = "Reserved 2";
		private const string t_PathPoint_Remaind = "Magnetic Variation,,,E";
		private const string t_PathPoint_Header = "Map Projection,Latitude/Longitude,PolyCal,No,AutoCalOnly,No,BSBUseWPX,No";
		private const string t_Bnd_Array = "Point0{0},xy,{1,5:0},{2,5:0},in, deg,{3},{4},{5},{6}, grid,   ,           ,           ,N";
		private const string t_PathPoint_Array = "Point{0:00},xy,{1,5:0},{2,5:0},in, deg,{3},{4},{5},{6}, grid,   ,           ,           ,N";
		private const string t_PathPoint_Empty0 = "Point0{0},xy,     ,     ,in, deg,    ,        ,N,    ,        ,W, grid,   ,           ,           ,N";
		private const string t_PathPoint_Empty = "Point{0},xy,     ,     ,in, deg,    ,        ,N,    ,        ,W, grid,   ,           ,           ,N";
		private const string t_PathPoint_End = "Projection Setup,,,,,,,,,,";
		private const string t_BindPoints = "Map Feature = MF ; Map Comment = MC     These follow if they exist";
		private const string t_MinPoint = "Track File = TF      These follow if they exist";
		private const string t_MidPoint = "Moving Map Parameters = MM?    These follow if they exist";
		private const string t_MaxPoint = "MM0,Yes";
		private const string t_BindPointsNumber = "MMPNUM,{0}";
		private const string t_BindPoint_Pixels = "MMPXY,{0},{1:0},{2:0}";
		private const string t_PathPoint_Coords = "MMPLL,{0},{1},{2}";
		private const string t_XxXxXxX = "MOP,Map Open Position,0,0";
		private const string t_MatrixSizeInfo = "IWH,Map Image Width/Height,{0},{1}";
		// degrees and minutes of a coordinate are two fields of a point's line
		private const string t_Deg = ", ";
		private const string t_Minutes = "0.0000";

		#endregion

		/// <summary>
		/// The text of the binding file of the image of a polygon's processed area: the binding points (pixels and
		/// degrees), the polygon's name, the image's size and file.
		/// </summary>
		internal static string CreateBindingFileText(IList<BindingPoint> bindingPoints, string polygonName, Size size, string filePath)
		{
			return GetStartProtocol(bindingPoints, polygonName, size, filePath);
		}

		/// <summary>
		/// The bounds of the polygon (or line) in degrees: the least, middle and greatest longitude and latitude.
		/// </summary>
		protected static BasicPoints GetBasicPoints(KMLMultipointObject kmlObject)
		{
			double minLng = kmlObject.Points.Min(p => p.Lng);
			double maxLng = kmlObject.Points.Max(p => p.Lng);
			double minLat = kmlObject.Points.Min(p => p.Lat);
			double maxLat = kmlObject.Points.Max(p => p.Lat);
			return new BasicPoints(minLng, (minLng + maxLng) / 2d, maxLng, minLat, (minLat + maxLat) / 2d, maxLat);
		}
	}
}
