/*
 * Holds one grid row for a device: identity taken from a ServerDeviceItem, a last file name
 * reshaped into slash-separated two-character groups, and received and total byte counters with
 * kilobyte views. The grid binds its properties by name, and the custom-draw code reads Percent
 * and State.
 */
using System;
using System.Linq;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public sealed class PDeviceItem
    {
        private string _LastFileName;
        internal Guid ID;
        /// <summary>
        /// A null from leaves ID empty and Name and GroupName null.
        /// </summary>
        internal PDeviceItem(int serial, ServerDeviceItem from, string lastFileName, int lengthLocal)
        {
            this.Serial = serial;
            if (from != null)
            {
                ID = from.ID;
                this.Name = from.Name;
                this.GroupName = from.GroupName;
            }
            var fileName = lastFileName ?? "";
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                // Reverses the order of the three 2-character groups, e.g. "123456" becomes
                // "563412"; inputs shorter than 6 characters after removing slashes are
                // left unreordered.
                fileName = fileName.Replace("/", ""); if (fileName.Length >= 6) fileName = fileName.Substring(4, 2) + fileName.Substring(2, 2) + fileName.Substring(0, 2);
            }
            // The reordered name passes through the setter below, which reshapes it again.
            this.LastFileName = fileName;
            this.LengthLocal = lengthLocal;
        }
        public int Serial { get; set; }
        public string GroupName { get; private set; }
        public string Name { get; private set; }
        public string LastFileName
        {
            get
            {
                return _LastFileName;
            }
            // A blank result or one shorter than 6 characters keeps the previous value, which is
            // null on a new item. Otherwise the first six characters become "aa/bb/cc".
            set
            {
                var fileName = (value ?? "");
                fileName = fileName.FileName().Replace("/", "");
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    if (fileName.Length >= 6)
                    {
                        _LastFileName = string.Concat(fileName.Substring(0, 2), "/", fileName.Substring(2, 2), "/", fileName.Substring(4, 2));
                    }
                }
            }
        }
        public int LengthLocal { get; set; }
        
        public int Expected { get; set; }
        public int Recv { get; set; }
        public double RecvKB
        {
            get
            {
                // Bytes to kilobytes, e.g. 1536 gives 1.5.
                return Recv / 1024.0d;
            }
        }
        public int RecvTotal { get; set; }
        public double RecvTotalKB
        {
            get
            {
                return RecvTotal / 1024.0d;
            }
        }
        public string Host { get; set; }

        public bool IsWaiting { get { return State == (int)DeviceItemState.Waiting; } }
        public int State { get; set; }

        /// <summary>
        /// Read as 0–100 by the grid's progress bar; 0 and 100 draw no bar.
        /// </summary>
        public int Percent { get; set; }
    }
}
