/*
 * A list row pairing a user's ID, login and state with a comma-joined role list. It is built
 * internally from a DBUser, while the parameterless constructor exists only for deserializers.
 */
using System;

namespace DBLayer
{
    /// <summary>
    /// Класс для представления в списке результата Организация: Пользователи
    /// </summary>
    public class OrgUserItem
    {
        /// <summary>
        /// ИД
        /// </summary>
        public Int32 ID { get; set; }
        /// <summary>
        /// Пользователь
        /// </summary>
        public String User { get; set; } = "";
        /// <summary>
        /// Состояние
        /// </summary>
        public Boolean State { get; set; }
        /// <summary>
        /// Роли
        /// </summary>
        public String Roles { get; set; } = "";
        /// <summary>
        /// Перадресация по ролям 
        /// </summary>
        public String ViaGroup { get; set; } = "";
        /// <summary>
        /// Для десериализации
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OrgUserItem() { }
        /// <summary>
        /// Для создания
        /// </summary>
        internal OrgUserItem(DBUser from, String[] roles)
        {
            this.ID = from.ID;
            // A null login becomes an empty string.
            this.User = from.Login ?? "";
            this.State = from.State;
            this.ViaGroup = "";
            // Roles are joined with ", ". For example, ["Admin", "User"] gives "Admin, User", and
            // a null array gives "".
            this.Roles = String.Join(", ", roles ?? new String[0]) ?? "";
        }
    }
}
