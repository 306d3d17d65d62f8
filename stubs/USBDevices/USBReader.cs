// Stand-in for the USB device reader (the device can't be had): a USBDevice is the memory of a device handed to it
// (Plug; the program's run finds the devices as the files of the folder that the environment variable USBDEVICES_FOLDER
// names, each named by the device's serial number, ".sbin" for a device of the SBIN form). The reader reports a plugged
// device, hands out its memory page by page on a download and empties it on an erase.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using USB;

namespace USBDevices
{
    public enum AutoDownload { No, Yes }

    public enum DataAction { Continue, Break }

    public enum CompleteReason { Complete, Breaked, Error }

    /// <summary>A device's memory as handed to the stand-in.</summary>
    public abstract class USBDevice
    {
        public const int PageSize = 4096;

        private readonly object sync = new object();
        internal DeviceInfo Info;
        internal byte[] Memory;

        /// <summary>The device is plugged in with this memory.</summary>
        public void Plug(int serial, byte[] memory, bool isSbin = false)
        {
            lock (sync)
            {
                Info = new DeviceInfo { Version = GetType().Name, IsSBIN = isSbin, PagesFilled = (memory.Length + PageSize - 1) / PageSize };
                Info.Item.Serial = serial.ToString();
                Memory = memory;
            }
        }

        public void Unplug()
        {
            lock (sync) Info = null;
        }

        /// <summary>The first device file of the folder that USBDEVICES_FOLDER names, for a device not plugged yet.</summary>
        internal void PlugFromFolder()
        {
            var folder = Environment.GetEnvironmentVariable("USBDEVICES_FOLDER");
            if (Info != null || string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;
            var file = Directory.GetFiles(folder).OrderBy(f => f)
                .FirstOrDefault(f => int.TryParse(Path.GetFileNameWithoutExtension(f), out _) && (this is USBDeviceAG) == !f.EndsWith(".ftdi"));
            if (file != null)
                Plug(int.Parse(Path.GetFileNameWithoutExtension(file)), File.ReadAllBytes(file), file.EndsWith(".sbin"));
        }
    }

    /// <summary>The reader's own USB chip.</summary>
    public class USBDeviceAG : USBDevice { }

    /// <summary>The FTDI serial chip (its devices' files end in ".ftdi").</summary>
    public class USBDeviceFTDI : USBDevice { }

    public class USBReader
    {
        private readonly USBDevice device;
        private Timer timer;
        private DeviceInfo reported;

        public event Func<DeviceInfo, AutoDownload> OnDeviceInit;
        public event Action<int> OnDeviceConnected;
        public event Action<DeviceInfo> OnDeviceDisconnected;
        public event Func<DeviceInfo, int, byte[], DataAction> OnDataArrived;
        public event Action<DeviceInfo, CompleteReason> OnDataComplete;
        public event Action<DeviceInfo, int, int> OnEraseProgress;
        public event Action<DeviceInfo, int> OnEraseComplete;

        public USBReader(USBDevice device)
        {
            this.device = device;
        }

        /// <summary>The device connected now, null without one.</summary>
        public DeviceInfo CurrentDevice => device.Info;

        /// <summary>Looks for the device every second; a change of the connected device is reported and onChange called.</summary>
        public void Start(Action onChange)
        {
            timer = new Timer(_ => Poll(onChange), null, 0, 1000);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        private void Poll(Action onChange)
        {
            device.PlugFromFolder();
            var now = device.Info;
            if (now == reported) return;
            if (reported != null) OnDeviceDisconnected?.Invoke(reported);
            reported = now;
            if (now != null)
            {
                var auto = OnDeviceInit?.Invoke(now) ?? AutoDownload.No;
                OnDeviceConnected?.Invoke(int.Parse(now.Item.Serial));
                if (auto == AutoDownload.Yes) DownloadAsync(CancellationToken.None);
            }
            onChange?.Invoke();
        }

        /// <summary>Hands the filled pages out one by one, until the handler breaks or the token is cancelled.</summary>
        public Task DownloadAsync(CancellationToken token)
        {
            var info = device.Info;
            var memory = device.Memory;
            return Task.Run(() =>
            {
                if (info == null) return;
                for (int page = 0; page < info.PagesFilled; page++)
                {
                    var data = memory.Skip(page * USBDevice.PageSize).Take(USBDevice.PageSize).ToArray();
                    if (token.IsCancellationRequested || OnDataArrived?.Invoke(info, page, data) == DataAction.Break)
                    {
                        OnDataComplete?.Invoke(info, CompleteReason.Breaked);
                        return;
                    }
                }
                OnDataComplete?.Invoke(info, CompleteReason.Complete);
            });
        }

        /// <summary>Empties the device's memory.</summary>
        public Task EraseAsync()
        {
            var info = device.Info;
            return Task.Run(() =>
            {
                if (info == null) return;
                OnEraseProgress?.Invoke(info, 0, info.PagesFilled);
                device.Memory = new byte[0];
                info.PagesFilled = 0;
                OnEraseProgress?.Invoke(info, 1, 1);
                OnEraseComplete?.Invoke(info, 0);
            });
        }
    }
}
