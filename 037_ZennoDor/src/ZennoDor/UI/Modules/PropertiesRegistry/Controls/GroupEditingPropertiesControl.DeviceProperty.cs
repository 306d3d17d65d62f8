/*
 * Adapts property-tree nodes into row objects for a group-editing grid, each row pairing an
 * ElementTreeViewNode with either a registry property or a single property-table entry. Name,
 * Identifier, Number and SerialNo are read live from the node, while ID and ParentID are copied
 * once at construction. TreeDeviceProperty passes type, value and comment through to its
 * RegistryProperty and shows the table's date range as read-only. TableDeviceProperty keeps its
 * type locally and passes value, comment and dates through to a PropertyTableItem. Dates are held
 * in UTC and shown in the row's TimeZone.
 */
using GarraTix;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
    }

    #region СЛУЖЕБНЫЕ КЛАССЫ
    public abstract class DeviceProperty
    {
        /// <summary>
        /// Zone that stored UTC dates are converted into for display and back out of on edit; only
        /// the internal constructor sets it.
        /// </summary>
        internal TimeZoneInfo TimeZone;
        internal ElementTreeViewNode TreeNode;

        public Guid ID { get; set; }
        public Guid ParentID { get; set; }

        public String Name
        {
            get
            {
                // The node is null for rows built by a parameterless constructor, so every
                // node-backed property returns null then.
                if (TreeNode == null) return null;
                return TreeNode.Name;
            }
        }
        public String Identifier
        {
            get
            {
                if (TreeNode == null) return null;
                return TreeNode.Identifier;
            }
        }
        public String Number
        {
            get
            {
                if (TreeNode == null) return null;
                return TreeNode.Number;
            }
        }
        public int? SerialNo
        {
            get
            {
                if (TreeNode == null) return null;
                return TreeNode.SerialNo;
            }
        }

        public abstract PropType Type { get; set; }
        public abstract Object Value { get; set; }
        public abstract String Comment { get; set; }

        public abstract DateTime? DateFrom { get; set; }
        public abstract DateTime? DateTo { get; set; }

        /// <summary>
        /// Getter gives 0 for Property-type nodes, 2 for any other node type and -1 with no node;
        /// the setter writes the node's ImageIndex, which the getter does not read.
        /// </summary>
        public Int32 ImageIndex
        {
            get
            {
                if (TreeNode != null)
                {
                    if (TreeNode.Type == GroupNodeType.Property) return 0;
                    else return 2;
                }
                else return -1;
            }
            set { if (TreeNode != null) TreeNode.ImageIndex = value; }
        }

        protected DeviceProperty() { }
        /// <summary>
        /// Item must not be null; its PelriMex are copied here while the other columns keep reading from
        /// it live.
        /// </summary>
        internal DeviceProperty(ElementTreeViewNode item, TimeZoneInfo timeZone)
        {
            // The node reference is kept rather than copied, so later changes to the node appear
            // in the read-only columns.
            TreeNode = item;
            this.ParentID = item.ParentID;
            this.ID = item.ID;
            TimeZone = timeZone;
        }
    }
    public class TreeDeviceProperty : DeviceProperty
    {
        /// <summary>
        /// Readonly, so only the internal constructor can set it; every override below reads it
        /// without a null check.
        /// </summary>
        internal readonly RegistryProperty RegistryProperty;

        public TreeDeviceProperty() { }
        internal TreeDeviceProperty(ElementTreeViewNode item, RegistryProperty prop, TimeZoneInfo timeZone)
            : base(item, timeZone) { RegistryProperty = prop; }


        public override PropType Type
        {
            get { return RegistryProperty.type; }
            set { RegistryProperty.type = value; }
        }
        public override Object Value
        {
            get { return RegistryProperty.value; }
            set { RegistryProperty.value = value; }
        }
        public override String Comment
        {
            get { return RegistryProperty.comment; }
            set { RegistryProperty.comment = value; }
        }

        /// <summary>
        /// A date appears only when the property's value is a PropertyTable, and the table's start
        /// is treated as UTC. For example, 10:00 UTC in a UTC+3 zone shows as 13:00. The empty
        /// setter discards any edit.
        /// </summary>
        public override DateTime? DateFrom
        {
            get
            {
                var table = RegistryProperty.value as PropertyTable;
                if (table == null) return null;
                var date = table.GetDateTimeFrom();
                if (!date.HasValue) return null;
                return TimeZoneInfo.ConvertTimeFromUtc(date.Value, TimeZone);
            }
            set { }
        }
        public override DateTime? DateTo
        {
            // Same derivation as DateFrom using the table's end date; edits are likewise ignored.
            get
            {
                var table = RegistryProperty.value as PropertyTable;
                if (table == null) return null;
                var date = table.GetDateTimeTo();
                if (!date.HasValue) return null;
                return TimeZoneInfo.ConvertTimeFromUtc(date.Value, TimeZone);
            }
            set { }
        }

        /// <summary>
        /// Passes straight through to the registry property's correctByType.
        /// </summary>
        public void CorrectByType() { RegistryProperty.correctByType(); }
    }
    public class TableDeviceProperty : DeviceProperty
    {
        /// <summary>
        /// Stored on the row, not the table item, so changing Type leaves the table item untouched.
        /// </summary>
        private PropType m_type;
        internal PropertyTableItem TableItem;

        public TableDeviceProperty() { }
        internal TableDeviceProperty(ElementTreeViewNode item, PropType type, PropertyTableItem pti, TimeZoneInfo timeZone)
            : base(item, timeZone) { m_type = type; TableItem = pti; }


        public override PropType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Every TableItem accessor tolerates a missing item: getters return null and setters do
        /// nothing.
        /// </summary>
        public override Object Value
        {
            get
            {
                if (TableItem == null) return null;
                return TableItem.value;
            }
            set { if (TableItem != null) TableItem.value = value; }
        }
        public override String Comment
        {
            get
            {
                if (TableItem == null) return null;
                return TableItem.comment;
            }
            set { if (TableItem != null) TableItem.comment = value; }
        }

        public override DateTime? DateFrom
        {
            get
            {
                if (TableItem == null) return null;
                var date = TableItem.startDT;
                if (date == null) return null;
                return TimeZoneInfo.ConvertTimeFromUtc(date.Value, TimeZone);
            }
            set
            {
                if (TableItem != null)
                {
                    // The value is rebuilt with Unspecified kind so ConvertTimeToUtc reads it as a
                    // time in TimeZone whatever kind the editor supplied. For example, 13:00
                    // entered in a UTC+3 zone is stored as 10:00 UTC. Null clears the start.
                    if (value != null)
                        TableItem.startDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Value.Ticks, DateTimeKind.Unspecified), TimeZone);
                    else TableItem.startDT = null;
                }
            }
        }
        public override DateTime? DateTo
        {
            get
            {
                if (TableItem == null) return null;
                var date = TableItem.endDT;
                if (date == null) return null;
                return TimeZoneInfo.ConvertTimeFromUtc(date.Value, TimeZone);
            }
            set
            {
                if (TableItem != null)
                {
                    // Same conversion as DateFrom, applied to the end date; null clears it.
                    if (value != null)
                        TableItem.endDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Value.Ticks, DateTimeKind.Unspecified), TimeZone);
                    else TableItem.endDT = null;
                }
            }
        }
    }
    #endregion

}
