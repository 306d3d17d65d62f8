/*
 * Maps the CarProperty table: a named, typed value owned by an organization (IDC) and valid over
 * an optional UTC window from SD to ED. The value sits in the numeric, string or binary column.
 * The second constructor builds a row from a RegistryProperty and sets the created and updated
 * stamps to the same moment. IsValueAt tests whether a moment falls inside the window.
 */
using GarraTix;
using Newtonsoft.Json;
using Shared;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using EntityFramework.Extensions;
using MsgPack.Serialization;

namespace DBLayer
{
  [Table("CarProperty")]
  public class DBElementProperty : BaseLoggableEntity, INameItem
  {
    public int IDC { get; set; }
    public PropType IDT { get; set; }

    [ConvertKind(DateTimeKind.Utc)]
    public DateTime? SD { get; set; }

    [ConvertKind(DateTimeKind.Utc)]
    public DateTime? ED { get; set; }

    public string Name { get; set; }

    [ConvertFromDecimal()]
    public double? ValueInt { get; set; }

    public string ValueString { get; set; }
    public byte[] ValueBinary { get; set; }
    public string Comment { get; set; }

    [ForeignKey("IDC"), JsonIgnore, MessagePackIgnore]
    public DBOrg Org { get; set; }

    public DBElementProperty()
    {
    }

    public DBElementProperty(int orgID, Guid itemUID, DateTime dtUTCNOW, DateTime? SDUTC, DateTime? EDUTC, RegistryProperty prop)
    {
      IDC = orgID;
      IDT = prop.type;
      Name = prop.name.TrimTo(128);
      Comment = prop.comment;
      UID = itemUID;
      _Created = _Updated = dtUTCNOW;

      SD = SDUTC;
      ED = EDUTC;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool IsValueAt(DateTime dtUTC)
    {
      // The window is half-open. With SD 08:00 and ED 10:00, a check at 08:00 matches but one at
      // 10:00 does not; a null bound leaves that side open.
      if ((SD == null || SD <= dtUTC) && (ED == null || ED > dtUTC))
        return true;

      return false;
    }

    public int? _OLDID { get; set; }
  }
}
