/*
 * Records what a notification journal entry stores and gives journal rows their basic shape.
 * JournalItemCustomData takes the current, tabular and final parameter snapshots, the item props,
 * the message text and the address from a notify switch point. It also has a parameterless
 * constructor. JournalBaseItem carries an ID, a timestamp and a device name, which
 * JournalEventItem turns into one display line.
 */
using System;
using System.Collections.Generic;
using MsgPack.Serialization;
using GarraTix;

namespace AutoGRAPHMonitor.UI
{
    public class JournalItemCustomData
    {
        Dictionary<string, string> _parms;
        Dictionary<string, string> _parmTabular;
        Dictionary<string, string> _parmFinal;
        Dictionary<string, object> _props;
        string _subject;
        string _message;
        string _address;

        public Dictionary<string, string> Parms { get { return this._parms; } set { this._parms = value; } }
        public Dictionary<string, string> ParmTabular { get { return this._parmTabular; } set { this._parmTabular = value; } }
        public Dictionary<string, string> ParmFinal { get { return this._parmFinal; } set { this._parmFinal = value; } }
        [MessagePackRuntimeDictionaryKeyType]
        public Dictionary<string, object> Props { get { return this._props; } set { this._props = value; } }
        public string Subject { get { return this._subject; } set { this._subject = value; } }
        public string Message { get { return this._message; } set { this._message = value; } }
        public string Address { get { return this._address; } set { this._address = value; } }

        public JournalItemCustomData() { }

        /// <summary>
        /// Fills every field except Subject. The three parameter dictionaries come from the Values
        /// of the switch point's current, final and tabular snapshots.
        /// </summary>
        public JournalItemCustomData(NotifyInfo notifyInfo, ItemContainer itemContainer, PreparedMessage message)
        {
            this.Props = itemContainer.Props;
            this.Parms = notifyInfo.SwitchPoint.SnapshotCurrent.Values;
            this.Message = message.Message;
            // A null address is stored as an empty string, so readers of Address need no null
            // check.
            this.Address = notifyInfo.SwitchPoint.Address ?? "";
            this.ParmFinal = notifyInfo.SwitchPoint.SnapshotFinal.Values;
            this.ParmTabular = notifyInfo.SwitchPoint.SnapshotTabular.Values;
        }
    }

    public abstract class JournalBaseItem
    {
        private long _id;
        private DateTime _dt;
        private string _deviceName;

        public long ID { get { return this._id; } set { this._id = value; } }
        public DateTime DT { get { return this._dt; } set { this._dt = value; } }
        /// <summary>
        /// Converts on every read. ToLocalTime treats a DT whose Kind is Unspecified as UTC and
        /// returns a Local one unchanged.
        /// </summary>
        public DateTime DTLocal { get { return this.DT.ToLocalTime(); } }
        public string DeviceName { get { return this._deviceName; } set { this._deviceName = value; } }
    }

    public class JournalEventItem : JournalBaseItem
    {
        public override string ToString()
        {
            // Gives the local time as day.month.year with a 24-hour clock, then " - ", then the
            // device name.
            return this.DTLocal.ToString("dd.MM.yyyy HH:mm:ss") + " - " + this.DeviceName;
        }
    }
}
