/*
 * Describes a vehicle by identifying fields plus three time-ranged property tables for routes,
 * Grafik and Smena values. The tables start empty with fixed property types. They are either
 * filled from database route rows, resolved against already-built routes, or replaced by tables
 * read from registry properties. Equals checks the scalar fields first, then each table.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DBHandler.UI;

namespace SelriMex.UI
{
    public sealed class TELSAFENVehicle
    {
        public string Name;
        public int ID;
        public int? SerialNo;
        public string Number;
        public string Alias;
        public string PhoneNo;
        public PropertyTable routeTable = new PropertyTable(PropType._PT_MULTILINKS);
        public PropertyTable graphicTable = new PropertyTable(PropType._PT_UNKNOWN);
        public PropertyTable shiftTable = new PropertyTable(PropType._PT_UNKNOWN);
        public TELSAFENVehicle(string Name, int ID, int? SerialNo, string Number, string Alias, string PhoneNo)
        {
            this.Name = Name;
            this.ID = ID;
            this.SerialNo = SerialNo;
            this.Number = Number;
            this.Alias = Alias;
            this.PhoneNo = PhoneNo;
        }
        public GroupOrElementInfo node = null;
        public bool equals = false;
        public bool Equals(TELSAFENVehicle s)
        {
            if (this == s)
                return true;
            // SerialNo uses lifted nullable comparison, so two nulls count as equal; the string
            // fields compare by value.
            if (string.Compare(this.Name, s.Name) != 0 ||
                this.ID != s.ID ||
                this.SerialNo != s.SerialNo ||
                this.Number != s.Number ||
                this.Alias != s.Alias ||
                this.PhoneNo != s.PhoneNo)
                return false;
            if(routeTable.Equals(s.routeTable) == false ||
                graphicTable.Equals(s.graphicTable) == false ||
                shiftTable.Equals(s.shiftTable) == false)
                return false;
            return true;
        }
        public void CreateRoutes(IEnumerable<DBRouteTableItem> routes, Dictionary<int, TELSAFENRoute> routesTELSAFENByIDDict, string str_RouteIDDontExists, List<string> errs)
        {
            // Rows whose RouteListID is null or zero are skipped.
            foreach (var route in routes.Where(i => i.RouteListID.GetValueOrDefault() != 0))
            {
                TELSAFENRoute route_TELSAFEN;
                // An ID missing from the dictionary adds str_RouteIDDontExists, formatted with
                // that ID as argument 0, to errs, and the row adds nothing to any table.
                if (!routesTELSAFENByIDDict.TryGetValue(route.RouteListID.Value, out route_TELSAFEN))
                {
                    errs.Add(string.Format(str_RouteIDDontExists, route.RouteListID.Value));
                    continue;
                }

                // Stores the matched route node's GUID for the row's DTBegin to DTEnd range.
                routeTable.addEntry(new PropertyTableItem(route.DTBegin, route.DTEnd, route_TELSAFEN.node.GUID));

                // Blank or whitespace-only Grafik and Smena values add no entry.
                if (!string.IsNullOrWhiteSpace(route.Grafik))
                    graphicTable.addEntry(new PropertyTableItem(route.DTBegin, route.DTEnd, route.Grafik));

                if (!string.IsNullOrWhiteSpace(route.Smena))
                    shiftTable.addEntry(new PropertyTableItem(route.DTBegin, route.DTEnd, route.Smena));
            }
        }
        public void CreateRoutes(RegistryProperty routeProp, RegistryProperty graphicProp, RegistryProperty shiftProp)
        {
            // A table is replaced only when the property type matches that table's expected type
            // and the value is a PropertyTable; otherwise the current table stays.
            if (routeProp.type == PropType._PT_MULTILINKS && routeProp.value is PropertyTable)
                this.routeTable = (PropertyTable)routeProp.value;

            if (graphicProp.type == PropType._PT_UNKNOWN && graphicProp.value is PropertyTable)
                this.graphicTable = (PropertyTable)graphicProp.value;

            if (shiftProp.type == PropType._PT_UNKNOWN && shiftProp.value is PropertyTable)
                this.shiftTable = (PropertyTable)shiftProp.value;
        }
    }
}
