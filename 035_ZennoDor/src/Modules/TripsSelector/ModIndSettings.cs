using GarraTix;
using MsgPack.Serialization;
using System.Collections.Generic;

namespace ZennoDor.Modules.TripsSelector
{
  /// <summary>
  /// Per-user settings for the trips list: the start position and the fixed bands.
  /// </summary>
  public sealed class ModIndSettings : IAutoGRAPHSettings
  {
    public enum Position
    {
      First,
      Last,
      LastEntry,
      Auto,
      // as 036's trips selector names the start position: the first trip (one trip), the last (the bottom one), the last entry (both ends), the current (dynamic); the default is the first
      start = First, Start = First, Single = First, Default = First, end = Last, End = Last, Bottom = Last, middle = LastEntry, Both = LastEntry, current = Auto, Dynamic = Auto,
    }

    /// <summary>
    /// One description string, split by '|' into section, page and search keywords.
    /// </summary>
    string[] IAutoGRAPHSettings.Descriptions => new string[1] { "Behavior|Trips list settings|start position first last" };

    public List<FixedPrm> FixedBands { get; set; }

    public Position startPosition { get; set; }

    /// <summary>
    /// Starts with Auto positioning and an empty list, so the band list is never null after
    /// construction.
    /// </summary>
    public ModIndSettings()
    {
      startPosition = Position.Auto;
      FixedBands = new List<FixedPrm>();
    }
  }
}
