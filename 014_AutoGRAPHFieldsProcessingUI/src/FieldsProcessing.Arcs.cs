/*
 * Works out how a swept working arc covers the cells of a field matrix. TestArcCoverage splits the
 * sweep into steps of about 10 degrees and hands them to BuildArcSegment (triangles from the
 * center) or BuildClippedArc (quadrangles between two radii), or it tests the four given points
 * directly. Each polygon goes to CheckBoundsCoverage, which walks its row spans and lets
 * UpdateCellCounters increment the byte of every cell. The Matrix passed in keeps the counts of
 * complete and overlapped field cells and the highest overlap. RasterizeEdge separately marks the
 * cells an edge passes through, ContainsUnitPoint runs unit tests chosen by a bit mask, and
 * AddPolygon stores KML polygons in the polygons list.
 */
using GarraTix;
using GarraTix.UI;
using KML;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// Class contains field coverage analysis
    /// </summary>
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Bresenham's algorithm for marking the cells an edge passes through
        /// </summary>
        private static uint RasterizeEdge(byte[,] aM, AreaPoint aSSCoord, AreaPoint aSFCoord, uint aOverCntrMax)
        {
            // use var for ref usage
            Point aPtStart = aSSCoord.ToPoint();
            Point aPtFinish = aSFCoord.ToPoint();

            // координаты X должны идти по возрастанию
            // если это не так менем точки начала и конца местами 
            bool xflag = aPtStart.X < aPtFinish.X;
            // xflag keeps the original direction through the swap below. It is false when the X
            // values are equal, so a vertical or single-point edge takes the swapped path. Both
            // paths begin at the original start point, because after a swap that point is
            // aPtFinish.
            if (!xflag)
            {
                Point ptSave = aPtStart;
                aPtStart = aPtFinish;
                aPtFinish = ptSave;
            }

            // количество пикселов на линии по Х и Y
            int dX = aPtFinish.X - aPtStart.X;
            // dX is never negative after the swap, and dY is made positive here. If both are zero
            // the gentle branch runs, its loop ends at once and no cell is marked.
            int dY = Math.Abs(aPtFinish.Y - aPtStart.Y);

            // saving matrice info for ref usage
            Point o_pixel = aPtStart;
            // The matrix sizes are read once and passed to every MarkPixelFlag call, whose return
            // value replaces aOverCntrMax.
            int matrix_limit1 = aM.GetLength(0);
            int matrix_limit2 = aM.GetLength(1);

            if (dY > dX)
            {
                // the line is steep, so the walk goes along Y
                int sy;
                // Whichever end has the higher Y gets its row pulled one step toward the other
                // end, so a steep edge never marks its largest row.
                if (aPtStart.Y < aPtFinish.Y)
                {
                    dY = aPtFinish.Y - aPtStart.Y;
                    // For example, from (0,0) to (2,5): dX=2, dY=5, finish row 4, sh=-3 and
                    // doubled steps 4 and 10. The cells marked are (0,0), (1,1), (1,2), (1,3) and
                    // (2,4); row 5 is left out.
                    aPtFinish.Y--;
                    sy = 1;
                }
                else
                {
                    dY = aPtStart.Y - aPtFinish.Y;
                    aPtStart.Y--;
                    sy = -1;
                }

                // sh is the error term. Once it turns positive after adding the doubled dX, the
                // walk moves one column and subtracts the doubled dY.
                int sh = dX - dY;// ошибка
                dX = dX << 1;//= 2 * dX;
                dY = dY << 1;//= 2 * dY;

                if (xflag)
                {
                    // o_pixel already holds the start X. Only Y is reset, because aPtStart.Y may
                    // have been decremented above.
                    o_pixel.Y = aPtStart.Y;
                    aOverCntrMax = MarkPixelFlag(aM, o_pixel, aOverCntrMax, matrix_limit1, matrix_limit2);

                    // пока текущая координата не достигнет конца 
                    while (o_pixel.Y != aPtFinish.Y)
                    {
                        o_pixel.Y += sy;
                        sh += dX;
                        if (sh > 0)
                        {
                            o_pixel.X++;
                            sh -= dY;
                        }

                        aOverCntrMax = MarkPixelFlag(aM, o_pixel, aOverCntrMax, matrix_limit1, matrix_limit2);
                    }
                }
                else
                {
                    // Starting from aPtFinish, which after the swap is the original start, the
                    // walk moves toward smaller X.
                    o_pixel = aPtFinish;
                    aOverCntrMax = MarkPixelFlag(aM, o_pixel, aOverCntrMax, matrix_limit1, matrix_limit2);

                    // пока текущая координата не достигнет конца 
                    while (o_pixel.Y != aPtStart.Y)
                    {
                        o_pixel.Y -= sy;
                        sh += dX;
                        if (sh > 0)
                        {
                            o_pixel.X--;
                            sh -= dY;
                        }

                        aOverCntrMax = MarkPixelFlag(aM, o_pixel, aOverCntrMax, matrix_limit1, matrix_limit2);
                    }
                }
            }
            else
            {
                // определяем в какую сторону будем отлонятся от 
                // "Бресенхемовской" линии
                int sy = aPtFinish.Y > aPtStart.Y ? 1 : -1;

                // For example, from (0,0) to (4,1): dX=4, dY=1, sh=-2, diagonal step -6 and
                // straight step 2. The cells marked are (0,0), (1,0), (2,1) and (3,1).
                int sh = (dY << 1) - dX;// ошибка
                int diagonalStep = (dY - dX) << 1;
                int straightStep = dY << 1;

                if (xflag)
                {
                    // пока текущая координата не достигнет конца 
                    while (o_pixel.X != aPtFinish.X)
                    {
                        // Marking before the step leaves the end column unmarked on this path.
                        aOverCntrMax = MarkPixelFlag(aM, o_pixel, aOverCntrMax, matrix_limit1, matrix_limit2);
                        if (sh >= 0)
                        {
                            sh += diagonalStep;
                            o_pixel.Y += sy;
                        }
                        else
                        {
                            sh += straightStep;
                        }

                        o_pixel.X++;
                    }
                }
                else
                {
                    o_pixel = aPtFinish;

                    // пока текущая координата не достигнет конца 
                    while (o_pixel.X != aPtStart.X)
                    {
                        if (sh >= 0)
                        {
                            sh += diagonalStep;
                            o_pixel.Y -= sy;
                        }
                        else
                        {
                            sh += straightStep;
                        }

                        // Here the step comes before the mark, so the first point is not marked
                        // while the column of aPtStart (the original finish) is.
                        o_pixel.X--;
                        aOverCntrMax = MarkPixelFlag(aM, o_pixel, aOverCntrMax, matrix_limit1, matrix_limit2);
                    }
                }
            }

            return aOverCntrMax;
        }

        /// <summary>
        /// Checks whether the working arc around the given point covers cells of the matrix
        /// </summary>
        private bool TestArcCoverage(IList<int[]> aM, Matrix clustersMatrix, AreaPoint aCoord, IList<AreaPoint> thisPoints,
            double aRotationTo, double aAngle, double aA, double aB, double prop, double height)
        {
            // force exit because of same coordinates of points
            if (thisPoints[0].Equals(thisPoints[1]) && thisPoints[2].Equals(thisPoints[3]))
            {
                // The first pair and the second pair of points each coincide, so there is no area
                // to test.
                return false;
            }

            // A positive angle moves the start rotation a quarter turn forward and makes the sweep
            // π minus the angle. A negative angle does both with the opposite sign. For example,
            // 0.5 rad gives a sweep of about 2.642 rad.
            if (aAngle >= 0.0)
            {
                aRotationTo += Math.PI / 2;
                aAngle = Math.PI - aAngle;
            }
            else
            {
                aRotationTo -= Math.PI / 2;
                aAngle = -Math.PI - aAngle;
            }

            bool bFlag = false;

            // number of 10 degree steps of the arc
            double aBCoef = aAngle / 0.17453292519943295;
            if (aBCoef < 0)
            {
                aBCoef = -aBCoef;
            }

            // 0.17453292519943295 is π/18, so a sweep of 2.642 rad gives 15.14, which is rounded
            // up to 16 steps.
            double lengthRnd = Math.Ceiling(aBCoef);

            // A sweep of one step or less is tested as the single quadrangle of the four given
            // points.
            if (lengthRnd > 1)
            {
                // When points 0 and 3 both lie on aCoord, the arc reaches the center and is split
                // into triangles; otherwise it is split into quadrangles between two radii. The
                // arguments are positional: aB arrives as BuildArcSegment's a and prop as its b.
                // For BuildClippedArc, aA arrives as its prop, aB as a and prop as b.
                if (thisPoints[0].Equals(aCoord) && thisPoints[3].Equals(aCoord))
                {
                    bFlag = BuildArcSegment(lengthRnd, aM, clustersMatrix, aCoord, thisPoints, aRotationTo, aAngle, aB, prop, height);
                }
                else
                {
                    bFlag = BuildClippedArc(lengthRnd, aM, clustersMatrix, aCoord, thisPoints, aRotationTo, aAngle, aA, aB, prop, height);
                }
            }
            else
            {
                // Each point is recalculated relative to aCoord with prop and height before the
                // test.
                AreaPoint[] points = CopyPointsWithCoordinates(thisPoints, aCoord, prop, height);

                if (CheckBoundsCoverage(aM, clustersMatrix, points, 4))
                {
                    bFlag = true;
                }
            }

            return bFlag;
        }

        /// <summary>
        /// Covers the arc with triangles that start in the center point
        /// </summary>
        private bool BuildArcSegment(double l, IList<int[]> aM, Matrix clustersMatrix, AreaPoint aCoord, IList<AreaPoint> aPoints,
            double aRotationTo, double angle, double a, double b, double height)
        {
            bool bFlag = false;
            List<AreaPoint> points = new List<AreaPoint>();
            AreaPoint[] pointCoords = new AreaPoint[3];

            pointCoords[0] = aCoord;
            points.Add(pointCoords[0]);

            int first = 1;
            int last = 2;
            // The sign of the angle decides which of slots 1 and 2 holds the edge carried from the
            // previous step and which gets the new point.
            if (angle >= 0.0)
            {
                first = 2;
                last = 1;
            }

            pointCoords[first] = aPoints[first];
            pointCoords[first].CalculatePointCoordinates(aCoord, b, height);
            points.Add(pointCoords[first]);

            // Steps 1 to l-1 place points on radius a at aRotationTo - angle*l1/l. With l=16 that
            // is 15 points and, counting the closing one, 16 triangles tested.
            for (int l1 = 1; l1 < l; l1++)
            {
                double rotationAngle = aRotationTo - angle * l1 / l;
                double angle_sin = Math.Sin(rotationAngle);
                double angle_cos = Math.Cos(rotationAngle);

                pointCoords[last] = new AreaPoint(
                    aCoord.X + angle_cos * a,
                    aCoord.Y + angle_sin * a
                );
                pointCoords[last].CalculatePointCoordinates(aCoord, b, height);

                points.Add(pointCoords[last]);
                // The test runs for every triangle, even after a hit, so each one updates its
                // cells.
                if (CheckBoundsCoverage(aM, clustersMatrix, pointCoords, 3))
                {
                    bFlag = true;
                }

                // The new point becomes the carried edge of the next triangle.
                pointCoords[first] = pointCoords[last];
            }

            // Both choices equal aPoints[last], so the fan closes on the given end point.
            pointCoords[last] = angle >= 0.0 ? aPoints[1] : aPoints[2];
            pointCoords[last].CalculatePointCoordinates(aCoord, b, height);
            points.Add(pointCoords[last]);

            // The call stands left of || so the last triangle is counted even when bFlag is
            // already true.
            return CheckBoundsCoverage(aM, clustersMatrix, pointCoords, 3) || bFlag;
        }

        /// <summary>
        /// A B
        /// D C
        ///
        /// Covers the arc with quadrangles between the inner and the outer radius
        /// </summary>
        private bool BuildClippedArc(double l, IList<int[]> aMatrix, Matrix clustersMatrix, AreaPoint aCoord, IList<AreaPoint> thisPoints,
            double aRotationTo, double angle, double prop, double a, double b, double height)
        {
            bool bFlag = false;
            List<AreaPoint> points = new List<AreaPoint>();
            AreaPoint[] pointCoords = new AreaPoint[4];

            // default offset
            int offset1 = 0;
            int offset2 = 1;
            int offset3 = 2;
            int offset4 = 3;

            // For a negative angle the slot order is mirrored. Offsets 1 and 4 still name the new
            // corners on radii a and prop, and offsets 2 and 3 the edge carried from the previous
            // step.
            if (angle < 0.0)
            {
                offset1 = 3;
                offset2 = 2;
                offset3 = 1;
                offset4 = 0;
            }

            pointCoords[offset2] = thisPoints[offset2];
            pointCoords[offset2].CalculatePointCoordinates(aCoord, b, height);
            points.Add(pointCoords[offset2]);

            pointCoords[offset3] = thisPoints[offset3];
            pointCoords[offset3].CalculatePointCoordinates(aCoord, b, height);
            points.Add(pointCoords[offset3]);

            // Each step builds the quadrangle between the carried edge and a new edge. With l=16
            // this gives 15 new edges and, with the closing edge, 16 quadrangles.
            for (int l1 = 1; l1 < l; l1++)
            {
                double rot_angle = aRotationTo - angle * l1 / l;
                double angle_sin = Math.Sin(rot_angle);
                double angle_cos = Math.Cos(rot_angle);

                pointCoords[offset1] = new AreaPoint(aCoord.X + angle_cos * a, aCoord.Y + angle_sin * a);
                pointCoords[offset1].CalculatePointCoordinates(aCoord, b, height);
                points.Insert(0, pointCoords[offset1]);

                pointCoords[offset4] = new AreaPoint(aCoord.X + angle_cos * prop, aCoord.Y + angle_sin * prop);
                pointCoords[offset4].CalculatePointCoordinates(aCoord, b, height);
                points.Add(pointCoords[offset4]);

                if (CheckBoundsCoverage(aMatrix, clustersMatrix, pointCoords, 4))
                {
                    bFlag = true;
                }

                // The new edge becomes the carried edge of the next quadrangle.
                pointCoords[offset2] = pointCoords[offset1];
                pointCoords[offset3] = pointCoords[offset4];
            }

            // The last edge is taken from thisPoints, so the arc closes on the given end corners.
            pointCoords[offset1] = thisPoints[offset1];
            pointCoords[offset1].CalculatePointCoordinates(aCoord, b, height);
            points.Insert(0, pointCoords[offset1]);

            pointCoords[offset4] = thisPoints[offset4];
            pointCoords[offset4].CalculatePointCoordinates(aCoord, b, height);
            points.Add(pointCoords[offset4]);

            // The call stands left of || so the last quadrangle is counted even after an earlier
            // hit.
            return CheckBoundsCoverage(aMatrix, clustersMatrix, pointCoords, 4) || bFlag;
        }

        /// <summary>
        /// Copies the points and calculates their coordinates relative to the given point
        /// </summary>
        private static AreaPoint[] CopyPointsWithCoordinates(IList<AreaPoint> aPoints, AreaPoint aCoord,
            double y, double height)
        {
            // The result keeps the length and order of aPoints, with each entry recalculated
            // relative to aCoord.
            AreaPoint[] points = new AreaPoint[aPoints.Count];
            for (int index = 0; index < points.Length; index++)
            {
                AreaPoint tmpP = aPoints[index];
                tmpP.CalculatePointCoordinates(aCoord, y, height);
                points[index] = tmpP;
            }

            return points;
        }

        /// <summary>
        /// Updates the cells of the matrix inside the polygon bounds, returns true if any field cell was hit
        /// </summary>
        private static bool CheckBoundsCoverage(IList<int[]> aM, Matrix aRecalcMatrix, IList<AreaPoint> aPoints, int count)
        {
            // Only the first count points are used. A negative End means there is no row to visit.
            Range aRange = BuildPointRange(aM, null, aPoints, count, aRecalcMatrix.Height);
            if (aRange.End < 0)
            {
                return false;
            }

            bool bFlag = false;
            // Rows run from Start up to End, exclusive. The left and right X of each row are read
            // from aM[0] and aM[1] after BuildPointRange, clamped to 0 and Width, with the end X
            // exclusive, so an empty or inverted span changes nothing.
            for (var iy = aRange.Start; iy < aRange.End; ++iy)
            {
                var x1 = aM[0][iy];
                if (x1 < 0) x1 = 0;
                var x2 = aM[1][iy];
                if (x2 > aRecalcMatrix.Width) x2 = aRecalcMatrix.Width;
                // Every row is processed even after a hit.
                if (UpdateCellCounters(x1, x2, aRecalcMatrix, iy))
                    bFlag = true;
            }

            return bFlag;
        }

        /// <summary>
        /// adding polygon in main list
        /// </summary>
        private void AddPolygon(IEnumerable<AreaPoint> points, int lastPoint)
        {
            // The same Guid is passed both as the id and as its string, and kmlStyle is shared by
            // every polygon added. Take returns all points when lastPoint exceeds the count and
            // none when it is zero or less.
            Guid id = Guid.NewGuid();
            string uuuid = id.ToString();
            var currTarget = new KMLPolygon(id, uuuid, kmlStyle,
                points.Take(lastPoint).Select<AreaPoint, KMLSinglePoint>(SelectorCache.Instance.ToKmlPoint).ToArray()
            );

            polygons.Add(currTarget);
        }

        /// <summary>
        /// obtains squares that are covered 100% and over 100%
        /// </summary>
        private static bool UpdateCellCounters(int aBeginX, int aEndX, Matrix aRecalcMatrix, int aCurrRecalcY)
        {
            bool bFlag = false;
            for (var x = aBeginX; x < aEndX; ++x)
            {
                // Each byte keeps a 6-bit counter in bits 0 to 5 and a field flag in bit 7.
                byte fieldData = aRecalcMatrix.Bytes[x, aCurrRecalcY];

                // the counter is saturated
                if ((fieldData & 63) >= 63)
                {
                    continue;
                }

                // For example, 0x80 (a field cell never covered) becomes 0x81 and counts as
                // complete. The next pass makes 0x82, which is counted once in OverCntr, and later
                // passes only raise OverCntrMax.
                fieldData++;
                aRecalcMatrix.Bytes[x, aCurrRecalcY] = fieldData;

                // the cell is not a part of the field
                if ((fieldData & 128) == 0)
                {
                    continue;
                }

                bFlag = true;
                var result = fieldData & 63;
                if (result == 0)
                {
                    continue;
                }

                // OverCntr grows only on the step from 1 to 2, so it counts overlapped cells
                // rather than overlaps.
                if (result > 1)
                {
                    if (result == 2)
                    {
                        aRecalcMatrix.OverCntr++;
                    }

                    if (aRecalcMatrix.OverCntrMax < result)
                    {
                        aRecalcMatrix.OverCntrMax = result;
                    }
                }
                else
                {
                    aRecalcMatrix.ComplCntr++;
                }
            }

            return bFlag;
        }

        /// <summary>
        /// Checks the units selected by the mask against the given points
        /// </summary>
        private bool ContainsUnitPoint(IList<int[]> aM, int aV3, Matrix aRecalcMatrix, IList<UnitHelper> aUnitPts,
            IList<AreaPoint> aPoints, double prop, double height)
        {
            int index1 = 1;
            int index2 = 2;
            // A null third point means only two points are given, so the pair 0 and 1 is used
            // instead of 1 and 2.
            if (aPoints[2] is null)
            {
                index1 = 0;
                index2 = 1;
            }

            bool bFlag = false;
            int mask = 1;
            for (int index = 0; index < aUnitPts.Count; index++)
            {
                UnitHelper unit = aUnitPts[index];
                // Bit i of aV3 selects unit i. Because && stops early, TestUnitArcCoverage runs
                // only for selected units, and all of them run even after a hit.
                if ((aV3 & mask) != 0 &&
                    TestUnitArcCoverage(aM, aRecalcMatrix, unit, aPoints[index1], aPoints[index2], prop, height))
                {
                    bFlag = true;
                }

                // After 32 shifts mask becomes zero, so units from index 32 on are never tested.
                mask <<= 1;
            }

            return bFlag;
        }
    }
}
