using System;
using EntityFramework.Extensions;

namespace DBLayer
{
    /// <summary>
    /// Adds the "_Created" and "_Updated" columns of WithBaseLoggableEntity, stamped in UTC by
    /// DBStorage on save.
    /// </summary>
    public class BaseLoggableEntity : BaseUIDEntity
    {
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime _Created { get; set; }

        [ConvertKind(DateTimeKind.Utc)]
        public DateTime _Updated { get; set; }
    }
}
