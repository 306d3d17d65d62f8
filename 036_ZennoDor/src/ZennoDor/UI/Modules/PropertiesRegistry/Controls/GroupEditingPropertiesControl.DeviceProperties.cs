/*
 * Adapts device tree nodes and their registry properties into uniform rows for group editing. The
 * abstract base keeps the node, its ID and parent ID, and a display time zone, and reads name,
 * identifier, number and serial number through the node, giving null when no node is set. One
 * subclass forwards type, value and comment to a whole registry property and shows the date bounds
 * of a property-table value as read-only. The other wraps a single table item and converts its
 * start and end dates between UTC storage and the display zone in both directions.
 */
using System;
using System.Windows.Forms;
using GarraTix.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
    {
    }

    #region PropertyItems
    public abstract class DeviceProperty
    {
        /// <summary>
        /// Leaves node null, so the node-backed getters return null, or -1 for ImageIndex.
        /// </summary>
        protected DeviceProperty()
        {
        }

        /// <summary>
        /// ID and ParentID are copied from the node here; setting them later changes only this
        /// object, not the node.
        /// </summary>
        internal DeviceProperty(ElementTreeViewNode node, System.TimeZoneInfo tzi)
        {
            this.node = node;
            ID = node.ID;
            ParentID = node.ParentID;
            timeZone = tzi;
        }

        /// <summary>
        /// Stored dates are UTC and are shown in this zone; ConvertTimeFromUtc throws if it is
        /// null.
        /// </summary>
        internal System.TimeZoneInfo timeZone;

        private Guid _id;
        public Guid ID { get { return _id; } set { _id = value; } }

        internal ElementTreeViewNode node;

        private Guid _parentId;
        public Guid ParentID { get { return _parentId; } set { _parentId = value; } }

        public string Name
        {
            get
            {
                var node = this.node;
                return node == null ? default(string) : node.Name;
            }

        }

        public string Identifier
        {
            get
            {
                var node = this.node;
                return node == null ? default(string) : node.Identifier;
            }

        }

        public string Number
        {
            get
            {
                var node = this.node;
                return node == null ? default(string) : node.Number;
            }

        }

        public int? SerialNo
        {
            get { return node == null ? default(int?) : node.SerialNo; }

        }

        /// <summary>
        /// The getter derives the index from the node type (0 for elements, 2 for any other type)
        /// rather than reading back what the setter wrote to the node.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                var node = this.node;
                return node == null ?
                    -1 :
                    node.Type == GroupNodeType.Element ? 0 : 2;
            }

            set
            {
                if (node != null)
                    node.ImageIndex = value;
            }
        }

        public abstract PropType Type { get; set; }
        public abstract object Value { get; set; }
        public abstract string Comment { get; set; }
        public abstract DateTime? DateFrom { get; set; }
        public abstract DateTime? DateTo { get; set; }
    }

    public class TreeDeviceProperty : DeviceProperty
    {
        public TreeDeviceProperty()
        {
        }

        /// <summary>
        /// Type, Value and Comment read and write this object directly, so edits land on the
        /// registry property itself; the parameterless constructor leaves it null.
        /// </summary>
        internal readonly RegistryProperty registryProperty;

        internal TreeDeviceProperty(ElementTreeViewNode node, RegistryProperty property, System.TimeZoneInfo tzi)
            : base(node, tzi)
        {
            this.registryProperty = property;
        }

        public override PropType Type
        {
            get { return registryProperty.type; }
            set { registryProperty.type = value; }
        }

        public override object Value
        {
            get { return registryProperty.value; }
            set { registryProperty.value = value; }
        }

        public override string Comment
        {
            get { return registryProperty.comment; }
            set { registryProperty.comment = value; }
        }

        public override DateTime? DateFrom
        {
            get
            {
                // Dates exist only when the value is a property table; otherwise, or when the
                // table has no bound, null is returned. Example: 10:00 UTC in a UTC+3 zone shows
                // as 13:00.
                var pt = registryProperty.value as PropertyTable;
                if (pt == null)
                    return null;

                var fromUtc = pt.GetDateTimeFrom();
                if (!fromUtc.HasValue)
                    return null;

                return TimeZoneInfo.ConvertTimeFromUtc(fromUtc.Value, timeZone);
            }

            // Assignments are ignored, because these dates come from the table value and are not
            // edited through this row.
            set
            {
                // ro
            }
        }

        public override DateTime? DateTo
        {
            get
            {
                var pt = registryProperty.value as PropertyTable;
                if (pt == null)
                    return null;

                var toUtc = pt.GetDateTimeTo();
                if (!toUtc.HasValue)
                    return null;

                return TimeZoneInfo.ConvertTimeFromUtc(toUtc.Value, timeZone);
            }

            set
            {
                // ro
            }
        }

        /// <summary>
        /// Lets the wrapped registry property adjust itself to its current type; this wrapper keeps
        /// no copy that would need updating.
        /// </summary>
        public void CorrectByType()
        {
            registryProperty.correctByType();
        }
    }

    public partial class TableDeviceProperty : DeviceProperty
    {
        public TableDeviceProperty()
        {
        }

        /// <summary>
        /// The type is held here, not in the table item, so changing it does not touch the item.
        /// </summary>
        PropType _type;
        internal PropertyTableItem tableItem;

        internal TableDeviceProperty(ElementTreeViewNode node, PropType type, PropertyTableItem tableItem, System.TimeZoneInfo tzi)
            : base(node, tzi)
        {
            this._type = type;
            this.tableItem = tableItem;
            // Uses the ID that the base constructor has already copied from the node, so this call
            // must stay after base initialisation.
            AddColumn(ID);
        }

        public override PropType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public override object Value
        {
            get
            {
                var property = tableItem;
                return property == null ? default(object) : property.value;
            }

            set
            {
                if (tableItem != null)
                    tableItem.value = value;
            }
        }

        public override string Comment
        {
            get
            {
                var property = tableItem;
                return property == null ? default(string) : property.comment;
            }

            set
            {
                if (tableItem != null)
                    tableItem.comment = value;
            }
        }

        public override DateTime? DateFrom
        {
            get
            {
                var property = tableItem;
                // A missing item or a missing start date both yield null; a set date is shifted
                // from UTC into the display zone.
                return property == null ?
                    default(DateTime?) :
                    !tableItem.startDT.HasValue ?
                        default(DateTime?) :
                        TimeZoneInfo.ConvertTimeFromUtc(tableItem.startDT.Value, timeZone);
            }

            set
            {
                if (tableItem != null)
                    if (value.HasValue)
                    {
                        // The value is rebuilt with Unspecified kind so ConvertTimeToUtc treats it
                        // as time in the display zone rather than rejecting a Local or Utc kind.
                        // Example: 13:00 entered in UTC+3 is stored as 10:00. A time that does not
                        // exist in that zone makes the conversion throw.
                        tableItem.startDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Value.Ticks, DateTimeKind.Unspecified), timeZone);
                    }
                    else
                    {
                        // Clearing the editor clears the stored bound.
                        tableItem.startDT = null;
                    }
            }
        }

        public override DateTime? DateTo
        {
            get
            {
                var property = tableItem;
                // Mirrors DateFrom for the end bound: null for no item or no date, otherwise UTC
                // shifted into the display zone.
                return property == null ?
                    default(DateTime?) :
                    !tableItem.endDT.HasValue ?
                        default(DateTime?) :
                        TimeZoneInfo.ConvertTimeFromUtc(tableItem.endDT.Value, timeZone);
            }

            set
            {
                if (tableItem != null)
                    if (value.HasValue)
                    {
                        // Same conversion as the start date: wall-clock time in the display zone
                        // is stored as UTC.
                        tableItem.endDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Value.Ticks, DateTimeKind.Unspecified), timeZone);
                    }
                    else
                    {
                        tableItem.endDT = null;
                    }
            }
        }
    }
    #endregion
}
