/*
 * Turns a device-written configuration log into timestamped command/response pairs. The
 * constructor takes the date from the file name, and Load reads the file and cuts it into packets
 * at separator lines. For each packet it keeps the last command (>) and last response (<) line,
 * dropping packets that miss either one. Each pair is stamped with the file date plus the line's
 * clock time, converted from local time to UTC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace DeviceCommands
{
    //для селфдиагностики. Тут логи, которые генерирует девайс по конфигурации
    public class DeviceConfLogReader
    {
        const string SEPARATOR = "-----------";

        static readonly Regex rxFILENAME = new Regex(@"(\d+)_(\d+).(\d+).(\d+)");
        static readonly Regex rxLOG_LINE = new Regex(@"(\S+)\|(\d+\:\d+\:\d+)\|(.*)");

        readonly DateTime Date;
        readonly string fullFileName;

        public DeviceConfLogReader(string fullFileName)
        {
            // The match is unanchored and group 1 is ignored. Groups 2, 3 and 4 become year, month
            // and day, so a name whose numbers form no valid date makes the DateTime constructor
            // throw.
            var m = rxFILENAME.Match(Path.GetFileNameWithoutExtension(fullFileName));
            if (!m.Success)
                throw new InvalidDataException("Can't parse filename: " + fullFileName);

            Date = new DateTime(int.Parse(m.Groups[2].Value),
                int.Parse(m.Groups[3].Value),
                int.Parse(m.Groups[4].Value),
                0, 0, 0, 0, DateTimeKind.Local);

            this.fullFileName = fullFileName;
        }

        public DeviceConfCommandResponse[] Load()
        {
            var lines = File.ReadAllLines(fullFileName);
            //сначала разделяем файл на пакеты:
            var packets = splitToPackets(lines);
            //а дальше разбираем каждый пакет на команды:
            var r = packets.Select(parsePacket)
                .Where(p => p != null)
                .ToArray();

            return r;
        }

        private string[][] splitToPackets(string[] lines)
        {
            var ret = new List<string[]>();
            var packet = new List<string>();

            for (int i = 0; i < lines.Length; i++)
            {
                // Consecutive separators yield no empty packet, and lines before the first
                // separator or after the last one still form packets of their own.
                if (lines[i].StartsWith(SEPARATOR))
                {
                    if (packet.Any())
                    {
                        ret.Add(packet.ToArray());
                        packet = new List<string>();
                    }
                }
                else
                    packet.Add(lines[i]);
            }

            if (packet.Any())
                ret.Add(packet.ToArray());

            return ret.ToArray();
        }

        private DeviceConfCommandResponse parsePacket(string[] packet)
        {
            var cmd = "";
            var rsp = "";
            var time = TimeSpan.Zero;

            foreach (var p in packet)
            {
                var m = rxLOG_LINE.Match(p);
                if (!m.Success) //это должна быть шапка, с датой.
                    continue;

                // Only the exact markers > and < count. Later lines overwrite earlier ones, and
                // time keeps the clock of whichever marked line came last.
                switch (m.Groups[1].Value)
                {
                    case ">":
                        cmd = m.Groups[3].Value.TrimEnd(';');
                        time = TimeSpan.Parse(m.Groups[2].Value);
                        break;
                    case "<":
                        rsp = m.Groups[3].Value.TrimEnd(';');
                        time = TimeSpan.Parse(m.Groups[2].Value);
                        break;
                }
            }

            // A packet stamped exactly 00:00:00 is dropped, the same as one with no marked line.
            if (time == TimeSpan.Zero || string.IsNullOrEmpty(rsp) || string.IsNullOrEmpty(cmd))
                return null;

            // Date has Local kind and adding the TimeSpan keeps that kind, so ToUniversalTime
            // shifts the result by the machine's time zone. A line at 10:15:00 becomes that local
            // moment on the file's date, expressed in UTC.
            return new DeviceConfCommandResponse(cmd, rsp, (Date + time).ToUniversalTime());
        }

    }//DeviceConfLogReader

    public class DeviceConfCommandResponse
    {
        public readonly DateTime DT;
        public readonly string Command;
        public readonly string Response;

        internal DeviceConfCommandResponse(string command, string response, DateTime dt)
        {
            Command = command;
            Response = response;
            DT = dt;
        }
    }
}
