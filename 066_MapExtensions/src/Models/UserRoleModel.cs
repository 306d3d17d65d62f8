/*
 * Holds one role assignment: a role, IDC and IDVT, together with its own ID.
 */
namespace Map.Extensions.Models
{
    using System;

    public class UserRoleModel
    {
        public int ID { get; set; }
        public int IDC { get; set; }
        public int IDROLE { get; set; }
        public int IDVT { get; set; }
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public UserRoleModel()
        {
        }
        /// <summary>
        /// The arguments come in a different order from the properties, with id last.
        /// </summary>
        public UserRoleModel(int idrole, int idc, int idvt, int id)
        {
            this.IDROLE = idrole;
            this.IDC = idc;
            this.IDVT = idvt;
            this.ID = id;
        }
    }


}
