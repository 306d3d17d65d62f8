/*
 * Stores a polygon as an ordered list of points with a fill color, and computes its area and
 * perimeter with the shoelace formula, joining the last point back to the first. The instance
 * members expose the coordinates and PointF points, and Area hands the current list to the static
 * list overload. The static array overloads do the same sums for callers that hold arrays. Fewer
 * than three points gives zero, or fewer than two for an open line.
 */
using GarraTix;
using System;
using System.Drawing;
using System.Linq;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// Представляет расчетный участок с точками и заливкой
    /// </summary>
    public class UnitPolygon : IUnitPolygon
    {

        /// <summary>
        /// Массив точек участка
        /// </summary>
        public System.Collections.Generic.List<AreaPoint> AreaPoints { get; set; }

        /// <summary>
        /// Заливка участка
        /// </summary>
        public Color FillColor { get; set; }

        /// <summary>
        /// Returns null rather than an empty array when AreaPoints is null.
        /// </summary>
        public Coordinates[] PointsCoordinates => AreaPoints?.Select(a => a.Coordinates).ToArray();

        /// <summary>
        /// Recomputed on every read from the current AreaPoints, so changes to the list show up in
        /// the next result.
        /// </summary>
        public double Area => CalculateArea(AreaPoints);

        /// <summary>
        /// The list reference is stored as given, so later changes the caller makes to that list
        /// change this polygon too.
        /// </summary>
        public UnitPolygon(System.Collections.Generic.List<AreaPoint> points, Color fillColor)
        {
            AreaPoints = points;
            FillColor = fillColor;
        }

        /// <summary>
        /// Выполняет конвертацию точек области в массив типа PointF
        /// </summary>
        /// <returns>Массив точек типа PointF</returns>
        public PointF[] GetPointsF()
            => AreaPoints.Select(a => a.ToPointF()).ToArray();


        /// <summary>
        /// Shoelace formula: for the square (0,0),(1,0),(1,1),(0,1), sum1 = 0+1+1+0 = 2, sum2 = 0,
        /// so the area is (2-0)*0.5 = 1.
        /// </summary>
        public static double CalculateArea(System.Collections.Generic.List<AreaPoint> polygon)
        {
            int n = polygon.Count;
            const int minPointsForPolygon = 3;
            if (n < minPointsForPolygon)
            {
                return 0;
            }

            double sum1 = 0, sum2 = 0;

            for (int p = 0; p < polygon.Count; p++)
            {
                var A = polygon[p];
                // The modulo sends the last point's partner back to index 0, which closes the
                // polygon.
                var B = polygon[(p + 1) % n];
                sum1 += A.X * B.Y;
                sum2 += A.Y * B.X;
            }

            double area = (sum1 - sum2) * 0.5;

            // The sign depends on the winding order of the points, so taking the absolute value
            // gives the same area for either direction.
            if (area < 0)
            {
                return (area * (-1));
            }

            return area;
        }

        /// <summary>
        /// Same computation as the list overload, for arrays.
        /// </summary>
        public static double CalculateArea(AreaPoint[] polygon)
        {
            int n = polygon.Length;
            const int minPointsForPolygon = 3;
            if (n < minPointsForPolygon)
            {
                return 0;
            }

            double sum1 = 0, sum2 = 0;

            for (int p = 0; p < polygon.Length; p++)
            {
                var A = polygon[p];
                var B = polygon[(p + 1) % n];
                sum1 += A.X * B.Y;
                sum2 += A.Y * B.X;
            }

            double area = (sum1 - sum2) * 0.5;

            if (area < 0)
            {
                return (area * (-1));
            }

            return area;
        }

        /// <summary>
        /// Item1 is the absolute area and Item2 is the closed perimeter, including the edge from
        /// the last point back to the first. The unit square gives (1, 4).
        /// </summary>
        public static Tuple<double, double> CalculateSquarePerimeter(AreaPoint[] polygon)
        {
            int n = polygon.Length;
            const int minPointsForPolygon = 3;
            if (n < minPointsForPolygon)
            {
                return new Tuple<double, double>(0, 0);
            }

            double sum1 = 0, sum2 = 0;

            for (int p = 0; p < polygon.Length; p++)
            {
                var current = polygon[p];
                var next = polygon[(p + 1) % n];

                // вычисляем площадь с помощью формулы
                sum1 += current.X * next.Y - current.Y * next.X;

                // вычисляем периметр, расстояние между текущий и следующей точкой
                sum2 += Math.Sqrt((current.X - next.X) * (current.X - next.X) + (current.Y - next.Y) * (current.Y - next.Y));
            }

            // в случае орицательного значения приводим к положительному
            double area = sum1 * 0.5;

            var result = new Tuple<double, double>(area < 0 ? -area : area, sum2);

            return result;
        }

        /// <summary>
        /// Treats the points as an open polyline with no closing edge. For example, (0,0),(3,4)
        /// gives 5.
        /// </summary>
        public static double CalculatePerimeterForLine(AreaPoint[] polygon)
        {
            int n = polygon.Length;
            const int minPointsForPolygon = 2;
            if (n < minPointsForPolygon)
            {
                return 0;
            }

            double per = 0;

            AreaPoint current;
            AreaPoint next;

            for (int p = 0; p < polygon.Length; p++)
            {
                current = polygon[p];

                // The last point has no following point, so it adds no segment.
                if (p != polygon.Length - 1)
                {
                    next = polygon[p + 1];
                    // вычисляем периметр, расстояние между текущий и следующей точкой
                    per += Math.Sqrt((current.X - next.X) * (current.X - next.X) + (current.Y - next.Y) * (current.Y - next.Y));
                }
            }

            return per;
        }
    }
}
