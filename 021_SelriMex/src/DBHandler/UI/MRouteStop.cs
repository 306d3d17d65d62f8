/*
 * Plain records with no behaviour. A route stop and an event each hold an identity, a name and an
 * array of X/Y points. MRouteStop also links a route and an event by ID and has an Order.
 */
namespace DBHandler.UI {
    public class MRouteStop {
        public int ID;
        public int RouteID;
        public int EventID;
        public string Name;
        public int Order;
        public MStopPoint[] Points;
    }

    public class MEvent {
        public int ID;
        public string Name;
        public int AreaID;
        public string AreaName;
        public int IDGroupOwner;
        public MStopPoint[] Points;
    }

    public class MStopPoint {
        public double X;
        public double Y;
    }
    
}
