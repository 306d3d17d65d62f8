/*
 * Turns a server's file listing into an array of ResponseFileItem, together with the user's
 * rights. One constructor parses colon-separated text lines. The others map RUserFile or
 * RDevicePhoto records and fill in the requesting user name, device serial and source. The lazy
 * parse runs once, inside the constructor's ToArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLoader
{
    public sealed class GetFileListResult
    {
        /// <summary>
        /// Six two-digit groups, read as day, month, two-digit year, hour, minute and second.
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex rxFILELIST_DATETIME = new System.Text.RegularExpressions.Regex(@"(\d{2})(\d{2})(\d{2})(\d{2})(\d{2})(\d{2})", System.Text.RegularExpressions.RegexOptions.None);
        const int FL_COL_NAME = 0;
        const int FL_COL_DATETIME = 1;
        const int FL_COL_LENGTH = 2;
        const int FL_COL_HASH = 3;
        const int FL_COL_USER = 4;

        /// <summary>
        /// Each line is name:datetime:length[:hash[:user]]. Lines with fewer than three fields or
        /// an empty name are dropped, and a null text gives no items. Example:
        /// "0028888-170504.bin:040517123045:2048" gives a 2048-byte file modified 2017-05-04
        /// 12:30:45 UTC, with an empty hash and defaultUserName as user. A malformed date or length
        /// makes the parse throw during construction.
        /// </summary>
        IEnumerable<ResponseFileItem> parseFileList(string from, FileSource source, Int32 deviceId, string defaultUserName)
        {
            return (from ?? "")
                .Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => new { values = p.Split(':') })
                .Where(p => p.values.Length >= 3 && !string.IsNullOrEmpty(p.values[FL_COL_NAME]))
                .Select(p =>
                {
                    var dtParts = rxFILELIST_DATETIME.Match(p.values[FL_COL_DATETIME]);
                    var dt = new DateTime(
                        2000 + int.Parse(dtParts.Groups[3].Value),
                        int.Parse(dtParts.Groups[2].Value),
                        int.Parse(dtParts.Groups[1].Value),
                        int.Parse(dtParts.Groups[4].Value),
                        int.Parse(dtParts.Groups[5].Value),
                        int.Parse(dtParts.Groups[6].Value),
                        DateTimeKind.Utc);

                    return new ResponseFileItem
                    {
                        FileName = p.values[FL_COL_NAME],
                        Modified = dt,
                        Length = int.Parse(p.values[FL_COL_LENGTH]),
                        Hash = p.values.Length > FL_COL_HASH ? p.values[FL_COL_HASH] : "",
                        User = p.values.Length > FL_COL_USER ? p.values[FL_COL_USER] : defaultUserName,
                        Source = source,
                        DeviceID = deviceId
                    };
                });
        }

        public readonly ResponseFileItem[] Items;
        public readonly UserRights UserRights;


        /// <summary>
        /// Parsing an empty string yields no items, so Empty has zero entries and rights 0.
        /// </summary>
        public static readonly GetFileListResult Empty = new GetFileListResult(0, "", FileSource.None, 0, "");

        internal GetFileListResult(UserRights rights, string parseFrom, FileSource fileSource, int deviceID, string defaultUserName)
        {
            Items = parseFileList(parseFrom, fileSource, deviceID, defaultUserName).ToArray();
            UserRights = rights;
        }

        /// <summary>
        /// UserRights is not assigned here and keeps its default. Each item's User is the inherited
        /// name when one is given, otherwise the requesting user, and the length is cast to int.
        /// </summary>
        public GetFileListResult(RUserFile[] from, string userName)
        {
            Items = from.Select(p => new ResponseFileItem(userName, p.FileName)
            {
                Length = (int)p.Length,
                Hash = p.Hash,
                Modified = p.DT.UtcDateTime,
                Source = FileSource.None,
                UserType = p.InheritedType,
                User = string.IsNullOrEmpty(p.InheritedName) ? userName : p.InheritedName
            })
            .ToArray();
        }

        /// <summary>
        /// Same mapping as above, with a caller-chosen source and the device serial set on each
        /// item.
        /// </summary>
        public GetFileListResult(RUserFile[] from, string userName, int serial, FileSource source)
        {
            Items = from.Select(p => new ResponseFileItem(userName, p.FileName)
            {
                Length = (int)p.Length,
                Hash = p.Hash,
                Modified = p.DT.UtcDateTime,
                Source = source,
                UserType = p.InheritedType,
                User = string.IsNullOrEmpty(p.InheritedName) ? userName : p.InheritedName,
                DeviceID = serial
            })
            .ToArray();
        }
        /// <summary>
        /// Photos become items named by their photo ID, with Source Photo, no hash, an empty user
        /// and UserType User.
        /// </summary>
        public GetFileListResult(RDevicePhoto[] from, string userName, int serial)
        {
            Items = from.Select(p => new ResponseFileItem(userName, p.PhotoID.ToString())
            {
                Length = p.Length,
                Hash = "",
                Modified = p.DT.UtcDateTime,
                Source = FileSource.Photo,
                UserType = RObjectType.User,
                User = "",
                DeviceID = serial
            })
            .ToArray();
        }


        public override string ToString() => "Items: " + (Items!=null ? Items.Length.ToString() : "NULL") + ", UserRights: " + UserRights.ToString();
    }
}
