/*
 * Wraps tachograph download data in view objects for display. DFileInfo copies the driver name,
 * file date and card ID from a DDDFile. It also builds an Activity text that spans the dated daily
 * activity records, or falls back to the device name. DFileItemDay turns one calculated activity
 * day into per-activity duration totals, a distance and an event count. ENode describes a group or
 * element node taken from a GarraTix tree, with its state, flags and the time of its newest
 * response file, and ENodeState names the state values.
 */
using System;
using System.Linq;
using Tachograph;

namespace TeltaTix
{
    public class DFileInfo
    {
        #region FIELDS AND PROPERTIES ---------------------------------------------------------------

        private string driverName;
        private DateTime? fileDate;
        private string activity;
        private string cardID;



        public string DriverName
        {
            get { return driverName; }
            private set { driverName = value; }
        }



        public DateTime? FileDate
        {
            get { return fileDate; }
            private set { fileDate = value; }
        }


        
        public string Activity
        {
            get { return activity; }
            private set { activity = value; }
        }



        public string CardID
        {
            get { return cardID; }
            set { cardID = value; }
        }



        /// <summary>
        /// String concatenation treats a null part as empty, so DriverName "A" with a null CardID
        /// gives "A ()".
        /// </summary>
        public string Name { get { return DriverName + " (" + CardID + ")"; } }

        #endregion







        /// <summary>
        /// Kept so internal callers can reach the source file that this summary was built from.
        /// </summary>
        internal DDDFile DDDFile;
        internal DFileInfo(DDDFile DDDFile, string deviceName)
        {
            this.DDDFile = DDDFile;
            DriverName = DDDFile.DriverName;
            FileDate = DDDFile.FileDate;
            CardID = DDDFile.CardID;

            // A null CardDriverActivities becomes an empty array, so the Any check below falls
            // back to the device name. Records without a Date are dropped here, so the HasValue
            // predicates in First and Last always match.
            var items = DDDFile.CardDriverActivities != null ?
                    DDDFile.CardDriverActivities.Items.Where(r => r.Date.HasValue).ToArray() :
                    new TA_CardActivityDailyRecord[0];

            // First and Last follow the order of Items, not date order. Each date is shown in
            // local time, and the escaped slashes keep "/" as the separator whatever the culture.
            Activity = !items.Any() ? deviceName :
                items.First(r => r.Date.HasValue).Date.Value.ToLocalTime().ToString(@"yyyy\/MM\/dd") +
                " - " +
                items.Last(r => r.Date.HasValue).Date.Value.ToLocalTime().ToString(@"yyyy\/MM\/dd");
        }
    }






    public class DFileItemDay
    {
        #region FIELDS AND PROPERTIES ---------------------------------------------------------------

        private DateTime dt;
        private int? dayDistance;
        private TimeSpan? stateAvail;
        private TimeSpan? stateRest;
        private TimeSpan? stateWork;
        private TimeSpan? stateDriving;
        private TimeSpan? stateTotal;



        public DateTime DT
        {
            get { return dt; }
            private set { dt = value; }
        }


        public int? DayDistance
        {
            get { return dayDistance; }
            private set { dayDistance = value; }
        }



        public TimeSpan? StateAvail
        {
            get { return stateAvail; }
            private set { stateAvail = value; }
        }
        public TimeSpan? StateRest
        {
            get { return stateRest; }
            private set { stateRest = value; }
        }
        public TimeSpan? StateWork
        {
            get { return stateWork; }
            private set { stateWork = value; }
        }
        public TimeSpan? StateDriving
        {
            get { return stateDriving; }
            private set { stateDriving = value; }
        }
        public TimeSpan? StateTotal
        {
            get { return stateTotal; }
            private set { stateTotal = value; }
        }

        /// <summary>
        /// Returns 0 when Items is null, but cadd itself must not be null.
        /// </summary>
        public int EventCount { get { return cadd.Items?.Length ?? 0; } }



        #endregion



        /// <summary>
        /// Every property below is derived from this day once, in the constructor.
        /// </summary>
        internal Tacho.CalculatedDriverActivityDay cadd;
        internal DFileItemDay(Tacho.CalculatedDriverActivityDay cadd)
        {
            this.cadd = cadd;
            // Uses the DT of the first item when there are any items, otherwise the DT of the day
            // itself.
            DT = (cadd.Items != null && cadd.Items.Any()) ? cadd.Items.First().DT : cadd.DT;

            // A distance of 0 is stored as null, so a day with no distance and a day with zero
            // distance look the same.
            DayDistance = cadd.DayDistance == 0 ? null : cadd.DayDistance;


            // Durations are summed per activity type in seconds; a null Items array gives no sums.
            var q = cadd.Items == null ? new System.Collections.Generic.Dictionary<TA_ActivityType, double>() :
                cadd.Items.GroupBy(r => r.Activity).ToDictionary(r => r.Key, r => r.Sum(i => i.Duration.TotalSeconds));
            // An activity type with no items stays null rather than zero. For example, Driving
            // items of 3600 s and 1800 s give a StateDriving of 1:30:00.
            StateAvail = !q.ContainsKey(TA_ActivityType.Available) ? null : TimeSpan.FromSeconds(q[TA_ActivityType.Available]);
            StateRest = !q.ContainsKey(TA_ActivityType.Rest) ? null : TimeSpan.FromSeconds(q[TA_ActivityType.Rest]);
            StateDriving = !q.ContainsKey(TA_ActivityType.Driving) ? null : TimeSpan.FromSeconds(q[TA_ActivityType.Driving]);
            StateWork = !q.ContainsKey(TA_ActivityType.Work) ? null : TimeSpan.FromSeconds(q[TA_ActivityType.Work]);
            // Sums every activity group, including any type other than the four above, and is null
            // only when there are no items.
            StateTotal = !q.Any() ? null : TimeSpan.FromSeconds(q.Values.Sum(r => r));
        }
    }






    public class ENode
    {
        #region FIELDS AND PROPERTIES ---------------------------------------------------------------

        private Guid id;
        private Guid parentId;
        private string name;
        private int state;
        private int? serial;

        private bool isDownload;
        private bool isRequest;

        private int imageIndex;

        private DateTime? lastUnsentCommand;



        public Guid ID
        {
            get { return id; }
            private set { id = value; }
        }

        public Guid ParentID
        {
            get { return parentId; }
            private set { parentId = value; }
        }

        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        public int State
        {
            get { return state; }
            set { state = value; }
        }

        public int? Serial
        {
            get { return serial; }
            private set { serial = value; }
        }

        public bool IsDownload
        {
            get { return isDownload; }
            set { isDownload = value; }
        }

        public bool IsRequest
        {
            get { return isRequest; }
            set { isRequest = value; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public DateTime? LastUnsentCommand
        {
            get
            {
                return lastUnsentCommand;
            }
            set
            {
                lastUnsentCommand = value;
            }
        }


        public string LastFile
        {
            get
            {
                // Returns an empty string when there are no response files. Otherwise it shows the
                // newest Modified time in local time, formatted day.month.year.
                if (responseFiles == null || !responseFiles.Any())
                    return "";

                var file = responseFiles.OrderByDescending(r => r.Modified).First();
                var dt = file.Modified.ToLocalTime();
                return dt.ToString(@"dd.MM.yyyy HH:mm:ss");
            }
        }

        #endregion





        #region INTERNAL DATA ---------------------------------------------------------------

        /// <summary>
        /// Internal handles that other code sets after construction; LastFile reads responseFiles.
        /// </summary>
        internal GarraTix.IServerLoader serverLoader;

        internal DataLoader.ResponseFileItem[] responseFiles;

        #endregion







        /// <summary>
        /// A node with no parent gets Guid.Empty as its ParentID. Element nodes start with State 2,
        /// the value ENodeState.NoNewFiles names, and all other nodes keep the default 0 (Waiting).
        /// </summary>
        internal ENode(GarraTix.GroupOrElementInfo r, int? serial)
        {
            this.ID = r.GUID;
            this.ParentID = r.Parent == null ? Guid.Empty : r.Parent.GUID;
            this.Name = r.Name;
            this.Serial = serial;

            if (r.Type == GarraTix.GroupNodeType.Element)
                State = 2;
        }
    }










    /// <summary>
    /// ENode.State is stored as a plain int, and these names give meaning to its values.
    /// </summary>
    public enum ENodeState
    {
        Waiting = 0,

        HasNewFiles = 1,

        NoNewFiles = 2,
    }

}
