/*
 * Holds one rule notification about a device, which DBWriter flattens into a Journal row. The full
 * constructor copies device, group, value, parameter, location and rule data from a rule
 * container, element item and notify info, and wraps the notify info and message in a
 * JournalItemCustomData. EventDT, Latency, Address and Message are computed on read from stored
 * fields. The image fields and allParms are not among the columns DBWriter inserts.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using MsgPack.Serialization;

namespace AutoGRAPHMonitor.UI
{
    public class JournalItem : JournalBaseItem
    {
        public Guid DeviceID { get; set; }
        public Guid DeviceGroupID;
        public string DeviceGroup { get; set; }
        public int SerialNo { get; set; }
        public string ValuePrevText { get; set; }
        public string ValueText { get; set; }

        public Guid? ValuePrevUID { get; set; }
        public Guid? ValueUID { get; set; }
        /// <summary>
        /// Records the runtime type of these object-typed values so MsgPack serialization can
        /// restore them.
        /// </summary>
        [MessagePackRuntimeType]
        public object Value { get; set; }
        [MessagePackRuntimeType]
        public object ValuePrev { get; set; }
        public GarraTix.Coordinates Location {set;get;}
        public int Counter { get; set; }
        public RuleType RuleType { get; set; }
        public int Severity { get; set; }
        public DateTime EventDTUTC { get; set; }

        public DateTime EventDT
        {
            get
            {
                return this.EventDTUTC.ToLocalTime();
            }
        }
        public string ParamCaption { get; set; }
        public string ParamName { get; set; }
        public Guid RuleID { get; set; }

        /// <summary>
        /// DT minus EventDTUTC: DT 12:00:05 and EventDTUTC 12:00:00 give five seconds.
        /// </summary>
        public TimeSpan Latency 
        { 
            get
            { 
                return DT.Subtract(EventDTUTC);
            }
        }

        /// <summary>
        /// Address and Message read through CustomData, which the parameterless constructor leaves
        /// unset, so CustomData must be assigned before they are read.
        /// </summary>
        public string Address
            { get { return CustomData.Address; } }
        public string Message 
            { get { return CustomData.Message; } }

        public JournalItem()
        { }


        public JournalItem(DateTime dt, RuleContainer container, ElementItem item, NotifyInfo notifyInfo, ItemContainer itemContainer, PreparedMessage message, bool fullGroupName)
        {
            DT = dt;
            DeviceName = item.Name;
            RuleType = (RuleType)container.Rule.Condition;
            DeviceImageBig = item.ImageBig;
            DeviceImageSmall = item.ImageSmall;

            DeviceID = item.ID;
            // An empty string when the element's source has no parent; otherwise the full or short
            // parent name, chosen by fullGroupName.
            DeviceGroup = item.From.Parent != null ? (fullGroupName ? item.From.Parent.FullName : item.From.Parent.Name) : "";
            DeviceGroupID = item.From.Parent?.GUID ?? Guid.Empty;
            SerialNo = item.SerialNo;

            ValuePrev = notifyInfo.SwitchPoint.ValuePrev;
            Value = notifyInfo.SwitchPoint.Value;
            this.CustomData = new JournalItemCustomData(notifyInfo, itemContainer, message);
            // Falls back to the rule's own Severity when Action, or its PopupSeverity, yields
            // null.
            Severity = container.Rule.Action?.PopupSeverity ?? container.Rule.Severity;
            ValueText = notifyInfo.ValueCurrent.Caption;
            ValuePrevText = notifyInfo.ValuePrev.Caption;
            ValueUID = notifyInfo.ValueCurrent.ID;
            ValueImage = notifyInfo.ValueCurrent.Image;
            ValuePrevUID = notifyInfo.ValuePrev.ID;
            ValuePrevImage = notifyInfo.ValuePrev.Image;
            ParamCaption = notifyInfo.ParmCaption;
            ParamName = notifyInfo.ParmName;
            Location = notifyInfo.SwitchPoint.Point;
            EventDTUTC = notifyInfo.SwitchPoint.DTEvent;
            // A new item starts with a count of 1.
            Counter = 1;
            RuleID = container.Rule.ID;
        }
        public System.Drawing.Image DeviceImageBig;
        public System.Drawing.Image DeviceImageSmall;
        public System.Drawing.Image ValuePrevImage;
        public System.Drawing.Image ValueImage;

        public Dictionary<string, DevPrmInfo> allParms;
        public JournalItemCustomData CustomData;

    }
}
