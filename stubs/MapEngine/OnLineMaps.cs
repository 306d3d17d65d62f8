// Stand-in for the map engine's list of online maps (not in the code): one entry per map source the
// program knows (064's InternetMapType), named by it, drawn in Web Mercator; no source has its own
// layers, reloads its tiles or selects objects. The API keys and the servers' addresses are kept as the
// files give them ("type=value" lines) and written back so; nothing is fetched with them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GeoClasses;

namespace InternetMaps
{
    public class InternetMapInfo
    {
        public InternetMapType publicMapType;
        public string publicNameMap, publicNameMapEngl, publicNameCompany, publicNameCompanyEngl;
        public MapProjection publicMapProjection = MapProjection.MERC_1SHORT;
        public bool publicEnabledEditLicense;
        public string publicApiKey = string.Empty, strLicense = string.Empty, publicUrl = string.Empty;
        public object publicImageMap;
        public string companySite = string.Empty;
    }

    public enum StatusMapsUrlsOperation
    {
        Success,
        Error
    }

    public class ResultMapsUrlsOperation
    {
        public StatusMapsUrlsOperation Status;
        public string ErrorMessage = string.Empty;
    }

    public static class OnLineMapInfoArray
    {
        public static readonly InternetMapInfo[] onLineMapInfo = ((InternetMapType[])Enum.GetValues(typeof(InternetMapType)))
            .Select(t => new InternetMapInfo
            {
                publicMapType = t,
                publicNameMap = t.ToString(),
                publicNameMapEngl = t.ToString(),
                publicNameCompany = t.ToString(),
                publicNameCompanyEngl = t.ToString()
            }).ToArray();

        public static InternetMapInfo GetMap(InternetMapType type) =>
            onLineMapInfo.FirstOrDefault(i => i.publicMapType == type) ?? onLineMapInfo[0];

        public static bool IsReloadTileEnabled(InternetMapType type) => false;
        public static bool IsSelectingObjects(InternetMapType type) => false;
        public static bool IsParent(InternetMapType type) => false;
        public static bool IsParentAndChild(InternetMapType parent, InternetMapType child) => false;

        public static ResultMapsUrlsOperation LoadFileApiKey(string path) => Read(path, (i, v) => i.publicApiKey = v);
        public static ResultMapsUrlsOperation SaveFileApiKey(string path) => Write(path, i => i.publicApiKey);
        public static ResultMapsUrlsOperation LoadMapsUrls(string path) => Read(path, (i, v) => i.publicUrl = v);
        public static ResultMapsUrlsOperation LoadFileServerMapsUrls(string path) => Read(path, (i, v) => i.publicUrl = v);

        static ResultMapsUrlsOperation Read(string path, Action<InternetMapInfo, string> set)
        {
            try
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && Enum.TryParse(line.Substring(0, eq).Trim(), out InternetMapType type))
                        set(GetMap(type), line.Substring(eq + 1).Trim());
                }
                return new ResultMapsUrlsOperation { Status = StatusMapsUrlsOperation.Success };
            }
            catch (Exception e)
            {
                return new ResultMapsUrlsOperation { Status = StatusMapsUrlsOperation.Error, ErrorMessage = e.Message };
            }
        }

        static ResultMapsUrlsOperation Write(string path, Func<InternetMapInfo, string> get)
        {
            try
            {
                File.WriteAllLines(path, onLineMapInfo.Select(i => i.publicMapType + "=" + get(i)));
                return new ResultMapsUrlsOperation { Status = StatusMapsUrlsOperation.Success };
            }
            catch (Exception e)
            {
                return new ResultMapsUrlsOperation { Status = StatusMapsUrlsOperation.Error, ErrorMessage = e.Message };
            }
        }
    }
}
