/*
 * Contract returning a GRResult for waypoints, optionally with a GRType argument.
 */
namespace AutoGRAPH.Extensions
{
    using BrariNo.GeoRouting;

    public interface IGeoRouter
    {
        GRResult Route(params PNT[] waypoints);
        GRResult Route(GRType type, params PNT[] waypoints);
    }
}
