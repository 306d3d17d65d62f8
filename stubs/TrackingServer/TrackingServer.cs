// Stand-in for the tracking data server (a host that can't be had): it listens on 127.0.0.1 on a
// port of its own choosing and answers the version 3 or version 4 binary requests of 069's
// clients (ServerProtocol.Universal: DataLoaderV3/V4) from the devices, files and users handed to
// it. The packet layout is the one stated at the top of 069's DataTranslatorV3.cs and
// DataTranslatorV4.cs (054's DataLoader3 / RequestData read and write the same). One request per connection, as the clients connect for each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TrackingServer
{
    public enum TrackingProtocol
    {
        Version3 = 3,
        Version4 = 4,
    }

    public class TrackingServer : IDisposable
    {
        // Request types (069 RequestTypeV3 / RequestTypeV4) and reply flags (ResponseFlags).
        private const int V3BinHeader = 1, V3Bin = 2, V3RouteHeader = 3, V3Route = 4, RouteStatus = 0x80;
        private const int V4BinHeader = 7, V4Bin = 8, V4RouteHeader = 9, V4Route = 10, V4LastHeader = 11, V4Last = 12,
            V4DownloadFiles = 13, V4Version = 0x10, V4UploadFiles = 0x84, ServerError = 0xFF;
        private const ushort HasNext = 2, DisabledByBilling = 16, NotAvailableToUser = 32, UnknownPosition = 64;
        private const short AuthError = 3, UnknownRequestType = 7;

        private class Device
        {
            public string Password;
            public bool BillingOff;
            public readonly List<KeyValuePair<DateTime, byte[]>> Bin = new List<KeyValuePair<DateTime, byte[]>>();
            public readonly List<KeyValuePair<DateTime, byte[]>> Route = new List<KeyValuePair<DateTime, byte[]>>();
        }

        private class User
        {
            public string Password;
            public uint Permissions;
            public int[] Devices;
        }

        private readonly TrackingProtocol _protocol;
        private readonly TcpListener _listener;
        private readonly Thread _thread;
        private readonly Dictionary<int, Device> _devices = new Dictionary<int, Device>();
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, DateTime> _fileTimes = new Dictionary<string, DateTime>();
        private string _usersFolder;
        private readonly object _sync = new object();

        public TrackingServer(TrackingProtocol protocol, int port = 0)
        {
            _protocol = protocol;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "TrackingServer" };
            _thread.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public Version Version { get; set; } = new Version(4, 0, 0, 0);

        /// <summary>The route status last set for each device.</summary>
        public IDictionary<int, int> RouteStatuses { get; } = new Dictionary<int, int>();

        public void AddDevice(int serialNumber, string password, bool billingOff = false)
        {
            lock (_sync)
                _devices[serialNumber] = new Device { Password = password, BillingOff = billingOff };
        }

        /// <summary>A track file of a device: a day's bin file, or its route file.</summary>
        public void AddFile(int serialNumber, DateTime date, byte[] data, bool route = false)
        {
            lock (_sync)
            {
                var files = route ? _devices[serialNumber].Route : _devices[serialNumber].Bin;
                files.RemoveAll(f => f.Key == date.Date);
                files.Add(new KeyValuePair<DateTime, byte[]>(date.Date, data));
                files.Sort((a, b) => a.Key.CompareTo(b.Key));
            }
        }

        /// <summary>
        /// The devices of a data folder as the program's loader writes it (054's DataDiskWriter): a folder per device named
        /// by its serial number (seven digits), holding its day files "serial-yyMMdd.bin"; each becomes a device (no
        /// password: version 3 takes an empty one) with those days. Its folder "Users" holds a folder per user with the
        /// user's common files, where the files users put are written. Returns the serial numbers.
        /// </summary>
        public int[] AddFolder(string folder)
        {
            var serials = new List<int>();
            _usersFolder = Path.Combine(folder, "Users");
            if (Directory.Exists(_usersFolder))
                foreach (var file in Directory.GetFiles(_usersFolder, "*", SearchOption.AllDirectories))
                {
                    string key = FileKey(0, 0, Path.GetFileName(Path.GetDirectoryName(file)) + "/" + Path.GetFileName(file));
                    _files[key] = File.ReadAllBytes(file);
                    _fileTimes[key] = File.GetLastWriteTimeUtc(file);
                }
            foreach (var dir in Directory.GetDirectories(folder))
            {
                if (!int.TryParse(Path.GetFileName(dir), out int serial)) continue;
                AddDevice(serial, null);
                serials.Add(serial);
                foreach (var file in Directory.GetFiles(dir, "*.bin"))
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (DateTime.TryParseExact(name.Substring(name.IndexOf('-') + 1), "yyMMdd", null, System.Globalization.DateTimeStyles.None, out var day))
                        AddFile(serial, day, File.ReadAllBytes(file));
                }
            }
            return serials.ToArray();
        }

        public void AddUser(string name, string password, uint permissions, params int[] devices)
        {
            lock (_sync)
                _users[name] = new User { Password = password, Permissions = permissions, Devices = devices };
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(client));
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var head = ReadExactly(stream, 4);
                    int length = BitConverter.ToInt32(head, 0);
                    var packet = new BinaryReader(new MemoryStream(ReadExactly(stream, length - 4)));
                    byte[] reply;
                    lock (_sync)
                        reply = _protocol == TrackingProtocol.Version3 ? AnswerV3(packet) : AnswerV4(packet);
                    stream.Write(reply, 0, reply.Length);
                    stream.Flush();
                }
                catch (IOException)
                {
                }
            }
        }

        private byte[] AnswerV3(BinaryReader request)
        {
            int type = request.ReadUInt16();
            int count = request.ReadInt32();
            var records = new List<Tuple<Record, byte[]>>();
            if (type == RouteStatus)
            {
                for (int i = 0; i < count; i++)
                {
                    int serial = request.ReadInt32();
                    string password = Ascii(request.ReadBytes(8));
                    int status = request.ReadInt32();
                    if (_devices.TryGetValue(serial, out var device) && (device.Password ?? "") == password)
                        RouteStatuses[serial] = status;
                }
            }
            else if (type >= V3BinHeader && type <= V3Route)
            {
                bool route = type == V3RouteHeader || type == V3Route, withData = type == V3Bin || type == V3Route;
                for (int i = 0; i < count; i++)
                {
                    request.ReadInt32();
                    int serial = request.ReadInt32();
                    string password = Ascii(request.ReadBytes(8));
                    string name = Ascii(request.ReadBytes(6));
                    int size = request.ReadInt32();
                    bool allowed = _devices.TryGetValue(serial, out var device) && (device.Password ?? "") == password;
                    AddAnswer(records, serial, allowed, name, size, route, withData);
                }
                // 054's version 3 reader takes any flag of a record for more files to come: a
                // device that gets no file is left out of the reply (the clients count it failed).
                records.RemoveAll(r => (r.Item1.Flags & (NotAvailableToUser | UnknownPosition)) != 0);
            }
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            writer.Write(0);
            writer.Write((ushort)type);
            writer.Write(records.Count);
            WriteRecords(writer, records);
            return WithLength(reply);
        }

        private byte[] AnswerV4(BinaryReader request)
        {
            int type = request.ReadByte();
            request.ReadByte();
            string username = ReadString(request), password = ReadString(request);
            int count = request.ReadInt32();
            if (!_users.TryGetValue(username, out var user) || user.Password != password)
                return ErrorV4(AuthError);

            var body = new MemoryStream();
            var writer = new BinaryWriter(body);
            int answers = 0;
            if (type >= V4BinHeader && type <= V4Last)
            {
                bool route = type == V4RouteHeader || type == V4Route;
                bool withData = type == V4Bin || type == V4Route || type == V4Last;
                var records = new List<Tuple<Record, byte[]>>();
                for (int i = 0; i < count; i++)
                {
                    request.ReadInt32();
                    int serial = request.ReadInt32();
                    string name = Ascii(request.ReadBytes(6));
                    int size = request.ReadInt32();
                    AddAnswer(records, serial, user.Devices.Contains(serial) && _devices.ContainsKey(serial), name, size, route, withData);
                }
                WriteRecords(writer, records);
                answers = records.Count;
            }
            else if (type == V4Version)
            {
                writer.Write(Version.Major);
                writer.Write(Version.Minor);
                writer.Write(Math.Max(0, Version.Build));
                writer.Write(Math.Max(0, Version.Revision));
                answers = 1;
            }
            else if (type == V4DownloadFiles || type == V4UploadFiles)
            {
                var requests = new List<Tuple<int, int, string, string, int, int>>();
                for (int i = 0; i < count; i++)
                {
                    int serial = request.ReadInt32();
                    int catalog = request.ReadByte();
                    string owner = ReadString(request);
                    string name = Encoding.Unicode.GetString(request.ReadBytes(256)).TrimEnd('\0');
                    int offset = request.ReadInt32(), length = request.ReadInt32();
                    request.ReadInt16();
                    requests.Add(Tuple.Create(serial, catalog, owner, name, offset, length));
                }
                foreach (var r in requests)
                {
                    string key = FileKey(r.Item1, r.Item2, r.Item1 == 0 ? r.Item3 + "/" + r.Item4 : r.Item4);
                    byte[] data;
                    if (type == V4UploadFiles)
                    {
                        var content = r.Item6 > 0 ? request.ReadBytes(r.Item6) : new byte[0];
                        _files.TryGetValue(key, out var old);
                        data = (old ?? new byte[0]).Take(r.Item5).Concat(content).ToArray();
                        _files[key] = data;
                        _fileTimes[key] = DateTime.UtcNow;
                        Console.WriteLine($"put {r.Item1}/{r.Item2}/{r.Item4}: {data.Length} bytes");
                        if (r.Item1 == 0 && _usersFolder != null && r.Item3 != "")
                        {
                            Directory.CreateDirectory(Path.Combine(_usersFolder, r.Item3));
                            File.WriteAllBytes(Path.Combine(_usersFolder, r.Item3, r.Item4), data);
                        }
                        WriteFileRecord(writer, r.Item1, r.Item3, r.Item4, r.Item5, r.Item6, null);
                    }
                    else
                    {
                        if (r.Item1 == 0 && r.Item4 == "devlist")
                            data = Encoding.ASCII.GetBytes(string.Concat(user.Devices.Select(d => d + "\r\n")));
                        else if (r.Item1 == 0 && r.Item4 == "filelist")
                            data = FileList(r.Item3);
                        else if (!_files.TryGetValue(key, out data))
                            data = new byte[0];
                        var part = data.Skip(r.Item5).Take(r.Item6 > 0 ? r.Item6 : int.MaxValue).ToArray();
                        WriteFileRecord(writer, r.Item1, r.Item3, r.Item4, r.Item5, part.Length, part);
                    }
                }
                answers = requests.Count;
            }
            else if (type == RouteStatus)
            {
                for (int i = 0; i < count; i++)
                {
                    int serial = request.ReadInt32(), status = request.ReadInt32();
                    if (user.Devices.Contains(serial))
                        RouteStatuses[serial] = status;
                }
            }
            else
            {
                return ErrorV4(UnknownRequestType);
            }

            var reply = new MemoryStream();
            var head = new BinaryWriter(reply);
            head.Write(0);
            head.Write((byte)type);
            head.Write((byte)0);
            head.Write(user.Permissions);
            head.Write(answers);
            body.WriteTo(reply);
            return WithLength(reply);
        }

        private struct Record
        {
            public int Serial;
            public string Name;
            public ushort Flags;
            public int SizeOld, SizeNew;
        }

        /// <summary>
        /// The file that follows the client's (name, size): the same day's file when it has grown
        /// past size, else the next day's. No answer when none follows; a device without any file
        /// answers UnknownPosition, one the client may not read NotAvailableToUser (both with the
        /// client's file name).
        /// </summary>
        private void AddAnswer(List<Tuple<Record, byte[]>> records, int serial, bool allowed, string name, int size,
            bool route, bool withData)
        {
            if (!allowed)
            {
                records.Add(Tuple.Create(new Record { Serial = serial, Name = name, Flags = NotAvailableToUser }, (byte[])null));
                return;
            }
            var device = _devices[serial];
            var files = route ? device.Route : device.Bin;
            if (files.Count == 0)
            {
                records.Add(Tuple.Create(new Record { Serial = serial, Name = name, Flags = UnknownPosition }, (byte[])null));
                return;
            }
            DateTime from;
            bool known = DateTime.TryParseExact(name, "ddMMyy", null, System.Globalization.DateTimeStyles.None, out from);
            int index = files.FindIndex(f => !known || f.Key > from || (f.Key == from && f.Value.Length > size));
            if (index < 0)
                return;
            var file = files[index];
            int sizeOld = known && file.Key == from ? size : 0;
            var record = new Record
            {
                Serial = serial,
                Name = file.Key.ToString("ddMMyy"),
                Flags = (ushort)((index + 1 < files.Count ? HasNext : 0) | (device.BillingOff ? DisabledByBilling : 0)),
                SizeOld = sizeOld,
                SizeNew = file.Value.Length
            };
            records.Add(Tuple.Create(record, withData ? file.Value.Skip(sizeOld).ToArray() : null));
        }

        /// <summary>
        /// A user's common files as 069's FileManagerV4 reads the list: UTF-16 lines "name:ddMMyyHHmmss:size:hash:owner"
        /// (the time in UTC, the hash the MD5 of the content).
        /// </summary>
        private byte[] FileList(string owner)
        {
            string prefix = FileKey(0, 0, owner + "/");
            var lines = new StringBuilder();
            using (var md5 = System.Security.Cryptography.MD5.Create())
                foreach (var file in _files.Where(f => f.Key.StartsWith(prefix)))
                    lines.Append(file.Key.Substring(prefix.Length)).Append(':')
                        .Append(_fileTimes[file.Key].ToString("ddMMyyHHmmss")).Append(':').Append(file.Value.Length).Append(':')
                        .Append(BitConverter.ToString(md5.ComputeHash(file.Value)).Replace("-", "")).Append(':').Append(owner).Append("\r\n");
            return Encoding.Unicode.GetBytes(lines.ToString());
        }

        private static void WriteRecords(BinaryWriter writer, List<Tuple<Record, byte[]>> records)
        {
            foreach (var r in records)
            {
                writer.Write(24);
                writer.Write(r.Item1.Serial);
                writer.Write(Fixed(Encoding.ASCII.GetBytes(r.Item1.Name), 6));
                writer.Write(r.Item1.SizeOld);
                writer.Write(r.Item1.SizeNew);
                writer.Write((byte)r.Item1.Flags);
                writer.Write((byte)0);
            }
            foreach (var r in records.Where(r => r.Item2 != null))
                writer.Write(r.Item2);
        }

        private static void WriteFileRecord(BinaryWriter writer, int serial, string owner, string name, int offset,
            int length, byte[] data)
        {
            writer.Write(serial);
            var ownerBytes = Encoding.Unicode.GetBytes(owner ?? "");
            writer.Write((short)ownerBytes.Length);
            writer.Write(ownerBytes);
            writer.Write(Fixed(Encoding.Unicode.GetBytes(name ?? ""), 256));
            writer.Write(offset);
            writer.Write(length);
            writer.Write((short)0);
            if (data != null)
                writer.Write(data);
        }

        private byte[] ErrorV4(short code)
        {
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            writer.Write(0);
            writer.Write((byte)ServerError);
            writer.Write((byte)0);
            writer.Write(0u);
            writer.Write(code);
            writer.Write((short)0);
            return WithLength(reply);
        }

        private static byte[] WithLength(MemoryStream packet)
        {
            var bytes = packet.ToArray();
            BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 0);
            return bytes;
        }

        private static string FileKey(int serial, int catalog, string name) => serial + "|" + catalog + "|" + name;

        private static string ReadString(BinaryReader reader) => Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt16()));

        private static string Ascii(byte[] bytes) => Encoding.ASCII.GetString(bytes).TrimEnd('\0');

        private static byte[] Fixed(byte[] bytes, int length)
        {
            var result = new byte[length];
            Array.Copy(bytes, result, Math.Min(bytes.Length, length));
            return result;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new IOException("connection closed");
                read += n;
            }
            return buffer;
        }
    }
}
