/*
 * Holds one car's preloaded data arrays together with its settings and track flags, assigned once
 * in the constructor and exposed as readonly fields.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using DBLayer;
using Map.Extensions.Models;

namespace Map.Extensions.Builders
{
  public sealed class PreloadTripResult
  {
    public readonly DataArrays Data;
    public readonly DBCar Car;
    public readonly IGlobalSettings Settings;
    public readonly CarTrackFlags Flags;
    public PreloadTripResult(DataArrays arr, DBCar car, IGlobalSettings settings, CarTrackFlags flags)
    {
      Data = arr;
      Car = car;
      Settings = settings;
      Flags = flags;
    }
  }
}
