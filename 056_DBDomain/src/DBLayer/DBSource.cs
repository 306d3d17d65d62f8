/*
 * Describes an entity stored in the Source table, holding display, refresh and style settings for
 * an external source. CopyTo moves its editable settings onto another instance. SourceAccesses
 * links it to organisations through DBSourceAccess rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Newtonsoft.Json;

using Shared;

using MsgPack.Serialization;

namespace DBLayer
{
  [Table("Source")]
  public class DBSource : BaseLoggableEntity, INameItem
  {
    public bool State { get; set; } = true;
    public string Icon { get; set; } = "";
    public string Url { get; set; } = "";
    public int UpdatePeriod { get; set; } = 15;
    public bool ShowHint { get; set; } = true;

    public ExternalSourceType IDT { get; set; }
    public string Name { get; set; }
    public bool NonExistStyle { get; set; } = true ;
    public bool ForceStyle { get; set; }

    public bool IsPublic { get; set; } = true;
    /// <summary>
    /// Styles is kept out of the database and MessagePack, but CopyTo writes it into the target's
    /// DefaultStyle, which is persisted.
    /// </summary>
    [NotMapped]
    [MessagePackIgnore]
    public SourceDefaultStyle Styles { get; set; } = SourceDefaultStyle.Default;
    public SourceDefaultStyle DefaultStyle { get; set; }
    public int Opacity { get; set; }
    public byte[] Content { get; set; }
    public DateTime? LastUpdated { get; set; }
    public string Comment { get; set; } = null;

    public string Data { get; set; }

    public int ZoomFrom { get; set; }


    /// <summary>
    /// Reverse side of DBSourceAccess.Source, hidden from JSON and MessagePack.
    /// </summary>
    [InverseProperty("Source")]
    [JsonIgnore]
    [MessagePackIgnore]
    public List<DBSourceAccess> SourceAccesses { get; set; }

    /// <summary>
    /// Overwrites fields on item and returns that same object. Content, LastUpdated, ZoomFrom and
    /// SourceAccesses are not touched, so the target keeps its own values for them.
    /// </summary>
    public DBSource CopyTo(DBSource item)
    {
      item.Comment = Comment;
      item.State = State;
      item.UpdatePeriod = UpdatePeriod;
      item.Url = Url;
      item.IDT = IDT;
      item.Name = Name;
      item.DefaultStyle = Styles;
      item.NonExistStyle = NonExistStyle; 
      item.ForceStyle = ForceStyle;
      item.ShowHint = ShowHint;
      item.Opacity = Opacity;
      item.Icon = Icon;
      item.IsPublic = IsPublic;
      // An empty Data string becomes null, so "" is stored as null while "x" stays "x".
      item.Data = string.IsNullOrEmpty(Data) ? null : Data;
      return item;
    }
  }
}
