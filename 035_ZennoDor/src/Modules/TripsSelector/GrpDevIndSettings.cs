/*
 * Per-device-group trip splitting settings. sharers starts null, while each new instance gets its
 * own splittersArray: one splitter set captioned in five languages, holding a single lime
 * ByDayOfWeek sharer whose settings come from TripSharer.getDefaultSettings.
 */
using System;
using GarraTix;
using ZennoDor.Classes;
using MsgPack.Serialization;

namespace ZennoDor.Modules.TripsSelector
{
  public sealed class GrpDevIndSettings : IAutoGRAPHSettings
  {
    string[] IAutoGRAPHSettings.Descriptions =>
      new string[1] { "|Trip splitters|sharers separators delimiters shifts conditions statuses geo-fences days weeks months years trips joining cutting "};


    /// <summary>
    /// Items are serialized with their runtime types, so subclassed entries keep their type through
    /// a MessagePack round trip.
    /// </summary>
    [MessagePackRuntimeCollectionItemType]
    public TripSharer[] sharers { get; set; }

    [MessagePackRuntimeCollectionItemType]
#pragma warning disable format
    public TripSplitters[] splittersArray { get; set; } = new TripSplitters[] 
    {
          new TripSplitters("RU", "Splitters 1"
                            , "Делители 1"
                            , "分为 1"
                            , "Dělič 1"
                            , "Bölücülər 1"
                            , new TripSharer[]
                            {
                              new TripSharer(TripSharerType.ByDayOfWeek, "RU", "Days", "Сутки",
                              "天"
                              , "Den"
                              , "Gün"
                              , 50, System.Drawing.Color.Lime.ToArgb(),
                              TripSharer.getDefaultSettings(TripSharerType.ByDayOfWeek, default(Guid)))
                            })
    };
#pragma warning restore format

    /// <summary>
    /// Defaults come from the property initializer; a deserializer that assigns splittersArray
    /// replaces the default set.
    /// </summary>
    public GrpDevIndSettings()
    {
    }
  }
}
