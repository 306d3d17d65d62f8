using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tacho;

namespace Tachograph
{
    /// <summary>
    /// A driver card file (.ddd) as downloaded from a tachograph: a run of elementary files, each a
    /// 2-byte file id, a 1-byte type (0 data, 1 signature) and a 2-byte length, all big-endian.
    /// Read here: the card identification (card number, holder name), the last download time and
    /// the driver activity data (a cyclic buffer of daily records).
    /// </summary>
    public class DDDFile
    {
        private const int EF_Identification = 0x0520;
        private const int EF_Driver_Activity_Data = 0x0504;
        private const int EF_Card_Download = 0x050E;

        public string FileName { get; }
        public string CardID { get; private set; }
        public string DriverName { get; private set; }
        public DateTime? FileDate { get; private set; }
        public TA_CardDriverActivity CardDriverActivities { get; private set; }

        public DDDFile(byte[] data, string fileName)
        {
            FileName = fileName;
            int pos = 0;
            while (pos + 5 <= data.Length)
            {
                int fid = ReadUInt(data, pos, 2);
                int type = data[pos + 2];
                int length = ReadUInt(data, pos + 3, 2);
                pos += 5;
                if (pos + length > data.Length)
                    throw new FormatException("Elementary file 0x" + fid.ToString("X4") + " runs past the end of the file.");
                if (type == 0)
                    ReadElementaryFile(fid, data, pos, length);
                pos += length;
            }
        }

        private void ReadElementaryFile(int fid, byte[] data, int pos, int length)
        {
            switch (fid)
            {
                case EF_Identification when length >= 143:
                    // Card number after the issuing member state; holder surname and first names
                    // after the 65 bytes of the card identification.
                    CardID = Encoding.ASCII.GetString(data, pos + 1, 16).Trim();
                    DriverName = (ReadName(data, pos + 65) + " " + ReadName(data, pos + 101)).Trim();
                    break;
                case EF_Card_Download when length >= 4:
                    FileDate = ReadTimeReal(data, pos);
                    break;
                case EF_Driver_Activity_Data when length >= 4:
                    CardDriverActivities = new TA_CardDriverActivity(data, pos, length);
                    break;
            }
        }

        /// <summary>The activities of each daily record, one day each, in card order.</summary>
        public CalculatedDriverActivityDay[] CalculateActivities()
        {
            return CardDriverActivities == null
                ? new CalculatedDriverActivityDay[0]
                : CardDriverActivities.Items.Where(r => r.Date.HasValue).Select(r => new CalculatedDriverActivityDay(r)).ToArray();
        }

        internal static int ReadUInt(byte[] data, int pos, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++)
                value = (value << 8) | data[pos + i];
            return value;
        }

        /// <summary>TimeReal: seconds since 1970-01-01 00:00 UTC; 0 means no time.</summary>
        internal static DateTime? ReadTimeReal(byte[] data, int pos)
        {
            uint seconds = (uint)ReadUInt(data, pos, 4);
            return seconds == 0 ? null : new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
        }

        /// <summary>Name: a code page byte (ISO 8859 part) and 35 bytes of text, padded with spaces.</summary>
        private static string ReadName(byte[] data, int pos)
        {
            int codePage = data[pos];
            Encoding encoding;
            try
            {
                encoding = Encoding.GetEncoding(codePage >= 1 && codePage <= 16 ? "iso-8859-" + codePage : "iso-8859-1");
            }
            catch (ArgumentException)
            {
                encoding = Encoding.GetEncoding("iso-8859-1");
            }
            return encoding.GetString(data, pos + 1, 35).Trim(' ', '\0');
        }
    }

    /// <summary>
    /// The driver activity data: the pointers to the oldest and newest daily records and the
    /// cyclic buffer that holds them; each record gives the length of the one before it and its own.
    /// </summary>
    public class TA_CardDriverActivity
    {
        public TA_CardActivityDailyRecord[] Items { get; }

        internal TA_CardDriverActivity(byte[] data, int pos, int length)
        {
            int oldest = DDDFile.ReadUInt(data, pos, 2);
            int newest = DDDFile.ReadUInt(data, pos + 2, 2);
            int size = length - 4;
            var buffer = new byte[size];
            Array.Copy(data, pos + 4, buffer, 0, size);

            var items = new List<TA_CardActivityDailyRecord>();
            int recordPos = oldest;
            while (size > 0 && recordPos < size && items.Count * 12 < size)
            {
                // The buffer wraps: a record that reaches its end goes on at its start.
                var record = new byte[Math.Min(CyclicUInt(buffer, recordPos + 2), size)];
                if (record.Length < 12)
                    break;
                for (int i = 0; i < record.Length; i++)
                    record[i] = buffer[(recordPos + i) % size];
                items.Add(new TA_CardActivityDailyRecord(record));
                if (recordPos == newest)
                    break;
                recordPos = (recordPos + record.Length) % size;
            }
            Items = items.ToArray();
        }

        private static int CyclicUInt(byte[] buffer, int pos)
        {
            return (buffer[pos % buffer.Length] << 8) | buffer[(pos + 1) % buffer.Length];
        }
    }

    /// <summary>
    /// One day of the card: its date, presence counter (BCD), the distance driven and the
    /// activity changes, 2 bytes each (slot, crew, card status, activity, minute of the day).
    /// </summary>
    public class TA_CardActivityDailyRecord
    {
        public DateTime? Date { get; }
        public int PresenceCounter { get; }
        public int DayDistance { get; }
        public TA_ActivityChangeInfo[] ActivityChanges { get; }

        internal TA_CardActivityDailyRecord(byte[] record)
        {
            Date = DDDFile.ReadTimeReal(record, 4);
            PresenceCounter = (record[8] >> 4) * 1000 + (record[8] & 0xF) * 100 + (record[9] >> 4) * 10 + (record[9] & 0xF);
            DayDistance = DDDFile.ReadUInt(record, 10, 2);
            ActivityChanges = Enumerable.Range(0, (record.Length - 12) / 2)
                .Select(i => new TA_ActivityChangeInfo(DDDFile.ReadUInt(record, 12 + 2 * i, 2)))
                .ToArray();
        }
    }

    public class TA_ActivityChangeInfo
    {
        /// <summary>False: driver slot; true: co-driver slot.</summary>
        public bool CoDriverSlot { get; }
        public bool Crew { get; }
        public bool CardNotInserted { get; }
        public TA_ActivityType Activity { get; }
        /// <summary>Minutes since 00:00 of the record's day.</summary>
        public int Minutes { get; }

        internal TA_ActivityChangeInfo(int value)
        {
            CoDriverSlot = (value & 0x8000) != 0;
            Crew = (value & 0x4000) != 0;
            CardNotInserted = (value & 0x2000) != 0;
            Activity = (TA_ActivityType)((value >> 11) & 3);
            Minutes = value & 0x7FF;
        }
    }

    /// <summary>The four activities of a tachograph (2 bits); the other names are the same values.</summary>
    public enum TA_ActivityType
    {
        Rest = 0,
        Break = Rest,
        RestRelax = Rest,
        Available = 1,
        Availability = Available,
        OnDutyReady = Available,
        Work = 2,
        OtherWork = Work,
        ActiveTaskWork = Work,
        Driving = 3,
    }

    /// <summary>A place where a daily work period began or ended.</summary>
    public class TA_Place
    {
        public DateTime? DT { get; set; }
        public TA_EntryTypeDailyWorkPeriod DailyWorkPeriod { get; set; }
        public TA_NationNumeric Country { get; set; }
        public int Odometer { get; set; }
    }

    public enum TA_EntryTypeDailyWorkPeriod
    {
        Begin = 0,
        End = 1,
        BeginManual = 2,
        EndManual = 3,
        BeginAssumed = 4,
        EndAssumed = 5,
    }

    /// <summary>Country codes (NationNumeric), named by their distinguishing signs.</summary>
    public enum TA_NationNumeric : byte
    {
        None = 0x00, A = 0x01, AL = 0x02, AND = 0x03, ARM = 0x04, AZ = 0x05, B = 0x06, BG = 0x07, BIH = 0x08,
        BY = 0x09, CH = 0x0A, CY = 0x0B, CZ = 0x0C, D = 0x0D, DK = 0x0E, E = 0x0F, EST = 0x10, F = 0x11,
        FIN = 0x12, FL = 0x13, FR = 0x14, UK = 0x15, GE = 0x16, GR = 0x17, H = 0x18, HR = 0x19, I = 0x1A,
        IRL = 0x1B, IS = 0x1C, KZ = 0x1D, L = 0x1E, LT = 0x1F, LV = 0x20, M = 0x21, MC = 0x22, MD = 0x23,
        MK = 0x24, N = 0x25, NL = 0x26, P = 0x27, PL = 0x28, RO = 0x29, RSM = 0x2A, RUS = 0x2B, S = 0x2C,
        SK = 0x2D, SLO = 0x2E, TM = 0x2F, TR = 0x30, UA = 0x31, V = 0x32, YU = 0x33,
    }
}

namespace Tacho
{
    using Tachograph;

    /// <summary>
    /// The activities of one daily record as periods: each change runs until the next one (the
    /// last until the end of the day), in the record's order.
    /// </summary>
    public class CalculatedDriverActivityDay
    {
        public DateTime DT { get; }
        public int DayDistance { get; }
        public CalculatedDriverActivityItem[] Items { get; }

        public CalculatedDriverActivityDay(TA_CardActivityDailyRecord record)
        {
            DT = record.Date.Value;
            DayDistance = record.DayDistance;
            var changes = record.ActivityChanges;
            Items = changes.Select((c, i) => new CalculatedDriverActivityItem(
                    DT.AddMinutes(c.Minutes),
                    c.Activity,
                    TimeSpan.FromMinutes((i + 1 < changes.Length ? Math.Min(changes[i + 1].Minutes, 1440) : 1440) - Math.Min(c.Minutes, 1440))))
                .ToArray();
        }
    }

    public class CalculatedDriverActivityItem
    {
        public DateTime DT { get; }
        public TA_ActivityType Activity { get; }
        public TimeSpan Duration { get; }

        public CalculatedDriverActivityItem(DateTime dt, TA_ActivityType activity, TimeSpan duration)
        {
            DT = dt;
            Activity = activity;
            Duration = duration;
        }
    }
}
