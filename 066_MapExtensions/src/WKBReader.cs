using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;

namespace Map.Extensions
{
	internal sealed class WKBReader
	{
		internal enum FigureFlags
		{
			Hole = 0,
			Stroke = 1,
			Polygon = 2
		}

		[System.Flags]
		internal enum GFlags
		{
			SingleLineSegment = 0x10, // A bit mask specifying that a geography instance is a single line segment.
			SinglePoint = 8,          // A bit mask specifying that a geography instance is a single point.
			Valid = 4,                // A bit mask specifying that a geography instance is valid.
			HasM = 2,                 // A bit mask specifying that a geography instance has M values.
			HasZ = 1                  // A bit mask specifying that a geography instance has Z values.
		}

		internal enum OpenGisType
		{
			Point = 1,
			LineString = 2,
			Polygon = 3,
			MultiPoint = 4,
			MultiLineString = 5,
			MultiPolygon = 6,
			GeometryCollection = 7
		}

		public int SRID;
		public GeoObjectType ObjectType;
		public List<PNT> Points = new List<PNT>();

		public WKBReader(Stream stm)
		{
			using(var br = new BinaryReader(stm))
			{
				// Layout read: SRID, version byte, flag byte, then point and segment counts unless
				// the single-point or single-line-segment flag is set.
				SRID = br.ReadInt32(); // SRID 0 - WGS84
				/* byte Ver = */ br.ReadByte();
				var flags = (GFlags)br.ReadByte();
				var points = 0;

				if(flags.HasFlag(GFlags.SingleLineSegment))
				{
					points = 2;
					ObjectType = GeoObjectType.Line;
				}
				else if(!flags.HasFlag(GFlags.SinglePoint))
				{
					points = br.ReadUInt16();
					/* Int16 segments = */
					br.ReadInt16();
				}
				else
				{
					points = 1;
					ObjectType = GeoObjectType.SinglePoint;
				}

				try
				{
					// Each point is stored as longitude then latitude, 16 bytes in all.
					for(var i = 0; i < points; i++)
					{
						var lon = br.ReadDouble();
						var lat = br.ReadDouble();
						Points.Add(new PNT(lon, lat));
					}
				}
				catch(EndOfStreamException)
				{
					//Fallback to Square
					Points.Clear();
					Points.Add(new PNT(0, 0));
					Points.Add(new PNT(1, 1));
					return;
				}

				if(!flags.HasFlag(GFlags.SinglePoint) && !flags.HasFlag(GFlags.SingleLineSegment))
				{
					//points
					var total_points = br.ReadInt32();
					try
					{
						// Five-byte point-group records are only skipped.
						for(var i = 0; i < total_points; i++)
						{
							/* byte ver = */
							br.ReadByte();
							/* Int32 qty = */
							br.ReadInt32();
						}
					}
					catch(EndOfStreamException)
					{
						//Fallback to Square
						Points.Add(new PNT(0, 0));
						Points.Add(new PNT(1, 1));
						return;
					}

					//figures
					var total = br.ReadInt32();
					var type = OpenGisType.GeometryCollection;
					// Only the type of the last figure decides the object type.
					for(var i = 0; i < total; i++)
					{
						/* Int32 attr = */
						br.ReadInt32();
						/* Int32 offset = */
						br.ReadInt32();
						type = (OpenGisType)br.ReadByte();
					}

					switch(type)
					{
						case OpenGisType.LineString:
							ObjectType = GeoObjectType.Line;
							break;

						case OpenGisType.Polygon:
							ObjectType = GeoObjectType.Polygon;
							// Polygon rings repeat the first point at the end; dropping it keeps
							// each vertex once.
							if(Points.Any() && Points.First().IsSame(Points.Last()))
								Points.RemoveAt(Points.Count - 1); // окончание полигона дублирует координаты первой точки
							break;

						default:
							// Point, multi and collection types are not supported here and throw.
							throw new System.NotImplementedException(type + " unsupported type");
					}
				}

				br.Close();
			}
		}
	}
}
