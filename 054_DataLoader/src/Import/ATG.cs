/*
 * Parses an "AutoGRAPH database" text file into per-device settings records. ATG reads the stream
 * line by line: the first line must start with the header, the second is read past, and each later
 * line of the form "serial:key=value;key=value" becomes an ATGItem. ATGItem turns its line into a
 * key/value table and fills scalar settings, six inputs, SMS numbers, three control points and hex
 * address lists. It hands input flags to ATGInput and geofence data to ATGControlPoint. Lines
 * without a colon count as ignored, and an exception on any data line is rethrown as
 * InvalidDataException carrying the line number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Import
{
    public sealed class ATGInput
    {
        public enum Level { Closed, Open }
        public enum InputMode { Normal, Accumulator, Counter }

        public string Alias;
        public Level LevelSend;
        public bool SendGPRS;
        public bool SendSMS;
        public InputMode Mode;

        /// <summary>
        /// The pattern must match at the start: four numbers, a one-character mode letter, then a
        /// comma.
        /// </summary>
        private static readonly Regex rx = new Regex(@"\A(\d+),(\d+),(\d+),(\d+),(\S{1}),");

        internal ATGInput(string from)
        {
            var m = rx.Match(from);
            // With no match all fields keep their defaults: Closed, no GPRS, no SMS and Normal
            // mode.
            if (!m.Success)
                return;
            // The number is cast directly, so 0 is Closed, 1 is Open, and any other value gives an
            // unnamed enum value.
            LevelSend = (Level)int.Parse(m.Groups[1].Value);
            SendGPRS = (m.Groups[2].Value == "1");
            SendSMS = (m.Groups[3].Value == "1");
            // The letters A, B and C map to Normal, Accumulator and Counter. Any other letter
            // leaves Normal.
            switch (m.Groups[5].Value)
            {
                case "A":
                    Mode = InputMode.Normal;
                    break;
                case "B":
                    Mode = InputMode.Accumulator;
                    break;
                case "C":
                    Mode = InputMode.Counter;
                    break;
                default:
                    break;
            }
        }

        public override string ToString() => $"{Alias}: {LevelSend}, {Mode}";
    }

    public sealed class ATGControlPoint
    {
        /// <summary>
        /// Eight comma-separated digits, read as In/Out pairs for output 1, output 2, GPRS and SMS
        /// in that order.
        /// </summary>
        private static readonly Regex rxFLAGS = new Regex(@"\A(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
        private static readonly Regex rxCP = new Regex(@"\A(\S+?),(\S{1}),(\S+?),(\S{1})");

        [Flags] public enum CPAction { In = 1, Out = 2 }

        public CPAction Output1;
        public CPAction Output2;
        public CPAction SendGPRS;
        public CPAction SendSMS;
        public string PhoneNum;
        public string Alias;
        public double Lat;
        public double Lng;
        public int Radius;

        /// <summary>
        /// center is parsed as "lat,N|S,lng,E|W"; an unparsable center leaves Lat and Lng at 0.
        /// </summary>
        internal ATGControlPoint(string flags, string telNum, string alias, string center, int radius)
        {
            var m = rxFLAGS.Match(flags);
            if (m.Success)
            {
                // Each pair of digits folds into a flag set. For example, "1","0" gives In,
                // "0","1" gives Out, "1","1" gives In|Out, and anything else gives no flags.
                Output1 = (CPAction)((m.Groups[1].Value == "1" ? 1 : 0) | (m.Groups[2].Value == "1" ? 2 : 0));
                Output2 = (CPAction)((m.Groups[3].Value == "1" ? 1 : 0) | (m.Groups[4].Value == "1" ? 2 : 0));
                SendGPRS = (CPAction)((m.Groups[5].Value == "1" ? 1 : 0) | (m.Groups[6].Value == "1" ? 2 : 0));
                SendSMS = (CPAction)((m.Groups[7].Value == "1" ? 1 : 0) | (m.Groups[8].Value == "1" ? 2 : 0));
            }
            var c = rxCP.Match(center);
            // Coordinates are parsed with the invariant culture, so the decimal separator is a
            // dot. For example, "55.75,N,37.61,E" gives Lat 55.75 and Lng 37.61, and an S or W
            // letter negates the matching value.
            if (c.Success
                && double.TryParse(c.Groups[1].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double lat)
                && double.TryParse(c.Groups[3].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double lng))
            {
                Lat = c.Groups[2].Value == "S" ? -lat : lat;
                Lng = c.Groups[4].Value == "W" ? -lng : lng;
            }
            PhoneNum = telNum;
            Alias = alias;
            Radius = radius;
        }

        public override string ToString() => $"{Alias}: {Output1}/{Output2}/{SendGPRS}/{SendSMS}";
    }

    public sealed class ATGItem
    {
        public enum iButtonAction { Output1, Output2 }

        public int ID;
        public string Password;
        public string Alias;
        public string TelNum;
        public string ServerIP;
        public int ServerPort;
        public string ServerDomain;
        public string ServerBackupIP;
        public int ServerBackupPort;
        public string ServerBackupDomain;
        public int PeriodWrite;
        public int PeriodAnalog;
        public int PeriodSend;
        public string PIN;
        public string APN;
        public bool WideMode;
        public bool AdaptiveMode;
        public bool StaticMode;
        public TimeSpan PeriodRoamind;
        public bool RoamingMode;
        public iButtonAction IButtonAction;
        public TimeSpan TempPeriod;

        /// <summary>
        /// Reads hex text two characters at a time. An odd last character is dropped, and a non-hex
        /// pair throws FormatException, which fails the whole file through ATG's catch.
        /// </summary>
        private byte[] str2bytes(string from)
        {
            List<byte> buff = new List<byte>();
            for (int i = 0; i < from.Length / 2; i++)
                buff.Add(byte.Parse(from.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber));
            return buff.ToArray();
        }

        public Dictionary<int, ATGInput> Inputs = new Dictionary<int, ATGInput>();
        public Dictionary<int, string> TelSMS = new Dictionary<int, string>();
        public Dictionary<int, ATGControlPoint> ControlPoints = new Dictionary<int, ATGControlPoint>();
        public List<byte[]> iButtons = new List<byte[]>();
        public List<byte[]> TempAddresses = new List<byte[]>();

        private static readonly Regex rxIBUTTON_OUT = new Regex(@"(\S{1}),(\S{1})");

        internal ATGItem(int serial, string line)
        {
            ID = serial;
            // Splits on ';' and tab, keeps only pieces containing '=', and trims keys and values.
            // For a repeated key the first value wins, so "PORT=80;PORT=81" gives PORT 80. Keys
            // are case-sensitive.
            Dictionary<string, string> parms = ( from p in line
                        .Split(new string[] { ";", "\t" }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(p =>
                        {
                            int pos = p.IndexOf('=');
                            return pos < 0 ? null : new { key = p.Substring(0, pos).Trim('\t', ' '), value = p.Substring(pos + 1).Trim('\t', ' ') };
                        }).Where(p => p != null)
                    group p by p.key into g
                    select new { Key = g.Key, Value = g.First().value }
                    ).ToDictionary(p => p.Key, p => p.Value);
            // A missing key falls back to the given default. A key present with an empty value
            // returns an empty string, which the int.Parse calls below reject.
            Func<string, string, string> value = (key, def) => parms.ContainsKey(key) ? parms[key] : def;

            APN = value("APNFULL", "");
            Password = value("PASSWORD", "");
            Alias = value("ALIAS", "");
            TelNum = value("TELNUM", "");
            ServerIP = value("IP", "");
            // Numeric settings use int.Parse, so a non-numeric value throws and fails the whole
            // file.
            ServerPort = int.Parse(value("PORT", "0"));
            ServerDomain = value("MAINDOMAIN", "");
            ServerBackupDomain = value("RESDOMAIN", "");
            PeriodAnalog = int.Parse(value("PERIODANALOG", "0"));
            PeriodWrite = int.Parse(value("PERIODWR", "0"));
            PeriodSend = int.Parse(value("PERIODSEND", "0"));
            PIN = value("PIN", "0");
            // Adaptive unless MODEWR is present with a value other than "A".
            AdaptiveMode = value("MODEWR", "A") == "A";
            ServerBackupIP = value("RESIP", "");
            ServerBackupPort = int.Parse(value("RESPORT", "0"));
            // All six inputs are always added, even when no INPFLAGS keys exist.
            for (int i = 1; i <= 6; i++)
                Inputs.Add(i, new ATGInput(value("INPFLAGS" + i, "")) { Alias = value("INALIAS" + i, "") });
            for (int i = 1; i <= 6; i++)
            {
                string tel = value("TELSMS" + i, "");
                // Only non-empty numbers are stored, so TelSMS keys may have gaps, such as 1 and
                // 4.
                if (!string.IsNullOrEmpty(tel)) TelSMS.Add(i, tel);
            }
            // Exactly three control points are always created, with empty or zero values when
            // their keys are missing.
            for (int i = 1; i <= 3; i++)
                ControlPoints.Add(i, new ATGControlPoint(value("CONTROLFLAGS" + i, ""), value("CPTELNUM" + i, ""), value("CPALIAS" + i, ""), value("CONTROLPOINT" + i, ""),
                    int.Parse(value("RADIUS" + i, "0"))));
            WideMode = int.Parse(value("MODEWIDE", "0")) > 0;
            StaticMode = int.Parse(value("MODE1", "0")) > 0;
            PeriodRoamind = TimeSpan.FromSeconds(int.Parse(value("PERIODROAMIND", "0")));
            // A value of "R" is accepted first. Any other value must be an integer, and anything
            // above zero means roaming.
            RoamingMode = value("ROAMINGMODE", "0") == "R" || int.Parse(value("ROAMINGMODE", "0")) > 0;
            // Comma-separated hex groups, so "01A2,FF" gives two arrays, {0x01,0xA2} and {0xFF}.
            iButtons = value("IBUTTADDR", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(str2bytes).ToList();
            TempAddresses = value("TEMPADDR", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(str2bytes).ToList();
            TempPeriod = TimeSpan.FromSeconds(int.Parse(value("TEMPPERIOD", "0")));
            var mOUT = rxIBUTTON_OUT.Match(value("IBUTTOUT", ""));
            // Without a match IButtonAction stays Output1. With a match, a "Y" in the second
            // position selects Output2.
            if (mOUT.Success)
            {
                IButtonAction = (iButtonAction)(
                    (mOUT.Groups[1].Value == "Y" ? 0 : 0) |
                    (mOUT.Groups[2].Value == "Y" ? 1 : 0));
            }
        }

        public override string ToString() => ID.ToString();
    }

    public sealed class ATG
    {
        private const string FILE_ID = "AutoGRAPH database";
        public List<ATGItem> Cars;
        public int Processed;
        public int Ignored;
        public int Success;

        /// <summary>
        /// Text before the first colon is the serial. A line with no colon returns null and is
        /// counted as ignored, while a non-numeric serial throws.
        /// </summary>
        private ATGItem processLine(string line)
        {
            int pos = line.IndexOf(':');
            if (pos < 0) return null;
            return new ATGItem(int.Parse(line.Substring(0, pos)), line.Substring(pos + 1));
        }

        public string FileName = "";

        /// <summary>
        /// The byte and stream overloads default to windows-1251 and leave FileName empty.
        /// </summary>
        public ATG(byte[] buff, Encoding enc = null) => processStream(new MemoryStream(buff), enc ?? Encoding.GetEncoding(1251));

        public ATG(Stream stm, Encoding enc = null) => processStream(stm, enc ?? Encoding.GetEncoding(1251));

        private void processStream(Stream stm, Encoding enc)
        {
            Cars = new List<ATGItem>();
            // The reader disposes the stream it wraps, which also closes the FileStream opened by
            // the file-name constructor.
            using (StreamReader fs = new StreamReader(stm, enc ?? Encoding.GetEncoding(1251)))
            {
                var line = fs.ReadLine();
                // Any other header returns with Cars empty and every counter at zero.
                if (!line.StartsWith(FILE_ID)) return;
                string data = fs.ReadLine();
                int cnt = 2;
                try
                {
                    while (!fs.EndOfStream)
                    {
                        cnt++;
                        var item = processLine(fs.ReadLine());
                        if (item != null)
                        {
                            Cars.Add(item);
                            this.Success++;
                        }
                        else Ignored++;
                        // Processed always equals Success plus Ignored.
                        Processed++;
                    }
                }
                catch (Exception exc)
                {
                    // An exception stops the read. Items and counters reached before the failing
                    // line stay as they were, and the message carries that line number.
                    throw new InvalidDataException("ATG, line " + cnt + ": " + exc.Message, exc);
                }
            }
        }

        /// <summary>
        /// The path is kept for duplicate reports. The file is opened read-only while others may
        /// still read it.
        /// </summary>
        public ATG(string fileName, Encoding enc = null)
        {
            FileName = fileName;
            processStream(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read), enc);
        }
    }
}
