/*
 * Describes a user the token may be bound to. Built either from raw values or from a DBUser, whose
 * Login is used as Name.
 */
using DBLayer;
using Shared;
using System;

namespace Map.Extensions.Models
{
    public class OneTimeLinkUser : INameItem
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Role { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OneTimeLinkUser() { }

        public OneTimeLinkUser(int id, string name, string role = "")
        {
            ID = id;
            Name = name;
            Role = role;
        }

        /// <summary>
        /// OneTimeLinkModel passes the role name here, or "-" when the user has none.
        /// </summary>
        public OneTimeLinkUser(DBUser p, string role)
        {
            ID = p.ID;
            Name = p.Login;
            Role = role;
        }
    }
}
