/*
 * Holds the plain data types used while synchronizing vehicles, routes and devices between
 * database rows and the tree of nodes. TELSAFENVehicle carries a vehicle's identity fields plus
 * three time-ranged tables (route, graphic, shift), filled either from database route rows or from
 * registry properties read back from a node. LoadFromDBResult and SyncResult only bundle values
 * handed between steps. The Temp* classes pair a local node with a remote ID, and subclasses add
 * device or list details.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

using GarraTix;

namespace SelriMex
{
    internal sealed class TELSAFENVehicle
    {
        /// <summary>
        /// Identity fields compared one by one in Equals together with all three tables.
        /// </summary>
        public string Name;
        public Int32 ID;
        public Int32? SerialNo;
        public String Number;
        public String Alias;
        public String PhoneNo;

        public GroupOrElementInfo node;
        public Boolean            equals;
        /// <summary>
        /// Route entries hold route node GUIDs, so this table uses a different PropType from the
        /// two string tables below.
        /// </summary>
        public PropertyTable routeTable = new PropertyTable(PropType.TableRegistry);
        public PropertyTable graphicTable = new PropertyTable(PropType.String);
        public PropertyTable shiftTable = new PropertyTable(PropType.String);

        public TELSAFENVehicle(string Name, Int32 ID, Int32? SerialNo, String Number, String Alias, String PhoneNo)
        {
            this.Name = Name;
            this.ID = ID;
            this.SerialNo = SerialNo;
            this.Number = Number;
            this.Alias = Alias;
            this.PhoneNo = PhoneNo;
        }

        /// <summary>
        /// Value comparison of every identity field and each table, so two separately built
        /// vehicles with the same data compare equal; the reference check only short-cuts the case
        /// of the same instance.
        /// </summary>
        public Boolean Equals(TELSAFENVehicle s)
        {
            if (this == s) return true;
            return
                (String.Compare(this.Name, s.Name) == 0 && this.ID == s.ID && this.SerialNo == s.SerialNo &&
                this.Number == s.Number && this.Alias == s.Alias && this.PhoneNo == s.PhoneNo &&
                this.routeTable.Equals(s.routeTable) &&
                this.graphicTable.Equals(s.graphicTable) &&
                this.shiftTable.Equals(s.shiftTable));
        }

        /// <summary>
        /// Every route the vehicle uses must already have its node assigned, because the entry
        /// stores telsafenRt.node.GUID. Unknown route IDs do not stop the loop; each one adds one
        /// formatted message to errs and the row is skipped.
        /// </summary>
        public void CreateRoutes(IEnumerable<DBHandler.DBRouteTableItem> routes,
            Dictionary<int, TELSAFENRoute> routesTELSAFENByIDDict,
            string str_RouteIDDontExists, List<string> errs)
        {
            // Rows with a null or zero RouteListID are dropped here, so they neither add entries
            // nor report errors.
            var q = routes.Where(r => (r.RouteListID ?? 0) != 0);
            foreach (var r in q)
            {
                TELSAFENRoute telsafenRt;
                if (routesTELSAFENByIDDict.TryGetValue(r.RouteListID.Value, out telsafenRt) == false)
                    errs.Add(String.Format(str_RouteIDDontExists, r.RouteListID.Value));
                else
                {
                    // The route entry is always added for a known route, while graphic and shift
                    // entries below are added only when their text is not blank, so the three
                    // tables can have different entry counts.
                    this.routeTable.addEntry(new PropertyTableItem(r.DTBegin, r.DTEnd, telsafenRt.node.GUID));
                    if (! string.IsNullOrWhiteSpace(r.Grafik))
                        this.graphicTable.addEntry(new PropertyTableItem(r.DTBegin, r.DTEnd, r.Grafik));
                    if (! string.IsNullOrWhiteSpace(r.Smena))
                        this.shiftTable.addEntry(new PropertyTableItem(r.DTBegin, r.DTEnd, r.Smena));
                }
            }
        }

        /// <summary>
        /// Each table is replaced only when its property has the expected type and actually holds a
        /// PropertyTable; otherwise the current table is kept, which is the empty one from the
        /// field initializer on a fresh vehicle.
        /// </summary>
        public void CreateRoutes(RegistryProperty routeProp, RegistryProperty graphicProp, RegistryProperty shiftProp)
        {
            if (routeProp.type == PropType.TableRegistry && routeProp.value is PropertyTable)
            {
                this.routeTable = (PropertyTable)routeProp.value;
            }
            // Graphic and shift properties are checked against PropType.String, the same type
            // their empty tables are created with above.
            if (graphicProp.type == PropType.String && graphicProp.value is PropertyTable)
            {
                this.graphicTable = (PropertyTable)graphicProp.value;
            }
            if (shiftProp.type == PropType.String && shiftProp.value is PropertyTable)
            {
                this.shiftTable = (PropertyTable)shiftProp.value;
            }
        }
    }

    internal sealed class LoadFromDBResult
    {
        internal DBHandler.DBRouteTableItem[] Routes;
        internal Dictionary<Int32, DBHandler.DBVehicle> Vehicles;
        internal Dictionary<int, DBHandler.DBRoutePoint[]> Segments;
        internal DBHandler.DBRoute[] RouteList;
        internal DBHandler.MEvent[] MapEvents;
    }

    /// <summary>
    /// Groups, Items and Deleted are fixed at construction, while Elements and Segments are
    /// assigned afterwards and stay null until then.
    /// </summary>
    internal sealed class SyncResult
    {
        internal readonly int Groups;
        internal readonly int Items;
        internal readonly int Deleted;
        internal Dictionary<int, GroupOrElementInfo> Elements;
        internal Dictionary<int, DBHandler.DBRoutePoint[]> Segments;

        internal SyncResult(int Groups, int Items, int Deleted)
        {
            this.Groups = Groups;
            this.Items = Items;
            this.Deleted = Deleted;
        }
    }

    /// <summary>
    /// Links a local node to the ID of the matching remote record.
    /// </summary>
    internal class TempItemBase
    {
        internal readonly GroupOrElementInfo item;
        internal readonly int RemoteID;

        internal TempItemBase(GroupOrElementInfo item, int RemoteId)
        {
            this.item = item;
            this.RemoteID = RemoteId;
        }
    }

    internal sealed class TempDevice : TempItemBase
    {
        internal readonly int serial;
        internal readonly string vehicleKey;

        internal TempDevice(GroupOrElementInfo item, int serial, string vehicleKey, int remoteId) : base(item, remoteId)
        {
            this.serial = serial;
            this.vehicleKey = vehicleKey;
        }
    }

    /// <summary>
    /// ListID is fixed at construction, but CustomData is left unset by the constructor and may be
    /// filled in later.
    /// </summary>
    internal sealed class TempGF : TempItemBase
    {
        internal readonly int ListID;
        internal string CustomData;

        internal TempGF(GroupOrElementInfo item, int RemoteID, int ListID) : base(item, RemoteID)
        {
            this.ListID = ListID;
        }
    }
}
