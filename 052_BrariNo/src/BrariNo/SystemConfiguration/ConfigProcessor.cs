/*
 * Reads the first processor reported by the WMI Win32_Processor class and copies its widths, clock
 * speeds, names, cache size and core counts into plain properties. The constructor leaves every
 * property at null or zero, so GetPropertiesLL must run before the values mean anything.
 */
using System;
using System.Linq;
using System.Management;

namespace BrariNo.SystemConfiguration
{
    /// <summary>
    /// CPU configuration
    /// </summary>
    public sealed class ConfigProcessor
    {
        // Maximum system bus size (bits)
        private int _addr;

        // Current system bus size (bits)
        private int _data;

        // Current speed
        private int _cur;

        // Maximum speed
        private int _max;

        // Model
        private string _model;

        // Name
        private string _name;

        // Cache (KB)
        private int _cache;

        // Cores
        private int _cores;

        // Processors (NOT core)
        private int _proc;

        // Manufacturer
        private string _manufac;

        /// <summary>
        /// Setters are public and unchecked, so callers can overwrite values read from WMI.
        /// </summary>
        public int AddrBus { get => _addr; set => _addr = value; }
        public int DataBus { get => _data; set => _data = value; }
        public int SpeedCurrent { get => _cur; set => _cur = value; }
        public int SpeedMax { get => _max; set => _max = value; }
        public string Model { get => _model; set => _model = value; }
        public string Name { get => _name; set => _name = value; }
        public int CacheSize { get => _cache; set => _cache = value; }
        public int Cores { get => _cores; set => _cores = value; }
        public int Processors { get => _proc; set => _proc = value; }
        public string Manufacturer { get => _manufac; set => _manufac = value; }

        /// <summary>
        /// Creates instance
        /// </summary>
        public ConfigProcessor()
        {
        }

        /// <summary>
        /// retrieves needed information, low-level internal
        /// in case of long execution
        /// </summary>
        internal void GetPropertiesLL()
        {
            ManagementObjectSearcher win32CPU = new ManagementObjectSearcher("SELECT Caption, CurrentClockSpeed, L2CacheSize, L3CacheSize, Manufacturer, MaxClockSpeed, Name, NumberOfCores, NumberOfLogicalProcessors FROM Win32_Processor");
            // Only the first row is read. On a machine with several processor sockets, the values
            // describe one processor, not the total.
            ManagementObject cpu = win32CPU.Get().Cast<ManagementObject>().FirstOrDefault();
            {
                int addr = Convert.ToInt32(cpu["DataWidth"]);
                int data = Convert.ToInt32(cpu["TotalWidth"]);
                // Convert.ToInt32 returns 0 when a property value is null, so a missing speed
                // reads as zero instead of failing.
                int c1 = Convert.ToInt32(cpu["CurrentClockSpeed"]); // MHz
                int max = Convert.ToInt32(cpu["MaxClockSpeed"]); // MHz
                // The WMI Name value goes to Model and Caption goes to Name, so these two
                // properties do not mirror the WMI property names.
                string modl = cpu["Name"] as string;
                int cache = Convert.ToInt32(cpu["L2CacheSize"]); // KB
                string n = cpu["Caption"] as string; // name, w/ speed
                int cores = Convert.ToInt32(cpu["NumberOfCores"]);
                // Logical processors count hardware threads. A 4-core CPU with two threads per
                // core gives Cores = 4 and Processors = 8.
                int log = Convert.ToInt32(cpu["NumberOfLogicalProcessors"]);

                AddrBus = addr;
                DataBus = data;
                SpeedCurrent = c1;
                SpeedMax = max;
                Model = modl;
                CacheSize = cache;
                Name = n;
                Cores = cores;
                Processors = log;
            }
        }
    }
}
