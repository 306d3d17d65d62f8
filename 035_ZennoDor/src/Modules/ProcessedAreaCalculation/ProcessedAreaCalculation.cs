/*
 * Supplies the shared machinery for area calculators derived from this abstract class: converting
 * latitude and longitude to scaled transverse Mercator grid points and back, and painting rows of
 * a byte grid whose cells record polygon membership, track passes and drawn marks. In each cell,
 * bit 128 marks a polygon cell, bit 64 a pen mark, and the low six bits count track passes. The
 * static Vac constants are zero until a constructor has run SetConsts, so every conversion,
 * GenerateCircle included, depends on an instance having been created first. Facet delegates from
 * GetDrawFacetAction fill one grid row at a time and keep the running Area counters on both the
 * grid and the object being drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules;
using KML;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
	/// <summary>
	/// Класс, обеспечивающий расчет обработанной площади (options: с учетом рабочей ширины имплемента, указанной границы территории, перекрытия проходов).
	/// Основной расчет проводится на сетке, заполняемой байтами.
	/// </summary>
	public abstract partial class ProcessedAreaCalculation
	{
		#region Константы

		/// <summary>
		/// Перевод из градусов в радианы.
		/// </summary>
		private const double DegToRad = Math.PI / 180d;

		/// <summary>
		/// Перевод из радиан в градусы.
		/// </summary>
		private const double RadToDeg = 180d / Math.PI;

		/// <summary>
		/// Радиус Земли в точке N.
		/// </summary>
		private const double Yn = 6371023d;

		/// <summary>
		/// Порог, ниже которого косинус широты считается нулевым.
		/// </summary>
		private const double Eps = 1e-06d;

		/// <summary>
		/// Максимальная площадь карты обработки ~50кв.км.
		/// </summary>
		private const double MaxLidarArea = 50000000d;

		#endregion

		/// <summary>
		/// Chooses the facet filler in GetDrawFacetAction; only Track and Polygon have their own
		/// fillers, every other value is filled as a hole.
		/// </summary>
		protected enum DrawingObject
		{
			Polygon = 0,
			Hole = 1,
			Track = 2,
			PolygonParallel = 3
		}

		/// <summary>
		/// One piece of a device track between two timed points, with the polygons it lies in and
		/// the area result computed for it.
		/// </summary>
		protected class UnitTrackPiece : IComparable<UnitTrackPiece>
		{
			#region Свойства

			public Guid DeviceId { get; set; }
			public Guid ImplementId { get; set; }
			public AreaPoint StartPoint { get; set; }
			public AreaPoint EndPoint { get; set; }
			public DateTime StartTime { get; set; }
			public DateTime EndTime { get; set; }
			//в потерянных полигон будет null.
			public IUnitPolygon[] Polygons { get; set; }

			//результат расчета на этом полигоне.
			public Area Area { get; set; }

			#endregion

			public UnitTrackPiece(Guid deviceId, Guid implementId, AreaPoint startPoint, AreaPoint endPoint, DateTime startTime, DateTime endTime, UnitPolygon[] polygons)
			{
				DeviceId = deviceId;
				ImplementId = implementId;
				StartPoint = startPoint;
				EndPoint = endPoint;
				StartTime = startTime;
				EndTime = endTime;
				Polygons = polygons;
			}

			/// <summary>
			/// Orders pieces by StartTime; a null other sorts before any piece, and the same
			/// reference compares equal without reading times.
			/// </summary>
			public int CompareTo(UnitTrackPiece other)
			{
				return ReferenceEquals(this, other) ? 0 : (other == null ? 1 : StartTime.CompareTo(other.StartTime));
			}
		}

		/// <summary>
		/// Eight scaled grid points around the territory: the top row at maximum latitude (left,
		/// centre, right), the middle row at mid latitude (left and right only), and the bottom row
		/// at minimum latitude (left, centre, right), as built by CreateServiceCoordinates.
		/// </summary>
		protected class ServiceCoordinates
		{
			public readonly AreaPoint Ltp;  //Координаты верхней точки левого внешнего бокса.
			public readonly AreaPoint Ctp;
			public readonly AreaPoint Rtp;
			public readonly AreaPoint Lmp;
			public readonly AreaPoint Rmp;
			public readonly AreaPoint Lbp;
			public readonly AreaPoint Cbp;
			public readonly AreaPoint Rbp;

			public ServiceCoordinates(AreaPoint ltp, AreaPoint ctp, AreaPoint rtp, AreaPoint lmp, AreaPoint rmp, AreaPoint lbp, AreaPoint cbp, AreaPoint rbp)
			{
				Ltp = ltp;
				Ctp = ctp;
				Rtp = rtp;
				Lmp = lmp;
				Rmp = rmp;
				Lbp = lbp;
				Cbp = cbp;
				Rbp = rbp;
			}
		}

		/// <summary>
		/// Grid bounds of the territory: smallest X, largest X, smallest Y and largest Y taken from
		/// the service points.
		/// </summary>
		protected class BoundsCoordinates
		{
			public double Lx;
			public double Rx;
			public double By;
			public double Ty;
			/// <summary>
			/// Widens the bounds by the floored work width on every side and returns an even-sized
			/// grid; the fields themselves are changed, so each further call widens them again.
			/// </summary>
			public Size GetSize(double workWidth)
			{
				workWidth = Math.Floor(workWidth);
				Lx -= workWidth;
				Rx += workWidth;
				By -= workWidth;
				Ty += workWidth;
				int width = (int)(Rx - Lx);
				int height = (int)(Ty - By);
				// Adding 2 minus the remainder makes each side even and one or two cells larger
				// than the span: a span of 101 gives 102, a span of 100 gives 102.
				return new Size(width + 2 - width % 2, height + 2 - height % 2);
			}
		}

		/// <summary>
		/// Minimum, middle and maximum longitude and latitude of the territory, in degrees, as
		/// passed to GetTerParams and GetScaledUTMCoords.
		/// </summary>
		protected class BasicPoints
		{
			public double MinLng;
			public double MidLng;
			public double MaxLng;
			public double MinLat;
			public double MidLat;
			public double MaxLat;

			public BasicPoints(double minLng, double midLng, double maxLng, double minLat, double midLat, double maxLat)
			{
				MinLng = minLng;
				MidLng = midLng;
				MaxLng = maxLng;
				MinLat = minLat;
				MaxLat = maxLat;
				MidLat = midLat;
			}
		}

		/// <summary>
		/// Latitude-dependent terms produced by GetTerParams and consumed by GetUTMCoords, so a
		/// single latitude row is computed once and reused for many longitudes.
		/// </summary>
		protected class TerritoryParameters
		{
			public double CosPhi;
			public double TanPhi;
			public double TanPhi2;
			public double LnTanPhi2;
			public double LnTanPhi2Pow;
			public double M;
			public double V;
		}

		/// <summary>
		/// Ellipsoid constants and series coefficients for the transverse Mercator formulas; M1 to
		/// M6 feed the meridian arc in GetTerParams, N2 to N8 are filled but not read here.
		/// </summary>
		protected struct TUTMVarsAndConsts
		{
			public double AAxis, AAxisPi180, BAxis;
			public double F, E, E1, E2;
			public double K0, FE, FN;
			public double M1, M2, M4, M6;
			public double N2, N4, N6, N8;

			/// <summary>
			/// Only a is used in the derived terms; E1 and E2 come from the fixed F, and FE and FN
			/// are the false easting and northing added in GetUTMCoords.
			/// </summary>
			public void SetConsts(double a, double b)
			{
				AAxis = a;
				BAxis = b;
				F = 0.0033528106647474805d;
				E = 0.0818191909289062d;
				E1 = F * (2 - F);
				E2 = E1 / (1 - E1);
				K0 = 0.9996d;
				FE = 500000d;
				FN = 0d;
				M1 = 1 - E1 / 4 - 3 * E1 * E1 / 64 - 5 * E1 * E1 * E1 / 256;
				M2 = 3 * E1 / 8 + 3 * E1 * E1 / 32 + 45 * E1 * E1 * E1 / 1024;
				M4 = 15 * E1 * E1 / 256 + 45 * E1 * E1 * E1 / 1024;
				M6 = 35 * E1 * E1 * E1 / 3072;
				N2 = E1 / 2 + 5 * E1 * E1 / 24 + E1 * E1 * E1 / 12 + 13 * E1 * E1 * E1 * E1 / 360;
				N4 = 7 * E1 * E1 / 48 + 29 * E1 * E1 * E1 / 240 + 811 * E1 * E1 * E1 * E1 / 11520;
				N6 = 7 * E1 * E1 * E1 / 120 + 81 * E1 * E1 * E1 * E1 / 1120;
				N8 = 4279 * E1 * E1 * E1 * E1 / 161280;
				AAxisPi180 = a * Math.PI / 180;
			}

			/// <summary>
			/// Takes the latitude in degrees and returns the terms needed to project any longitude
			/// at that latitude.
			/// </summary>
			public TerritoryParameters GetTerParams(double phi)
			{
				var res = new TerritoryParameters();
				// The assignment inside the call converts phi to radians for every later line.
				res.CosPhi = Math.Cos(phi *= DegToRad);
				// When the cosine is exactly zero only CosPhi is set; the other terms stay zero,
				// which avoids dividing by it for TanPhi.
				if (res.CosPhi.Equals(0d)) return res;
				res.TanPhi = Math.Sin(phi) / res.CosPhi;
				// Meridian arc length from the equator to phi, a series in phi and its multiples
				// scaled by the semi-major axis.
				res.M = AAxis * (M1 * phi - M2 * Math.Sin(2 * phi) + M4 * Math.Sin(4 * phi) - M6 * Math.Sin(6 * phi));
				res.TanPhi2 = Math.Tan(phi / 2 + Math.PI / 4);
				double tat1 = 1 - E1 * Math.Sin(phi) * Math.Sin(phi);
				// V is the radius of curvature in the prime vertical; it stays zero if the
				// denominator is not positive.
				if (tat1 > 0) res.V = AAxis / Math.Sqrt(tat1);
				double mponent = E * Math.Sin(phi);
				res.LnTanPhi2 = res.TanPhi2.Equals(0d) ? 0d : Math.Log(res.TanPhi2);
				// Both logarithms are guarded so that a zero tangent yields zero instead of
				// negative infinity.
				res.LnTanPhi2Pow = res.TanPhi2.Equals(0d) ? 0d : Math.Log(res.TanPhi2 * Math.Pow((1 - mponent) / (1 + mponent), E / 2));
				return res;
			}
		}

		/// <summary>
		/// An outer ring with its holes; Holes must not be null, and an empty array gives just the
		/// outer area.
		/// </summary>
		protected class PolygonData
		{
			public AreaPoint[] Path { get; set; }

			public AreaPoint[][] Holes { get; set; }

			/// <summary>
			/// Subtracts the area of each hole ring from the outer ring area, both computed by
			/// UnitPolygon.CalculateArea.
			/// </summary>
			public double CalcArea()
			{
				AreaPoint[][] holes = Holes;
				int j = 0;
				AreaPoint[] h;
				double res = UnitPolygon.CalculateArea(Path);
				while (j < holes.Length)
				{
					h = holes[j];
					res -= UnitPolygon.CalculateArea(h);
					j++;
				}

				return res;
			}
		}

		/// <summary>
		/// Grid scale: ScaleFactor converts projected metres to grid cells, and Meridian is the
		/// central meridian in radians used by every conversion.
		/// </summary>
		protected class Scale
		{
			public double ScaleFactor { get; private set; }
			public double Meridian { get; }

			public Scale(double scaleFactor, double meridian)
			{
				ScaleFactor = scaleFactor;
				Meridian = meridian;
			}

			/// <summary>
			/// Picks a factor so that a grid of Width by Height scaled by it covers MaxLidarArea at
			/// the same aspect: with W=H=1000 the factor is sqrt(5e7)/1000, about 7.07, and W·s
			/// times H·s is 5e7.
			/// </summary>
			public void ChangeScaleFactor(Size size)
			{
				ScaleFactor = Math.Sqrt(MaxLidarArea * size.Width / size.Height) / size.Width;
			}
		}

		#region Основные переменные

		/// <summary>
		/// Static and so shared by all instances; each constructor recomputes it with the same
		/// axes.
		/// </summary>
		protected static TUTMVarsAndConsts Vac;	// Переменные и константы для вычисления UTM координат

		protected readonly IZennoDor Shell;
		// признак нехватки памяти - если нехватка, то прекратить расчет и послать сообщение.
		protected static bool OutOfMemory;

		#endregion

		/// <summary>
		/// Besides storing the shell, this initialises the static projection constants that every
		/// static conversion method reads.
		/// </summary>
		public ProcessedAreaCalculation(IZennoDor shell)
		{
			Shell = shell;
			double[] definingConstants = { 6378137d, 6356752.3142d };	// a,b
			Vac.SetConsts(definingConstants[0], definingConstants[1]);  // Вычислить некоторые константы расчёта UTM-координат в зависимости от используемого эллипсоида
		}

		internal abstract AreaInfo CalculateArea(Guid id, DeviceTrack[] tracks, bool option,
			ImageFormat imageFormat = null, CancellationToken cancellationToken = default(CancellationToken), ReportProgress reportProgress = null, bool extended = true);

		/// <summary>
		/// Reads the static flag, so the answer is shared by all calculators, not just this
		/// instance.
		/// </summary>
		internal bool IsOutOfMemory()
		{
			return OutOfMemory;
		}

		/// <summary>
		/// Возвращает делегат для функции заливки фасета.
		/// </summary>
		protected static Action<int, int, int, Matrix, Area> GetDrawFacetAction(DrawingObject drawingObject)
		{
			// Hole and PolygonParallel both fall through to DrawHoleFacet.
			return drawingObject == DrawingObject.Track
				? DrawTrackFacet
				: drawingObject == DrawingObject.Polygon ? DrawPolygonFacet : DrawHoleFacet;
		}

		/// <summary>
		/// Рисует фасет полигона методом заполнения в строке сетки.
		/// </summary>
		protected static void DrawPolygonFacet(int left, int right, int y, Matrix matrix, Area area)
		{
			// Fills columns left up to right, excluding right, in row y; overwriting sets 128 and
			// clears any earlier pass counts and pen marks in those cells.
			matrix.matrix[y].AsSpan(left, right - left).Fill(t_IsPolygon);

			// The grid total and the per-object total both grow by the filled width.
			matrix.area.Total += right - left;
			area.Total += right - left;
		}

		/// <summary>
		/// Рисует фасет дыры методом заполнения в строке сетки.
		/// </summary>
		protected static void DrawHoleFacet(int left, int right, int y, Matrix matrix, Area area)
		{
			// Writing 0 clears the polygon bit, pass counts and pen marks, so later track passes
			// over these cells are not counted.
			matrix.matrix[y].AsSpan(left, right - left).Fill(t_IsPolygonHole);

			matrix.area.Total -= right - left;
			area.Total += right - left;

			// The grid total is clamped at zero in case a hole removes more cells than polygons
			// added.
			if (matrix.area.Total < 0) matrix.area.Total = 0;
		}

		/// <summary>
		/// Рисует фасет трека методом заполнения в строке сетки.
		/// </summary>
		protected static void DrawTrackFacet(int left, int right, int y, Matrix matrix, Area area)
		{
			// Each cell in the range gets one more pass; only cells inside a polygon update the
			// counters, by the new pass count.
			byte[] values = matrix.matrix[y];

			for (int i = left; i < right; i++)
			{
				// A full six-bit counter is left alone so the increment cannot carry into the
				// pen-mark bit 64.
				if ((values[i] & 63) == 63) continue;
				byte b = ++values[i];
				// Cells without the polygon bit (outside or in a hole) still count the pass but
				// add nothing to the area.
				if ((b & 128) <= 0) continue;
				
				b &= 63;
				if (b == 0) continue;

				// Worked case: a polygon cell 128 becomes 129, count 1, adding Complete; the next
				// pass gives 130, count 2, adding FullOverlap and Overlap; a third gives 131,
				// count 3, adding only FullOverlap.
				if (b == 1)
				{
					matrix.area.Complete++;
					area.Complete++;
				}
				else
				{
					matrix.area.FullOverlap++;
					area.FullOverlap++;
					if (b == 2)
					{
						matrix.area.Overlap++;
						area.Overlap++;
					}
				}
				// The deepest pass count seen is kept on both the grid and the object.
				if (matrix.area.MaxOverlapDepth < b) matrix.area.MaxOverlapDepth = b;
				if (area.MaxOverlapDepth < b) area.MaxOverlapDepth = b;
			}
		}

		/// <summary>
		/// Создает структуру сервисных UTM-координат для окружения полигона.
		/// </summary>
		/// <param name="scale">Масштаб.</param>
		/// <param name="bp">Структура с WGS84 координатами границ окружения полигона</param>
		/// <returns>Структура с сервисными координатами.</returns>
		protected static ServiceCoordinates CreateServiceCoordinates(Scale scale, TerritoryParameters minTerParams,
			TerritoryParameters midTerParams, TerritoryParameters maxTerParams, BasicPoints bp)
		{
			// Each latitude row is projected once by the caller into its parameters, and here the
			// needed longitudes are projected and scaled for that row.
			return new ServiceCoordinates(
				GetScaledUTMCoords(scale, maxTerParams, bp.MinLng),
				GetScaledUTMCoords(scale, maxTerParams, bp.MidLng),
				GetScaledUTMCoords(scale, maxTerParams, bp.MaxLng),

				GetScaledUTMCoords(scale, midTerParams, bp.MinLng),
				GetScaledUTMCoords(scale, midTerParams, bp.MaxLng),

				GetScaledUTMCoords(scale, minTerParams, bp.MinLng),
				GetScaledUTMCoords(scale, minTerParams, bp.MidLng),
				GetScaledUTMCoords(scale, minTerParams, bp.MaxLng));
		}

		/// <summary>
		/// Создает структуру координат областей.
		/// </summary>
		/// <param name="sc">Структура с сервисными UTM-координатами.</param>
		protected static BoundsCoordinates CreateBoundsCoordinates(ServiceCoordinates sc)
		{
			// Each bound takes the extreme of the three points on its side: left X from the three
			// left points, bottom Y from the bottom row, right X from the right points and top Y
			// from the top row.
			var res = new BoundsCoordinates { Lx = sc.Ltp.X < sc.Lbp.X ? sc.Ltp.X : sc.Lbp.X };
			if (res.Lx > sc.Lmp.X) res.Lx = sc.Lmp.X;
			res.By = sc.Lbp.Y < sc.Rbp.Y ? sc.Lbp.Y : sc.Rbp.Y; if (res.By > sc.Cbp.Y) res.By = sc.Cbp.Y;
			res.Rx = sc.Rtp.X > sc.Rbp.X ? sc.Rtp.X : sc.Rbp.X; if (res.Rx < sc.Rmp.X) res.Rx = sc.Rmp.X;
			res.Ty = sc.Ltp.Y > sc.Rtp.Y ? sc.Ltp.Y : sc.Rtp.Y; if (res.Ty < sc.Ctp.Y) res.Ty = sc.Ctp.Y;
			return res;
		}

		protected static AreaPoint GetScaledUTMCoords(Scale scale, TerritoryParameters terParams, double lambda)
		{
			// Projects to metres first, then lets the point scale itself to grid cells.
			AreaPoint res = GetUTMCoords(terParams, lambda, scale.Meridian);
			res.SetScale(scale.ScaleFactor);
			return res;
		}

		protected static AreaPoint GetUTMCoords(TerritoryParameters terParams, double lambda, double meridian)
		{
			double x = 0, y = 0;

			// Longitude arrives in degrees while meridian must already be in radians, since the
			// two are subtracted directly.
			lambda *= DegToRad;
			double a = 0, a2 = 0, a3 = 0, a4 = 0, a5 = 0, a6 = 0;
			double psi1 = 0, psi2 = 0, psi3 = 0, psi4 = 0;
			// a is the longitude difference times the cosine of latitude, and its powers drive
			// both series.
			a = (lambda - meridian) * terParams.CosPhi; a2 = a * a; a3 = a2 * a; a4 = a3 * a; a5 = a4 * a; a6 = a5 * a;
			psi1 = Vac.E2 * terParams.CosPhi * terParams.CosPhi;
			psi2 = terParams.TanPhi * terParams.TanPhi;
			psi3 = psi2 * psi2;
			psi4 = psi1 * psi1;

			// Easting: FE plus the scaled series in odd powers of a, using V from the latitude
			// parameters.
			x = Vac.FE +
				Vac.K0 * terParams.V * (a + (1 - psi2 + psi1) * a3 / 6 +
					(5 - 18 * psi2 + psi3 + 72 * psi1 - 58 * Vac.E2) * a5 / 120);

			// Northing: the meridian arc plus the series in even powers of a, with FN added.
			y = Vac.FN + Vac.K0 * (terParams.M + terParams.V * terParams.TanPhi *
					(a2 / 2 +
					(5 - psi2 + 9 * psi1 + 4 * psi4) * a4 / 24 +
					(61 - 58 * psi2 + psi3 + 600 * psi1 - 330 * Vac.E2) * a6 / 720)
						);
			return new AreaPoint(x, y);
		}

		/// <summary>
		/// Переводит масштабированные координаты сетки в WGS84.
		/// </summary>
		/// <param name="point">Точка на сетке.</param>
		/// <param name="scale">Масштаб.</param>
		/// <param name="Point0">Точка начала отсчета сетки.</param>
		protected static AreaPoint GetScaledWGSCoords(AreaPoint point, Scale scale, AreaPoint Point0)
		{
			// Removes the grid origin and scale; Y is taken from origin minus point because grid
			// rows grow in the opposite direction to northing.
			double x = (point.X - Point0.X) / scale.ScaleFactor;
			// The X offset is passed to GetWGSCoords as its first argument, which that method
			// treats as the easting.
			double y = (Point0.Y - point.Y) / scale.ScaleFactor;
			return GetWGSCoords(x, y, scale.Meridian);
		}

		/// <summary>
		/// Переводит UTM-координаты в координаты WGS84 (в градусах).
		/// </summary>
		protected static AreaPoint GetWGSCoords(double latitude, double longitude, double meridian = 0.5148721293383273)
		{
			double a = 6378137d;
			double b = 6356752.3142d;
			double k0 = 0.9996d;
			double fe = 500000d;
			// The ellipsoid terms are rebuilt locally from the same axes, so this method does not
			// read Vac.
			double f = (a - b) / a;
			double e1 = f * (2d - f);
			double e1Pow2 = e1 * e1;
			double e1Pow3 = e1Pow2 * e1;
			double e2 = e1 / (1d - e1);
			// mu is the rectifying latitude for the northing (the second argument), from which the
			// footpoint latitude phi1 is found by the series below.
			double mu = (0d + longitude / k0) / (a * (1d - e1 / 4d - 3d * e1Pow2 / 64d - 5d * e1Pow3 / 256d));
			double n1 = (1d - Math.Sqrt(1d - e1)) / (1d + Math.Sqrt(1d - e1));
			double n2 = n1 * n1;
			double n3 = n2 * n1;
			double n4 = n3 * n1;
			double phi1 = mu + (3d * n1 / 2d - 27d * n3 / 32d) * Math.Sin(2d * mu) + (21d * n2 / 16d - 55d * n4 / 32d) * Math.Sin(4d * mu) +
			              151d * n3 / 96d * Math.Sin(6d * mu) + 1097d * n4 / 512d * Math.Sin(8d * mu);
			double r1 = a * (1d - e1) / Math.Pow(1d - e1 * Math.Pow(Math.Sin(phi1), 2d), 1.5d);
			double tanPhi1 = Math.Tan(phi1);
			double t1 = tanPhi1 * tanPhi1;
			double c1 = e2 * Math.Cos(phi1) * Math.Cos(phi1);
			double nu1 = a / Math.Sqrt(1d - e1 * Math.Sin(phi1) * Math.Sin(phi1));
			// d is the easting minus the false easting, in units of the prime vertical radius at
			// the footpoint.
			double d = (latitude - fe) / (nu1 * k0);
			double d2 = d * d;
			double d3 = d2 * d;
			double d4 = d3 * d;
			double d5 = d4 * d;
			double d6 = d5 * d;

			// Latitude is the footpoint latitude corrected by even powers of d, converted to
			// degrees.
			double lat = (phi1 - nu1 * Math.Tan(phi1) / r1 * (d2 / 2d - (5d + 3d * t1 + 10d * c1 - 4d * c1 * c1 - 9d * n2) * d4 / 24d +
			                                                  (61d + 90d * t1 + 298d * c1 + 45d * t1 * t1 - 252d * n2 - 3d * c1 * c1) * d6 / 720d)) / DegToRad;
			double lng = meridian + (d - (1d + 2d * t1 + c1) * d3 / 6d + (5d - 2d * c1 + 28d * t1 - 3d * c1 * c1 + 8d * n2 + 24d * t1 * t1) * d5 / 120d) / Math.Cos(phi1);
			lng /= DegToRad;
			// The result holds latitude in X and longitude in Y, both in degrees.
			return new AreaPoint(lat, lng);
		}

		internal static List<KMLSinglePoint> GenerateCircle(KMLPoint center, double rad, int nums)
		{
			// Fewer than three vertices cannot form a circle, so null is returned.
			if (nums < 3) return null;

			var renum = 360d / nums * DegToRad;
			// Using the centre longitude as the meridian places the centre at the false easting,
			// keeping distortion small around it.
			var meridian = center.Lng * Math.PI / 180d;
			var tempPoint = GetUTMCoords(Vac.GetTerParams(center.Lat), center.Lng, meridian);
			var ang = 0d;

			var lpts = new List<KMLSinglePoint>(nums);
			for (var i = 0; i < nums; i++)
			{
				// Each vertex lies rad metres from the centre at angle ang, measured from north
				// with sine for easting and cosine for northing; with nums=4 the points are north,
				// east, south and west.
				AreaPoint p = GetWGSCoords(tempPoint.X + rad * Math.Sin(ang), tempPoint.Y + rad * Math.Cos(ang), meridian);
				lpts.Add(new KMLSinglePoint(p.X, p.Y, 0d));
				ang += renum;
			}

			return lpts;
		}

		internal static void AngleConvert(
			double degLat,
			double degLon,
			double distance,
			double azimuth,
			ref double newdegLat,
			ref double newdegLon)
		{
			double Lat = degLat * DegToRad;
			double Lon = degLon * DegToRad;
			double Azimuth = azimuth * DegToRad;
			// Angular distance on a sphere of radius Yn.
			double ad = distance / Yn;

			double newLat = Math.Asin(Math.Sin(Lat) * Math.Cos(ad) + Math.Cos(Lat) * Math.Sin(ad) * Math.Cos(Azimuth));

			double newLon;
			double l = Math.Cos(newLat);
			// Near the poles the cosine is too small to divide by, so the longitude is left
			// unchanged.
			if (l != 0d && Math.Abs(l) >= Eps)
			{
				// Destination longitude by the spherical formula, shifted by π, reduced modulo 2π
				// and shifted back.
				var num = (Lon + Math.Asin(Math.Sin(Azimuth) * Math.Sin(ad) / l) + Math.PI) % (Math.PI * 2) - Math.PI;
				newLon = num;
			}
			else newLon = Lon;

			newdegLat = newLat * RadToDeg;
			newdegLon = newLon * RadToDeg;
		}

		internal static void MergeMetadata(KMLMetadata baseMetadata, KMLMetadata additMetadata)
		{
			if (baseMetadata == null || additMetadata == null || additMetadata.Count <= 0)
				return;

			// Every key except ID, TIMESTAMP and DRIVERID, matched in any case, is added to the
			// base metadata.
			foreach (var pair in additMetadata)
				if (pair.Key.ToUpper() != "ID" && pair.Key.ToUpper() != "TIMESTAMP") // так как это данные 
					if (pair.Key.ToUpper() != "DRIVERID") // о конкретном, пусть и временном, файле.
						baseMetadata.Add(pair.Key, pair.Value);

		}

		/// <summary>
		/// Возвращает полигон для расчета.
		/// </summary>
		/// <param name="id">ID полигона</param>
		protected KMLPolygon GetPolygon(Guid id)
		{
			GroupOrElementInfo element = Shell.GetElementNodeInfo(ElementType.Polygon, id);

			// Anything that is not an element node yields null.
			if (!(element is ElementNode i)) return null;

			var kb = i.geoCache.GetKMLObject(i.Name, null, i.GUID);

			if (kb is KMLPoint kp)
			{
				// A point object with a radius is replaced by a 300-vertex circle polygon of that
				// radius.
				var k = GenerateCircle(kp, kp.Radius, 300);

				if (k != null)
				{
					KMLPolygon kpr = new KMLPolygon
					{
						Name = kp.Name,
						Points = k
					};

					return kpr;
				}
			}
			// Any other object that is not a polygon yields null.
			return kb as KMLPolygon;
		}

		protected UnitHelper[] GetImplementUnits(Guid id)
		{
			IAutoGRAPHSettings[] settingsArr = Shell.GetMySettings(SettingsType.GrpComSettings, ElementType.Implement, id, InheritType.MyAndParent);
			if (settingsArr == null || settingsArr.Length == 0) return new UnitHelper[0];
			// Only the first settings entry is read; missing settings or units give an empty
			// array, never null.
			if (!(settingsArr[0] is GrpComSettings settings) || settings.Units == null) return new UnitHelper[0];

			return settings.Units.Select(u => new UnitHelper(u)).ToArray();
		}

		#region Строки для вывода в протоколы

		/// <summary>
		/// Выводит полные значения координат точек границы территории.
		/// </summary>
		internal static string GetStartProtocol(IList<BindingPoint> points, string addBoundInfo, Size scale, string addImplInfo)
		{
			string res = t_CalculatingStartFormed + Environment.NewLine;

			res += addBoundInfo + Environment.NewLine;
			res += addImplInfo + Environment.NewLine;

			res += t_StartScalePropProtocol + Environment.NewLine;
			res += t_StartTerritoryPropProtocol + Environment.NewLine;
			res += t_StartBuffersPropProtocol + Environment.NewLine;
			res += t_StartImplementPropProtocol + Environment.NewLine;
			res += t_PathPoint_Remaind + Environment.NewLine;
			res += t_PathPoint_Header + Environment.NewLine;

			// The table always has 30 rows: the first three points use the boundary format, later
			// points the path format, and rows without a point use an empty format.
			for (int i = 0; i < 30; i++)
				if (i < points.Count)
				{
					if (i < 3)
						res += string.Format(t_Bnd_Array + Environment.NewLine, i + 1, points[i].X, points[i].Y, GetCoordString(points[i].Lat), points[i].LatType, GetCoordString(points[i].Lng), points[i].LngType);
					else
						res += string.Format(t_PathPoint_Array + Environment.NewLine, i + 1, points[i].X, points[i].Y, GetCoordString(points[i].Lat), points[i].LatType, GetCoordString(points[i].Lng), points[i].LngType);
				}
				else
				{
					// Rows numbered 1 to 9 use a separate empty-row format from rows 10 to 30.
					if (i < 9)
						res += string.Format(t_PathPoint_Empty0 + Environment.NewLine, i + 1);
					else
						res += string.Format(t_PathPoint_Empty + Environment.NewLine, i + 1);
				}

			res += t_PathPoint_End + Environment.NewLine;
			res += t_BindPoints + Environment.NewLine;
			res += t_MinPoint + Environment.NewLine;
			res += t_MidPoint + Environment.NewLine;
			res += t_MaxPoint + Environment.NewLine;
			res += string.Format(t_BindPointsNumber + Environment.NewLine, points.Count);

			int j;
			for (j = 0; j < points.Count; j++)
				res += string.Format(t_BindPoint_Pixels + Environment.NewLine, j + 1, points[j].X, points[j].Y);

			// Points beyond the thirtieth appear only in these full lists, with longitude and
			// latitude rounded to six decimals in en-US form.
			for (j = 0; j < points.Count; j++)
				res += string.Format(t_PathPoint_Coords + Environment.NewLine, j + 1,
					Math.Round(points[j].Lng, 6).ToString(new CultureInfo("en-US")),
					Math.Round(points[j].Lat, 6).ToString(new CultureInfo("en-US")));

			res += t_PathPoint_Remaind + Environment.NewLine;
			res += t_XxXxXxX + Environment.NewLine;
			res += string.Format(t_MatrixSizeInfo + Environment.NewLine, scale.Width, scale.Height);

			return res;
		}

		#endregion

		#region Добавление информации на карту обработки

		/// <summary>
		/// Добавляет координатные линии на поле обработки карты.
		/// </summary>
		/// <param name="basicPoints">Базовые точки полигона и окружения.</param>
		/// <param name="point">Смещение начала координат сетки.</param>
		/// <returns>Точки привязок.</returns>
		protected static BindingPoint[] DrawAddInfoToField(byte[][] matrix, BasicPoints basicPoints, Scale scale, AreaPoint point)
		{
			TerritoryParameters terParams;
			// The pen mask is passed from segment to segment, so its pattern continues along the
			// whole outline.
			uint pen = 858993459u;
			AreaPoint scaledUtmCA;
			AreaPoint p0;
			int i;

			double hLng = basicPoints.MaxLng - basicPoints.MinLng;
			double hLat = basicPoints.MaxLat - basicPoints.MinLat;

			// Левая граница - снизу вверх
			terParams = Vac.GetTerParams(basicPoints.MinLat);
			p0 = GetScaledUTMCoords(scale, terParams, basicPoints.MinLng);
			p0.Move(point);
			Point pointLB = p0.ToPoint();
			// Each edge is drawn as ten projected segments because a straight latitude or
			// longitude line is curved on the grid.
			for (i = 1; i <= 10; i++)
			{
				terParams = Vac.GetTerParams(basicPoints.MinLat + hLat * i / 10d);
				scaledUtmCA = GetScaledUTMCoords(scale, terParams, basicPoints.MinLng);
				scaledUtmCA.Move(point);
				pen = DrawPenLine(matrix, p0, scaledUtmCA, pen);
				p0 = scaledUtmCA;
			}

			// Верхняя граница - слева направо
			for (i = 1; i <= 10; i++)
			{
				// terParams still holds the maximum latitude from the last left-edge step, so the
				// top edge is drawn at that latitude.
				scaledUtmCA = GetScaledUTMCoords(scale, terParams, basicPoints.MinLng + hLng * i / 10d);
				scaledUtmCA.Move(point);
				pen = DrawPenLine(matrix, p0, scaledUtmCA, pen);
				p0 = scaledUtmCA;
			}
			Point pointRT = p0.ToPoint();

			// Правая граница - сверху вниз
			for (i = 9; i >= 0; i--)
			{
				// Walking down from i=9 to 0 leaves terParams at the minimum latitude for the
				// bottom edge.
				terParams = Vac.GetTerParams(basicPoints.MinLat + hLat * i / 10d);
				scaledUtmCA = GetScaledUTMCoords(scale, terParams, basicPoints.MaxLng);
				scaledUtmCA.Move(point);
				pen = DrawPenLine(matrix, p0, scaledUtmCA, pen);
				p0 = scaledUtmCA;
			}

			// Нижняя граница - справа налево
			for (i = 9; i >= 0; i--)
			{
				scaledUtmCA = GetScaledUTMCoords(scale, terParams, basicPoints.MinLng + hLng * i / 10d);
				scaledUtmCA.Move(point);
				pen = DrawPenLine(matrix, p0, scaledUtmCA, pen);
				p0 = scaledUtmCA;
			}

			// Средняя горизонталь
			terParams = Vac.GetTerParams(basicPoints.MidLat);
			// The middle horizontal runs along mid latitude from minimum to maximum longitude.
			p0 = GetScaledUTMCoords(scale, terParams, basicPoints.MinLng);
			p0.Move(point);
			Point pointLM = p0.ToPoint();
			for (i = 1; i <= 10; i++)
			{
				scaledUtmCA = GetScaledUTMCoords(scale, terParams, basicPoints.MinLng + hLng * i / 10d);
				scaledUtmCA.Move(point);
				pen = DrawPenLine(matrix, p0, scaledUtmCA, pen);
				p0 = scaledUtmCA;
			}

			// Средняя вертикаль
			terParams = Vac.GetTerParams(basicPoints.MinLat);
			p0 = GetScaledUTMCoords(scale, terParams, basicPoints.MidLng);
			p0.Move(point);
			for (i = 1; i <= 10; i++)
			{
				terParams = Vac.GetTerParams(basicPoints.MinLat + hLat * i / 10d);
				scaledUtmCA = GetScaledUTMCoords(scale, terParams, basicPoints.MidLng);
				scaledUtmCA.Move(point);
				pen = DrawPenLine(matrix, p0, scaledUtmCA, pen);
				p0 = scaledUtmCA;
			}
			Point pointCT = p0.ToPoint();

			// Four binding points: top centre, bottom centre, left middle and right middle; the
			// bottom point reuses the top centre X and the right point the left-middle Y.
			return new[]
			{
				new BindingPoint(pointCT.X, pointCT.Y, basicPoints.MaxLat, basicPoints.MidLng),
				new BindingPoint(pointCT.X, pointLB.Y, basicPoints.MinLat, basicPoints.MidLng),
				new BindingPoint(pointLM.X, pointLM.Y, basicPoints.MidLat, basicPoints.MinLng),
				new BindingPoint(pointRT.X, pointLM.Y, basicPoints.MidLat, basicPoints.MaxLng)
			};
		}

		/// <summary>
		/// Возвращает координаты стрелки в пикселах
		/// </summary>
		/// <param name="dd">Расстояние от p2 до точки отсчета стрелки.</param>
		protected static Point[] GetTrackArrow(IList<byte[]> matrix, double distance, double dd, AreaPoint pd1, AreaPoint pd2, uint penMask)
		{
			// distance is used as the segment length, so it must not be zero; point3 is dd short
			// of pd2 along the segment.
			double xPoint3 = pd1.X + ((distance - dd) * (pd2.X - pd1.X) / distance),
				yPoint3 = pd1.Y + ((distance - dd) * (pd2.Y - pd1.Y) / distance);

			// The arrow tip lies 7 units beyond point3 toward pd2.
			double xPoint0 = pd1.X + ((distance - dd + 7) * (pd2.X - pd1.X) / distance),
				yPoint0 = pd1.Y + ((distance - dd + 7) * (pd2.Y - pd1.Y) / distance);

			double dAy = pd2.Y - pd1.Y,
				dAx = pd1.X - pd2.X;

			// The two base corners lie 5 units on each side of point3, along the unit
			// perpendicular built from the segment's differences.
			double xPointD = xPoint3 + (dAy / distance * 5);
			double yPointD = yPoint3 + (dAx / distance * 5);
			double xPointU = xPoint3 - (dAy / distance * 5);
			double yPointU = yPoint3 - (dAx / distance * 5);

			var headPoints = new List<Point>
			{
				new Point ((int)Math.Round(xPoint0), (int)Math.Round(yPoint0)),
				new Point ((int)Math.Round(xPointU), (int)Math.Round(yPointU)),
				new Point ((int)Math.Round(xPointD), (int)Math.Round(yPointD))
			};

			return headPoints.ToArray();
		}

		/// <summary>
		/// Рисует линию карандашом и возвращает итоговое положение карандашной маски.
		/// </summary>
		protected static uint DrawPenLine(IList<byte[]> matrix, AreaPoint pd1, AreaPoint pd2, uint penMask)
		{
			Point p1 = pd1.ToPoint();
			Point p2 = pd2.ToPoint();
			// The ends are swapped so p1 is the left point; posX remembers the original direction
			// so the marks are still laid from pd1 toward pd2 and the pen pattern flows in drawing
			// order.
			bool posX = p1.X < p2.X;
			int temp;
			if (!posX)
			{
				temp = p1.X;
				p1.X = p2.X;
				p2.X = temp;
				temp = p1.Y;
				p1.Y = p2.Y;
				p2.Y = temp;
			}

			int dx = p2.X - p1.X;
			int dy = Math.Abs(p2.Y - p1.Y);
			var point = p1;
			uint pen = penMask;

			int height = matrix.Count;
			int width = matrix[0].Length;

			// Shallow lines step one column at a time with the integer error term; steep lines
			// below step one row at a time.
			if (dy <= dx)
			{
				int dir = p2.Y > p1.Y ? 1 : -1;
				int err = dy * 2 - dx;
				int e1 = (dy - dx) * 2;
				int e2 = dy * 2;
				if (posX)
				{
					// Marks from the start up to but not including the end column.
					while (point.X != p2.X)
					{
						pen = PlacePenMark(matrix, point, pen, width, height);
						if (err >= 0)
						{
							err += e1;
							point.Y += dir;
						}
						else err += e2;
						point.X++;
					}
				}
				else
				{
					// For a right-to-left line the walk starts at the original start point and
					// marks after each step.
					point = p2;
					while (point.X != p1.X)
					{
						if (err >= 0)
						{
							err += e1;
							point.Y -= dir;
						}
						else err += e2;
						point.X--;
						pen = PlacePenMark(matrix, point, pen, width, height);
					}
				}
			}
			else
			{
				if (p1.Y < p2.Y)
				{
					// The post-decrement lowers the larger Y by one after dy is taken, so the walk
					// stops one row short of the full span.
					dy = p2.Y-- - p1.Y;
					temp = 1;
				}
				else
				{
					dy = p1.Y-- - p2.Y;
					temp = -1;
				}

				int err = dx - dy;
				dx *= 2;
				dy *= 2;
				if (posX)
				{
					// Starts from the possibly decremented p1.Y.
					point.Y = p1.Y;
					pen = PlacePenMark(matrix, point, pen, width, height);
					while (point.Y != p2.Y)
					{
						point.Y += temp;
						if ((err += dx) > 0)
						{
							point.X++;
							err -= dy;
						}
						pen = PlacePenMark(matrix, point, pen, width, height);
					}
				}
				else
				{
					point = p2;
					pen = PlacePenMark(matrix, point, pen, width, height);
					while (point.Y != p1.Y)
					{
						point.Y -= temp;
						if ((err += dx) > 0)
						{
							point.X--;
							err -= dy;
						}
						pen = PlacePenMark(matrix, point, pen, width, height);
					}
				}
			}

			return pen;
		}

		/// <summary>
		/// Ставит метку на сетку, если метка активна (==1) и координаты не выходят за границы сетки.
		/// </summary>
		private static uint PlacePenMark(IList<byte[]> matrix, Point p, uint pen, int width, int height)
		{
			// Marks outside the grid are skipped, and a mark is set only when the mask's lowest
			// bit is 1.
			if (0 <= p.Y && p.Y < height && 0 <= p.X && p.X < width && (pen & 1u) != 0u)
				matrix[p.Y][p.X] |= t_IsPenMark;

			// The mask turns even when nothing is drawn, so the dash pattern keeps its place
			// across clipped parts.
			return MoveMarkerLeft(pen);
		}

		/// <summary>
		/// Циклически сдвигает маску карандаша на одно положение.
		/// </summary>
		private static uint MoveMarkerLeft(uint pen)
		{
			// The lowest bit moves to bit 31 and the rest shift down by one: 1 becomes 0x80000000,
			// and after 32 turns the mask is back where it started.
			bool lsb = (pen & 1u) != 0u;
			pen >>= 1;
			if (lsb) pen |= 0x1u << 31;
			return pen;
		}

		/// <summary>
		/// Рисует текст на карте.
		/// </summary>
		protected static void PutText(byte[][] matrix, int x, int y, string text, Font font, bool turn = false)
		{
		}

		protected static void SetUnitsInfo(IEnumerable<UnitHelper> unitList, double scaleFactor)
		{
			foreach (var unit in unitList)
			{
				// Width and offset are scaled to grid cells; a unit with width 10, offset 1 and
				// factor 2 gets left 8 and right 12 cells.
				double unitWidthM = unit.Width * scaleFactor;
				double unitOffsetM = unit.Offset * scaleFactor;
				double unitLeftBound = unitWidthM / 2 - unitOffsetM;
				double unitRightBound = unitWidthM / 2 + unitOffsetM;
				// Units whose bounds already match are skipped.
				if (unit.RightWidth.Equals(unitRightBound) && unit.LeftWidth.Equals(unitLeftBound)) continue;

				unit.LeftWidth = unitLeftBound;
				// The second pair keeps the same bounds without scaling: 4 and 6 for the example
				// above.
				unit.LeftWidth2 = unit.Width / 2 - unit.Offset;
				unit.RightWidth = unitRightBound;
				unit.RightWidth2 = unit.Width / 2 + unit.Offset;
			}
		}

		private static string GetCoordString(double coord)
		{
			double c = Math.Abs(coord);
			// Degrees are truncated toward zero and keep the sign, while minutes come from the
			// absolute value: −12.5 gives −12 degrees and 30 minutes.
			int grad = (int)coord;
			double min = (60d * c) - (60 * (int)c);
			return $"{grad}{t_Deg}{min.ToString(t_Minutes, new CultureInfo("en-US"))}";
		}

		#endregion

		#region Константы по умолчанию

		/// <summary>
		/// Bit 128 is what DrawTrackFacet tests to decide whether a pass adds to the area.
		/// </summary>
		private static byte t_IsPolygon = 128;     // Точка в полигоне
		private static byte t_IsPolygonHole = 0;   // Точка в полигоне, но в дыре полигона
		/// <summary>
		/// Bit 64 sits just above the six-bit pass counter, which DrawTrackFacet stops at 63 so it
		/// never reaches this bit.
		/// </summary>
		private const byte t_IsPenMark = 64;       // Значение для отрисовки по точкам

		#endregion

	}
}
