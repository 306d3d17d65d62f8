/*
 * Loads user accounts from a directory tree of UserSettings.ini files and decides which devices
 * each user may see and whether it may log in. ServerUser.Load reads one account's settings.
 * UserValidator resolves logins of the form name@parent by walking nested Users folders from the
 * top account downward, narrowing the device set at each level. Device lists come from .atg files
 * in each account's DBF and Billing folders, read once per path and cached. A configured global
 * user bypasses the folders and receives every device.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using BrariNo;
using DataLoader;

namespace DataServer
{
    public class ServerUser
    {
        public string Login;
        public string LoginFull;
        /// <summary>
        /// Maps device ID to password as read from this user's DBF folder. When AllDevicesEnabled
        /// is set, it instead holds every ID passed down from the parents, each with an empty
        /// password.
        /// </summary>
        public Dictionary<int, string> Devices;
        /// <summary>
        /// Holds the devices actually granted after narrowing through every parent account. It is
        /// set only by FindUser or for the global user.
        /// </summary>
        public int[] UserDevices;
        public Dictionary<int, string> DevicesBilling;
        public bool LastPositionOnly;
        public DateTime? ValidFrom, ValidTo;
        /// <summary>
        /// Seven rows, Monday first, each of 24 hourly flags. True means login is allowed in that
        /// hour.
        /// </summary>
        public bool[][] Schedule;
        /// <summary>
        /// True means enabled. Load sets it only from a DisabledUser value of 0, so an account
        /// without that key stays disabled.
        /// </summary>
        public bool State;
        public bool UploadEnabled;
        public bool IsAdmin;
        public bool AllDevicesEnabled;
        public byte[] PassHash;
        public bool PassValid;

        public string FilesPath;
        public string UsersPath;
        public string DevicesPath;
        public string BillingPath;

        public bool IsRemoteUser;

        /// <summary>
        /// Lists the parent accounts of a resolved user, nearest parent first.
        /// </summary>
        public ServerUser[] WayToUp;

        const string PARM_PASSHASH = "PassHash";

        const string PARM_ISADMIN = "IsAdmin";
        const string PARM_ENABLE_UPLOAD = "EnableUpload";
        const string PARM_LASTPOS_ONLY = "LastPositionOnly";
        const string PARM_ENABLE_ALL_DEVS = "EnableAllDevices";
        const string PARM_VALID_FROM = "ValidFrom";             // Дата начала действия учетной записи (0 - бессрочно)
        const string PARM_VALID_TO = "ValidTo";             // Дата окончания действия учетной записи (0 - бессрочно)
        const string PARM_SCHEDULE = "Shedule";              // Недельное расписание доступа в пределах интервала действия
        const string PARM_DISABLED = "DisabledUser";

        static readonly string PATH_USERS = Path.DirectorySeparatorChar + "Users";
        static readonly string PATH_BILLING = Path.DirectorySeparatorChar + "Billing";
        static readonly string PATH_DOWNLOAD = Path.DirectorySeparatorChar + "Download";
        static readonly string PATH_DBF = Path.DirectorySeparatorChar + "DBF";

        /// <summary>
        /// Serves as the base for ValidFrom and ValidTo, which are stored as seconds after this
        /// local time.
        /// </summary>
        internal static readonly DateTime DT_FROM = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local);

        internal UserRights Rights
        {
            get
            {
                // Each true setting adds its flag, and State adds Disabled when it is false.
                return
                    (LastPositionOnly ? UserRights.AllowOnlyLastPosition : 0) |
                    (IsAdmin ? UserRights.ServerAdmin : 0) |
                    (AllDevicesEnabled ? UserRights.AllowAllDevices : 0) |
                    (UploadEnabled ? UserRights.AllowULFilesOwn : 0) |
                    (State ? 0 : UserRights.Disabled);
            }
        }

        static readonly Dictionary<DayOfWeek, int> dowMapping = new Dictionary<DayOfWeek, int>()
        {
            { DayOfWeek.Monday, 0},
            { DayOfWeek.Tuesday, 1},
            { DayOfWeek.Wednesday, 2},
            { DayOfWeek.Thursday, 3},
            { DayOfWeek.Friday, 4},
            { DayOfWeek.Saturday, 5},
            { DayOfWeek.Sunday, 6},
        };

        internal static ServerUser Load(string path, string fullName)
        {
            string userSettingsPath = Path.Combine(path, "UserSettings.ini");
            if (!File.Exists(userSettingsPath))
                return null;

            // Lines that split on '=' into exactly two parts become entries. Lines with no '=' or
            // with more than one are skipped, and a repeated key makes ToDictionary throw.
            Dictionary<string, string> ini = File.ReadAllLines(userSettingsPath)
                .Select(p=>
                {
                    var v = p.Split(new[] { '=' });
                    if (v.Length != 2)
                        return null;
                    return new Tuple<string, string>(v[0], v[1]);
                })
                .Where(p=>p!=null)
                .ToDictionary(p => p.Item1, p => p.Item2);

            ServerUser result = new ServerUser() { Login = Path.GetFileName(path), LoginFull = fullName };

            // Numeric settings use int.Parse, so a non-numeric value throws out of Load. Any value
            // above zero counts as on.
            if (ini.ContainsKey(PARM_ISADMIN))
                result.IsAdmin = int.Parse(ini[PARM_ISADMIN]) > 0;

            if (ini.ContainsKey(PARM_ENABLE_UPLOAD))
                result.UploadEnabled = (int.Parse(ini[PARM_ENABLE_UPLOAD]) > 0);

            if (ini.ContainsKey(PARM_LASTPOS_ONLY))
                result.LastPositionOnly = int.Parse(ini[PARM_LASTPOS_ONLY]) > 0;

            if (ini.ContainsKey(PARM_ENABLE_ALL_DEVS))
                result.AllDevicesEnabled = int.Parse(ini[PARM_ENABLE_ALL_DEVS]) > 0;

            // A value of 0 leaves the bound unset, meaning no limit. For example, 86400 gives one
            // day after DT_FROM.
            if (ini.ContainsKey(PARM_VALID_FROM) && ini[PARM_VALID_FROM] != "0")
                result.ValidFrom = DT_FROM.AddSeconds(int.Parse(ini[PARM_VALID_FROM]));

            if (ini.ContainsKey(PARM_VALID_TO) && ini[PARM_VALID_TO] != "0")
                result.ValidTo = DT_FROM.AddSeconds(int.Parse(ini[PARM_VALID_TO]));

            if (ini.ContainsKey(PARM_DISABLED))
                result.State = int.Parse(ini[PARM_DISABLED]) == 0;

            if (ini.ContainsKey(PARM_SCHEDULE))
            {
                string schedule = ini[PARM_SCHEDULE];
                // Expects 336 hex digits, two per hour for 24 hours over 7 days. Any other length
                // leaves Schedule null, and the fallback below then allows all hours.
                if (schedule.Length == 24 * 7 * 2)
                {
                    int[] s2 = Enumerable.Range(0, schedule.Length / 2).Select(i => int.Parse(schedule.Substring(i * 2, 2), NumberStyles.HexNumber)).ToArray();
                    // Row p takes entries p*24 through p*24+23, so the first 48 digits describe
                    // Monday. A pair of 00 blocks that hour, and any other pair allows it.
                    result.Schedule = Enumerable.Range(0, 7).Select(p => s2.Skip(p * 24).Take(24).Select(v => v > 0).ToArray()).ToArray();
                }
            }

            if (result.Schedule == null)
                result.Schedule = Enumerable.Range(0, 7).Select(p => Enumerable.Range(0, 24).Select(r => true).ToArray()).ToArray();

            result.PassHash = ini.ContainsKey(PARM_PASSHASH) ? ini[PARM_PASSHASH].hashGetBytes().hashSwapBytes() : new byte[20];

            // Sub-folders are appended to the account folder: nested accounts in Users, devices in
            // DBF, billing in Billing, downloads in Download.
            result.UsersPath = path + PATH_USERS;
            result.DevicesPath = path + PATH_DBF;
            result.BillingPath = path + PATH_BILLING;
            result.FilesPath = path + PATH_DOWNLOAD;
            return result;
        }

        public bool CanLogin()
        {
            DateTime dtNow = DateTime.Now;
            // Uses local time, and ValidFrom and ValidTo are exclusive bounds. The schedule cell
            // for the current weekday and hour must also be true.
            return (!Rights.HasFlag(UserRights.Disabled)) &&
                   (!ValidFrom.HasValue || ValidFrom.Value < dtNow) &&
                   (!ValidTo.HasValue || dtNow < ValidTo) &&
                   Schedule[dowMapping[dtNow.DayOfWeek]][dtNow.Hour];
        }

        public override string ToString() { return LoginFull; }
    }

    sealed class ChildUser
    {
        internal string FullName;
        internal string UserPath;

        public override string ToString() { return FullName + ": " + UserPath; }
    }

    public sealed class UserValidator : IUserValidator, IStartStop
    {
        readonly string UsersDirectory;
        readonly string DevicesDirectory;
        Dictionary<int, string> AllDevices;
        /// <summary>
        /// Keeps the per-path results of ReadATGDirectory for the life of the validator, so each
        /// folder is parsed once.
        /// </summary>
        readonly Dictionary<string, Dictionary<int, string>> cached = new Dictionary<string, Dictionary<int, string>>();
        readonly ILogger logger;

        readonly string globalUserName;
        readonly byte[] globalUserPassHash;

        public UserValidator(string globalUserName, byte[] globalUserPassHash, string usersDirectory, string devicesDirectory, ILogger logger)
        {
            UsersDirectory = usersDirectory;
            DevicesDirectory = devicesDirectory;
            this.logger = logger;

            this.globalUserName = globalUserName;
            this.globalUserPassHash = globalUserPassHash;

            if (string.IsNullOrEmpty(UsersDirectory) || !Directory.Exists(usersDirectory))
                logger.Warn("UserValidator: UsersDirectory empty or not exists: " + UsersDirectory);

            if (string.IsNullOrEmpty(DevicesDirectory) || !Directory.Exists(DevicesDirectory))
                logger.Warn("UserValidator: DevicesDirectory empty or not exists: " + DevicesDirectory);
        }

        ServerUser IUserValidator.Validate(string login, string pass)
        {
            // The same hashing is applied to the typed password for both kinds of user, and the
            // result is compared byte for byte.
            byte[] passHash = pass.hashPass().hashSwapBytes();
            // The global user name matches case-insensitively, and its hash comes from the
            // constructor rather than from disk.
            if (string.Compare(login, globalUserName, true) == 0)
            {
                var result = getAdminUser();
                result.PassValid = passHash.SequenceEqual(globalUserPassHash);
                return result;
            }
            else
            {
                // An unknown login yields null rather than a user with PassValid false.
                ServerUser result = ((IUserValidator)this).FindUser(login);
                if (result != null)
                    result.PassValid = result.PassHash.SequenceEqual(passHash);
                return result;
            }
        }

        private ServerUser getAdminUser()
        {
            // Built fresh on each call, with AllDevices as both its device map and its granted
            // IDs. PassValid starts false and is set by the caller.
            return new ServerUser()
            {
                AllDevicesEnabled = true,
                BillingPath = "",
                Devices = AllDevices,
                DevicesPath = DevicesDirectory,
                DevicesBilling = new Dictionary<int, string>(),
                FilesPath = "",
                IsAdmin = true,
                PassHash = globalUserPassHash,
                Login = globalUserName,
                LoginFull = globalUserName,
                PassValid = false,
                State = true,
                UploadEnabled = true,
                UsersPath = UsersDirectory,
                LastPositionOnly = false,
                UserDevices = AllDevices.Keys.ToArray()
            };
        }

        ServerUser IUserValidator.FindUser(string login)
        {
            if (string.Compare(login, globalUserName, true) == 0)
                return getAdminUser();

            // Segments are reversed so the rightmost is the top-level account. For example,
            // "a@b@c" is read as c, then b inside c, then a inside b. Empty segments are dropped,
            // so a login with no names gives null.
            string[] parts = login.Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries).AsEnumerable().Reverse().ToArray();

            string userFullname = "";
            string usersRootDir = UsersDirectory;
            ServerUser ou = null;
            // Starts from every known device and shrinks at each level.
            int[] allDevPelrimex = AllDevices.Keys.ToArray();

            List<ServerUser> way = new List<ServerUser>();
            for (int i = 0; i < parts.Length; i++)
            {
                // Each segment must be one plain folder name. A segment such as .. or one
                // containing a separator makes the whole lookup fail.
                if (!IsPlainName(parts[i]))
                    return null;
                // Builds the full name from the right: after "c" comes "b@c", then "a@b@c". A
                // missing account folder at any level ends the lookup with null.
                userFullname = parts[i] + userFullname;
                var u = ServerUser.Load(usersRootDir + Path.DirectorySeparatorChar + parts[i], userFullname);
                if (u == null)
                    return null;
                // An account with all devices enabled gets every device its parents passed down,
                // with empty passwords. Otherwise its DBF .atg files define its devices.
                u.Devices = u.AllDevicesEnabled
                    ? allDevPelrimex.GroupBy(p => p).ToDictionary(p => p.Key, p => "")
                    : Directory.Exists(u.DevicesPath) ? ReadATGDirectory(u.DevicesPath) : new Dictionary<int, string>();
                u.DevicesBilling = Directory.Exists(u.BillingPath) ? ReadATGDirectory(u.BillingPath) : new Dictionary<int, string>();
                // Unless all devices are enabled, the granted set keeps only IDs listed in the
                // account's DBF and drops those in its Billing folder. For example, parent set
                // {1,2,3} with DBF {2,3,4} and Billing {3} leaves {2}.
                allDevPelrimex = u.AllDevicesEnabled ? allDevPelrimex : allDevPelrimex.Intersect(u.Devices.Keys.ToArray()).Except(u.DevicesBilling.Keys.ToArray()).ToArray();
                usersRootDir = u.UsersPath;
                userFullname = "@" + userFullname;

                ou = u;

                way.Add(ou);
            }
            // The last account loaded is the user itself, so it is taken out of the chain. That
            // leaves only the parents, in top-down order until the reverse below.
            way.Remove(ou);

            if (ou != null)
            {
                ou.UserDevices = allDevPelrimex;
                ou.WayToUp = way.ToArray();
                ou.WayToUp = ou.WayToUp.AsEnumerable().Reverse().ToArray();
            }


            return ou;
        }

        private static bool IsPlainName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.IndexOf(Path.DirectorySeparatorChar) < 0
                && name.IndexOf(Path.AltDirectorySeparatorChar) < 0;
        }

        /// <summary>
        /// Maps device ID to password across all .atg files under path, including sub-folders.
        /// Files that fail to parse are logged and skipped. Within a file, IDs are taken in
        /// ascending order, and the first occurrence of an ID across files wins. An empty path
        /// gives an empty map that is not cached.
        /// </summary>
        private Dictionary<int, string> ReadATGDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
                return new Dictionary<int, string>();
            if (cached.ContainsKey(path))
                return cached[path];

            Dictionary<int, string> r = new Dictionary<int, string>();

            var files = Directory.EnumerateFiles(path, "*.atg", SearchOption.AllDirectories)
                .Select(p =>
                {
                    Import.ATG atg = null;
                    try {atg = new Import.ATG(p, null);}

                    catch (Exception e0)
                    {
                        logger.Error("{0}\t{1}\t{2}", path, p, e0.Message);
                    }
                    return new { name = p, item = atg };
                })
                .Where(p => p.item != null);

            foreach (var f in files)
            {
                logger.Trace("{0}\t{1}\t{2} devices", path, Path.GetFileName(f.name), f.item.Cars.Count);

                foreach (var v in f.item.Cars.OrderBy(p => p.ID))
                {
                    logger.Trace("{0}\t{1}\t{2}", path, v.ID, r.ContainsKey(v.ID) ? "DUPLICATE" : "OK");
                    if (!r.ContainsKey(v.ID))
                        r.Add(v.ID, v.Password);
                }
            }

            // The result is stored under the path, so later calls return this same dictionary
            // without reading the disk.
            if (cached.ContainsKey(path))
                cached[path] = r;
            else
                cached.Add(path, r);

            logger.Info("Read ATG: {0} ({1})", r.Keys.Count, path);
            return r;
        }

#pragma warning disable 1591

        IEnumerable<ServerUser> IUserValidator.GetUsers()
        {
            // Each top-level folder is loaded with its folder name as its full name. Folders
            // without UserSettings.ini appear as null entries, and device fields stay unset
            // because FindUser is not used here.
            return Directory.EnumerateDirectories(UsersDirectory).Select(p => ServerUser.Load(p, Path.GetFileName(p))).ToArray();
        }
#pragma warning restore

        void IStartStop.Start()
        {
            logger.Info("UserValidator starting");
            // Must run before any login lookup, since FindUser and the global user both read
            // AllDevices.
            AllDevices = ReadATGDirectory(DevicesDirectory);
            logger.Info("UserValidator started");
        }

        void IStartStop.Stop()
        {
            logger.Info("UserValidator stopped");
        }

#pragma warning restore
    }
}
