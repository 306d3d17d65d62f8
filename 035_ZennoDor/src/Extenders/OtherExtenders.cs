/*
 * Static extension helpers: caption text cleanup, version formatting, and conversion of paths
 * between absolute and relative forms against a base folder. Also binary searches over ascending
 * arrays, reflection and exception text helpers, and building lookup tables from element trees.
 * The parse method is the largest. It reads each node's configured IDs and fills three tables with
 * date-ranged entries, keyed by node GUID, by ID string and by a numeric key taken from the ID.
 */
using GarraTix;
using BINParser;
using Maler;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.Extenders
{
    public static class OtherExtenders
    {
        /// <summary>
        /// The text without the ampersands that mark access keys in captions ("&&" stands for one ampersand).
        /// </summary>
        public static string RemoveAmpersandPrefix(string text)
        {
            // Null, empty or ampersand-free text is returned as the same instance, without
            // building a copy.
            if (string.IsNullOrEmpty(text) || text.IndexOf('&') < 0)
                return text;
            var result = new System.Text.StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '&')
                {
                    // A doubled "&&" yields one '&' and skips its partner, while a lone or
                    // trailing '&' is dropped, so "&Save && Exit" becomes "Save & Exit".
                    if (i + 1 < text.Length && text[i + 1] == '&')
                    {
                        result.Append('&');
                        i++;
                    }
                    continue;
                }
                result.Append(text[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// Always prints four parts; an unset Build or Revision is -1 in System.Version, so a
        /// version made from "1.2" prints "1.2.-1.-1".
        /// </summary>
        public static string Format(this Version version)
        {
            return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
        }

        internal static bool contains(this string a)
        {
            // StartsWith(string) is case-sensitive, so "CSV" does not match, and a null string
            // throws.
            return a.StartsWith("csv") || a.StartsWith("xml") || a.StartsWith("xls");
        }
        /// <summary>
        /// Builds a path relative to baseFolder by comparing path segments case-insensitively;
        /// leading blanks and trailing blanks or separators are trimmed from both inputs first.
        /// </summary>
        public static string getRelativeFileName(this string fileName, string baseFolder, bool absoluteIfBranching)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return null;
            fileName = fileName.TrimStart(' ', '\t').TrimEnd(' ', '\t', Path.DirectorySeparatorChar);
            var t = fileName.Split(Path.DirectorySeparatorChar);
            var t2 = ((baseFolder != null) ? baseFolder.TrimStart(' ', '\t').TrimEnd(' ', '\t', Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar) : new string[0]);

            int i, tMax;
            for (i = 0, tMax = Math.Min(t2.Length, t.Length); i < tMax; i++)
                if (string.Compare(t2[i], t[i], true) != 0)
                    break;

            // No common first segment (for example another drive, or a null base) leaves nothing
            // to be relative to, so the trimmed path is returned.
            if (i == 0)
                return fileName;

            // Branching means the base still has segments past the shared prefix, so the result
            // must climb out of them with "..".
            var branching = (i < t2.Length);

            if (absoluteIfBranching && branching)
                return fileName;

            var res = string.Empty;
            // With '\' as separator, file "C:\a\b\f.txt" and base "C:\a\c" share two segments, so
            // one ".." is written; with base "C:\a" the result starts with ".".
            if (branching)
                for (var j = i; j < t2.Length; ++j)
                    res += "..".ToString() + ((j + 1 < t2.Length) ? Path.DirectorySeparatorChar.ToString() : "");
            else
                res = ".";

            // Appends the file's remaining segments, giving "..\b\f.txt" or ".\b\f.txt" for the
            // examples above, and just "." when file and base are the same folder.
            for (; i < t.Length; ++i)
                res += Path.DirectorySeparatorChar.ToString() + t[i];

            return res;
        }

        public static string getAbsoluteFileName(this string fileName, string baseFolder, bool expandEnvVariables)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return null;

            fileName = fileName.TrimStart(' ', '\t').TrimEnd(' ', '\t', Path.DirectorySeparatorChar);
            var t = fileName.Split(Path.DirectorySeparatorChar);
          
            // A path whose first segment is not "." or ".." is treated as already absolute and
            // only optionally expanded.
            if (t.Length > 0)
                if (t[0] != ".." && t[0] != ".")
                {
                    if (!expandEnvVariables)
                        return fileName;
                    return Environment.ExpandEnvironmentVariables(fileName);
                }

            var t2 = ((baseFolder != null) ? baseFolder.TrimStart(' ', '\t').TrimEnd(' ', '\t', Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar) : new string[0]);

            int i, j;

            // Counts leading ".." segments in j and skips "." ones, stopping at the first ordinary
            // segment; climbing above the base's root returns an empty string.
            for (j = 0, i = 0; i < t.Length; ++i)
                if (t[i] == "..")
                {
                    if (++j > t2.Length)
                        return string.Empty;
                }
                else if (t[i] != ".")
                    break;

            string res = string.Empty;
            // k is how many base segments survive; base "C:\a\c" with "..\b\f.txt" gives j = 1 and
            // keeps "C:\a".
            int k = t2.Length - j;

            if (k > 0)
                for (var l = 0; ;)
                {
                    res += t2[l];
                    if (++l >= k)
                        break;
                    res += Path.DirectorySeparatorChar.ToString();
                }

            // The loop restarts at j and skips every "." and ".." segment; d puts one separator
            // between the kept base and the first appended segment, turning the example into
            // "C:\a\b\f.txt".
            if (j < t.Length)
            {
                var d = res != string.Empty;
                for (i = j; ;)
                {
                    var notInterval = t[i] != ".." && t[i] != ".";
                    if (notInterval)
                    {
                        if (d)
                        {
                            res += Path.DirectorySeparatorChar.ToString();
                            d = false;
                        }
                        res += t[i];
                    }
                    if (++i >= t.Length)
                        break;
                    if (notInterval)
                        res += Path.DirectorySeparatorChar.ToString();
                }
            }
            // This path always expands environment variables, whatever expandEnvVariables says;
            // only the early return honours the flag.
            return Environment.ExpandEnvironmentVariables(res);
        }

        internal static bool eq(this DeviceRecord a, DeviceRecord b)
        {
            // Two records count as equal when these four fields match; other members are ignored.
            return a.ATTR == b.ATTR && a.DATA_2 == b.DATA_2 && a.DATA_1 == b.DATA_1 && a.FLAGS == b.FLAGS;
        }
        /// <summary>
        /// Binary search over an ascending array; an empty array returns -1. NearestStartPoint
        /// gives the last index whose value is not after udt (0 if udt precedes every element). Any
        /// other type gives the first index whose value is not before udt (the last index if udt is
        /// past them all).
        /// </summary>
        public static int getIndexByDateTime(this DateTime[] udtArray, DateTime udt, PositionType type)
        {   
            int a = 0, b = udtArray.Length;
            if (b > 0)
            {
                b = udtArray.Length - 1;
                while (a < b)
                    if (type == PositionType.NearestStartPoint)
                    {
                        // The +1 rounds the midpoint up so a = mid always makes progress when b =
                        // a + 1; shift binds looser than +, so this is (a + b + 1) >> 1. For [10,
                        // 20, 30] and 25 it settles on index 1.
                        var midUDT = a + b + 1 >> 1;
                        if (udt < udtArray[midUDT]) b = midUDT - 1;
                        else a = midUDT;
                    }
                    else
                    {
                        // Lower-bound search; for [10, 20, 30] and 25 it returns index 2.
                        while (a < b)
                        {
                            int d = a + b >> 1;
                            if (udt <= udtArray[d]) b = d;
                            else a = d + 1;
                        }
                        // The inner loop has already narrowed a to b, so this leaves the outer
                        // loop.
                        break;
                    }
            }
            else
                return -1;
            return a;
        }
        /// <summary>
        /// Same two searches as the DateTime overload, applied to ascending distances.
        /// </summary>
        public static int getIndexByDist(this double[] run, double dist, PositionType type)
        {

            int a = 0, b = run.Length;
            if (b > 0)
            {
                b = run.Length - 1;
                while (a < b)
                    if (type == PositionType.NearestStartPoint)
                    {
                        var midUDT = a + b + 1 >> 1;
                        if (dist < run[midUDT]) b = midUDT - 1;
                        else a = midUDT;
                    }
                    else
                    {
                        while (a < b)
                        {
                            int d = a + b >> 1;
                            if (dist <= run[d]) b = d;
                            else
                            a = d + 1;
                        }
                        break;
                    }
            }
            else
                return -1;
            return a;
        }

        /// <summary>
        /// Last index whose time is not after dateTime; there is no empty check, so an empty array
        /// returns 0 rather than -1.
        /// </summary>
        public static int getIndexByDateTime(this DateTime[] udtArray, DateTime dateTime)
        {
            int a = 0;

            int b = udtArray.Length - 1;
                while (a < b)
                {
                    int c = a + b + 1 >> 1;

                    if (dateTime < udtArray[c])
                        b = c - 1;
                    else
                        a = c;
                }
            return a;
        }

        /// <summary>
        /// Same search keyed on each point's udt, so the points must be in ascending udt order.
        /// </summary>
        public static int getIndexByDateTime(this TrackPoint[] tpArray, DateTime dateTime)
        {
            int a = 0;

            int b = tpArray.Length - 1;
            while (a < b)
            {
                int c = a + b + 1 >> 1;

                if (dateTime < tpArray[c].udt)
                    b = c - 1;
                else
                    a = c;
            }
            return a;
        }

        public static string getInterfacesList(this Type t)
        {
            string s = null;
            // Lists the interfaces derived from IAutoGRAPHModule, excluding that interface itself,
            // comma-separated; returns null when there are none.
            foreach (var t2 in t.GetInterfaces().Where(a => a != typeof(IAutoGRAPHModule) && typeof(IAutoGRAPHModule).IsAssignableFrom(a)))
                if (s == null) s = t2.Name; else s += string.Format(", {0}", t2.Name);
            return s;
        }

        public static string getExMessage(this Exception ex)
        {
            // Uses the inner exception when present (one level only), joining its message and
            // stack trace with no separator.
            return ((ex.InnerException ?? ex).Message + (ex.InnerException ?? ex).StackTrace);
        }

        internal static Dictionary<Guid, GroupOrElementInfo> index(this IEnumerable<ElementNode> children)
        {
            var result = new Dictionary<Guid, GroupOrElementInfo>();
            foreach (var gr in children)
            {
                // A repeated GUID is replaced on the node itself with a fresh one, so every node
                // gets its own key and later Add calls cannot collide.
                if (result.ContainsKey(gr.GUID))
                    gr.GUID = Guid.NewGuid();
                result.Add(gr.GUID, gr);
            }
            return result;
        }

        internal static void parse(this ElementNode[] children, ModuleClassInfo gf, out Dictionary<Guid, PropertyTable> p1, out Dictionary<string, PropertyTable> p2, out Dictionary<long, PropertyTable> p3)
        {
            p1 = new Dictionary<Guid, PropertyTable>();
            p2 = new Dictionary<string, PropertyTable>();
            p3 = new Dictionary<long, PropertyTable>();

            // Without a module class, the three tables come back empty but not null.
            if (gf == null) return;

            for (int q = 0, qMax = children.Length; q < qMax; q++)
            {
                var gr = children[q];
                // Typed nodes get one undated entry with no ID. Dictionary.Add throws on a
                // repeated GUID, so GUIDs must already be unique, as index makes them.
                if (gr.Type != GroupNodeType.Undefined)
                {
                    PropertyTable table;
                    p1.Add(gr.GUID, table = new PropertyTable(PropType.dateTimeTable));
                    table.addEntry(new PropertyTableItem(null, null, new Tuple<GroupOrElementInfo, string>(gr, null)));
                    continue;
                }
                var dd = new List<PeriodicID<string>>();
                if (gr.GrpComSettings.Settings != null)
                {
                    if (gr.GrpComSettings.Settings.TryGetValue(gf, out var t))
                        if (t != null && t.Length >= 1)
                            if (t[0] is ZennoDor.Modules.PropertiesRegistry.GrpComSettings isu)
                                if (isu.properties != null)
                                {
                                    // A plain string value yields one undated ID. A PropertyTable
                                    // of type None yields one dated ID per entry, trimmed, with
                                    // null values becoming empty strings.
                                    var grp = isu.properties.FirstOrDefault(a => a.name == "parseIDNoneif");
                                    if (grp != null)
                                        if (grp.value is string sv)
                                            dd.Add(new PeriodicID<string>(sv.Trim(), null, null));
                                        else if (grp.value is PropertyTable spt)
                                            if (spt.type == PropType.None)
                                                dd.AddRange(spt.Entries.Select(a => new PeriodicID<string>(a.value != null ? ((string)a.value).Trim() : string.Empty, a.startDT, a.endDT)));
                                }
                }
                PropertyTable tb;
                if (!p1.TryGetValue(gr.GUID, out tb))
                    p1.Add(gr.GUID, tb = new PropertyTable(PropType.dateTimeTable));
                // A node with no IDs still gets one undated entry, so it appears in the GUID
                // table.
                if (!dd.Any())
                    tb.addEntry(new PropertyTableItem(null, null, new Tuple<GroupOrElementInfo, string>(gr, null)));
                else
                    foreach (var sg in dd)
                    {

                        tb.addEntry(new PropertyTableItem(sg.startDT, sg.endDT, new Tuple<GroupOrElementInfo, string>(gr, sg.id)));
                        // Blank IDs are recorded only in the node's own table, not in the ID or
                        // numeric tables.
                        if (!string.IsNullOrWhiteSpace(sg.id))
                        {
                            if (!p2.TryGetValue(sg.id, out var dt2))
                                p2.Add(sg.id, dt2 = new PropertyTable(PropType.dateTimeTable));
                            dt2.addEntry(new PropertyTableItem(sg.startDT, sg.endDT, gr));

                            // After removing "device:", hex text is parsed first ("device:1A"
                            // gives 26). Otherwise "memType.id" is read as decimals, so "3.5"
                            // gives 3 << 16 | 5 = 196613. IDs matching neither form are kept out
                            // of the numeric table only.
                            var s = sg.id.Replace("device:", "");
                            var dp = s.IndexOf('.');
                            if (!long.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out long keyLong))
                                if (dp < 0)
                                    continue;
                                else if (!int.TryParse(s.Substring(0, dp), out int memType))
                                    continue;
                                else if (!int.TryParse(s.Substring(dp + 1), out int id))
                                    continue;
                                else
                                    keyLong = memType << 16 | id;

                            if (!p3.TryGetValue(keyLong, out var dt3))
                                p3.Add(keyLong, dt3 = new PropertyTable(PropType.dateTimeTable));
                            dt3.addEntry(new PropertyTableItem(sg.startDT, sg.endDT, new Tuple<GroupOrElementInfo, string>(gr, sg.id)));
                        }
                    }
            }
        }

        /// <summary>
        /// Depth-first and parent-first: each child is appended before its own descendants, and
        /// only Container nodes are descended into.
        /// </summary>
        internal static void addValidChildren(this GroupOrElementInfo gr, List<GroupOrElementInfo> trgList)
        {
            if (gr.Children == null)
                return;
            var srcList = gr.Children;
            for (var i = 0; i < srcList.Length; ++i)
            {
                var gr2 = srcList[i];
                trgList.Add(gr2);
                if (gr2.Type == GroupNodeType.Container)
                    addValidChildren(gr2, trgList);
            }
        }

        public static GarraTix.Classes.NameItem[] ToNameItems(this GarraTix.LookUpEditItem[] items)
        {
          // Convert.ChangeType accepts any convertible value, such as the string "5" or a long; a
          // value that cannot convert to int throws.
          return items.Select(a => new GarraTix.Classes.NameItem((int) Convert.ChangeType(a.Value, typeof (int)), a.Display)).ToArray();
        }
    }
}
