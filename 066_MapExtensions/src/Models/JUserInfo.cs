/*
 * Copies an IUserInfo into an object whose values are fixed at construction, reducing its flags to
 * one boolean.
 */
using System;
using DBLayer;
using DBLayer.Interfaces;

namespace Map.Extensions.Models
{
    public class JUserInfo
    {
        public int ID { get; }

        public Guid UID { get; }

        public string FIO { get; }

        public string Login { get; }

        public UserType UType { get; }

        public UserAuthType AuthType { get; }

        public bool OrgSelectPage { get; }

        public JUserInfo (IUserInfo from)
        {
            ID = from.ID;
            UID = from.UID;
            FIO = from.FIO;
            // A null login becomes an empty string, so Login is never null.
            Login = from.Login ?? "";
            UType = from.UType;
            AuthType = from.AuthType;
            // Only the UseOrgSelectPage bit of Flags is kept.
            OrgSelectPage = from.Flags.HasFlag(UserFlags.UseOrgSelectPage);
        }
    }
}
