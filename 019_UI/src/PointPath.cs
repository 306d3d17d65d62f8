/*
 * Bundles a point array with an offset and flags for whether the path is closed and filled.
 */
using System.Drawing;

internal class PointPath
{
    internal PointF[] Points;
    internal int Offset;
    internal bool IsClosed;
    internal bool IsFilled;

    internal PointPath(PointF[] points, int offset, bool isClosed, bool isFilled)
    {
        // The array is kept by reference, not copied.
        Points = points;
        IsClosed = isClosed;
        IsFilled = isFilled;
        Offset = offset;
    }
}
