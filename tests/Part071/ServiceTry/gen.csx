// Appends records of a device at a given speed to its day file (SBIN, HDOP 1, one each 30 s, after the last one) and touches the
// file watcher's week file of the device. Environment: DATA, SERIAL, SPEED, MINUTES, BACK (how many minutes before now a new day
// file starts; default 3 + MINUTES). Run by try.sh.
using System; using System.IO; using BINParser; using GarraTix;
int serial = int.Parse(Environment.GetEnvironmentVariable("SERIAL")); double speed = double.Parse(Environment.GetEnvironmentVariable("SPEED"));
int minutes = int.Parse(Environment.GetEnvironmentVariable("MINUTES") ?? "10"); string dir = Environment.GetEnvironmentVariable("DATA");
var now = DateTime.UtcNow; var dev = Path.Combine(dir, serial.ToString("D7")); Directory.CreateDirectory(dev);
var file = Path.Combine(dev, serial.ToString("D7") + "-" + now.ToString("yyMMdd") + ".sbin");
double lat = 55.75, lon = 37.6; var start = now.AddMinutes(-int.Parse(Environment.GetEnvironmentVariable("BACK") ?? (3 + minutes).ToString()));
if (File.Exists(file)) { var last = AbstractLoader.LoaderByFileName(file, 0, int.MaxValue, true).Items; if (last.Count > 0) { lat = (last[last.Count-1].DATA_1 << 36 >> 36) / 1e6; start = last[last.Count-1].DT; } }
using (var fs = new FileStream(file, FileMode.Append)) {
  for (int i = 1; i <= minutes * 2 + 1; i++) {
    lat += speed * (30.0 / 3600) / 111.2;
    var r = new DeviceRecord { TypeId = RecordType.Main, DT = start.AddSeconds(30 * i), DATA_1 = (long)Math.Round(lat * 1e6), DATA_2 = (long)Math.Round(lon * 1e6), ATTR = 1, IsSBIN = true };
    r.WriteEntireRecord(fs);
  }
}
var trigger = Path.Combine(dir, "0001_" + serial.ToString("D7") + "_" + Shared.Converters.StartOfWeek(DateTime.Now).ToString("yyyyMMddHHmmss") + ".txt");
File.AppendAllText(trigger, now.ToString("o") + " " + speed + "\n");
Console.WriteLine("{0}: {1} records, speed {2}, trigger {3}", file, minutes * 2 + 1, speed, trigger);
