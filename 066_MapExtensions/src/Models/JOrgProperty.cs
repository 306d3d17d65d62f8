/*
 * Holds an organisation property's ID, name, value and group name, and checks whether the name is
 * usable.
 */
using DBLayer;
using Shared;
using System.Linq;


namespace Map.Extensions.Models
{
    public class JOrgProperty : INameItem
    {
        public int ID { get; set; }
        public string Group { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public JOrgProperty() { }

        public JOrgProperty(DBOrgProperty from, string groupName = null)
        {
            Name = from.Name;
            Value = from.Value;
            ID = from.ID;
            // A null group name is stored as an empty string.
            Group = groupName == null ? "" : groupName;
        }

        public bool IsValid()
        {
            if (!string.IsNullOrEmpty(Name))
            {
                // Each character must be an underscore, a digit, or a letter whose upper case lies
                // in A–Z; "Fleet_2" passes and "fleet-2" fails on the hyphen.
                return Name.All(c => (c == '_' || char.ToUpper(c) >= 'A' && char.ToUpper(c) <= 'Z' || c >= '0' && c <= '9'));
            }
            return false;
        }
    }
}
