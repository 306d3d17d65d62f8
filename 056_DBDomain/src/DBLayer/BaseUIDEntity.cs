using System;

namespace DBLayer
{
    /// <summary>
    /// A row with the "ID" key and the "UID" Guid that WithBaseEntity creates; DBStorage gives an
    /// empty UID a new Guid on save.
    /// </summary>
    public class BaseUIDEntity : BaseEntity
    {
        public Guid UID { get; set; }

        public BaseUIDEntity()
        {
        }

        public BaseUIDEntity(int id, Guid uid)
        {
            ID = id;
            UID = uid;
        }
    }
}
