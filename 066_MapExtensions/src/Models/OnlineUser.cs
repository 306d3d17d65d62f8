/*
 * Records an online user's session details at the moment it is created. All of them are read-only
 * afterwards.
 */
using Map.Extensions.Extenders;
using Shared;
using System;

namespace Map.Extensions.Models
{
    public class OnlineUser
    {
        public readonly DateTimeOffset Since;

        public int ID { get; }

        public string Name { get; }

        public string Login { get; }

        public readonly string FromIP;

        public readonly int LastOrgID;

        public readonly System.Guid LastOrgUID;

        public readonly string UserAgent;

        public readonly ClientType clientType;

        public readonly int UTCOffset;

        public readonly string Lang;

        public OnlineUser(int iduser, string login, string name, int lastOrgID, System.Guid lastOrgUID, int? area, string Lang, string fromIP, string userAgent, string utcoffsString)
        {
            // This is local time with its offset, not UTC.
            Since = DateTimeOffset.Now;
            ID = iduser;
            Login = login;
            Name = name;
            FromIP = fromIP;
            LastOrgID = lastOrgID;
            LastOrgUID = lastOrgUID;
            UserAgent = userAgent;
            this.Lang = Lang;
            // Derived once from the user agent.
            clientType = UserAgent.ParseClientType();
            // A numeric string wins. If it does not parse, area is used, or 0 when area is null.
            // So "180" gives 180, and "x" with area 60 gives 60.
            if (!int.TryParse(utcoffsString, out UTCOffset))
                UTCOffset = area ?? 0;
        }
    }
}
