using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GarraTix.Classes
{
    /// <summary>
    /// A message for a user, stored on the server in that user's files ("msg_&lt;from&gt;_&lt;to&gt;.dat",
    /// the shown period in UTC); a file holds a list of messages, see ToBytes/FromBytes.
    /// A modal message has no OK button and is shown again each time (it is never marked read);
    /// an important one shows with the warning icon. Duration is how long the window stays open.
    /// </summary>
    public class Msg
    {
        private const string FilePrefix = "msg_";
        private const string FileExtension = ".dat";
        private const string FileDateFormat = "yyyyMMddHHmmssfff";
        private const int FormatVersion = 1;

        public Guid Id { get; set; } = Guid.NewGuid();
        public string User { get; set; }
        public string FileName { get; set; }
        public DateTime DateFrom { get; private set; }
        public DateTime DateTo { get; private set; }
        public bool Modal { get; set; }
        public bool Important { get; set; }
        public TimeSpan Duration { get; set; }
        public string Text { get; set; }
        public bool IsRead { get; set; }

        /// <summary>Checked in the list (not stored).</summary>
        public bool Select { get; set; }

        public Msg()
        {
        }

        /// <summary>A destination: the user the message goes to.</summary>
        public Msg(string user)
        {
            User = user;
        }

        public Msg(bool modal, bool important, TimeSpan duration, string text)
        {
            Modal = modal;
            Important = important;
            Duration = duration;
            Text = text;
        }

        /// <summary>Sets the period; the file name follows it.</summary>
        public void SetPeriod(DateTime from, DateTime to)
        {
            DateFrom = from;
            DateTo = to;
            FileName = FilePrefix + from.ToUniversalTime().ToString(FileDateFormat, CultureInfo.InvariantCulture) + "_" +
                       to.ToUniversalTime().ToString(FileDateFormat, CultureInfo.InvariantCulture) + FileExtension;
        }

        public void ChangeDateFrom(DateTime from) => SetPeriod(from, DateTo);

        public void ChangeDateTo(DateTime to) => SetPeriod(DateFrom, to);

        public static byte[] ToBytes(IEnumerable<Msg> msgs)
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new BinaryWriter(ms, Encoding.UTF8))
                {
                    var list = new List<Msg>(msgs);
                    w.Write(FormatVersion);
                    w.Write(list.Count);
                    foreach (var m in list)
                    {
                        w.Write(m.Id.ToByteArray());
                        w.Write(m.User ?? string.Empty);
                        w.Write(m.FileName ?? string.Empty);
                        w.Write(m.DateFrom.ToBinary());
                        w.Write(m.DateTo.ToBinary());
                        w.Write(m.Modal);
                        w.Write(m.Important);
                        w.Write(m.Duration.Ticks);
                        w.Write(m.IsRead);
                        w.Write(m.Text ?? string.Empty);
                    }
                }
                return ms.ToArray();
            }
        }

        public static IEnumerable<Msg> FromBytes(byte[] data)
        {
            var result = new List<Msg>();
            if (data == null || data.Length == 0)
                return result;

            using (var r = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
            {
                if (r.ReadInt32() != FormatVersion)
                    throw new InvalidDataException("Unknown message file version");
                var count = r.ReadInt32();
                for (var i = 0; i < count; i++)
                {
                    var m = new Msg
                    {
                        Id = new Guid(r.ReadBytes(16)),
                        User = r.ReadString(),
                        FileName = r.ReadString(),
                        DateFrom = DateTime.FromBinary(r.ReadInt64()),
                        DateTo = DateTime.FromBinary(r.ReadInt64()),
                        Modal = r.ReadBoolean(),
                        Important = r.ReadBoolean(),
                        Duration = new TimeSpan(r.ReadInt64()),
                        IsRead = r.ReadBoolean(),
                        Text = r.ReadString()
                    };
                    result.Add(m);
                }
            }
            return result;
        }
    }
}
