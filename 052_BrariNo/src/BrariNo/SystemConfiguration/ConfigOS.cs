/*
 * Collects a snapshot of the local Windows machine's identity and operating-system state through
 * WMI and stores it in plain properties. GetPropertiesLL runs three queries in turn.
 * Win32_ComputerSystem supplies the time zone, domain and user, and Win32_OperatingSystem supplies
 * the OS name, memory, boot, locale and path values. Win32_UserAccount lists local account SIDs,
 * and one of them is chosen. The constructor does no work, so every property stays null or zero
 * until GetPropertiesLL has been called.
 */
using System;
using System.Linq;
using System.Management;

namespace BrariNo.SystemConfiguration
{
    /// <summary>
    /// OS Configuration
    /// </summary>
    public sealed class ConfigOS
    {
        // Windows machine SID
        private string _sid;

        // OS UTC offset
        private int _utcoffset;

        // Domain workgroup
        private string _domain;

        // Host name
        private string _host;

        // Motherboard manufacturer
        private string _manufacturer;

        // Motherboard name
        private string _name;

        // User name
        private string _user;

        // OS name
        private string _os;

        // install date
        private string _install;

        // free physical memory in MB
        private int _pmem;

        // free paging memory in MB
        private int _pfile;

        // last boot time
        private string _lboot;

        // system locale
        private string _locale;

        // architecture
        private string _arch;

        // system directory
        private string _dir;

        // Total virtual memory size (MB)
        private int _virtual;

        // total visible memory to OS (MB)
        private int _visible;

        /// <summary>
        /// Each property only wraps its backing field with no checks, so callers can overwrite
        /// anything GetPropertiesLL filled in.
        /// </summary>
        public string SID { get => _sid; set => _sid = value; }
        public int UTCOffset { get => _utcoffset; set => _utcoffset = value; }
        public string Domain { get => _domain; set => _domain = value; }
        public string Host { get => _host; set => _host = value; }
        public string BoardManufacturer { get => _manufacturer; set => _manufacturer = value; }
        public string BoardName { get => _name; set => _name = value; }
        public string UserName { get => _user; set => _user = value; }
        public string OS { get => _os; set => _os = value; }
        public string InstallDate { get => _install; set => _install = value; }
        public int PhysicalMemoryFree { get => _pmem; set => _pmem = value; }
        public int PageFileFree { get => _pfile; set => _pfile = value; }
        public string LastBootTime { get => _lboot; set => _lboot = value; }
        public string Locale { get => _locale; set => _locale = value; }
        public string Architecture { get => _arch; set => _arch = value; }
        public string SystemDir { get => _dir; set => _dir = value; }
        public int VirtualMemory { get => _virtual; set => _virtual = value; }
        public int VisibleMemory { get => _visible; set => _visible = value; }

        /// <summary>
        /// Creates instance
        /// </summary>
        public ConfigOS()
        {
        }

        /// <summary>
        /// retrieves needed information, low-level internal
        /// in case of long execution
        /// </summary>
        internal void GetPropertiesLL()
        {
            ManagementObjectSearcher win32CS = new ManagementObjectSearcher("SELECT CurrentTimeZone, Domain, UserName FROM Win32_ComputerSystem");
            // Only the first row of the result is read, and the indexers below assume that row
            // exists.
            ManagementObject computerSystem = win32CS.Get().Cast<ManagementObject>().FirstOrDefault();
            {
                // CurrentTimeZone is the offset from UTC in minutes, so a machine at UTC+01:00
                // stores 60. Convert.ToInt32 turns a null property value into 0.
                int offset = Convert.ToInt32(computerSystem["CurrentTimeZone"]);
                // The as-string cast yields null instead of throwing when a value is missing or
                // not a string, so Domain and UserName can end up null.
                string domain = computerSystem["Domain"] as string;

                UTCOffset = offset;
                Domain = domain;

                string host = computerSystem["DNSHostName"] as string ?? computerSystem["DNSHostName"] as string;
                Host = host;

                string manufac = computerSystem["Manufacturer"] as string;
                string name = computerSystem["Product"] as string;
                string user = computerSystem["UserName"] as string;

                BoardManufacturer = manufac;
                BoardName = name;
                UserName = user;
            }

            ManagementObjectSearcher win32OS = new ManagementObjectSearcher("SELECT Name, FreePhysicalMemory, FreeVirtualMemory, LastBootUpTime, LocaleID, OSArchitecture, InstallDate, SystemDirectory FROM Win32_OperatingSystem");
            // Same first-row rule as the computer-system query above.
            ManagementObject operatingSystem = win32OS.Get().Cast<ManagementObject>().FirstOrDefault();
            {
                string os = operatingSystem["Name"] as string;
                // InstallDate and LastBootUpTime keep the raw CIM datetime text that WMI returns
                // and are not converted to DateTime.
                string install = operatingSystem["InstallDate"] as string;
                // Convert.ToInt32 gives 0 for a null value and throws OverflowException for a
                // value above Int32.MaxValue.
                int freememory = Convert.ToInt32(operatingSystem["FreePhysicalMemory"]);
                int pagesize = Convert.ToInt32(operatingSystem["FreeVirtualMemory"]);
                string lastboot = operatingSystem["LastBootUpTime"] as string;
                string locale = operatingSystem["LocaleID"] as string;
                string arch = operatingSystem["OSArchitecture"] as string;
                string dir = operatingSystem["SystemDirectory"] as string;
                int virtsize = Convert.ToInt32(operatingSystem["TotalVirtualMemorySize"]);
                int physize = Convert.ToInt32(operatingSystem["TotalVisibleMemorySize"]);

                OS = os;
                InstallDate = install;
                PhysicalMemoryFree = freememory;
                PageFileFree = pagesize;
                LastBootTime = lastboot;
                Locale = locale;
                Architecture = arch;
                SystemDir = dir;
                VirtualMemory = virtsize;
                VisibleMemory = physize;
            }

            // SID
            var sidenum = new ManagementObjectSearcher("SELECT * FROM Win32_UserAccount WHERE LocalAccount = 'true'")
                .Get().Cast<ManagementObject>().Select(b => b["SID"] as string).ToArray();
            // Picks one SID in priority order. First comes a local account whose SID starts with
            // the machine prefix S-1-5-21 and ends in 500, the built-in Administrator's relative
            // ID. Failing that it takes the first SID starting with S-1-5-, and then the first SID
            // of any form. For accounts ending -1001 and -500 under the same S-1-5-21 prefix, the
            // -500 one wins even when it is listed second.
            var ordered = sidenum.FirstOrDefault(b => b.StartsWith("S-1-5-21") && b.EndsWith("500"))
                ?? sidenum.FirstOrDefault(b => b.StartsWith("S-1-5-"))
                ?? sidenum.FirstOrDefault();
            // With no local accounts returned, every fallback yields null and SID is null.
            SID = ordered;
        }
    }
}
