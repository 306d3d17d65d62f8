/*
 * Maps the FavTrack table: a saved track for a car (IDCAR), optionally tied to a user. It holds
 * the SD to ED span, distance, public flag and raw Data bytes.
 */
using Shared;
using System;

namespace DBLayer
{
  [System.ComponentModel.DataAnnotations.Schema.Table("FavTrack")]
  public class DBFavTrack : BaseLoggableEntity
  {
    public int IDCAR { get; set; }
    public int? IDUSER { get; set; }

    public DateTime SD { get; set; }
    public DateTime ED { get; set; }

    public double Distance { get; set; }
    public string Version { get; set; }

    public bool IsPublic { get; set; }
    public string Comment { get; set; }

    public byte[] Data { get; set; }
  }
}
