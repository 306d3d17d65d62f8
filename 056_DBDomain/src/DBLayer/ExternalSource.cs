/*
 * Maps external sources and their sharing. DBExtSource holds a source's type, content or URL,
 * refresh period, starting zoom and display settings. DBExtSourceOrg and DBExtSourceOrgGroup are
 * link rows that tie a source to an organization or to an organization group, and the two
 * InverseProperty lists on DBExtSource are filled from them. ExternalSourceDefaultStyle describes
 * line, fill and icon settings and supplies a fallback style.
 */
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;


namespace DBLayer
{
  [Table("ExtSource")]
  public class DBExtSource : BaseLoggableEntity, INameItem
  {
    public ExternalSourceType IDT { get; set; }
    public string Name { get; set; }
    public bool ForceStyle { get; set; }
    public int Opacity { get; set; }
    public byte[] Content { get; set; }

    [ConvertJson(false)]
    public ExternalSourceDefaultStyle DefaultStyle { get; set; }

    public DateTime? LastUpdated { get; set; }
    public string Comment { get; set; }
    public string Data { get; set; }

    public int ZoomFrom { get; set; }

    public bool State { get; set; } = true;
    public string Icon { get; set; } = "";

    public string Url { get; set; } = "";
    public int UpdatePeriod { get; set; } = 15;
    public bool ShowHint { get; set; } = true;
    public bool NonExistStyle { get; set; } = true;
    public bool IsPublic { get; set; } = true;

    /// <summary>
    /// Styles has no column and is skipped by MessagePack. It starts as the built-in default style,
    /// not as a copy of DefaultStyle.
    /// </summary>
    [NotMapped, MessagePackIgnore]
    public ExternalSourceDefaultStyle Styles { get; set; } = ExternalSourceDefaultStyle.Default;

    [InverseProperty("ExtSource"), JsonIgnore, MessagePackIgnore]
    public List<DBExtSourceOrg> Orgs { get; set; }

    [InverseProperty("ExtSource"), JsonIgnore, MessagePackIgnore]
    public List<DBExtSourceOrgGroup> OrgGroups { get; set; }

    public DBExtSource() : base() { }
  }

  /// <summary>
  /// Link row: IDC and IDSOURCE are the foreign keys to the organization and to the source it is
  /// granted.
  /// </summary>
  [Table("ExtSourceOrg")]
  public class DBExtSourceOrg : BaseLoggableEntity
  {
    public int IDC { get; set; }
    public int IDSOURCE { get; set; }

    [ForeignKey("IDSOURCE"), JsonIgnore, MessagePackIgnore]
    public DBExtSource ExtSource { get; set; }

    [ForeignKey("IDC"), JsonIgnore, MessagePackIgnore]
    public DBOrg Org { get; set; }
  }

  /// <summary>
  /// Link row: IDG and IDSOURCE are the foreign keys to the organization group and to the shared
  /// source.
  /// </summary>
  [Table("ExtSourceOrgGroup")]
  public class DBExtSourceOrgGroup : BaseLoggableEntity
  {
    public int IDG { get; set; }
    public int IDSOURCE { get; set; }

    [ForeignKey("IDSOURCE"), JsonIgnore, MessagePackIgnore]
    public DBExtSource ExtSource { get; set; }

    [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
    public DBOrgGroup OrgGroup { get; set; }
  }

  public class ExternalSourceDefaultStyle
  {
    public string LineColor { get; set; }
    public int LineWidth { get; set; }
    public int LineOpacity { get; set; }

    public string FillColor { get; set; }
    public int FillOpacity { get; set; }

    public string Icon { get; set; }

    /// <summary>
    /// Each read of Default builds a new instance, so a caller can change the result without
    /// affecting other callers.
    /// </summary>
    public static ExternalSourceDefaultStyle Default => new ExternalSourceDefaultStyle()
    {
      FillColor = "#fff200",
      FillOpacity = 30,

      LineColor = "#3f48cc",
      LineOpacity = 70,
      LineWidth = 1,
      Icon = "shapes@donut.png"
    };
  }
}
