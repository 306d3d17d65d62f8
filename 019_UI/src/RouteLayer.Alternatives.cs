// The route layer's choice of one of the routing service's alternative routes (the view's route menu), which no file
// holds: the router here keeps one route, so a choice routes the waypoints again.
internal partial class RouteLayer
{
    internal bool UpdateLayers(int alternatives, int route, MapControl2 mapControl)
    {
        if (waypoints.Count < 2)
        {
            return false;
        }
        StartRouting(mapControl);
        return true;
    }
}
