using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
  /// <summary>
  /// A vehicle (Type element) or a vehicle group (Type group) of the "Cars" table; IDDEV is the
  /// tracker's serial number.
  /// </summary>
  [Table("Cars")]
  public class DBCar : BaseOrganizationItem, IBillingDevice
  {
    public int IDDEV { get; set; }

    /// <summary>
    /// The element's own grid columns per stage (the column GridColumns of "Cars"), stored as JSON.
    /// </summary>
    [ConvertJson(false)]
    public MobileColumns GridColumns { get; set; }

    /// <summary>
    /// The element's own mobile columns per stage (the column MobileColumns of "Cars"), stored as JSON.
    /// </summary>
    [ConvertJson(false)]
    public MobileColumns MobileColumns { get; set; }

    /// <summary>
    /// The element's grid filters per stage (the column GridFilters of "Cars"), stored as JSON.
    /// </summary>
    [ConvertJson(false)]
    public GridFilters GridFilters { get; set; }

    [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
    public DBCar Parent { get; set; }

    [InverseProperty("Parent"), JsonIgnore, MessagePackIgnore]
    public List<DBCar> Childs { get; set; }
  }
}
