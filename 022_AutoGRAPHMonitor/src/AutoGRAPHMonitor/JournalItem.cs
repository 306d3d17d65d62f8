/*
 * Holds the records shown in a device event journal. JournalItem copies what it needs from a rule
 * container, an element item, notify info, an item container and a prepared message when it is
 * built. It bundles the switch-point snapshots, properties and message text into a
 * JournalItemCustomData, which is stored alongside it and read through its Address and Message
 * properties. JournalEventItem is a lighter record that only formats its time and device name.
 * Stored times are turned into local time each time they are read.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Additional serialized data into db field
    /// </summary>
    public class JournalItemCustomData
    {
        public JournalItemCustomData() { }

        /// <summary>
        /// Every argument, the SwitchPoint and its three snapshots are dereferenced, so all must be
        /// non-null. Only Address gets a fallback, an empty string. Subject is left unset here.
        /// </summary>
        public JournalItemCustomData(NotifyInfo notifyInfo, ItemContainer itemContainer, PreparedMessage message)
        {
            Props = itemContainer.Props;
            Parms = notifyInfo.SwitchPoint.SnapshotCurrent.Values;
            Message = message.Message;
            Address = notifyInfo.SwitchPoint.Address ?? "";
            ParmFinal = notifyInfo.SwitchPoint.SnapshotFinal.Values;
            ParmTabular = notifyInfo.SwitchPoint.SnapshotTabular.Values;
        }

        public Dictionary<string, string> Parms { get; set; }

        public Dictionary<string, string> ParmTabular { get; set; }

        public Dictionary<string, string> ParmFinal { get; set; }

        [MsgPack.Serialization.MessagePackRuntimeDictionaryKeyType]
        public Dictionary<string, object> Props { get; set; }

        public string Subject { get; set; }

        public string Message { get; set; }

        public string Address { get; set; }
    }

    /// <summary>
    /// Base journal event item.
    /// </summary>
    public abstract class JournalBaseItem
    {
        protected JournalBaseItem()
        {
            
        }

        /// <summary>
        /// Item identifier.
        /// </summary>
        public long ID { get; set; }

        public DateTime DT { get; set; }

        /// <summary>
        /// Computed on every read. A DT with Unspecified kind is treated as UTC by ToLocalTime.
        /// </summary>
        public DateTime DTLocal => DT.ToLocalTime();

        public string DeviceName { get; set; }
    }

    /// <summary>
    /// Individual event with device or not.
    /// </summary>
    public class JournalEventItem : JournalBaseItem
    {
        public JournalEventItem() { }

        public override string ToString()
        {
            var dateTime = DTLocal;
            // Gives 24-hour time followed by day.month.year, then " | " and the device name.
            var strDate = dateTime.ToString("HH:mm dd.MM.yyyy");
            return strDate + " | " + DeviceName;
        }
    }

    /// <summary>
    /// Alarm event from device.
    /// </summary>
    public class JournalItem : JournalBaseItem
    {
        public JournalItem() { }

        /// <summary>
        /// Comfortable constructor
        /// </summary>
        /// <param name="dt">Date-Time event</param>
        /// <param name="container"></param>
        /// <param name="item"></param>
        /// <param name="notifyInfo"></param>
        /// <param name="itemContainer"></param>
        /// <param name="message"></param>
        /// <param name="fullGroupName"></param>
        public JournalItem(DateTime dt, 
            RuleContainer container, 
            ElementItem item, 
            NotifyInfo notifyInfo, 
            ItemContainer itemContainer, 
            PreparedMessage message,
            bool fullGroupName)
        {
            DT = dt;
            // A plain cast, so a condition number with no matching RuleType member becomes an
            // unnamed enum value rather than an error.
            RuleType = (RuleType)container.Rule.Condition;
            
            //Device parts
            DeviceID = item.ID;
            DeviceName = item.Name;
            ImageDeviceBig = item.ImageBig;
            ImageDeviceSmall = item.ImageSmall;

            // With no parent group, the group ID is Guid.Empty and DeviceGroup is an empty string.
            // Otherwise fullGroupName chooses between the parent's FullName and its Name.
            generalDevGroupID = item.From.Parent?.GUID ?? Guid.Empty;
            DeviceGroup = item.From.Parent == null ? "" : fullGroupName ? item.From.Parent.FullName : item.From.Parent.Name;
            SerialNo = item.SerialNo;

            //Alert part
            Severity = container.Rule.Action?.PopupSeverity ?? container.Rule.Severity;

            ValueText = notifyInfo.ValueCurrent.Caption;
            ImageGVCurrent = notifyInfo.ValueCurrent.Image;
            ValueUID = notifyInfo.ValueCurrent.ID;

            Value = notifyInfo.SwitchPoint.Value;
            ValuePrev = notifyInfo.SwitchPoint.ValuePrev;

            ValuePrevText = notifyInfo.ValuePrev.Caption;
            ImageGVPrev = notifyInfo.ValuePrev.Image;
            ValuePrevUID = notifyInfo.ValuePrev.ID;

            RuleID = container.Rule.ID;
            // A newly built record counts one occurrence.
            Counter = 1;

            // Address and Message read through this object. The parameterless constructor leaves
            // it null, so reading either property on such an instance throws.
            JournalItemCAData = new JournalItemCustomData(notifyInfo, itemContainer, message);

            Location = notifyInfo.SwitchPoint.Point;

            EventDTUTC = notifyInfo.SwitchPoint.DTEvent;
            ParamName = notifyInfo.ParmName;

            ParamCaption = notifyInfo.ParmCaption;
        }

        public Guid DeviceID { get; set; }

        public string DeviceGroup { get; set; }

        public int SerialNo { get; set; }

        public string ValuePrevText { get; set; }

        public string ValueText { get; set; }

        public Guid? ValuePrevUID { get; set; }

        public Guid? ValueUID { get; set; }

        [MsgPack.Serialization.MessagePackRuntimeType]
        public object Value { get; set; }

        [MsgPack.Serialization.MessagePackRuntimeType]
        public object ValuePrev { get; set; }

        public Coordinates Location { get; set; }

        public int Counter { get; set; }

        public RuleType RuleType { get; set; }

        public int Severity { get; set; }

        public DateTime EventDTUTC { get; set; }

        /// <summary>
        /// Local-time view of EventDTUTC, recomputed on each read.
        /// </summary>
        public DateTime EventDT => EventDTUTC.ToLocalTime();

        /// <summary>
        /// Identifier rule-container from rule-container list.
        /// </summary>
        public Guid RuleID { get; set; }

        /// <summary>
        /// Time from the device event to the journal entry. For example, a DT of 10:00:05 and an
        /// EventDTUTC of 10:00:00 give 5 seconds. It is negative if DT is earlier, and the
        /// subtraction ignores the DateTime kind of either value.
        /// </summary>
        public TimeSpan Latency { get => DT.Subtract(EventDTUTC); }

        public string ParamCaption { get; set; }

        public string ParamName { get; set; }

        public string Address => JournalItemCAData.Address;

        /// <summary>
        /// Set from the parent group's GUID in the constructor, or Guid.Empty when there is no
        /// parent.
        /// </summary>
        internal Guid generalDevGroupID;

        internal Image ImageDeviceSmall, ImageDeviceBig;
        internal Image ImageGVCurrent;
        internal Image ImageGVPrev;

        internal Dictionary<string, DevPrmInfo> ParmsPerDev;

        internal JournalItemCustomData JournalItemCAData;
        public string Message => JournalItemCAData.Message;
    }
}
