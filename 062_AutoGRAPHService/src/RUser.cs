using System;

namespace AutoGRAPHService
{
    /// <summary>
    /// A user of an organisation as the service API lists and updates it (066's UsersAdapter): its login, mail and
    /// notification addresses, its roles in the organisation and global ones, and its time and device restrictions.
    /// </summary>
    public class RUser
    {
        public Guid ID { get; set; }
        public bool State { get; set; }
        public string Login { get; set; }
        public string Mail { get; set; }
        public string ICQ { get; set; }
        public string Jabber { get; set; }
        public string Phone { get; set; }
        public string Skype { get; set; }
        public string Telegram { get; set; }
        public string Facebook { get; set; }
        public string Whatsapp { get; set; }
        public string Viber { get; set; }
        public Guid[] IDRoles { get; set; }
        public Guid[] IDGlobalRoles { get; set; }
        public RUserRestriction Restrictions { get; set; }
    }

    /// <summary>
    /// When a user may sign in and which period of data it may see (UTC), and the devices and device groups it may see.
    /// </summary>
    public class RUserRestriction
    {
        public DateTime? EnabledFrom { get; set; }
        public DateTime? EnabledTo { get; set; }
        public DateTime? CanViewFrom { get; set; }
        public DateTime? CanViewTo { get; set; }
        public Guid[] AllowedCars { get; set; }
        public Guid[] AllowedCarGroups { get; set; }
    }
}
