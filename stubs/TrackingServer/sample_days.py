# Test data for the tracking-server stand-in: two devices' day files for the last two days (UTC) whose records all lie
# before now (yesterday and today once today's last record is past, else the two days before today), within the online
# provider's cut-off (12 weeks by default); each day holds the same 12 records, 01:00 to 01:55. Written in the BIN layout
# stated at the top of 001_GarraTix/src/BINParser/AGBINFile.cs, in the folders 054's DataDiskWriter names
# (0001001/0001001-yyMMdd.bin).
#   python3 sample_days.py <folder> [serial ...]     (serials 1001 and 1002 by default)
import datetime, os, struct, sys

folder = sys.argv[1]
serials = [int(s) for s in sys.argv[2:]] or [1001, 1002]
places = {1001: (55750000, 37610000), 1002: (59930000, 30310000)}  # micro-degrees: Moscow, St Petersburg
now = datetime.datetime.now(datetime.timezone.utc)
last = now.replace(hour=0, minute=0, second=0, microsecond=0)
if last + datetime.timedelta(hours=1, minutes=55) >= now:  # today's last record still to come
    last -= datetime.timedelta(days=1)
for serial in serials:
    lat, lon = places.get(serial, (50000000 + serial, 30000000 + serial))
    os.makedirs(os.path.join(folder, "%07d" % serial), exist_ok=True)
    for day in (last - datetime.timedelta(days=1), last):
        with open(os.path.join(folder, "%07d" % serial, "%07d-%s.bin" % (serial, day.strftime("%y%m%d"))), "wb") as f:
            for i in range(12):  # main records (type 0) from 01:00 every 5 minutes
                seconds = int((day + datetime.timedelta(hours=1, minutes=5 * i)).timestamp())
                w = (0 + 4) | (lat + 1000 * i) << 6 | (lon + 1000 * i) << 34
                if (bin(w).count("1") + bin(seconds).count("1")) % 2:
                    w |= 1 << 63
                f.write(struct.pack("<IQ", seconds, w))
    print("%07d: %s, %s" % (serial, (last - datetime.timedelta(days=1)).strftime("%y%m%d"), last.strftime("%y%m%d")))
